namespace Lanlavik.ComponentModel
{
    /// <summary>
    /// Interface qui defini un propriètaire de provider;
    /// </summary>
    public interface IObjectProviderOwner : IObjectProvider
    {
        // Propriétés
        ObjectContext Context{ get;}
    }
}
