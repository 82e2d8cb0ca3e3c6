namespace Lanlavik.Messaging
{
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.vendor.example/", ConfigurationName="Lanlavik.Messaging.IsafilNet_V2Soap")]
    public interface IsafilNet_V2Soap
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/Identification", ReplyAction="*")]
        Lanlavik.Messaging.IdentificationResponse Identification(Lanlavik.Messaging.IdentificationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/GetCoor", ReplyAction="*")]
        Lanlavik.Messaging.GetCoorResponse GetCoor(Lanlavik.Messaging.GetCoorRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/CompteVigne", ReplyAction="*")]
        bool CompteVigne(int intNumCompte);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/GetNomGroupe", ReplyAction="*")]
        Lanlavik.Messaging.GetNomGroupeResponse GetNomGroupe(Lanlavik.Messaging.GetNomGroupeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/SetNomGroupe", ReplyAction="*")]
        Lanlavik.Messaging.SetNomGroupeResponse SetNomGroupe(Lanlavik.Messaging.SetNomGroupeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/ListeElement", ReplyAction="*")]
        Lanlavik.Messaging.ListeElementResponse ListeElement(Lanlavik.Messaging.ListeElementRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/ListeElementSorted", ReplyAction="*")]
        Lanlavik.Messaging.ListeElementSortedResponse ListeElementSorted(Lanlavik.Messaging.ListeElementSortedRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/GetListOfGroups", ReplyAction="*")]
        Lanlavik.Messaging.GetListOfGroupsResponse GetListOfGroups(Lanlavik.Messaging.GetListOfGroupsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/GetListOfDocs", ReplyAction="*")]
        Lanlavik.Messaging.GetListOfDocsResponse GetListOfDocs(Lanlavik.Messaging.GetListOfDocsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/GetListOfAnnu", ReplyAction="*")]
        Lanlavik.Messaging.GetListOfAnnuResponse GetListOfAnnu(Lanlavik.Messaging.GetListOfAnnuRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/GetListOfDestiSorted", ReplyAction="*")]
        Lanlavik.Messaging.GetListOfDestiSortedResponse GetListOfDestiSorted(Lanlavik.Messaging.GetListOfDestiSortedRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/GetListOfDesti", ReplyAction="*")]
        Lanlavik.Messaging.GetListOfDestiResponse GetListOfDesti(Lanlavik.Messaging.GetListOfDestiRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/GetListOfMailingDesti", ReplyAction="*")]
        Lanlavik.Messaging.GetListOfMailingDestiResponse GetListOfMailingDesti(Lanlavik.Messaging.GetListOfMailingDestiRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/GetMailingBilan", ReplyAction="*")]
        Lanlavik.Messaging.GetMailingBilanResponse GetMailingBilan(Lanlavik.Messaging.GetMailingBilanRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/GetListOfMailings", ReplyAction="*")]
        Lanlavik.Messaging.GetListOfMailingsResponse GetListOfMailings(Lanlavik.Messaging.GetListOfMailingsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/GetEnvFromMailing", ReplyAction="*")]
        Lanlavik.Messaging.GetEnvFromMailingResponse GetEnvFromMailing(Lanlavik.Messaging.GetEnvFromMailingRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/GetListOfAcounts", ReplyAction="*")]
        Lanlavik.Messaging.GetListOfAcountsResponse GetListOfAcounts(Lanlavik.Messaging.GetListOfAcountsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/CsvToXml", ReplyAction="*")]
        Lanlavik.Messaging.CsvToXmlResponse CsvToXml(Lanlavik.Messaging.CsvToXmlRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/Asp2Htm", ReplyAction="*")]
        Lanlavik.Messaging.Asp2HtmResponse Asp2Htm(Lanlavik.Messaging.Asp2HtmRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/RechercheDesti", ReplyAction="*")]
        Lanlavik.Messaging.RechercheDestiResponse RechercheDesti(Lanlavik.Messaging.RechercheDestiRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/GetUrlOfDoc", ReplyAction="*")]
        Lanlavik.Messaging.GetUrlOfDocResponse GetUrlOfDoc(Lanlavik.Messaging.GetUrlOfDocRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/getLogo", ReplyAction="*")]
        Lanlavik.Messaging.getLogoResponse getLogo(Lanlavik.Messaging.getLogoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/getBanner", ReplyAction="*")]
        Lanlavik.Messaging.getBannerResponse getBanner(Lanlavik.Messaging.getBannerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/CreeGroupe", ReplyAction="*")]
        Lanlavik.Messaging.CreeGroupeResponse CreeGroupe(Lanlavik.Messaging.CreeGroupeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/VideGroupe", ReplyAction="*")]
        Lanlavik.Messaging.VideGroupeResponse VideGroupe(Lanlavik.Messaging.VideGroupeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/ImportXmlExpress", ReplyAction="*")]
        Lanlavik.Messaging.ImportXmlExpressResponse ImportXmlExpress(Lanlavik.Messaging.ImportXmlExpressRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/ImportXml", ReplyAction="*")]
        Lanlavik.Messaging.ImportXmlResponse ImportXml(Lanlavik.Messaging.ImportXmlRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/CreeDesti", ReplyAction="*")]
        Lanlavik.Messaging.CreeDestiResponse CreeDesti(Lanlavik.Messaging.CreeDestiRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/SupprDestiMailing", ReplyAction="*")]
        Lanlavik.Messaging.SupprDestiMailingResponse SupprDestiMailing(Lanlavik.Messaging.SupprDestiMailingRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/SupprDesti", ReplyAction="*")]
        Lanlavik.Messaging.SupprDestiResponse SupprDesti(Lanlavik.Messaging.SupprDestiRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/StockeDocLocal", ReplyAction="*")]
        Lanlavik.Messaging.StockeDocLocalResponse StockeDocLocal(Lanlavik.Messaging.StockeDocLocalRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/StockeDocFtp", ReplyAction="*")]
        Lanlavik.Messaging.StockeDocFtpResponse StockeDocFtp(Lanlavik.Messaging.StockeDocFtpRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/StockeDoc", ReplyAction="*")]
        Lanlavik.Messaging.StockeDocResponse StockeDoc(Lanlavik.Messaging.StockeDocRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/StockeAnnu", ReplyAction="*")]
        Lanlavik.Messaging.StockeAnnuResponse StockeAnnu(Lanlavik.Messaging.StockeAnnuRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/ConversionPdfGetUrl", ReplyAction="*")]
        Lanlavik.Messaging.ConversionPdfGetUrlResponse ConversionPdfGetUrl(Lanlavik.Messaging.ConversionPdfGetUrlRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/ConversionPDF", ReplyAction="*")]
        Lanlavik.Messaging.ConversionPDFResponse ConversionPDF(Lanlavik.Messaging.ConversionPDFRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/SupprDoc", ReplyAction="*")]
        Lanlavik.Messaging.SupprDocResponse SupprDoc(Lanlavik.Messaging.SupprDocRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/SupprAnnu", ReplyAction="*")]
        Lanlavik.Messaging.SupprAnnuResponse SupprAnnu(Lanlavik.Messaging.SupprAnnuRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/GetAnnu", ReplyAction="*")]
        Lanlavik.Messaging.GetAnnuResponse GetAnnu(Lanlavik.Messaging.GetAnnuRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/InitEnvoi", ReplyAction="*")]
        Lanlavik.Messaging.InitEnvoiResponse InitEnvoi(Lanlavik.Messaging.InitEnvoiRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/InitEnvoiMono", ReplyAction="*")]
        Lanlavik.Messaging.InitEnvoiMonoResponse InitEnvoiMono(Lanlavik.Messaging.InitEnvoiMonoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/InitEnvoiMonoWithExp", ReplyAction="*")]
        Lanlavik.Messaging.InitEnvoiMonoWithExpResponse InitEnvoiMonoWithExp(Lanlavik.Messaging.InitEnvoiMonoWithExpRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/AddGroupsToMailing", ReplyAction="*")]
        Lanlavik.Messaging.AddGroupsToMailingResponse AddGroupsToMailing(Lanlavik.Messaging.AddGroupsToMailingRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/setDocs", ReplyAction="*")]
        Lanlavik.Messaging.setDocsResponse setDocs(Lanlavik.Messaging.setDocsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/setDocsNotRemove", ReplyAction="*")]
        Lanlavik.Messaging.setDocsNotRemoveResponse setDocsNotRemove(Lanlavik.Messaging.setDocsNotRemoveRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/setLetOps", ReplyAction="*")]
        Lanlavik.Messaging.setLetOpsResponse setLetOps(Lanlavik.Messaging.setLetOpsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/AddNewPageToPaper", ReplyAction="*")]
        Lanlavik.Messaging.AddNewPageToPaperResponse AddNewPageToPaper(Lanlavik.Messaging.AddNewPageToPaperRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/setFaxOps", ReplyAction="*")]
        Lanlavik.Messaging.setFaxOpsResponse setFaxOps(Lanlavik.Messaging.setFaxOpsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/setDateEnvoi", ReplyAction="*")]
        Lanlavik.Messaging.setDateEnvoiResponse setDateEnvoi(Lanlavik.Messaging.setDateEnvoiRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/setInsertPapier", ReplyAction="*")]
        Lanlavik.Messaging.setInsertPapierResponse setInsertPapier(Lanlavik.Messaging.setInsertPapierRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/LanceEnvoi", ReplyAction="*")]
        Lanlavik.Messaging.LanceEnvoiResponse LanceEnvoi(Lanlavik.Messaging.LanceEnvoiRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/AnnuleEnvoi", ReplyAction="*")]
        Lanlavik.Messaging.AnnuleEnvoiResponse AnnuleEnvoi(Lanlavik.Messaging.AnnuleEnvoiRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/ExecEnvoi", ReplyAction="*")]
        Lanlavik.Messaging.ExecEnvoiResponse ExecEnvoi(Lanlavik.Messaging.ExecEnvoiRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/RelanceEnvoi", ReplyAction="*")]
        Lanlavik.Messaging.RelanceEnvoiResponse RelanceEnvoi(Lanlavik.Messaging.RelanceEnvoiRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.vendor.example/TestFonctionnement", ReplyAction="*")]
        Lanlavik.Messaging.TestFonctionnementResponse TestFonctionnement(Lanlavik.Messaging.TestFonctionnementRequest request);
    }
}
