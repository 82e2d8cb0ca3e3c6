namespace Lanlavik.Porc.Core.Genetic.Imports.Genealogies.ImportGenealogy
{
	using System;
	using System.Runtime.CompilerServices;

    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.Windows.Data;

    /// <summary>
    /// Vue sur l'entité ImportGenealogyProgress
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public partial class ImportGenealogyProgressView : EntityViewBase<ImportGenealogyProgress>
{
#region Property PercentValue
        
        /// <summary>
        /// Property PercentValue
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ImportGenealogyProgress, ImportGenealogyProgressView, System.Nullable<int>>PercentValueProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ImportGenealogyProgress, ImportGenealogyProgressView, System.Nullable<int>>("PercentValue");
		
        /// <summary>
        /// Percent progress
        /// </summary>
        public System.Nullable<int> PercentValue
        {
            get { return this.GetValue(PercentValueProperty); }
			set { this.SetValue(PercentValueProperty, value); }
        }
#endregion

#region Property ImportGenealogyProgressViewInstance
		
		/// <summary>
		/// Property ImportGenealogyProgressViewInstance
		/// </summary>
		public static readonly EntityInstanceProperty<ImportGenealogyProgress, ImportGenealogyProgressView> ImportGenealogyProgressViewInstance = new EntityInstanceProperty<ImportGenealogyProgress, ImportGenealogyProgressView>();
		
#endregion

#region Property Label
        
        /// <summary>
        /// Property Label
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ImportGenealogyProgress, ImportGenealogyProgressView, string>LabelProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ImportGenealogyProgress, ImportGenealogyProgressView, string>("Label");
		
        /// <summary>
        /// Progress step label
        /// </summary>
        public string Label
        {
            get { return this.GetValue(LabelProperty); }
			set { this.SetValue(LabelProperty, value); }
        }
#endregion
		
    }
}
