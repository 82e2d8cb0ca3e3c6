/*
 * Message contract for the TestFonctionnement reply. With IsWrapped false, the SOAP body holds the
 * TestFonctionnementResponse element directly, and that element is deserialized into Body as a
 * TestFonctionnementResponseBody.
 */
namespace Lanlavik.Messaging {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Response structure for operation TestFonctionnement
    /// </summary>
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class TestFonctionnementResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="TestFonctionnementResponse", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.TestFonctionnementResponseBody Body;
        
        public TestFonctionnementResponse() {
        }
        
        public TestFonctionnementResponse(Lanlavik.Messaging.TestFonctionnementResponseBody Body) {
            this.Body = Body;
        }
    }
}
