namespace Lanlavik.Messaging {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetMailingBilanRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetMailingBilan", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.GetMailingBilanRequestBody Body;
        
        public GetMailingBilanRequest() {
        }
        
        public GetMailingBilanRequest(Lanlavik.Messaging.GetMailingBilanRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class GetMailingBilanRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strIdent;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strPwd;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int intMlg;
        
        public GetMailingBilanRequestBody() {
        }
        
        public GetMailingBilanRequestBody(string strIdent, string strPwd, int intMlg) {
            this.strIdent = strIdent;
            this.strPwd = strPwd;
            this.intMlg = intMlg;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetMailingBilanResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetMailingBilanResponse", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.GetMailingBilanResponseBody Body;
        
        public GetMailingBilanResponse() {
        }
        
        public GetMailingBilanResponse(Lanlavik.Messaging.GetMailingBilanResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class GetMailingBilanResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetMailingBilanResult;
        
        public GetMailingBilanResponseBody() {
        }
        
        public GetMailingBilanResponseBody(string GetMailingBilanResult) {
            this.GetMailingBilanResult = GetMailingBilanResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetListOfMailingsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetListOfMailings", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.GetListOfMailingsRequestBody Body;
        
        public GetListOfMailingsRequest() {
        }
        
        public GetListOfMailingsRequest(Lanlavik.Messaging.GetListOfMailingsRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class GetListOfMailingsRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strIdent;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strPwd;
        
        public GetListOfMailingsRequestBody() {
        }
        
        public GetListOfMailingsRequestBody(string strIdent, string strPwd) {
            this.strIdent = strIdent;
            this.strPwd = strPwd;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetListOfMailingsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetListOfMailingsResponse", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.GetListOfMailingsResponseBody Body;
        
        public GetListOfMailingsResponse() {
        }
        
        public GetListOfMailingsResponse(Lanlavik.Messaging.GetListOfMailingsResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class GetListOfMailingsResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetListOfMailingsResult;
        
        public GetListOfMailingsResponseBody() {
        }
        
        public GetListOfMailingsResponseBody(string GetListOfMailingsResult) {
            this.GetListOfMailingsResult = GetListOfMailingsResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetEnvFromMailingRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetEnvFromMailing", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.GetEnvFromMailingRequestBody Body;
        
        public GetEnvFromMailingRequest() {
        }
        
        public GetEnvFromMailingRequest(Lanlavik.Messaging.GetEnvFromMailingRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class GetEnvFromMailingRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strIdent;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strPwd;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int intMlg;
        
        public GetEnvFromMailingRequestBody() {
        }
        
        public GetEnvFromMailingRequestBody(string strIdent, string strPwd, int intMlg) {
            this.strIdent = strIdent;
            this.strPwd = strPwd;
            this.intMlg = intMlg;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetEnvFromMailingResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetEnvFromMailingResponse", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.GetEnvFromMailingResponseBody Body;
        
        public GetEnvFromMailingResponse() {
        }
        
        public GetEnvFromMailingResponse(Lanlavik.Messaging.GetEnvFromMailingResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class GetEnvFromMailingResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetEnvFromMailingResult;
        
        public GetEnvFromMailingResponseBody() {
        }
        
        public GetEnvFromMailingResponseBody(string GetEnvFromMailingResult) {
            this.GetEnvFromMailingResult = GetEnvFromMailingResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetListOfAcountsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetListOfAcounts", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.GetListOfAcountsRequestBody Body;
        
        public GetListOfAcountsRequest() {
        }
        
        public GetListOfAcountsRequest(Lanlavik.Messaging.GetListOfAcountsRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class GetListOfAcountsRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strIdent;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strPwd;
        
        public GetListOfAcountsRequestBody() {
        }
        
        public GetListOfAcountsRequestBody(string strIdent, string strPwd) {
            this.strIdent = strIdent;
            this.strPwd = strPwd;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetListOfAcountsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetListOfAcountsResponse", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.GetListOfAcountsResponseBody Body;
        
        public GetListOfAcountsResponse() {
        }
        
        public GetListOfAcountsResponse(Lanlavik.Messaging.GetListOfAcountsResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class GetListOfAcountsResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetListOfAcountsResult;
        
        public GetListOfAcountsResponseBody() {
        }
        
        public GetListOfAcountsResponseBody(string GetListOfAcountsResult) {
            this.GetListOfAcountsResult = GetListOfAcountsResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CsvToXmlRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CsvToXml", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.CsvToXmlRequestBody Body;
        
        public CsvToXmlRequest() {
        }
        
        public CsvToXmlRequest(Lanlavik.Messaging.CsvToXmlRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class CsvToXmlRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strIdent;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strPwd;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int intIdAnnu;
        
        public CsvToXmlRequestBody() {
        }
        
        public CsvToXmlRequestBody(string strIdent, string strPwd, int intIdAnnu) {
            this.strIdent = strIdent;
            this.strPwd = strPwd;
            this.intIdAnnu = intIdAnnu;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CsvToXmlResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CsvToXmlResponse", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.CsvToXmlResponseBody Body;
        
        public CsvToXmlResponse() {
        }
        
        public CsvToXmlResponse(Lanlavik.Messaging.CsvToXmlResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class CsvToXmlResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int CsvToXmlResult;
        
        public CsvToXmlResponseBody() {
        }
        
        public CsvToXmlResponseBody(int CsvToXmlResult) {
            this.CsvToXmlResult = CsvToXmlResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class Asp2HtmRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Asp2Htm", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.Asp2HtmRequestBody Body;
        
        public Asp2HtmRequest() {
        }
        
        public Asp2HtmRequest(Lanlavik.Messaging.Asp2HtmRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class Asp2HtmRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strAdressePage;
        
        public Asp2HtmRequestBody() {
        }
        
        public Asp2HtmRequestBody(string strAdressePage) {
            this.strAdressePage = strAdressePage;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class Asp2HtmResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Asp2HtmResponse", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.Asp2HtmResponseBody Body;
        
        public Asp2HtmResponse() {
        }
        
        public Asp2HtmResponse(Lanlavik.Messaging.Asp2HtmResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class Asp2HtmResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Asp2HtmResult;
        
        public Asp2HtmResponseBody() {
        }
        
        public Asp2HtmResponseBody(string Asp2HtmResult) {
            this.Asp2HtmResult = Asp2HtmResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class RechercheDestiRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RechercheDesti", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.RechercheDestiRequestBody Body;
        
        public RechercheDestiRequest() {
        }
        
        public RechercheDestiRequest(Lanlavik.Messaging.RechercheDestiRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class RechercheDestiRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strIdent;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strPwd;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string sCriteres;
        
        public RechercheDestiRequestBody() {
        }
        
        public RechercheDestiRequestBody(string strIdent, string strPwd, string sCriteres) {
            this.strIdent = strIdent;
            this.strPwd = strPwd;
            this.sCriteres = sCriteres;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class RechercheDestiResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RechercheDestiResponse", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.RechercheDestiResponseBody Body;
        
        public RechercheDestiResponse() {
        }
        
        public RechercheDestiResponse(Lanlavik.Messaging.RechercheDestiResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class RechercheDestiResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string RechercheDestiResult;
        
        public RechercheDestiResponseBody() {
        }
        
        public RechercheDestiResponseBody(string RechercheDestiResult) {
            this.RechercheDestiResult = RechercheDestiResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetUrlOfDocRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetUrlOfDoc", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.GetUrlOfDocRequestBody Body;
        
        public GetUrlOfDocRequest() {
        }
        
        public GetUrlOfDocRequest(Lanlavik.Messaging.GetUrlOfDocRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class GetUrlOfDocRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strIdent;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strPwd;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int iIdDoc;
        
        public GetUrlOfDocRequestBody() {
        }
        
        public GetUrlOfDocRequestBody(string strIdent, string strPwd, int iIdDoc) {
            this.strIdent = strIdent;
            this.strPwd = strPwd;
            this.iIdDoc = iIdDoc;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetUrlOfDocResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetUrlOfDocResponse", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.GetUrlOfDocResponseBody Body;
        
        public GetUrlOfDocResponse() {
        }
        
        public GetUrlOfDocResponse(Lanlavik.Messaging.GetUrlOfDocResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class GetUrlOfDocResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetUrlOfDocResult;
        
        public GetUrlOfDocResponseBody() {
        }
        
        public GetUrlOfDocResponseBody(string GetUrlOfDocResult) {
            this.GetUrlOfDocResult = GetUrlOfDocResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getLogoRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getLogo", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.getLogoRequestBody Body;
        
        public getLogoRequest() {
        }
        
        public getLogoRequest(Lanlavik.Messaging.getLogoRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class getLogoRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strIdent;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strPwd;
        
        public getLogoRequestBody() {
        }
        
        public getLogoRequestBody(string strIdent, string strPwd) {
            this.strIdent = strIdent;
            this.strPwd = strPwd;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getLogoResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getLogoResponse", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.getLogoResponseBody Body;
        
        public getLogoResponse() {
        }
        
        public getLogoResponse(Lanlavik.Messaging.getLogoResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class getLogoResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string getLogoResult;
        
        public getLogoResponseBody() {
        }
        
        public getLogoResponseBody(string getLogoResult) {
            this.getLogoResult = getLogoResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getBannerRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getBanner", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.getBannerRequestBody Body;
        
        public getBannerRequest() {
        }
        
        public getBannerRequest(Lanlavik.Messaging.getBannerRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class getBannerRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strIdent;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strPwd;
        
        public getBannerRequestBody() {
        }
        
        public getBannerRequestBody(string strIdent, string strPwd) {
            this.strIdent = strIdent;
            this.strPwd = strPwd;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class getBannerResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="getBannerResponse", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.getBannerResponseBody Body;
        
        public getBannerResponse() {
        }
        
        public getBannerResponse(Lanlavik.Messaging.getBannerResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class getBannerResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string getBannerResult;
        
        public getBannerResponseBody() {
        }
        
        public getBannerResponseBody(string getBannerResult) {
            this.getBannerResult = getBannerResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class CreeGroupeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CreeGroupe", Namespace="http://www.lanlavik.fr/", Order=0)]
        public Lanlavik.Messaging.CreeGroupeRequestBody Body;
        
        public CreeGroupeRequest() {
        }
        
        public CreeGroupeRequest(Lanlavik.Messaging.CreeGroupeRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.lanlavik.fr/")]
    public class CreeGroupeRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string strIdent;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string strPwd;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string strNom;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public long lngDep;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public bool bolEcrase;
        
        public CreeGroupeRequestBody() {
        }
        
        public CreeGroupeRequestBody(string strIdent, string strPwd, string strNom, long lngDep, bool bolEcrase) {
            this.strIdent = strIdent;
            this.strPwd = strPwd;
            this.strNom = strNom;
            this.lngDep = lngDep;
            this.bolEcrase = bolEcrase;
        }
    }
}
