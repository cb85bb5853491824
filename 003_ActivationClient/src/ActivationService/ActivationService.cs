#pragma warning disable 1591

namespace ActivationClient.ActivationService {
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void AttemptActivationCompletedEventHandler(object sender, AttemptActivationCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void DeliverHardwareDetectionTypeCompletedEventHandler(object sender, DeliverHardwareDetectionTypeCompletedEventArgs e);
}

#pragma warning restore 1591
