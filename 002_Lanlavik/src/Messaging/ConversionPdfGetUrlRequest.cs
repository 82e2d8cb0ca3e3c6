namespace Lanlavik.Messaging {
    using System.Diagnostics;
    using System.ServiceModel;
    
    
    /// <summary>
    /// Request structure for operation ConversionPdfGetUrl
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ConversionPdfGetUrlRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ConversionPdfGetUrl", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.ConversionPdfGetUrlRequestBody Body;
        
        public ConversionPdfGetUrlRequest() {
        }
        
        public ConversionPdfGetUrlRequest(Lanlavik.Messaging.ConversionPdfGetUrlRequestBody Body) {
            this.Body = Body;
        }
    }
}
