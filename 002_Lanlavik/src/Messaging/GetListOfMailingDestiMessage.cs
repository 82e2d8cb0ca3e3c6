using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;
using System.Runtime.Serialization;
namespace Lanlavik.Messaging
{
    [DebuggerStepThrough()]
    [GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [MessageContractAttribute(IsWrapped = false)]
    public class GetListOfMailingDestiRequest
    {
        [MessageBodyMember(Name = "GetListOfMailingDesti", Namespace = "http://www.lanlavik.fr/", Order = 0)]
        public GetListOfMailingDestiRequestBody Body;
        public GetListOfMailingDestiRequest()
        {
        }
        public GetListOfMailingDestiRequest(GetListOfMailingDestiRequestBody Body)
        {
            this.Body = Body;
        }
    }
    [DebuggerStepThrough()]
    [GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [DataContractAttribute(Namespace = "http://www.lanlavik.fr/")]
    public class GetListOfMailingDestiRequestBody
    {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strIdent;
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strPwd;
        [DataMemberAttribute(Order=2)]
        public int intMlg;
        public GetListOfMailingDestiRequestBody()
        {
        }
        public GetListOfMailingDestiRequestBody(string strIdent, string strPwd, int intMlg)
        {
            this.strIdent = strIdent;
            this.strPwd = strPwd;
            this.intMlg = intMlg;
        }
    }
    [DebuggerStepThrough()]
    [GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [MessageContractAttribute(IsWrapped = false)]
    public class GetListOfMailingDestiResponse
    {
        [MessageBodyMember(Name = "GetListOfMailingDestiResponse", Namespace = "http://www.lanlavik.fr/", Order = 0)]
        public GetListOfMailingDestiResponseBody Body;
        public GetListOfMailingDestiResponse()
        {
        }
        public GetListOfMailingDestiResponse(GetListOfMailingDestiResponseBody Body)
        {
            this.Body = Body;
        }
    }
    [DebuggerStepThrough()]
    [GeneratedCode("System.ServiceModel", "3.0.0.0")]
    [DataContractAttribute(Namespace = "http://www.lanlavik.fr/")]
    public class GetListOfMailingDestiResponseBody
    {
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetListOfMailingDestiResult;
        public GetListOfMailingDestiResponseBody()
        {
        }
        public GetListOfMailingDestiResponseBody(string GetListOfMailingDestiResult)
        {
            this.GetListOfMailingDestiResult = GetListOfMailingDestiResult;
        }
    }
}
