namespace Lanlavik.Messaging {
    using System.Diagnostics;
    using System.ServiceModel;
    
    
    /// <summary>
    /// Response structure for operation ConversionPdfGetUrl
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ConversionPdfGetUrlResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ConversionPdfGetUrlResponse", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.ConversionPdfGetUrlResponseBody Body;
        
        public ConversionPdfGetUrlResponse() {
        }
        
        public ConversionPdfGetUrlResponse(Lanlavik.Messaging.ConversionPdfGetUrlResponseBody Body) {
            this.Body = Body;
        }
    }
}
