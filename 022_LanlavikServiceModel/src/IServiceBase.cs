namespace Lanlavik.ServiceModel
{
    /// <summary>
    /// Contrat de base des services applicatifs : un contrat qui en dérive doit porter StandardFaults.
    /// </summary>
    public interface IServiceBase
    {
    }
}
