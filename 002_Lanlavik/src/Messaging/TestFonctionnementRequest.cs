/*
 * Message contract for a TestFonctionnement call. Since IsWrapped is false, the
 * TestFonctionnementRequestBody goes directly into the SOAP body as the TestFonctionnement
 * element, and the constructor stores the body reference as given.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Request structure for operation TestFonctionnement
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class TestFonctionnementRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="TestFonctionnement", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.TestFonctionnementRequestBody Body;
        
        public TestFonctionnementRequest() {
        }
        
        public TestFonctionnementRequest(Lanlavik.Messaging.TestFonctionnementRequestBody Body) {
            this.Body = Body;
        }
    }
}
