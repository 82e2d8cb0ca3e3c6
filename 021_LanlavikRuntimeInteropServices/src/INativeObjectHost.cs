namespace Lanlavik.Runtime.InteropServices
{
    /// <summary>
    ///	Interface that suscribe a class to handle the interop messages.
    /// </summary>
    /// <remarks>
    ///	<para>
    /// Permet d'abonner une classe à recevoir et à gérer les messages internes.
    /// Notamment ceux récupérés depuis Delphi.
    /// </para>
    /// </remarks>
    public interface INativeObjectHost
    {

        /// <summary>
        /// Traite les opérations à effectuer lorsqu'un message est envoyé entre le monde natif et le monde .NET.
        /// </summary>
        /// <remarks>
        /// Le monde natif se charge d'appeler cette fonction sur l'objet .Net concerné.
        /// </remarks>
        /// <param name="command">La commande à passer (etre compatible avec le coté réceptioniste)</param>
        /// <param name="argument">Arguments propres à la commande</param>
        /// <returns>Retourne la valeur que doit récupérer "provisoirement" Delphi</returns>
        string OnCallFromNativeWorld(string command, string argument);
    }

}
