namespace Lanlavik.Porc.Core.Genetic.Imports.Genealogies.ImportGenealogy
{
	using System;
	using System.Runtime.CompilerServices;

    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Data.Internal;
	using Lanlavik.Porc.Core.Common.Repositories;
	using Lanlavik.Windows.Data;

    /// <summary>
    /// Vue sur l'entité ImportGenealogySetting
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public partial class ImportGenealogySettingView : EntityViewBase<ImportGenealogySetting>
    {
        static ImportGenealogySettingView()
        {
			RepositoryEditorIdProperty.IsNullable = false;
        }

#region Property ImportGenealogySettingViewInstance
		
		/// <summary>
		/// Property ImportGenealogySettingViewInstance
		/// </summary>
		public static readonly EntityInstanceProperty<ImportGenealogySetting, ImportGenealogySettingView> ImportGenealogySettingViewInstance = new EntityInstanceProperty<ImportGenealogySetting, ImportGenealogySettingView>();
		
#endregion

#region Property RepositoryEditorId
        
        /// <summary>
        /// Property RepositoryEditorId
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ImportGenealogySetting, ImportGenealogySettingView, System.Nullable<int>>RepositoryEditorIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ImportGenealogySetting, ImportGenealogySettingView, System.Nullable<int>>("RepositoryEditorId");
        
        /// <summary>
        /// Editeur de rapport dont l'identifiant est stocké dans la propriété.
        /// </summary>
        public System.Nullable<int> RepositoryEditorId
        {
            get { return this.GetValue(RepositoryEditorIdProperty); }
			set { this.SetValue(RepositoryEditorIdProperty, value); }
        }
#endregion
		
    }
}
