using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;

namespace Lanlavik.Zenrolin.Common
{
    /// <summary>
    /// Vue sur les informations d'une instance SQL Server
    /// </summary>
    public class SqlInstanceView : EntityViewBase<SqlInstance>
    {
        /// <summary>
        /// Retourne ou définit le nom du server de l'instance SQL
        /// </summary>
        /// <value>Le nom du server de l'instance SQL</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "7.28.0.0")]
        public string ServerName
        {
            get
            {
                return this.GetValue<string>(ServerNameProperty);
            }

            set
            {
                this.SetValue<string>(ServerNameProperty, value);
            }
        }

        /// <summary>
        /// Retourne ou définit le nom de l'instance SQL
        /// </summary>
        /// <value>Le nom de l'instance SQL</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "7.28.0.0")]
        public string InstanceName
        {
            get
            {
                return this.GetValue<string>(InstanceNameProperty);
            }

            set
            {
                this.SetValue<string>(InstanceNameProperty, value);
            }
        }

        /// <summary>
        /// Retourne ou définit la version de l'instance SQL
        /// </summary>
        /// <value>La version de l'instance SQL</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "7.28.0.0")]
        public string Version
        {
            get
            {
                return this.GetValue<string>(VersionProperty);
            }
        }

        /// <summary>
        /// Propriété définissant l'instance SQL modifiée
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "7.28.0.0")]
        public static readonly EntityInstanceProperty<SqlInstance, SqlInstanceView> SqlInstanceViewInstance = new EntityInstanceProperty<SqlInstance, SqlInstanceView>();

        /// <summary>
        /// Propriété définissant le nom du server de l'instance SQL modifiée
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "7.28.0.0")]
        public static readonly EntityValueProperty<SqlInstance, SqlInstanceView, string> ServerNameProperty = new EntityValueProperty<SqlInstance, SqlInstanceView, string>("ServerName");

        /// <summary>
        /// Propriété définissant  le nom de l'instance SQL modifiée
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "7.28.0.0")]
        public static readonly EntityValueProperty<SqlInstance, SqlInstanceView, string> InstanceNameProperty = new EntityValueProperty<SqlInstance, SqlInstanceView, string>("InstanceName");

        /// <summary>
        /// Propriété définissant  la version de l'instance SQL modifiée
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "7.28.0.0")]
        public static readonly EntityValueProperty<SqlInstance, SqlInstanceView, string> VersionProperty = new EntityValueProperty<SqlInstance, SqlInstanceView, string>("Version");
    }
}
