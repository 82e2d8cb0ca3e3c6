namespace Lanlavik.Messaging {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class IsafilNet_V2SoapClient : System.ServiceModel.ClientBase<IsafilNet_V2Soap>, IsafilNet_V2Soap {
        
        public IsafilNet_V2SoapClient() {
        }
        
        public IsafilNet_V2SoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public IsafilNet_V2SoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public IsafilNet_V2SoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public IsafilNet_V2SoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.IdentificationResponse Lanlavik.Messaging.IsafilNet_V2Soap.Identification(Lanlavik.Messaging.IdentificationRequest request) {
            return base.Channel.Identification(request);
        }
        
        public int Identification(string strIdent, string strPwd) {
            Lanlavik.Messaging.IdentificationRequest inValue = new Lanlavik.Messaging.IdentificationRequest();
            inValue.Body = new Lanlavik.Messaging.IdentificationRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            Lanlavik.Messaging.IdentificationResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).Identification(inValue);
            return retVal.Body.IdentificationResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.GetCoorResponse Lanlavik.Messaging.IsafilNet_V2Soap.GetCoor(Lanlavik.Messaging.GetCoorRequest request) {
            return base.Channel.GetCoor(request);
        }
        
        public string GetCoor(string strIdent, string strPwd) {
            Lanlavik.Messaging.GetCoorRequest inValue = new Lanlavik.Messaging.GetCoorRequest();
            inValue.Body = new Lanlavik.Messaging.GetCoorRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            Lanlavik.Messaging.GetCoorResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).GetCoor(inValue);
            return retVal.Body.GetCoorResult;
        }
        
        public bool CompteVigne(int intNumCompte) {
            return base.Channel.CompteVigne(intNumCompte);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.GetNomGroupeResponse Lanlavik.Messaging.IsafilNet_V2Soap.GetNomGroupe(Lanlavik.Messaging.GetNomGroupeRequest request) {
            return base.Channel.GetNomGroupe(request);
        }
        
        public string GetNomGroupe(string strIdent, string strPwd, int intNumGroupe) {
            Lanlavik.Messaging.GetNomGroupeRequest inValue = new Lanlavik.Messaging.GetNomGroupeRequest();
            inValue.Body = new Lanlavik.Messaging.GetNomGroupeRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            inValue.Body.intNumGroupe = intNumGroupe;
            Lanlavik.Messaging.GetNomGroupeResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).GetNomGroupe(inValue);
            return retVal.Body.GetNomGroupeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.SetNomGroupeResponse Lanlavik.Messaging.IsafilNet_V2Soap.SetNomGroupe(Lanlavik.Messaging.SetNomGroupeRequest request) {
            return base.Channel.SetNomGroupe(request);
        }
        
        public int SetNomGroupe(string strIdent, string strPwd, int intNumGroupe, string sNomGroupe) {
            Lanlavik.Messaging.SetNomGroupeRequest inValue = new Lanlavik.Messaging.SetNomGroupeRequest();
            inValue.Body = new Lanlavik.Messaging.SetNomGroupeRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            inValue.Body.intNumGroupe = intNumGroupe;
            inValue.Body.sNomGroupe = sNomGroupe;
            Lanlavik.Messaging.SetNomGroupeResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).SetNomGroupe(inValue);
            return retVal.Body.SetNomGroupeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.ListeElementResponse Lanlavik.Messaging.IsafilNet_V2Soap.ListeElement(Lanlavik.Messaging.ListeElementRequest request) {
            return base.Channel.ListeElement(request);
        }
        
        public string ListeElement(string strIdent, string strPwd, int intTypeListe, string strParams) {
            Lanlavik.Messaging.ListeElementRequest inValue = new Lanlavik.Messaging.ListeElementRequest();
            inValue.Body = new Lanlavik.Messaging.ListeElementRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            inValue.Body.intTypeListe = intTypeListe;
            inValue.Body.strParams = strParams;
            Lanlavik.Messaging.ListeElementResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).ListeElement(inValue);
            return retVal.Body.ListeElementResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.ListeElementSortedResponse Lanlavik.Messaging.IsafilNet_V2Soap.ListeElementSorted(Lanlavik.Messaging.ListeElementSortedRequest request) {
            return base.Channel.ListeElementSorted(request);
        }
        
        public string ListeElementSorted(string strIdent, string strPwd, int intTypeListe, string strParams, string order) {
            Lanlavik.Messaging.ListeElementSortedRequest inValue = new Lanlavik.Messaging.ListeElementSortedRequest();
            inValue.Body = new Lanlavik.Messaging.ListeElementSortedRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            inValue.Body.intTypeListe = intTypeListe;
            inValue.Body.strParams = strParams;
            inValue.Body.order = order;
            Lanlavik.Messaging.ListeElementSortedResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).ListeElementSorted(inValue);
            return retVal.Body.ListeElementSortedResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.GetListOfGroupsResponse Lanlavik.Messaging.IsafilNet_V2Soap.GetListOfGroups(Lanlavik.Messaging.GetListOfGroupsRequest request) {
            return base.Channel.GetListOfGroups(request);
        }
        
        public string GetListOfGroups(string strIdent, string strPwd) {
            Lanlavik.Messaging.GetListOfGroupsRequest inValue = new Lanlavik.Messaging.GetListOfGroupsRequest();
            inValue.Body = new Lanlavik.Messaging.GetListOfGroupsRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            Lanlavik.Messaging.GetListOfGroupsResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).GetListOfGroups(inValue);
            return retVal.Body.GetListOfGroupsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.GetListOfDocsResponse Lanlavik.Messaging.IsafilNet_V2Soap.GetListOfDocs(Lanlavik.Messaging.GetListOfDocsRequest request) {
            return base.Channel.GetListOfDocs(request);
        }
        
        public string GetListOfDocs(string strIdent, string strPwd) {
            Lanlavik.Messaging.GetListOfDocsRequest inValue = new Lanlavik.Messaging.GetListOfDocsRequest();
            inValue.Body = new Lanlavik.Messaging.GetListOfDocsRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            Lanlavik.Messaging.GetListOfDocsResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).GetListOfDocs(inValue);
            return retVal.Body.GetListOfDocsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.GetListOfAnnuResponse Lanlavik.Messaging.IsafilNet_V2Soap.GetListOfAnnu(Lanlavik.Messaging.GetListOfAnnuRequest request) {
            return base.Channel.GetListOfAnnu(request);
        }
        
        public string GetListOfAnnu(string strIdent, string strPwd) {
            Lanlavik.Messaging.GetListOfAnnuRequest inValue = new Lanlavik.Messaging.GetListOfAnnuRequest();
            inValue.Body = new Lanlavik.Messaging.GetListOfAnnuRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            Lanlavik.Messaging.GetListOfAnnuResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).GetListOfAnnu(inValue);
            return retVal.Body.GetListOfAnnuResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.GetListOfDestiSortedResponse Lanlavik.Messaging.IsafilNet_V2Soap.GetListOfDestiSorted(Lanlavik.Messaging.GetListOfDestiSortedRequest request) {
            return base.Channel.GetListOfDestiSorted(request);
        }
        
        public string GetListOfDestiSorted(string strIdent, string strPwd, int intGrp, string order) {
            Lanlavik.Messaging.GetListOfDestiSortedRequest inValue = new Lanlavik.Messaging.GetListOfDestiSortedRequest();
            inValue.Body = new Lanlavik.Messaging.GetListOfDestiSortedRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            inValue.Body.intGrp = intGrp;
            inValue.Body.order = order;
            Lanlavik.Messaging.GetListOfDestiSortedResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).GetListOfDestiSorted(inValue);
            return retVal.Body.GetListOfDestiSortedResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.GetListOfDestiResponse Lanlavik.Messaging.IsafilNet_V2Soap.GetListOfDesti(Lanlavik.Messaging.GetListOfDestiRequest request) {
            return base.Channel.GetListOfDesti(request);
        }
        
        public string GetListOfDesti(string strIdent, string strPwd, int intGrp, string order) {
            Lanlavik.Messaging.GetListOfDestiRequest inValue = new Lanlavik.Messaging.GetListOfDestiRequest();
            inValue.Body = new Lanlavik.Messaging.GetListOfDestiRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            inValue.Body.intGrp = intGrp;
            inValue.Body.order = order;
            Lanlavik.Messaging.GetListOfDestiResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).GetListOfDesti(inValue);
            return retVal.Body.GetListOfDestiResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.GetListOfMailingDestiResponse Lanlavik.Messaging.IsafilNet_V2Soap.GetListOfMailingDesti(Lanlavik.Messaging.GetListOfMailingDestiRequest request) {
            return base.Channel.GetListOfMailingDesti(request);
        }
        
        public string GetListOfMailingDesti(string strIdent, string strPwd, int intMlg) {
            Lanlavik.Messaging.GetListOfMailingDestiRequest inValue = new Lanlavik.Messaging.GetListOfMailingDestiRequest();
            inValue.Body = new Lanlavik.Messaging.GetListOfMailingDestiRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            inValue.Body.intMlg = intMlg;
            Lanlavik.Messaging.GetListOfMailingDestiResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).GetListOfMailingDesti(inValue);
            return retVal.Body.GetListOfMailingDestiResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.GetMailingBilanResponse Lanlavik.Messaging.IsafilNet_V2Soap.GetMailingBilan(Lanlavik.Messaging.GetMailingBilanRequest request) {
            return base.Channel.GetMailingBilan(request);
        }
        
        public string GetMailingBilan(string strIdent, string strPwd, int intMlg) {
            Lanlavik.Messaging.GetMailingBilanRequest inValue = new Lanlavik.Messaging.GetMailingBilanRequest();
            inValue.Body = new Lanlavik.Messaging.GetMailingBilanRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            inValue.Body.intMlg = intMlg;
            Lanlavik.Messaging.GetMailingBilanResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).GetMailingBilan(inValue);
            return retVal.Body.GetMailingBilanResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.GetListOfMailingsResponse Lanlavik.Messaging.IsafilNet_V2Soap.GetListOfMailings(Lanlavik.Messaging.GetListOfMailingsRequest request) {
            return base.Channel.GetListOfMailings(request);
        }
        
        public string GetListOfMailings(string strIdent, string strPwd) {
            Lanlavik.Messaging.GetListOfMailingsRequest inValue = new Lanlavik.Messaging.GetListOfMailingsRequest();
            inValue.Body = new Lanlavik.Messaging.GetListOfMailingsRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            Lanlavik.Messaging.GetListOfMailingsResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).GetListOfMailings(inValue);
            return retVal.Body.GetListOfMailingsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.GetEnvFromMailingResponse Lanlavik.Messaging.IsafilNet_V2Soap.GetEnvFromMailing(Lanlavik.Messaging.GetEnvFromMailingRequest request) {
            return base.Channel.GetEnvFromMailing(request);
        }
        
        public string GetEnvFromMailing(string strIdent, string strPwd, int intMlg) {
            Lanlavik.Messaging.GetEnvFromMailingRequest inValue = new Lanlavik.Messaging.GetEnvFromMailingRequest();
            inValue.Body = new Lanlavik.Messaging.GetEnvFromMailingRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            inValue.Body.intMlg = intMlg;
            Lanlavik.Messaging.GetEnvFromMailingResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).GetEnvFromMailing(inValue);
            return retVal.Body.GetEnvFromMailingResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.GetListOfAcountsResponse Lanlavik.Messaging.IsafilNet_V2Soap.GetListOfAcounts(Lanlavik.Messaging.GetListOfAcountsRequest request) {
            return base.Channel.GetListOfAcounts(request);
        }
        
        public string GetListOfAcounts(string strIdent, string strPwd) {
            Lanlavik.Messaging.GetListOfAcountsRequest inValue = new Lanlavik.Messaging.GetListOfAcountsRequest();
            inValue.Body = new Lanlavik.Messaging.GetListOfAcountsRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            Lanlavik.Messaging.GetListOfAcountsResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).GetListOfAcounts(inValue);
            return retVal.Body.GetListOfAcountsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.CsvToXmlResponse Lanlavik.Messaging.IsafilNet_V2Soap.CsvToXml(Lanlavik.Messaging.CsvToXmlRequest request) {
            return base.Channel.CsvToXml(request);
        }
        
        public int CsvToXml(string strIdent, string strPwd, int intIdAnnu) {
            Lanlavik.Messaging.CsvToXmlRequest inValue = new Lanlavik.Messaging.CsvToXmlRequest();
            inValue.Body = new Lanlavik.Messaging.CsvToXmlRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            inValue.Body.intIdAnnu = intIdAnnu;
            Lanlavik.Messaging.CsvToXmlResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).CsvToXml(inValue);
            return retVal.Body.CsvToXmlResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.Asp2HtmResponse Lanlavik.Messaging.IsafilNet_V2Soap.Asp2Htm(Lanlavik.Messaging.Asp2HtmRequest request) {
            return base.Channel.Asp2Htm(request);
        }
        
        public string Asp2Htm(string strAdressePage) {
            Lanlavik.Messaging.Asp2HtmRequest inValue = new Lanlavik.Messaging.Asp2HtmRequest();
            inValue.Body = new Lanlavik.Messaging.Asp2HtmRequestBody();
            inValue.Body.strAdressePage = strAdressePage;
            Lanlavik.Messaging.Asp2HtmResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).Asp2Htm(inValue);
            return retVal.Body.Asp2HtmResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.RechercheDestiResponse Lanlavik.Messaging.IsafilNet_V2Soap.RechercheDesti(Lanlavik.Messaging.RechercheDestiRequest request) {
            return base.Channel.RechercheDesti(request);
        }
        
        public string RechercheDesti(string strIdent, string strPwd, string sCriteres) {
            Lanlavik.Messaging.RechercheDestiRequest inValue = new Lanlavik.Messaging.RechercheDestiRequest();
            inValue.Body = new Lanlavik.Messaging.RechercheDestiRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            inValue.Body.sCriteres = sCriteres;
            Lanlavik.Messaging.RechercheDestiResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).RechercheDesti(inValue);
            return retVal.Body.RechercheDestiResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.GetUrlOfDocResponse Lanlavik.Messaging.IsafilNet_V2Soap.GetUrlOfDoc(Lanlavik.Messaging.GetUrlOfDocRequest request) {
            return base.Channel.GetUrlOfDoc(request);
        }
        
        public string GetUrlOfDoc(string strIdent, string strPwd, int iIdDoc) {
            Lanlavik.Messaging.GetUrlOfDocRequest inValue = new Lanlavik.Messaging.GetUrlOfDocRequest();
            inValue.Body = new Lanlavik.Messaging.GetUrlOfDocRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            inValue.Body.iIdDoc = iIdDoc;
            Lanlavik.Messaging.GetUrlOfDocResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).GetUrlOfDoc(inValue);
            return retVal.Body.GetUrlOfDocResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.getLogoResponse Lanlavik.Messaging.IsafilNet_V2Soap.getLogo(Lanlavik.Messaging.getLogoRequest request) {
            return base.Channel.getLogo(request);
        }
        
        public string getLogo(string strIdent, string strPwd) {
            Lanlavik.Messaging.getLogoRequest inValue = new Lanlavik.Messaging.getLogoRequest();
            inValue.Body = new Lanlavik.Messaging.getLogoRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            Lanlavik.Messaging.getLogoResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).getLogo(inValue);
            return retVal.Body.getLogoResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.getBannerResponse Lanlavik.Messaging.IsafilNet_V2Soap.getBanner(Lanlavik.Messaging.getBannerRequest request) {
            return base.Channel.getBanner(request);
        }
        
        public string getBanner(string strIdent, string strPwd) {
            Lanlavik.Messaging.getBannerRequest inValue = new Lanlavik.Messaging.getBannerRequest();
            inValue.Body = new Lanlavik.Messaging.getBannerRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            Lanlavik.Messaging.getBannerResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).getBanner(inValue);
            return retVal.Body.getBannerResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.CreeGroupeResponse Lanlavik.Messaging.IsafilNet_V2Soap.CreeGroupe(Lanlavik.Messaging.CreeGroupeRequest request) {
            return base.Channel.CreeGroupe(request);
        }
        
        public int CreeGroupe(string strIdent, string strPwd, string strNom, long lngDep, bool bolEcrase) {
            Lanlavik.Messaging.CreeGroupeRequest inValue = new Lanlavik.Messaging.CreeGroupeRequest();
            inValue.Body = new Lanlavik.Messaging.CreeGroupeRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            inValue.Body.strNom = strNom;
            inValue.Body.lngDep = lngDep;
            inValue.Body.bolEcrase = bolEcrase;
            Lanlavik.Messaging.CreeGroupeResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).CreeGroupe(inValue);
            return retVal.Body.CreeGroupeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.VideGroupeResponse Lanlavik.Messaging.IsafilNet_V2Soap.VideGroupe(Lanlavik.Messaging.VideGroupeRequest request) {
            return base.Channel.VideGroupe(request);
        }
        
        public int VideGroupe(string strIdent, string strPwd, long lngIdGrp, bool bolDelete) {
            Lanlavik.Messaging.VideGroupeRequest inValue = new Lanlavik.Messaging.VideGroupeRequest();
            inValue.Body = new Lanlavik.Messaging.VideGroupeRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            inValue.Body.lngIdGrp = lngIdGrp;
            inValue.Body.bolDelete = bolDelete;
            Lanlavik.Messaging.VideGroupeResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).VideGroupe(inValue);
            return retVal.Body.VideGroupeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.ImportXmlExpressResponse Lanlavik.Messaging.IsafilNet_V2Soap.ImportXmlExpress(Lanlavik.Messaging.ImportXmlExpressRequest request) {
            return base.Channel.ImportXmlExpress(request);
        }
        
        public int ImportXmlExpress(string strIdent, string strPwd, int intIdGroupe, byte[] xmlContenu, bool bolEcrase) {
            Lanlavik.Messaging.ImportXmlExpressRequest inValue = new Lanlavik.Messaging.ImportXmlExpressRequest();
            inValue.Body = new Lanlavik.Messaging.ImportXmlExpressRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            inValue.Body.intIdGroupe = intIdGroupe;
            inValue.Body.xmlContenu = xmlContenu;
            inValue.Body.bolEcrase = bolEcrase;
            Lanlavik.Messaging.ImportXmlExpressResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).ImportXmlExpress(inValue);
            return retVal.Body.ImportXmlExpressResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.ImportXmlResponse Lanlavik.Messaging.IsafilNet_V2Soap.ImportXml(Lanlavik.Messaging.ImportXmlRequest request) {
            return base.Channel.ImportXml(request);
        }
        
        public int ImportXml(string strIdent, string strPwd, int intIdGroupe, int intIdAnnu, bool bolEcrase) {
            Lanlavik.Messaging.ImportXmlRequest inValue = new Lanlavik.Messaging.ImportXmlRequest();
            inValue.Body = new Lanlavik.Messaging.ImportXmlRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            inValue.Body.intIdGroupe = intIdGroupe;
            inValue.Body.intIdAnnu = intIdAnnu;
            inValue.Body.bolEcrase = bolEcrase;
            Lanlavik.Messaging.ImportXmlResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).ImportXml(inValue);
            return retVal.Body.ImportXmlResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.CreeDestiResponse Lanlavik.Messaging.IsafilNet_V2Soap.CreeDesti(Lanlavik.Messaging.CreeDestiRequest request) {
            return base.Channel.CreeDesti(request);
        }
        
        public int CreeDesti(string strIdent, string strPwd, int intIdGroupe, string sNom, string sPrenom, string sSociete, string sAd1, string sAd2, string sAd3, string sCP, string sVille, string sPays, string sNFax, string sNGsm, string sEmail, string sRefClient) {
            Lanlavik.Messaging.CreeDestiRequest inValue = new Lanlavik.Messaging.CreeDestiRequest();
            inValue.Body = new Lanlavik.Messaging.CreeDestiRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            inValue.Body.intIdGroupe = intIdGroupe;
            inValue.Body.sNom = sNom;
            inValue.Body.sPrenom = sPrenom;
            inValue.Body.sSociete = sSociete;
            inValue.Body.sAd1 = sAd1;
            inValue.Body.sAd2 = sAd2;
            inValue.Body.sAd3 = sAd3;
            inValue.Body.sCP = sCP;
            inValue.Body.sVille = sVille;
            inValue.Body.sPays = sPays;
            inValue.Body.sNFax = sNFax;
            inValue.Body.sNGsm = sNGsm;
            inValue.Body.sEmail = sEmail;
            inValue.Body.sRefClient = sRefClient;
            Lanlavik.Messaging.CreeDestiResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).CreeDesti(inValue);
            return retVal.Body.CreeDestiResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.SupprDestiMailingResponse Lanlavik.Messaging.IsafilNet_V2Soap.SupprDestiMailing(Lanlavik.Messaging.SupprDestiMailingRequest request) {
            return base.Channel.SupprDestiMailing(request);
        }
        
        public int SupprDestiMailing(string strIdent, string strPwd, int intIdMlg, long intIdDesti) {
            Lanlavik.Messaging.SupprDestiMailingRequest inValue = new Lanlavik.Messaging.SupprDestiMailingRequest();
            inValue.Body = new Lanlavik.Messaging.SupprDestiMailingRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            inValue.Body.intIdMlg = intIdMlg;
            inValue.Body.intIdDesti = intIdDesti;
            Lanlavik.Messaging.SupprDestiMailingResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).SupprDestiMailing(inValue);
            return retVal.Body.SupprDestiMailingResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.SupprDestiResponse Lanlavik.Messaging.IsafilNet_V2Soap.SupprDesti(Lanlavik.Messaging.SupprDestiRequest request) {
            return base.Channel.SupprDesti(request);
        }
        
        public int SupprDesti(string strIdent, string strPwd, long IdDesti) {
            Lanlavik.Messaging.SupprDestiRequest inValue = new Lanlavik.Messaging.SupprDestiRequest();
            inValue.Body = new Lanlavik.Messaging.SupprDestiRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            inValue.Body.IdDesti = IdDesti;
            Lanlavik.Messaging.SupprDestiResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).SupprDesti(inValue);
            return retVal.Body.SupprDestiResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.StockeDocLocalResponse Lanlavik.Messaging.IsafilNet_V2Soap.StockeDocLocal(Lanlavik.Messaging.StockeDocLocalRequest request) {
            return base.Channel.StockeDocLocal(request);
        }
        
        public int StockeDocLocal(string strIdent, string strPwd, string strNom, string strComm, bool bOverWrite, string fullPath) {
            Lanlavik.Messaging.StockeDocLocalRequest inValue = new Lanlavik.Messaging.StockeDocLocalRequest();
            inValue.Body = new Lanlavik.Messaging.StockeDocLocalRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            inValue.Body.strNom = strNom;
            inValue.Body.strComm = strComm;
            inValue.Body.bOverWrite = bOverWrite;
            inValue.Body.fullPath = fullPath;
            Lanlavik.Messaging.StockeDocLocalResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).StockeDocLocal(inValue);
            return retVal.Body.StockeDocLocalResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.StockeDocFtpResponse Lanlavik.Messaging.IsafilNet_V2Soap.StockeDocFtp(Lanlavik.Messaging.StockeDocFtpRequest request) {
            return base.Channel.StockeDocFtp(request);
        }
        
        public int StockeDocFtp(string strIdent, string strPwd, string strNom, string strComm, bool bOverWrite, string ftpServer, string ftpMode, string ftpLogin, string ftpPwd, string ftpFolder) {
            Lanlavik.Messaging.StockeDocFtpRequest inValue = new Lanlavik.Messaging.StockeDocFtpRequest();
            inValue.Body = new Lanlavik.Messaging.StockeDocFtpRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            inValue.Body.strNom = strNom;
            inValue.Body.strComm = strComm;
            inValue.Body.bOverWrite = bOverWrite;
            inValue.Body.ftpServer = ftpServer;
            inValue.Body.ftpMode = ftpMode;
            inValue.Body.ftpLogin = ftpLogin;
            inValue.Body.ftpPwd = ftpPwd;
            inValue.Body.ftpFolder = ftpFolder;
            Lanlavik.Messaging.StockeDocFtpResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).StockeDocFtp(inValue);
            return retVal.Body.StockeDocFtpResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.StockeDocResponse Lanlavik.Messaging.IsafilNet_V2Soap.StockeDoc(Lanlavik.Messaging.StockeDocRequest request) {
            return base.Channel.StockeDoc(request);
        }
        
        public int StockeDoc(string strIdent, string strPwd, string strNom, string strComm, byte[] varContenu, bool bOverWrite) {
            Lanlavik.Messaging.StockeDocRequest inValue = new Lanlavik.Messaging.StockeDocRequest();
            inValue.Body = new Lanlavik.Messaging.StockeDocRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            inValue.Body.strNom = strNom;
            inValue.Body.strComm = strComm;
            inValue.Body.varContenu = varContenu;
            inValue.Body.bOverWrite = bOverWrite;
            Lanlavik.Messaging.StockeDocResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).StockeDoc(inValue);
            return retVal.Body.StockeDocResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.StockeAnnuResponse Lanlavik.Messaging.IsafilNet_V2Soap.StockeAnnu(Lanlavik.Messaging.StockeAnnuRequest request) {
            return base.Channel.StockeAnnu(request);
        }
        
        public int StockeAnnu(string strIdent, string strPwd, string strNom, string strComm, byte intType, byte[] varContenu, bool bOverWrite, string strChamps, bool bSauteLigne, string strSepar) {
            Lanlavik.Messaging.StockeAnnuRequest inValue = new Lanlavik.Messaging.StockeAnnuRequest();
            inValue.Body = new Lanlavik.Messaging.StockeAnnuRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            inValue.Body.strNom = strNom;
            inValue.Body.strComm = strComm;
            inValue.Body.intType = intType;
            inValue.Body.varContenu = varContenu;
            inValue.Body.bOverWrite = bOverWrite;
            inValue.Body.strChamps = strChamps;
            inValue.Body.bSauteLigne = bSauteLigne;
            inValue.Body.strSepar = strSepar;
            Lanlavik.Messaging.StockeAnnuResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).StockeAnnu(inValue);
            return retVal.Body.StockeAnnuResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.ConversionPdfGetUrlResponse Lanlavik.Messaging.IsafilNet_V2Soap.ConversionPdfGetUrl(Lanlavik.Messaging.ConversionPdfGetUrlRequest request) {
            return base.Channel.ConversionPdfGetUrl(request);
        }
        
        public string ConversionPdfGetUrl(string strIdent, string strPwd, string strNom, string strComm, string strURL, bool bOverWrite) {
            Lanlavik.Messaging.ConversionPdfGetUrlRequest inValue = new Lanlavik.Messaging.ConversionPdfGetUrlRequest();
            inValue.Body = new Lanlavik.Messaging.ConversionPdfGetUrlRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            inValue.Body.strNom = strNom;
            inValue.Body.strComm = strComm;
            inValue.Body.strURL = strURL;
            inValue.Body.bOverWrite = bOverWrite;
            Lanlavik.Messaging.ConversionPdfGetUrlResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).ConversionPdfGetUrl(inValue);
            return retVal.Body.ConversionPdfGetUrlResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.ConversionPDFResponse Lanlavik.Messaging.IsafilNet_V2Soap.ConversionPDF(Lanlavik.Messaging.ConversionPDFRequest request) {
            return base.Channel.ConversionPDF(request);
        }
        
        public int ConversionPDF(string strIdent, string strPwd, string strNom, string strComm, string strURL, bool bOverWrite) {
            Lanlavik.Messaging.ConversionPDFRequest inValue = new Lanlavik.Messaging.ConversionPDFRequest();
            inValue.Body = new Lanlavik.Messaging.ConversionPDFRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            inValue.Body.strNom = strNom;
            inValue.Body.strComm = strComm;
            inValue.Body.strURL = strURL;
            inValue.Body.bOverWrite = bOverWrite;
            Lanlavik.Messaging.ConversionPDFResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).ConversionPDF(inValue);
            return retVal.Body.ConversionPDFResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.SupprDocResponse Lanlavik.Messaging.IsafilNet_V2Soap.SupprDoc(Lanlavik.Messaging.SupprDocRequest request) {
            return base.Channel.SupprDoc(request);
        }
        
        public int SupprDoc(string strIdent, string strPwd, int iIdDoc) {
            Lanlavik.Messaging.SupprDocRequest inValue = new Lanlavik.Messaging.SupprDocRequest();
            inValue.Body = new Lanlavik.Messaging.SupprDocRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            inValue.Body.iIdDoc = iIdDoc;
            Lanlavik.Messaging.SupprDocResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).SupprDoc(inValue);
            return retVal.Body.SupprDocResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.SupprAnnuResponse Lanlavik.Messaging.IsafilNet_V2Soap.SupprAnnu(Lanlavik.Messaging.SupprAnnuRequest request) {
            return base.Channel.SupprAnnu(request);
        }
        
        public int SupprAnnu(string strIdent, string strPwd, int iIdAnnu) {
            Lanlavik.Messaging.SupprAnnuRequest inValue = new Lanlavik.Messaging.SupprAnnuRequest();
            inValue.Body = new Lanlavik.Messaging.SupprAnnuRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            inValue.Body.iIdAnnu = iIdAnnu;
            Lanlavik.Messaging.SupprAnnuResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).SupprAnnu(inValue);
            return retVal.Body.SupprAnnuResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.GetAnnuResponse Lanlavik.Messaging.IsafilNet_V2Soap.GetAnnu(Lanlavik.Messaging.GetAnnuRequest request) {
            return base.Channel.GetAnnu(request);
        }
        
        public string GetAnnu(string strIdent, string strPwd, int iIdAnnu) {
            Lanlavik.Messaging.GetAnnuRequest inValue = new Lanlavik.Messaging.GetAnnuRequest();
            inValue.Body = new Lanlavik.Messaging.GetAnnuRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            inValue.Body.iIdAnnu = iIdAnnu;
            Lanlavik.Messaging.GetAnnuResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).GetAnnu(inValue);
            return retVal.Body.GetAnnuResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.InitEnvoiResponse Lanlavik.Messaging.IsafilNet_V2Soap.InitEnvoi(Lanlavik.Messaging.InitEnvoiRequest request) {
            return base.Channel.InitEnvoi(request);
        }
        
        public int InitEnvoi(string strIdent, string strPwd, int intIdGroupe, int intPFax, int intPInet, int intPLet, int intPSms) {
            Lanlavik.Messaging.InitEnvoiRequest inValue = new Lanlavik.Messaging.InitEnvoiRequest();
            inValue.Body = new Lanlavik.Messaging.InitEnvoiRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            inValue.Body.intIdGroupe = intIdGroupe;
            inValue.Body.intPFax = intPFax;
            inValue.Body.intPInet = intPInet;
            inValue.Body.intPLet = intPLet;
            inValue.Body.intPSms = intPSms;
            Lanlavik.Messaging.InitEnvoiResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).InitEnvoi(inValue);
            return retVal.Body.InitEnvoiResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.InitEnvoiMonoResponse Lanlavik.Messaging.IsafilNet_V2Soap.InitEnvoiMono(Lanlavik.Messaging.InitEnvoiMonoRequest request) {
            return base.Channel.InitEnvoiMono(request);
        }
        
        public int InitEnvoiMono(string strIdent, string strPwd, int intIdGroupe, int intPFax, int intPInet, int intPLet, int intPSms) {
            Lanlavik.Messaging.InitEnvoiMonoRequest inValue = new Lanlavik.Messaging.InitEnvoiMonoRequest();
            inValue.Body = new Lanlavik.Messaging.InitEnvoiMonoRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            inValue.Body.intIdGroupe = intIdGroupe;
            inValue.Body.intPFax = intPFax;
            inValue.Body.intPInet = intPInet;
            inValue.Body.intPLet = intPLet;
            inValue.Body.intPSms = intPSms;
            Lanlavik.Messaging.InitEnvoiMonoResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).InitEnvoiMono(inValue);
            return retVal.Body.InitEnvoiMonoResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.InitEnvoiMonoWithExpResponse Lanlavik.Messaging.IsafilNet_V2Soap.InitEnvoiMonoWithExp(Lanlavik.Messaging.InitEnvoiMonoWithExpRequest request) {
            return base.Channel.InitEnvoiMonoWithExp(request);
        }
        
        public int InitEnvoiMonoWithExp(string strIdent, string strPwd, int intIdGroupe, int intPFax, int intPInet, int intPLet, int intPSms, string sNomExp, string sAdrExp) {
            Lanlavik.Messaging.InitEnvoiMonoWithExpRequest inValue = new Lanlavik.Messaging.InitEnvoiMonoWithExpRequest();
            inValue.Body = new Lanlavik.Messaging.InitEnvoiMonoWithExpRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            inValue.Body.intIdGroupe = intIdGroupe;
            inValue.Body.intPFax = intPFax;
            inValue.Body.intPInet = intPInet;
            inValue.Body.intPLet = intPLet;
            inValue.Body.intPSms = intPSms;
            inValue.Body.sNomExp = sNomExp;
            inValue.Body.sAdrExp = sAdrExp;
            Lanlavik.Messaging.InitEnvoiMonoWithExpResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).InitEnvoiMonoWithExp(inValue);
            return retVal.Body.InitEnvoiMonoWithExpResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.AddGroupsToMailingResponse Lanlavik.Messaging.IsafilNet_V2Soap.AddGroupsToMailing(Lanlavik.Messaging.AddGroupsToMailingRequest request) {
            return base.Channel.AddGroupsToMailing(request);
        }
        
        public int AddGroupsToMailing(string strIdent, string strPwd, int intIdGroupe, int iMlg, int intPFax, int intPInet, int intPLet, int intPSms) {
            Lanlavik.Messaging.AddGroupsToMailingRequest inValue = new Lanlavik.Messaging.AddGroupsToMailingRequest();
            inValue.Body = new Lanlavik.Messaging.AddGroupsToMailingRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            inValue.Body.intIdGroupe = intIdGroupe;
            inValue.Body.iMlg = iMlg;
            inValue.Body.intPFax = intPFax;
            inValue.Body.intPInet = intPInet;
            inValue.Body.intPLet = intPLet;
            inValue.Body.intPSms = intPSms;
            Lanlavik.Messaging.AddGroupsToMailingResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).AddGroupsToMailing(inValue);
            return retVal.Body.AddGroupsToMailingResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.setDocsResponse Lanlavik.Messaging.IsafilNet_V2Soap.setDocs(Lanlavik.Messaging.setDocsRequest request) {
            return base.Channel.setDocs(request);
        }
        
        public int setDocs(string strIdent, string strPwd, int intIdMailing, int intDocF, int intDocI, int intDocL, string strMailObj, string strMailTxt, string strSms) {
            Lanlavik.Messaging.setDocsRequest inValue = new Lanlavik.Messaging.setDocsRequest();
            inValue.Body = new Lanlavik.Messaging.setDocsRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            inValue.Body.intIdMailing = intIdMailing;
            inValue.Body.intDocF = intDocF;
            inValue.Body.intDocI = intDocI;
            inValue.Body.intDocL = intDocL;
            inValue.Body.strMailObj = strMailObj;
            inValue.Body.strMailTxt = strMailTxt;
            inValue.Body.strSms = strSms;
            Lanlavik.Messaging.setDocsResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).setDocs(inValue);
            return retVal.Body.setDocsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.setDocsNotRemoveResponse Lanlavik.Messaging.IsafilNet_V2Soap.setDocsNotRemove(Lanlavik.Messaging.setDocsNotRemoveRequest request) {
            return base.Channel.setDocsNotRemove(request);
        }
        
        public int setDocsNotRemove(string strIdent, string strPwd, int intIdMailing, int intDocF, int intDocI, int intDocL, string strMailObj, string strMailTxt, string strSms) {
            Lanlavik.Messaging.setDocsNotRemoveRequest inValue = new Lanlavik.Messaging.setDocsNotRemoveRequest();
            inValue.Body = new Lanlavik.Messaging.setDocsNotRemoveRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            inValue.Body.intIdMailing = intIdMailing;
            inValue.Body.intDocF = intDocF;
            inValue.Body.intDocI = intDocI;
            inValue.Body.intDocL = intDocL;
            inValue.Body.strMailObj = strMailObj;
            inValue.Body.strMailTxt = strMailTxt;
            inValue.Body.strSms = strSms;
            Lanlavik.Messaging.setDocsNotRemoveResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).setDocsNotRemove(inValue);
            return retVal.Body.setDocsNotRemoveResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.setLetOpsResponse Lanlavik.Messaging.IsafilNet_V2Soap.setLetOps(Lanlavik.Messaging.setLetOpsRequest request) {
            return base.Channel.setLetOps(request);
        }
        
        public int setLetOps(string strIdent, string strPwd, int intIdMailing, string strCouleur, string strEnveloppe, string strRecto, string strAffranch, bool bolLogo, string strOrdreNPS, string strCoordAff, string strLigne1, string strLigne2, string strLigne3, string strLigne4, string strLigne5, string strLigne6) {
            Lanlavik.Messaging.setLetOpsRequest inValue = new Lanlavik.Messaging.setLetOpsRequest();
            inValue.Body = new Lanlavik.Messaging.setLetOpsRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            inValue.Body.intIdMailing = intIdMailing;
            inValue.Body.strCouleur = strCouleur;
            inValue.Body.strEnveloppe = strEnveloppe;
            inValue.Body.strRecto = strRecto;
            inValue.Body.strAffranch = strAffranch;
            inValue.Body.bolLogo = bolLogo;
            inValue.Body.strOrdreNPS = strOrdreNPS;
            inValue.Body.strCoordAff = strCoordAff;
            inValue.Body.strLigne1 = strLigne1;
            inValue.Body.strLigne2 = strLigne2;
            inValue.Body.strLigne3 = strLigne3;
            inValue.Body.strLigne4 = strLigne4;
            inValue.Body.strLigne5 = strLigne5;
            inValue.Body.strLigne6 = strLigne6;
            Lanlavik.Messaging.setLetOpsResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).setLetOps(inValue);
            return retVal.Body.setLetOpsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.AddNewPageToPaperResponse Lanlavik.Messaging.IsafilNet_V2Soap.AddNewPageToPaper(Lanlavik.Messaging.AddNewPageToPaperRequest request) {
            return base.Channel.AddNewPageToPaper(request);
        }
        
        public int AddNewPageToPaper(string strIdent, string strPwd, int intIdMailing, string strAddPage) {
            Lanlavik.Messaging.AddNewPageToPaperRequest inValue = new Lanlavik.Messaging.AddNewPageToPaperRequest();
            inValue.Body = new Lanlavik.Messaging.AddNewPageToPaperRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            inValue.Body.intIdMailing = intIdMailing;
            inValue.Body.strAddPage = strAddPage;
            Lanlavik.Messaging.AddNewPageToPaperResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).AddNewPageToPaper(inValue);
            return retVal.Body.AddNewPageToPaperResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.setFaxOpsResponse Lanlavik.Messaging.IsafilNet_V2Soap.setFaxOps(Lanlavik.Messaging.setFaxOpsRequest request) {
            return base.Channel.setFaxOps(request);
        }
        
        public int setFaxOps(string strIdent, string strPwd, int intIdMailing, bool bolBanner, int intNbRetFF, bool bolRetFC) {
            Lanlavik.Messaging.setFaxOpsRequest inValue = new Lanlavik.Messaging.setFaxOpsRequest();
            inValue.Body = new Lanlavik.Messaging.setFaxOpsRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            inValue.Body.intIdMailing = intIdMailing;
            inValue.Body.bolBanner = bolBanner;
            inValue.Body.intNbRetFF = intNbRetFF;
            inValue.Body.bolRetFC = bolRetFC;
            Lanlavik.Messaging.setFaxOpsResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).setFaxOps(inValue);
            return retVal.Body.setFaxOpsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.setDateEnvoiResponse Lanlavik.Messaging.IsafilNet_V2Soap.setDateEnvoi(Lanlavik.Messaging.setDateEnvoiRequest request) {
            return base.Channel.setDateEnvoi(request);
        }
        
        public int setDateEnvoi(string strIdent, string strPwd, int intIdMailing, string dteEnvoi) {
            Lanlavik.Messaging.setDateEnvoiRequest inValue = new Lanlavik.Messaging.setDateEnvoiRequest();
            inValue.Body = new Lanlavik.Messaging.setDateEnvoiRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            inValue.Body.intIdMailing = intIdMailing;
            inValue.Body.dteEnvoi = dteEnvoi;
            Lanlavik.Messaging.setDateEnvoiResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).setDateEnvoi(inValue);
            return retVal.Body.setDateEnvoiResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.setInsertPapierResponse Lanlavik.Messaging.IsafilNet_V2Soap.setInsertPapier(Lanlavik.Messaging.setInsertPapierRequest request) {
            return base.Channel.setInsertPapier(request);
        }
        
        public int setInsertPapier(string strIdent, string strPwd, int intIdMailing, string sRefInsert, string sRefPrestation, string sCustomRef) {
            Lanlavik.Messaging.setInsertPapierRequest inValue = new Lanlavik.Messaging.setInsertPapierRequest();
            inValue.Body = new Lanlavik.Messaging.setInsertPapierRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            inValue.Body.intIdMailing = intIdMailing;
            inValue.Body.sRefInsert = sRefInsert;
            inValue.Body.sRefPrestation = sRefPrestation;
            inValue.Body.sCustomRef = sCustomRef;
            Lanlavik.Messaging.setInsertPapierResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).setInsertPapier(inValue);
            return retVal.Body.setInsertPapierResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.LanceEnvoiResponse Lanlavik.Messaging.IsafilNet_V2Soap.LanceEnvoi(Lanlavik.Messaging.LanceEnvoiRequest request) {
            return base.Channel.LanceEnvoi(request);
        }
        
        public int LanceEnvoi(string strIdent, string strPwd, int intIdMailing, string strDesacF, string strDesacI, string strDesacL, string strDesacS) {
            Lanlavik.Messaging.LanceEnvoiRequest inValue = new Lanlavik.Messaging.LanceEnvoiRequest();
            inValue.Body = new Lanlavik.Messaging.LanceEnvoiRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            inValue.Body.intIdMailing = intIdMailing;
            inValue.Body.strDesacF = strDesacF;
            inValue.Body.strDesacI = strDesacI;
            inValue.Body.strDesacL = strDesacL;
            inValue.Body.strDesacS = strDesacS;
            Lanlavik.Messaging.LanceEnvoiResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).LanceEnvoi(inValue);
            return retVal.Body.LanceEnvoiResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.AnnuleEnvoiResponse Lanlavik.Messaging.IsafilNet_V2Soap.AnnuleEnvoi(Lanlavik.Messaging.AnnuleEnvoiRequest request) {
            return base.Channel.AnnuleEnvoi(request);
        }
        
        public int AnnuleEnvoi(string strIdent, string strPwd, int intIdMailing) {
            Lanlavik.Messaging.AnnuleEnvoiRequest inValue = new Lanlavik.Messaging.AnnuleEnvoiRequest();
            inValue.Body = new Lanlavik.Messaging.AnnuleEnvoiRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            inValue.Body.intIdMailing = intIdMailing;
            Lanlavik.Messaging.AnnuleEnvoiResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).AnnuleEnvoi(inValue);
            return retVal.Body.AnnuleEnvoiResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.ExecEnvoiResponse Lanlavik.Messaging.IsafilNet_V2Soap.ExecEnvoi(Lanlavik.Messaging.ExecEnvoiRequest request) {
            return base.Channel.ExecEnvoi(request);
        }
        
        public int ExecEnvoi(string strIdent, string strPwd, int intIdMailing, string strDesacF, string strDesacI, string strDesacL, string strDesacS) {
            Lanlavik.Messaging.ExecEnvoiRequest inValue = new Lanlavik.Messaging.ExecEnvoiRequest();
            inValue.Body = new Lanlavik.Messaging.ExecEnvoiRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            inValue.Body.intIdMailing = intIdMailing;
            inValue.Body.strDesacF = strDesacF;
            inValue.Body.strDesacI = strDesacI;
            inValue.Body.strDesacL = strDesacL;
            inValue.Body.strDesacS = strDesacS;
            Lanlavik.Messaging.ExecEnvoiResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).ExecEnvoi(inValue);
            return retVal.Body.ExecEnvoiResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.RelanceEnvoiResponse Lanlavik.Messaging.IsafilNet_V2Soap.RelanceEnvoi(Lanlavik.Messaging.RelanceEnvoiRequest request) {
            return base.Channel.RelanceEnvoi(request);
        }
        
        public int RelanceEnvoi(string strIdent, string strPwd, int intIdMailing) {
            Lanlavik.Messaging.RelanceEnvoiRequest inValue = new Lanlavik.Messaging.RelanceEnvoiRequest();
            inValue.Body = new Lanlavik.Messaging.RelanceEnvoiRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            inValue.Body.intIdMailing = intIdMailing;
            Lanlavik.Messaging.RelanceEnvoiResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).RelanceEnvoi(inValue);
            return retVal.Body.RelanceEnvoiResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Lanlavik.Messaging.TestFonctionnementResponse Lanlavik.Messaging.IsafilNet_V2Soap.TestFonctionnement(Lanlavik.Messaging.TestFonctionnementRequest request) {
            return base.Channel.TestFonctionnement(request);
        }
        
        public int TestFonctionnement(string strIdent, string strPwd) {
            Lanlavik.Messaging.TestFonctionnementRequest inValue = new Lanlavik.Messaging.TestFonctionnementRequest();
            inValue.Body = new Lanlavik.Messaging.TestFonctionnementRequestBody();
            inValue.Body.strIdent = strIdent;
            inValue.Body.strPwd = strPwd;
            Lanlavik.Messaging.TestFonctionnementResponse retVal = ((Lanlavik.Messaging.IsafilNet_V2Soap)(this)).TestFonctionnement(inValue);
            return retVal.Body.TestFonctionnementResult;
        }
    }
}
