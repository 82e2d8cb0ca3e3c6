namespace Lanlavik.Progiciel.Deployment
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;
    using System.Security.Permissions;

    /// <summary>
    ///     Update deployment configuration exception
    /// </summary>
    [Serializable]
    public class UpdateDeploymentConfigurationException : Exception
    {
        /// <summary>
        ///     Initializes a new instance of the Lanlavik.Progiciel.Deployment.UpdateDeploymentConfigurationException class
        /// </summary>
        public UpdateDeploymentConfigurationException()
        { }

        /// <summary>
        ///     Initializes a new instance of the Lanlavik.Progiciel.Deployment.UpdateDeploymentConfigurationException
        ///     class
        /// </summary>
        /// <param name="message">
        ///     The message to passe at engine exception initialisation
        /// </param>
        public UpdateDeploymentConfigurationException(string message)
            : base(message)
        { }

        /// <summary>
        ///     Initializes a new instance of the Lanlavik.Progiciel.Deployment.UpdateDeploymentConfigurationException
        ///     class
        /// </summary>
        /// <param name="message">
        ///     The message to passe at engine exception initialisation
        /// </param>
        /// <param name="inner">
        ///     The exception to passe at engine exception initialisation
        /// </param>
        public UpdateDeploymentConfigurationException(string message, Exception inner)
            : base(message, inner)
        { }

        /// <summary>
        ///     Initializes a new instance of the Lanlavik.Progiciel.Deployment.UpdateDeploymentConfigurationException
        ///     class
        /// </summary>
        /// <param name="info">
        ///     Serialization info
        /// </param>
        /// <param name="context">
        ///     Streaming context
        /// </param>
        protected UpdateDeploymentConfigurationException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        { }
    }
}
