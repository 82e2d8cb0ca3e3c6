using Lanlavik.Porc.Core.Breeding.Boars.Exports;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Forms;
using Lanlavik.Porc.Core.Common.ExportDatas;
using Lanlavik.Windows;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;

namespace Lanlavik.Porc.Core.Breeding.Exports.ExportBreeding
{
    /// <summary>
    /// View of the breeding export's target in the VSI format: a folder where one file per production unit is
    /// written, or one archive (FileName) holding them when compressed (as ExportBreedingVsiIfipImplementation.SendData).
    /// </summary>
    public class ExportBreedingVsiIfipTargetView : ExportDataTargetView<ExportBreedingVsiIfipTarget>, IExportDataTargetView
    {
        public static readonly ViewCommandProperty<ExportBreedingVsiIfipTargetView> PathCommandProperty = new ViewCommandProperty<ExportBreedingVsiIfipTargetView>("PathCommand", PathCommandProperty_Execute);

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<ExportBreedingVsiIfipTarget, ExportBreedingVsiIfipTargetView> ExportBreedingVsiIfipTargetViewInstance = new EntityInstanceProperty<ExportBreedingVsiIfipTarget, ExportBreedingVsiIfipTargetView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ExportBreedingVsiIfipTarget, ExportBreedingVsiIfipTargetView, ExportDataTargetKind> TargetKindProperty = new EntityValueProperty<ExportBreedingVsiIfipTarget, ExportBreedingVsiIfipTargetView, ExportDataTargetKind>("TargetKind");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ExportBreedingVsiIfipTarget, ExportBreedingVsiIfipTargetView, string> PathProperty = new EntityValueProperty<ExportBreedingVsiIfipTarget, ExportBreedingVsiIfipTargetView, string>("Path");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ExportBreedingVsiIfipTarget, ExportBreedingVsiIfipTargetView, string> FileNameProperty = new EntityValueProperty<ExportBreedingVsiIfipTarget, ExportBreedingVsiIfipTargetView, string>("FileName");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ExportBreedingVsiIfipTarget, ExportBreedingVsiIfipTargetView, string> EmailProperty = new EntityValueProperty<ExportBreedingVsiIfipTarget, ExportBreedingVsiIfipTargetView, string>("Email");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ExportBreedingVsiIfipTarget, ExportBreedingVsiIfipTargetView, bool> IsCompressProperty = new EntityValueProperty<ExportBreedingVsiIfipTarget, ExportBreedingVsiIfipTargetView, bool>("IsCompress");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ExportDataTargetKind TargetKind
        {
            get { return GetValue(TargetKindProperty); }
            set { SetValue(TargetKindProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Path
        {
            get { return GetValue(PathProperty); }
            set { SetValue(PathProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string FileName
        {
            get { return GetValue(FileNameProperty); }
            set { SetValue(FileNameProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Email
        {
            get { return GetValue(EmailProperty); }
            set { SetValue(EmailProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool IsCompress
        {
            get { return GetValue(IsCompressProperty); }
            set { SetValue(IsCompressProperty, value); }
        }

        public ViewCommand PathCommand
        {
            get { return GetValue<ViewCommand>(PathCommandProperty); }
        }

        public void Initialize(List<ExportBreedingProductionUnit> productionUnits)
        {
            BeginEdit();
            FileName = "VSIGTTT_BRT_GTTTP.zip";
        }

        public bool IsValid()
        {
            return !string.IsNullOrWhiteSpace(Path) && Directory.Exists(Path);
        }

        public bool Check()
        {
            // Only the archive has a name of its own; an existing one is overwritten once the user agrees.
            if (IsCompress && File.Exists(System.IO.Path.Combine(Path, FileName)))
            {
                return DialogBox.Confirm("Core.Breeding.Exports.Messages.ExportVsiIfipTargetCompressExist", FileName) == MessageBoxResult.OK;
            }

            return true;
        }

        public string GetDataForView()
        {
            return Lanlavik.Data.DataContractSerializerHelper.SerializeObject(new Dictionary<string, string> { { PathProperty.Name, Path } });
        }

        public void InitializeDataFromView(string data)
        {
            Dictionary<string, string> dict = Lanlavik.Data.DataContractSerializerHelper.Deserialize<Dictionary<string, string>>(data);
            if (dict.ContainsKey(PathProperty.Name))
            {
                SetValueWithoutEdit(PathProperty, dict[PathProperty.Name]);
            }
        }

        private static void PathCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ExportBreedingVsiIfipTargetView> e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.ShowNewFolderButton = true;
                dialog.SelectedPath = e.EntityView.Path;

                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    e.EntityView.BeginEdit();
                    e.EntityView.Path = dialog.SelectedPath;
                }
            }
        }
    }
}
