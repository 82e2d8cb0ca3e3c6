namespace Lanlavik.Porc.Core.Genetic.Imports.Genealogies.ImportGenealogy
{
	using System;
	using System.Runtime.CompilerServices;

    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.Windows.Data;

    /// <summary>
    /// Vue sur l'entité ImportGenealogyReport
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public partial class ImportGenealogyReportView : EntityViewBase<ImportGenealogyReport>
{
#region Property ImportedGenealogiesCount
        
        /// <summary>
        /// Property ImportedGenealogiesCount
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ImportGenealogyReport, ImportGenealogyReportView, System.Nullable<int>>ImportedGenealogiesCountProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ImportGenealogyReport, ImportGenealogyReportView, System.Nullable<int>>("ImportedGenealogiesCount");
		
        /// <summary>
        /// Imported animals count
        /// </summary>
        public System.Nullable<int> ImportedGenealogiesCount
        {
            get { return this.GetValue(ImportedGenealogiesCountProperty); }
			set { this.SetValue(ImportedGenealogiesCountProperty, value); }
        }
#endregion

#region Property ImportGenealogyReportViewInstance
		
		/// <summary>
		/// Property ImportGenealogyReportViewInstance
		/// </summary>
		public static readonly EntityInstanceProperty<ImportGenealogyReport, ImportGenealogyReportView> ImportGenealogyReportViewInstance = new EntityInstanceProperty<ImportGenealogyReport, ImportGenealogyReportView>();
		
#endregion

#region Property RefusedGenealogiesCount
        
        /// <summary>
        /// Property RefusedGenealogiesCount
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ImportGenealogyReport, ImportGenealogyReportView, System.Nullable<int>>RefusedGenealogiesCountProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ImportGenealogyReport, ImportGenealogyReportView, System.Nullable<int>>("RefusedGenealogiesCount");
		
        /// <summary>
        /// Refused animals count
        /// </summary>
        public System.Nullable<int> RefusedGenealogiesCount
        {
            get { return this.GetValue(RefusedGenealogiesCountProperty); }
			set { this.SetValue(RefusedGenealogiesCountProperty, value); }
        }
#endregion

#region Property RefusedGenealogies
        
        /// <summary>
        /// Property RefusedGenealogies
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<ImportGenealogyReport, ImportGenealogyReportView, ImportGenealogyReportRefused, ImportGenealogyReportRefusedView>RefusedGenealogiesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<ImportGenealogyReport, ImportGenealogyReportView, ImportGenealogyReportRefused, ImportGenealogyReportRefusedView>("RefusedGenealogies");
		
        /// <summary>
        /// List of refused animals
        /// </summary>
        public Lanlavik.Windows.Data.ListView<ImportGenealogyReportRefusedView> RefusedGenealogies
        {
            get { return this.GetValue(RefusedGenealogiesProperty); }
        }
#endregion

#region Property TreatmentReportId
        
        /// <summary>
        /// Property TreatmentReportId
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ImportGenealogyReport, ImportGenealogyReportView, System.Guid>TreatmentReportIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ImportGenealogyReport, ImportGenealogyReportView, System.Guid>("TreatmentReportId");
		
        /// <summary>
        /// Complementary treatment report Action identifier (such as BatchImportAnimalTreatmentReport view)
        /// </summary>
        public System.Guid TreatmentReportId
        {
            get { return this.GetValue(TreatmentReportIdProperty); }
			set { this.SetValue(TreatmentReportIdProperty, value); }
        }
#endregion
		
    }
}
