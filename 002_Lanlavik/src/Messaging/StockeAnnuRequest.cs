namespace Lanlavik.Messaging {
    using System.Diagnostics;
    using System.ServiceModel;
    
    
    /// <summary>
    /// Request structure for operation StockeAnnu
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class StockeAnnuRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="StockeAnnu", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.StockeAnnuRequestBody Body;
        
        public StockeAnnuRequest() {
        }
        
        public StockeAnnuRequest(Lanlavik.Messaging.StockeAnnuRequestBody Body) {
            this.Body = Body;
        }
    }
}
