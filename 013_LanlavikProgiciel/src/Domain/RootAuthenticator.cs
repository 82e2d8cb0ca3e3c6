namespace Lanlavik.Progiciel.Domain
{
    using System;
    using Lanlavik.Data;
    using Lanlavik.Progiciel.Data.Authentication;
    using Lanlavik.Progiciel.Data.Domain;

    /// <summary>
    /// Authentification du compte outil (tools_admin) auprès de l'annuaire, avant les opérations réservées au root.
    /// </summary>
    public sealed class RootAuthenticator : IDisposable
    {
        /// <summary>
        /// Authentifie le compte outil avec son mot de passe ; un échec laisse ses violations dans <paramref name="br"/>.
        /// </summary>
        public User Authenticate(out BusinessResult br)
        {
            var authenticationInfo = new AuthenticationInfo
            {
                UserLogin = UserDirectoryManager.ToolRootLogin,
                UserPass = UserDirectoryManager.DirectoryService.UseEmbeddedSecurity
                    ? Lanlavik.Security.PasswordHelper.CryptPassword(UserDirectoryManager.ToolRootPassword)
                    : UserDirectoryManager.ToolRootPassword
            };
            return UserDirectoryManager.DirectoryService.AuthenticateUser(authenticationInfo, out br);
        }

        /// <summary>
        /// Rien à libérer : l'authentification ne vaut que pour le bloc qui l'a demandée.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
