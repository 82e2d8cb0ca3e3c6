namespace Lanlavik.ServiceModel
{
    /// <summary>
    /// Contrat de base des services applicatifs : un contrat qui en dérive doit porter StandardFaults. Il est lui-même un
    /// contrat (sans opération) : la description d'un service dont un contrat dérive d'un autre (IBackupService de
    /// IBackupBaseService) trouve ainsi leur base commune parmi ses contrats.
    /// </summary>
    [System.ServiceModel.ServiceContract]
    public interface IServiceBase
    {
    }
}
