/*
 * Carries the integer result of TestFonctionnement as a data contract; because the field has no
 * EmitDefaultValue setting, a result of 0 is still written to the XML.
 */
namespace Lanlavik.Messaging {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Response body of operation TestFonctionnement
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class TestFonctionnementResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int TestFonctionnementResult;
        
        public TestFonctionnementResponseBody() {
        }
        
        public TestFonctionnementResponseBody(int TestFonctionnementResult) {
            this.TestFonctionnementResult = TestFonctionnementResult;
        }
    }
}
