using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.ImportBreeding
{
    public partial class ImportBreedingFileView
	{
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<ImportBreedingFile, ImportBreedingFileView> ImportBreedingFileViewInstance = new EntityInstanceProperty<ImportBreedingFile, ImportBreedingFileView>();

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ImportBreedingFile, ImportBreedingFileView, string> FileNameProperty = new EntityValueProperty<ImportBreedingFile, ImportBreedingFileView, string>(
			"FileName");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ImportBreedingFile, ImportBreedingFileView, System.DateTime?> FileDateProperty = new EntityValueProperty<ImportBreedingFile, ImportBreedingFileView, System.DateTime?>(
			"FileDate");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ImportBreedingFile, ImportBreedingFileView, long?> FileSizeProperty = new EntityValueProperty<ImportBreedingFile, ImportBreedingFileView, long?>(
			"FileSize");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ImportBreedingFile, ImportBreedingFileView, int?> RepositoryEditorIdProperty = new EntityValueProperty<ImportBreedingFile, ImportBreedingFileView, int?>(
			"RepositoryEditorId");

		#region Properties
		#region FileName

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string FileName
        {
            get { return GetValue(FileNameProperty); }
            set { SetValue(FileNameProperty, value); }
        }
		#endregion
		#region FileDate

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.DateTime? FileDate
        {
            get { return GetValue(FileDateProperty); }
            set { SetValue(FileDateProperty, value); }
        }
		#endregion
		#region FileSize

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public long? FileSize
        {
            get { return GetValue(FileSizeProperty); }
            set { SetValue(FileSizeProperty, value); }
        }
		#endregion
		#region RepositoryEditorId

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? RepositoryEditorId
        {
            get { return GetValue(RepositoryEditorIdProperty); }
            set { SetValue(RepositoryEditorIdProperty, value); }
        }
		#endregion
		#endregion
	}
}
