namespace Lanlavik.Porc.Core.Genetic.Imports.Genealogies.ImportGenealogy
{
	using System;
	using System.Runtime.CompilerServices;

    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.Windows.Data;

    /// <summary>
    /// Vue sur l'entité ImportGenealogyReportRefused
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public partial class ImportGenealogyReportRefusedView : EntityViewBase<ImportGenealogyReportRefused>
{
#region Property ImportGenealogyReportRefusedViewInstance
		
		/// <summary>
		/// Property ImportGenealogyReportRefusedViewInstance
		/// </summary>
		public static readonly EntityInstanceProperty<ImportGenealogyReportRefused, ImportGenealogyReportRefusedView> ImportGenealogyReportRefusedViewInstance = new EntityInstanceProperty<ImportGenealogyReportRefused, ImportGenealogyReportRefusedView>();
		
#endregion

#region Property Reason
        
        /// <summary>
        /// Property Reason
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ImportGenealogyReportRefused, ImportGenealogyReportRefusedView, ImportGenealogyReportReason>ReasonProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ImportGenealogyReportRefused, ImportGenealogyReportRefusedView, ImportGenealogyReportReason>("Reason");
		
        /// <summary>
        /// Refusal reason
        /// </summary>
        public ImportGenealogyReportReason Reason
        {
            get { return this.GetValue(ReasonProperty); }
			set { this.SetValue(ReasonProperty, value); }
        }
#endregion

#region Property BreedersCount
        
        /// <summary>
        /// Property BreedersCount
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ImportGenealogyReportRefused, ImportGenealogyReportRefusedView, System.Nullable<int>>BreedersCountProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ImportGenealogyReportRefused, ImportGenealogyReportRefusedView, System.Nullable<int>>("BreedersCount");
		
        /// <summary>
        /// Refused breeders count
        /// </summary>
        public System.Nullable<int> BreedersCount
        {
            get { return this.GetValue(BreedersCountProperty); }
			set { this.SetValue(BreedersCountProperty, value); }
        }
#endregion
		
    }
}
