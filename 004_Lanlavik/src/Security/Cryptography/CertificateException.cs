namespace Lanlavik.Security.Cryptography
{
    using System;
    using System.Runtime.Serialization;
    using System.Security;

    /// <summary>
    /// Fournit l'exception associée aux certificats.
    /// </summary>
    /// <remarks>
    /// Il fournit ses propres codes d'erreurs (IO.Security.Certificate.xxx) correspondant
    /// à des ressources sous IO Crypto.
    /// Tout code d'erreur non défini utilise le label IO.Security.Certificate.DefaultError.
    /// </remarks>
    [Serializable]
    public class CertificateException : Exception
    {
        /// <summary>
        /// Chemin du fichier en cours de lecture.
        /// </summary>
        public string CurrentFilePath
        {
            // Set only inside the assembly; when set, it changes the Message text.
            get;
            internal set;
        }

        /// <summary>
        /// Retourne le message d'erreur
        /// </summary>
        /// <returns>Message à partir de la ressource dont son Id est définie</returns>
        public override string Message
        {
            get
            {
                // Without a path, the message built by the constructor is returned.
                if (string.IsNullOrEmpty(this.CurrentFilePath))
                {
                    return base.Message;
                }

                // With a path, the constructor's message and the inner message are replaced by the
                // text giving the file name.
                return GetMessage(
                    "IO.Security.Certificate.ExplainErrorWithFileName",
                    this.CurrentFilePath);
            }
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe
        /// <see cref="CertificateException"/>, avec son message d'erreur par défaut.
        /// </summary>
        public CertificateException()
            : base()
        {
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe
        /// <see cref="CertificateException"/>, avec le message d'erreur passé en argument.
        /// </summary>
        /// <param name="idResourceError">
        /// Identifiant de la ressource d'erreur (exemple : IO.Security.Certificate.DefaultError).
        /// </param>
        public CertificateException(string idResourceError)
            : base(GetMessage(idResourceError))
        {
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe
        /// <see cref="CertificateException"/>, avec le message d'erreur et
        /// une exception interne.
        /// </summary>
        /// <param name="idResourceError">
        /// Identifiant de la ressource d'erreur (exemple : IO.Security.Certificate.DefaultError).
        /// </param>
        /// <param name="innerException">
        /// Exception ayant généré l'erreur.
        /// </param>
        /// <remarks>
        /// Si l'exception interne n'est pas null, alors le message de constructeur reprend
        /// aussi le message de l'exception interne.
        /// </remarks>
        public CertificateException(string idResourceError, Exception innerException)
            : base(GetMessage(idResourceError, innerException), innerException)
        {
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe
        /// <see cref="CertificateException"/>,
        /// avec des données sérialisées.
        /// </summary>
        /// <param name="info">
        /// Objet de contenant des informations supplémentaires sur
        /// l'exception en cours de sérialisation ou désérialisation.
        /// </param>
        /// <param name="context">
        /// Description de la source et de la destination du flux
        /// sérialisée contenu dans l'exception.
        /// </param>
        protected CertificateException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Permet de copier les données de l'objet actuel dans un objet Serializable.
        /// </summary>
        /// <param name="info">Objet de sérialisation de données.</param>
        /// <param name="context">contexte de sérialisation.</param>
        [SecurityCritical]
        public override void GetObjectData(
            SerializationInfo info,
            StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// Retourne les données durectes (internes) de l'exception.
        /// </summary>
        /// <param name="resourceId">Identifiant de la ressource d'erreur (exemple : IO.Security.Certificate.DefaultError).</param>
        /// <returns>Information d'erreurs durcites contenues dans l'exception.</returns>
        public static string GetMessage(string resourceId)
        {
            // A null or empty id falls back to the default error resource.
            if (string.IsNullOrEmpty(resourceId))
            {
                resourceId = "IO.Security.Certificate.DefaultError";
            }

            // The id is looked up in the shared localized resources.
            return FrameworkResources.Instance.GetString(resourceId);
        }

        /// <summary>
        /// Retourne les données dynamiques de l'exception
        /// en ajoutant les informations de l'exception passée en paramètre.
        /// </summary>
        /// <param name="resourceId">Identifiant de la ressource d'erreur (exemple : IO.Security.Certificate.DefaultError).</param>
        /// <param name="innerException">Exception ayant généré l'erreur.</param>
        /// <returns>Information d'erreurs dynamique contenues dans l'exception.</returns>
        public static string GetMessage(string resourceId, Exception innerException)
        {
            // Unlike the other overloads, a null resource id here is passed on without the default
            // fallback.
            string arg = string.Empty;

            // The inner message fills the first placeholder of the resource.
            if (innerException != null && !string.IsNullOrEmpty(innerException.Message))
            {
                arg = innerException.Message;
                object[] args = new object[] { arg };
                return FrameworkResources.Instance.GetString(resourceId, args);
            }

            // Without an inner message, the placeholder is filled with an empty string.
            return FrameworkResources.Instance.GetString(resourceId, string.Empty);
        }

        /// <summary>
        /// Retourne les données les données dynamiques de l'exception à partit d'un paramètre à ajouter.
        /// </summary>
        /// <param name="resourceId">Identifiant de la ressource d'erreur (exemple : IO.Security.Certificate.DefaultError).</param>
        /// <param name="arg">Argument simple associé au code erreur.</param>
        /// <returns>Information d'erreurs dynamique contenues dans l'exception.</returns>
        public static string GetMessage(string resourceId, string arg)
        {
            // The id is not checked here, so a null or empty id is passed on as is.
            object[] args = new object[] { arg };
            return FrameworkResources.Instance.GetString(resourceId, args);
        }

        /// <summary>
        /// Retourne les données les données dynamiques de l'exception à partit d'un tableau de paramètres à ajouter.
        /// </summary>
        /// <param name="resourceId">Identifiant de la ressource d'erreur (exemple : IO.Security.Certificate.DefaultError).</param>
        /// <param name="args">Arguments associés au code erreur.</param>
        /// <returns>Information d'erreurs dynamique contenues dans l'exception.</returns>
        public static string GetMessage(string resourceId, object[] args)
        {
            // A null or empty id falls back to the default error resource.
            if (string.IsNullOrEmpty(resourceId))
            {
                resourceId = "IO.Security.Certificate.DefaultError";
            }

            return FrameworkResources.Instance.GetString(resourceId, args);
        }
    }
}
