namespace ActivationClient
{
    /// <summary>
    /// Error members reuse the negative ActivationResultType codes, so a code can be cast between
    /// the two enums.
    /// </summary>
    public enum FailureActionType
    {
        Connection_Error = (int)ActivationResultType.Connection_Error,
        Server_Error = (int)ActivationResultType.Server_Error,

        No_Action_Continue = 1,      // don't show errors for blind valkey attempts
        Display_Dialog_Continue = 2,  
        Display_Dialog_Shut_down = 3,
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

        Invalid_Serial = 5           // not applicable to client
    }

    /// <summary>
    /// Negative members mirror ActivationResultType error codes. Only No_Detection skips hardware
    /// hashing.
    /// </summary>
    public enum HardwareDetectionType
    {
        Connection_Error = (int)ActivationResultType.Connection_Error,
        Server_Error = (int)ActivationResultType.Server_Error,
        
        No_Detection = 1,
        Simple_Detection = 2
    }
}
