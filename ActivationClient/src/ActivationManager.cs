/*
 * Runs one activation attempt against the licence server and applies the outcome through an
 * IProductManager. RunActivationLogic checks for cancellation and write access, then reads the
 * serial key and product type. DoComms asks the server for a detection type and sends hardware
 * hashes when the server requests them. On a Success or Reactivation_OK answer the product manager
 * writes the local activation record, and the outcome comes back as a ResultWrapper.
 */
using System.ComponentModel;
using Microsoft.Win32;
using System.Web.Services.Protocols;

namespace ActivationClient
{
    /// <summary>
    /// Result handed to the caller; on the cancellation path all fields keep their default values.
    /// </summary>
    public class ResultWrapper
    {
        public ActivationResultType ActivationResult;
        public FailureActionType FailureAction;
        public string ErrorMessage;
    }

    public class ActivationManager
    {
        IProductManager _pm;
        string ServerUrl;
        bool _trace;
 
        public bool TraceEnabled
        {
            get
            {
                return _trace;
            }
            set
            {
                _trace = value;
            }
        }

        /// <summary>
        /// Hidden so that every instance has a product manager and a server URL.
        /// </summary>
        private ActivationManager()
        {

        }

        public ActivationManager(IProductManager pm, string url)
        {
            _pm = pm;
            ServerUrl = url;
        }

        /// <summary>
        /// Any exception from WriteTestValue counts as missing write access. The probe also deletes
        /// the stored detection-type value.
        /// </summary>
        private bool IsAdmin()
        {
            try
            {
                _pm.WriteTestValue();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Two-step exchange: the first reply gives a detection type and an attempt id. Only when
        /// it says Hardware_Detection_in_progress are hashes sent with that id, and the second
        /// reply's result, action and message overwrite the first. HardwareDetectionResult from
        /// step one is what Activate later receives.
        /// </summary>
        private CommResultType1 DoComms(string serialKey, int prodType, bool isTerminalServer)
        {
            ValidationManager comm = new ValidationManager(ServerUrl, _trace);
            CommResultType1 result = comm.GetHardwareDetectionType(serialKey, prodType, isTerminalServer);
            if (result.ActivationResult == ActivationResultType.Hardware_Detection_in_progress)
            {
                IHardwareManager hwMgr = HardwareManagerFactory.GetInstance(result.HardwareDetectionResult);
                CommResultType2 r2 = comm.ValidateKey(result.ActivationAttemptId, hwMgr.GetHardwareString());
                result.ActivationResult = r2.ActivationResult;
                result.FailureAction = r2.FailureAction;
                result.ErrorMessage = r2.ErrorMessage;
            }

            return result;
        }

        public bool IsActivationComplete()
        {
            return _pm.IsActivationComplete();
        }

        public void DeleteLicense()
        {
            _pm.DeleteLicense();
        }

        /// <summary>
        /// bgw may be null, in which case cancellation is not checked, and e is touched only when
        /// cancelling. A failure reading the key or product type maps to Installation_Damaged, and
        /// a failed Activate maps to Client_Activation_Error, both with No_Action_Continue.
        /// </summary>
        public ResultWrapper RunActivationLogic(BackgroundWorker bgw, DoWorkEventArgs e)
        {
            ResultWrapper ret = new ResultWrapper();

            // check for cancellation
            if (bgw != null && bgw.CancellationPending) {
                e.Cancel = true;
                return ret;   // results are ignored
            }

            if (!IsAdmin()) {
                ret.ActivationResult = ActivationResultType.No_Admin_Rights;
                ret.FailureAction = FailureActionType.No_Action_Continue;
                return ret;
            }

            string serialKey;
            int prodType;
            try {
                serialKey = _pm.GetSerialKey();
                prodType = _pm.GetProductType();
            }
            catch {
                ret.ActivationResult = ActivationResultType.Installation_Damaged;
                ret.FailureAction = FailureActionType.No_Action_Continue;
                ret.ErrorMessage = string.Empty;
                return ret;
            }

            // Nothing here catches an exception thrown by DoComms or IsTerminalServer, so it
            // reaches the caller.
            CommResultType1 baseRes = DoComms(serialKey, prodType, IsTerminalServer());
            if (baseRes.ActivationResult == ActivationResultType.Success || baseRes.ActivationResult == ActivationResultType.Reactivation_OK) {
                try {
                    _pm.Activate(baseRes.HardwareDetectionResult);
                }
                catch {
                    baseRes.ActivationResult = ActivationResultType.Client_Activation_Error;
                    baseRes.FailureAction = FailureActionType.No_Action_Continue;
                    baseRes.ErrorMessage = string.Empty;
                }
            }

            ret.ActivationResult = baseRes.ActivationResult;
            ret.FailureAction = baseRes.FailureAction;
            ret.ErrorMessage = baseRes.ErrorMessage;
            return ret;
        }

        /// <summary>
        /// True only when both TSEnabled and TSAppCompat are 1; a missing value reads as 0.
        /// </summary>
        static bool IsTerminalServer() {
            // http://support.microsoft.com/kb/186559/en-us
            int flag1 = (int)Registry.GetValue(
              "HKEY_LOCAL_MACHINE\\SYSTEM\\CurrentControlSet\\Control\\Terminal Server", 
              "TSEnabled", 0);
            int flag2 = (int)Registry.GetValue(
              "HKEY_LOCAL_MACHINE\\SYSTEM\\CurrentControlSet\\Control\\Terminal Server", 
              "TSAppCompat", 0);
            return flag1 == 1 && flag2 == 1;
        }

    }
}
