#pragma warning disable 1591

namespace ActivationClient.ActivationService {
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void AttemptActivationCompletedEventHandler(object sender, AttemptActivationCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void DeliverHardwareDetectionTypeCompletedEventHandler(object sender, DeliverHardwareDetectionTypeCompletedEventArgs e);

    /// <summary>
    /// The licence server's SOAP service. Its Url is set by the caller.
    /// </summary>
    [WebServiceBinding(Name="ActivationServiceSoap", Namespace="http://tempuri.org/")]
    public class ActivationService : SoapHttpClientProtocol {
        
        /// <summary>
        /// Returns the ActivationResultType code; the other answers come back in the out parameters.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/DeliverHardwareDetectionType")]
        public int DeliverHardwareDetectionType(string serialKey, int productType, bool isTerminalServer, out int hardwareDetectionType, out int activationAttemptId, out int failureAction, out string errorMessage) {
            object[] results = this.Invoke("DeliverHardwareDetectionType", new object[] { serialKey, productType, isTerminalServer });
            hardwareDetectionType = (int)results[1];
            activationAttemptId = (int)results[2];
            failureAction = (int)results[3];
            errorMessage = (string)results[4];
            return (int)results[0];
        }
        
        [SoapDocumentMethod("http://tempuri.org/AttemptActivation")]
        public int AttemptActivation(int activationAttemptId, byte[][] hardwareHashes, out int failureAction, out string errorMessage) {
            object[] results = this.Invoke("AttemptActivation", new object[] { activationAttemptId, hardwareHashes });
            failureAction = (int)results[1];
            errorMessage = (string)results[2];
            return (int)results[0];
        }
    }
    
    public class AttemptActivationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        public AttemptActivationCompletedEventArgs(System.Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { }
    }
    
    public class DeliverHardwareDetectionTypeCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        public DeliverHardwareDetectionTypeCompletedEventArgs(System.Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { }
    }
}

#pragma warning restore 1591
