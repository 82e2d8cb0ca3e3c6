namespace Lanlavik.Progiciel.RalsaVioReaderService
{
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(ConfigurationName="RalsaVioReaderService.RalsaVioReaderSoap")]
public interface RalsaVioReaderSoap {
    
    // CODEGEN : Une attente avec un nom généré est requise, car le nom de l'emballage de réponse 
    // (GetMessagesResponse) n'est pas marqué avec le nillable nin'a les propriétés IsNullable=True (Is Nullable =Vrai)
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetMessages", ReplyAction="*")]
    GetMessagesResponse GetMessages(GetMessagesRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetMessages", ReplyAction="*")]
    System.Threading.Tasks.Task<GetMessagesResponse> GetMessagesAsync(GetMessagesRequest request);

    // CODEGEN : Une attente avec un nom généré est requise, car le nom de l'emballage de réponse 
    // (VerifyUserResponse) n'est pas marqué avec le nillable ni n'a les propriétés IsNullable=True (Is Nullable =Vrai)

    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/VerifyUser", ReplyAction="*")]
    VerifyUserResponse VerifyUser(VerifyUserRequest request);

    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/VerifyUser", ReplyAction="*")]
    System.Threading.Tasks.Task<VerifyUserResponse> VerifyUserAsync(VerifyUserRequest request);

    // CODEGEN : Une attente avec un nom généré est requise, car le nom de l'emballage de réponse 
    // (VerifyUserProtection2013Response) n'est pas marqué avec le nillable ni n'a les propriétés IsNullable=True (Is Nullable =Vrai)

    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/VerifyUserProtection2013", ReplyAction="*")]
    VerifyUserProtection2013Response VerifyUserProtection2013(VerifyUserProtection2013Request request);

    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/VerifyUserProtection2013", ReplyAction="*")]
    System.Threading.Tasks.Task<VerifyUserProtection2013Response> VerifyUserProtection2013Async(VerifyUserProtection2013Request request);
}
}
