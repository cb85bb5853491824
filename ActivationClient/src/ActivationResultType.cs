/*
 * Integer codes for activation outcomes, follow-up actions after a failure, and hardware detection
 * modes.
 */
namespace ActivationClient
{
    public enum FailureActionType
    {
        /// <summary>
        /// The error members reuse the negative ActivationResultType values, so -2 and -1 mean a
        /// connection or server error in all three enums.
        /// </summary>
        Connection_Error = (int)ActivationResultType.Connection_Error,
        Server_Error = (int)ActivationResultType.Server_Error,

        No_Action_Continue = 1,      // don't show errors for blind valkey attempts
        Display_Dialog_Continue = 2,  
        Display_Dialog_Shut_down = 3,
        SHOW_ERROR_MESSAGE = 4,
        DELETE_LICENSE_SETTINGS = 5
    }

    public enum ActivationResultType
    {
        Installation_Damaged = -5,

        No_Admin_Rights = -4,
        Client_Activation_Error = -3,

        Connection_Error = -2,

        Server_Error = -1,

        Success = 1,
        Reactivation_OK = 2,

        Hardware_Detection_in_progress = 3,
        Not_enough_licenses_purchased = 4,       // not applicable to client

        SUCCESS_LICENSELESS_ACTIVATION = 6,
        SUCCESS_SERVER_DEACTIVATION = 7,
        KEY_BUSINESS_LICENSE_ACTIVATION = 8,
        KEY_PRO_LICENSE_ACTIVATION = 9,
        FAILURE_CERT_REVOCATION_MISMATCH = 10,
        FAILURE_CERT_NOTVALID_YET = 11,
        FAILURE_CERT_EXPIRED = 12,
        FAILURE_ERROR_RESPONSE = 13,
        FAILURE_PRODUCT_VERSION_NOT_READY = 14,
        SUCCESS_PRODUCT_UPGRADE_READY = 15,
        FAILURE_VERSIONLICENSE_INVALID = 16,
        FAILURE_EMPTY_PRODUCTDATA_ARRAY = 17,
        FAILURE_LACK_OF_PRODUCT_RIGHTS = 18,

        /// <summary>
        /// Though declared last, this member fills the gap between 4 and 6; the numeric values, not
        /// the order, define the codes.
        /// </summary>
        Invalid_Serial = 5           // not applicable to client
    }

    public enum HardwareDetectionType
    {
        Connection_Error = (int)ActivationResultType.Connection_Error,
        Server_Error = (int)ActivationResultType.Server_Error,
        
        No_Detection = 1,
        Simple_Detection = 2
    }
}
