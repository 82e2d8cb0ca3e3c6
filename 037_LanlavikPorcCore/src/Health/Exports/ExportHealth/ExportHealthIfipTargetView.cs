using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Forms;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.ExportDatas;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using System.CodeDom.Compiler;

namespace Lanlavik.Porc.Core.Health.Exports.ExportHealth
{
    public class ExportHealthIfipTargetView : ExportDataTargetView<ExportHealthIfipTarget>, IExportHealthDataTargetView
    {
        #region Fields

        private List<ExportHealthProductionUnit> _productionUnits;

        #endregion

        public ExportHealthIfipTargetView()
        {
        }

        [DependOn(nameof(IsCompress))]
        public RightType FileNameRightType
        {
            get
            {
                return (IsCompress == null || !IsCompress.Value) ? RightType.Hidden : RightType.Editable;
            }
        }
        #region Méthodes

        public void Initialize(List<ExportHealthProductionUnit> productionUnits)
        {
            _productionUnits = productionUnits;

            this.BeginEdit();
            this.FileName = GetDefaultFileName(this.Path, IsCompress.GetValueOrDefault(), _productionUnits);
        }

        private static string GetDefaultFileName(string path, bool isCompress, List<ExportHealthProductionUnit> productionUnits)
        {
            string fileName = string.Empty;

            const string fileExtension = ".zip";

            const string prefix = "VSIGVET";

            if (isCompress)
            {
                if (!string.IsNullOrWhiteSpace(path))
                {
                    string filePath = System.IO.Path.Combine(path, string.Format("{0}{1}", prefix, fileExtension));
                    int number = 0;
                    while (File.Exists(filePath))
                    {
                        number++;
                        filePath = System.IO.Path.Combine(path, string.Format("{0}_{1:000}{2}", prefix, number, fileExtension));
                    }

                    fileName = System.IO.Path.GetFileName(filePath);
                }
                else
                {
                    fileName = string.Format("{0}{1}", prefix, fileExtension);
                }
            }
            return fileName;
        }

        static void IsCompressProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ExportHealthIfipTarget, ExportHealthIfipTargetView, bool?> e)
        {
            ExportHealthIfipTargetView view = e.EntityView;
            view.BeginEdit();
            view.FileName = GetDefaultFileName(view.Path, e.CurrentValue.GetValueOrDefault(), view._productionUnits);
        }

        public bool IsValid()
        {
            return !string.IsNullOrWhiteSpace(this.Path) && Directory.Exists(this.Path);
        }

        public bool Check()
        {
            bool result = true;
            if (IsCompress.GetValueOrDefault() &&
                File.Exists(System.IO.Path.Combine(this.Path, this.FileName)) &&
                DialogBox.Confirm("Core.Health.Exports.Messages.ExportIfipTargetCompressExist", FileName) != MessageBoxResult.OK)
            {
                result = false;
            }

            return result;
        }

       public string GetDataForView()
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();

            dictionary.Add(PathProperty.Name, this.Path);

            return DataContractSerializerHelper.SerializeObject(dictionary);
        }

        public void InitializeDataFromView(string data)
        {
            Dictionary<string, string> dictionary = DataContractSerializerHelper.Deserialize<Dictionary<string, string>>(data);

            if (dictionary.ContainsKey(PathProperty.Name))
            {
                this.SetValueWithoutEdit(PathProperty, dictionary[PathProperty.Name]);
                this.SetValueWithoutEdit(FileNameProperty, GetDefaultFileName(dictionary[PathProperty.Name], IsCompress.GetValueOrDefault(), _productionUnits));
            }
        }

        #endregion

        #region Commandes

        public readonly static Lanlavik.Windows.Data.Internal.ViewBase<ExportHealthIfipTarget>.ViewCommandProperty<ExportHealthIfipTargetView> PathCommandProperty = new Lanlavik.Windows.Data.Internal.ViewBase<ExportHealthIfipTarget>.ViewCommandProperty<ExportHealthIfipTargetView>("PathCommand", PathCommandProperty_Execute);
        public ViewCommand PathCommand
        {
            get { return GetValue(PathCommandProperty); }
        }

        private static void PathCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ExportHealthIfipTargetView> e)
        {
            using (FolderBrowserDialog openFileDialog = new FolderBrowserDialog())
            {
                openFileDialog.ShowNewFolderButton = true;
                openFileDialog.Description = ApplicationResources.Instance.GetString("Core.Health.Exports.ExportHealthIfipTargetControl.PathDialogTitle");
                openFileDialog.SelectedPath = e.EntityView.Path;
                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    e.EntityView.BeginEdit();
                    e.EntityView.Path = openFileDialog.SelectedPath;
                }
            }
        }

        #endregion

        #region Proporiétés

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] // Do not use constant to keep track of code generation version
        public static readonly EntityInstanceProperty<ExportHealthIfipTarget, ExportHealthIfipTargetView> ExportHealthIfipTargetViewInstance;
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] // Do not use constant to keep track of code generation version
        public static readonly EntityValueProperty<ExportHealthIfipTarget, ExportHealthIfipTargetView, ExportDataTargetKind> TargetKindProperty;
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] // Do not use constant to keep track of code generation version
        public static readonly EntityValueProperty<ExportHealthIfipTarget, ExportHealthIfipTargetView, string> PathProperty;
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] // Do not use constant to keep track of code generation version
        public static readonly EntityValueProperty<ExportHealthIfipTarget, ExportHealthIfipTargetView, string> FileNameProperty;
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] // Do not use constant to keep track of code generation version
        public static readonly EntityValueProperty<ExportHealthIfipTarget, ExportHealthIfipTargetView, string> EmailProperty;
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")] // Do not use constant to keep track of code generation version
        public static readonly EntityValueProperty<ExportHealthIfipTarget, ExportHealthIfipTargetView, bool?> IsCompressProperty;
        
        static ExportHealthIfipTargetView()
        {
            ExportHealthIfipTargetViewInstance = new EntityInstanceProperty<ExportHealthIfipTarget, ExportHealthIfipTargetView>();
            TargetKindProperty = new EntityValueProperty<ExportHealthIfipTarget, ExportHealthIfipTargetView, ExportDataTargetKind>("TargetKind");
            PathProperty = new EntityValueProperty<ExportHealthIfipTarget, ExportHealthIfipTargetView, string>("Path");
            FileNameProperty = new EntityValueProperty<ExportHealthIfipTarget, ExportHealthIfipTargetView, string>("FileName");
            EmailProperty = new EntityValueProperty<ExportHealthIfipTarget, ExportHealthIfipTargetView, string>("Email");
            IsCompressProperty = new EntityValueProperty<ExportHealthIfipTarget, ExportHealthIfipTargetView, bool?>("IsCompress");
            IsCompressProperty.Changed += IsCompressProperty_Changed;
        }

        /// <summary>
        /// Vue du type de cible
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ExportDataTargetKind TargetKind
        {
            get { return base.GetValue(TargetKindProperty); }
            set { base.SetValue(TargetKindProperty, value); }
        }

        /// <summary>
        /// Chemin d'exportation
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Path
        {
            get { return base.GetValue(PathProperty); }
            set { base.SetValue(PathProperty, value); }
        }

        /// <summary>
        /// Nom du fichier
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string FileName
        {
            get { return base.GetValue(FileNameProperty); }
            set { base.SetValue(FileNameProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Email value.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Email
        {
            get { return base.GetValue(EmailProperty); }
            set { base.SetValue(EmailProperty, value); }
        }

        /// <summary>
        /// Gets or sets the IsCompress value.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsCompress
        {
            get { return base.GetValue(IsCompressProperty); }
            set { base.SetValue(IsCompressProperty, value); }
        }

        #endregion

      
    }
}
