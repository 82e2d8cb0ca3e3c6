namespace Lanlavik.Messaging {
    using System.Diagnostics;
    using System.ServiceModel;
    
    
    /// <summary>
    /// Response structure for operation StockeAnnu
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class StockeAnnuResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="StockeAnnuResponse", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.StockeAnnuResponseBody Body;
        
        public StockeAnnuResponse() {
        }
        
        public StockeAnnuResponse(Lanlavik.Messaging.StockeAnnuResponseBody Body) {
            this.Body = Body;
        }
    }
}
