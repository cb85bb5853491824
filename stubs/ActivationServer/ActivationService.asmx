<%@ WebService Language="C#" Class="ActivationService" %>
// Stand-in for the licence server, served on 127.0.0.1 by ActivationServerHost (./run.sh activation-server).
// It answers the two calls of the client's SOAP proxy and always refuses: no answer grants an
// activation. The numbers are the client's ActivationResultType and FailureActionType codes.
using System.Web.Services;

[WebService(Namespace = "http://tempuri.org/")]
public class ActivationService : WebService
{
    const int Invalid_Serial = 5, No_Detection = 1, SHOW_ERROR_MESSAGE = 4;

    [WebMethod]
    public int DeliverHardwareDetectionType(string serialKey, int productType, bool isTerminalServer, out int hardwareDetectionType, out int activationAttemptId, out int failureAction, out string errorMessage)
    {
        hardwareDetectionType = No_Detection;
        activationAttemptId = 0;
        return AttemptActivation(activationAttemptId, new byte[0][], out failureAction, out errorMessage);
    }

    [WebMethod]
    public int AttemptActivation(int activationAttemptId, byte[][] hardwareHashes, out int failureAction, out string errorMessage)
    {
        failureAction = SHOW_ERROR_MESSAGE;
        errorMessage = "The license server refused to activate this license key.";
        return Invalid_Serial;
    }
}
