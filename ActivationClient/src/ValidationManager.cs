/*
 * Wraps the licence server's two SOAP calls, a hardware detection query and an activation attempt,
 * and turns each reply into a plain result object. The server's integer codes are cast to the
 * client's enums. Both calls send any exception to SetError, so a failure shows up in
 * ActivationResult and FailureAction instead of propagating to the caller. Error codes are carried
 * from one enum into another by casting their numbers.
 */
using System;
using System.Diagnostics;
using System.Net;

namespace ActivationClient
{
    /// <summary>
    /// Result shared by both calls. On failure, ErrorMessage holds the exception's message rather
    /// than text from the server.
    /// </summary>
    public class CommResultType2
    {
        public ActivationResultType ActivationResult;
        public FailureActionType FailureAction;
        public string ErrorMessage;
    }

    public class CommResultType1 : CommResultType2
    {
        public HardwareDetectionType HardwareDetectionResult;
        public int ActivationAttemptId;
    }

    /// <summary>
    /// Calls the licence server through the SOAP proxy. Nothing throws: a server that can't be reached
    /// comes back as Connection_Error, and a SOAP fault or any other bad answer as Server_Error.
    /// </summary>
    public class ValidationManager
    {
        ActivationService.ActivationService _service;
        bool _trace;

        public ValidationManager(string serverUrl, bool trace)
        {
            _service = new ActivationService.ActivationService();
            _service.Url = serverUrl;
            _trace = trace;
        }

        /// <summary>
        /// On failure the hardware detection result gets the same number as the error code, because
        /// no detection value arrived.
        /// </summary>
        public CommResultType1 GetHardwareDetectionType(string serialKey, int prodType, bool isTerminalServer)
        {
            CommResultType1 ret = new CommResultType1();
            try {
                ret.ActivationResult = (ActivationResultType)_service.DeliverHardwareDetectionType(serialKey, prodType, isTerminalServer, out int detectionType, out ret.ActivationAttemptId, out int failureAction, out ret.ErrorMessage);
                ret.HardwareDetectionResult = (HardwareDetectionType)detectionType;
                ret.FailureAction = (FailureActionType)failureAction;
            }
            catch (Exception ex) {
                SetError(ret, ex);
                ret.HardwareDetectionResult = (HardwareDetectionType)ret.ActivationResult;
            }
            return ret;
        }

        public CommResultType2 ValidateKey(int attemptId, byte[][] hashes)
        {
            CommResultType2 ret = new CommResultType2();
            try {
                ret.ActivationResult = (ActivationResultType)_service.AttemptActivation(attemptId, hashes, out int failureAction, out ret.ErrorMessage);
                ret.FailureAction = (FailureActionType)failureAction;
            }
            catch (Exception ex) {
                SetError(ret, ex);
            }
            return ret;
        }

        private void SetError(CommResultType2 ret, Exception ex)
        {
            if (_trace)
                Trace.WriteLine(ex);
            // A WebException with no Response means no HTTP reply came back, which is the
            // connection case. A WebException that does carry a response, such as a SOAP fault,
            // counts as a server error, as does any other exception.
            ret.ActivationResult = ex is WebException && ((WebException)ex).Response == null ? ActivationResultType.Connection_Error : ActivationResultType.Server_Error;
            ret.FailureAction = (FailureActionType)ret.ActivationResult;
            ret.ErrorMessage = ex.Message;
        }
    }
}
