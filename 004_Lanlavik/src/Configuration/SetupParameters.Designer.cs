namespace Lanlavik.Configuration
{
    using System;
    using System.Configuration;

    [SettingsGroupName("Default")]
    public class SetupParameters : ParameterSectionBase
    {
        [global::System.ThreadStatic()]
        private static SetupParameters defaultInstance;

        /// <summary>
        /// Retourne une instance de la section "Default" du fichier de paramètres.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public static SetupParameters Default
        {
            get
            {
                if (defaultInstance == null)
                {
                    defaultInstance = ((SetupParameters)(SettingsBase.Synchronized(new SetupParameters())));
                }

                return defaultInstance;
            }
        }

        private ClientSection _client;

        /// <summary>
        /// Retourne une instance de la sous-section "Client" de la section "Default" du fichier de paramètres.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ClientSection Client
        {
            get
            {
                if (_client == null)
                {
                    _client = new ClientSection(this);
                }

                return _client;
            }
        }
        private ServiceSection _service;

        /// <summary>
        /// Retourne une instance de la sous-section "Service" de la section "Default" du fichier de paramètres.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.Parameter.CustomTools.Parameters.ParametersCodeGeneratorCodedom", "15.0.0.0")]
        public ServiceSection Service
        {
            get
            {
                if (_service == null)
                {
                    _service = new ServiceSection(this);
                }

                return _service;
            }
        }
    }
}
