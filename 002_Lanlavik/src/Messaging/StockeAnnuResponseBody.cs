namespace Lanlavik.Messaging {
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Response body of operation StockeAnnu
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class StockeAnnuResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int StockeAnnuResult;
        
        public StockeAnnuResponseBody() {
        }
        
        public StockeAnnuResponseBody(int StockeAnnuResult) {
            this.StockeAnnuResult = StockeAnnuResult;
        }
    }
}
