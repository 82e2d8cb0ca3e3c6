namespace Lanlavik.Porc.Core.Genetic.Imports.Genealogies.ImportGenealogy
{
	using System.Runtime.CompilerServices;

    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.Windows.Data;

    /// <summary>
    /// Vue sur l'entité ImportGenealogyFile
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public partial class ImportGenealogyFileView : EntityViewBase<ImportGenealogyFile>
{
#region Property FileName
        
        /// <summary>
        /// Property FileName
        /// </summary>
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ImportGenealogyFile, ImportGenealogyFileView, string>FileNameProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ImportGenealogyFile, ImportGenealogyFileView, string>("FileName");
		
        /// <summary>
        /// File name
        /// </summary>
        public string FileName
        {
            get { return this.GetValue(FileNameProperty); }
			set { this.SetValue(FileNameProperty, value); }
        }
#endregion

#region Property ImportGenealogyFileViewInstance
		
		/// <summary>
		/// Property ImportGenealogyFileViewInstance
		/// </summary>
		public static readonly EntityInstanceProperty<ImportGenealogyFile, ImportGenealogyFileView> ImportGenealogyFileViewInstance = new EntityInstanceProperty<ImportGenealogyFile, ImportGenealogyFileView>();
		
#endregion
		
    }
}
