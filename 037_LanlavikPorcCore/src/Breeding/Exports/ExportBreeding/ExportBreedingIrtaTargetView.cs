using Lanlavik.Porc.Core.Breeding.Boars.Exports;
using System;
using System.Collections.Generic;
using System.Text;
using System.CodeDom.Compiler;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Porc.Core.Common.ExportDatas;
using System.Windows.Forms;
using System.Windows;
using System.IO;
using Lanlavik.Porc.Core.Breeding.Exports;

namespace Lanlavik.Porc.Core.Breeding.Exports.ExportBreeding
{
    /// <summary>
    /// Represents the (optional) base type for 'ExportBreedingIrtaTargetView', which is a type that acts
    /// as the view for the 'ExportBreedingIrtaTarget' entity.
    /// </summary>
    public class ExportBreedingIrtaTargetView : ExportDataTargetView<ExportBreedingIrtaTarget>, IExportDataTargetView
    {

        #region Private Fields
        /// <summary>
        /// Les unités de production disponibles
        /// </summary>
        private List<ExportBreedingProductionUnit> _productionUnits;

        #endregion//Private Field

        #region Property Descriptions

        /// <summary>
        /// Represents the view command property for the 'PathCommand' command.
        /// </summary>
        public static readonly ViewBase<ExportBreedingIrtaTarget>.ViewCommandProperty<ExportBreedingIrtaTargetView> PathCommandProperty = new ViewBase<ExportBreedingIrtaTarget>.ViewCommandProperty<ExportBreedingIrtaTargetView>("PathCommand", new EventHandler<ViewCommandExecutedEventArgs<ExportBreedingIrtaTargetView>>(PathCommandProperty_Execute), new IExtendedInputGesture[0]);

        /// <summary>
        /// Represents the view instance property for the 'ExportBreedingIrtaTarget' entity or entity view.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<ExportBreedingIrtaTarget, ExportBreedingIrtaTargetView> ExportBreedingIrtaTargetViewInstance = new EntityInstanceProperty<ExportBreedingIrtaTarget, ExportBreedingIrtaTargetView>();

        /// <summary>
        /// Represents the property description for the 'TargetKind' field.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ExportBreedingIrtaTarget, ExportBreedingIrtaTargetView, ExportDataTargetKind> TargetKindProperty = new EntityValueProperty<ExportBreedingIrtaTarget, ExportBreedingIrtaTargetView, ExportDataTargetKind>("TargetKind");

        /// <summary>
        /// Represents the property description for the 'Path' field.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ExportBreedingIrtaTarget, ExportBreedingIrtaTargetView, string> PathProperty = new EntityValueProperty<ExportBreedingIrtaTarget, ExportBreedingIrtaTargetView, string>("Path");

        /// <summary>
        /// Represents the property description for the 'FileName' field.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ExportBreedingIrtaTarget, ExportBreedingIrtaTargetView, string> FileNameProperty = new EntityValueProperty<ExportBreedingIrtaTarget, ExportBreedingIrtaTargetView, string>("FileName");

        /// <summary>
        /// Represents the property description for the 'IsCompress' field.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ExportBreedingIrtaTarget, ExportBreedingIrtaTargetView, System.Nullable<bool>> IsCompressProperty = new EntityValueProperty<ExportBreedingIrtaTarget, ExportBreedingIrtaTargetView, System.Nullable<bool>>("IsCompress");

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the 'ExportBreedingIrtaTargetView' type.
        /// </summary>
        public ExportBreedingIrtaTargetView()
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Initialisation des données métier
        /// </summary>
        /// <param name="productionUnits">Les uintés de production</param>
        public void Initialize(List<ExportBreedingProductionUnit> productionUnits)
        {
            _productionUnits = productionUnits;

            // Commence la modification des données
            // -> BeginEdit indépendamment de IsEditing afin de toujours passer IsDirty à true
            // -> permet ainsi de vider la zone de selaction des fichiers TRANSFER lors du premier changement de TargetKind
            BeginEdit();

            //FileName = file name by default
            FileName = "ExportBDPorc";
        }


        /// <summary>
        /// Calcule l'extension du chemin du fichier avec le compactage
        /// </summary>
        /// <param name="isCompress"><c>true</c> Si l'extension est compactée; Sinon <c>false</c>.</param>
        /// <returns>Chemin du fichier</returns>
        private static string GetExtension(bool isCompress)
        {
            string extension = string.Empty;

            if (isCompress)
            {
                extension = ".zip";
            }
            else
            {
                extension = ".vsi";
            }

            return extension;
        }

        /// <summary>
        /// Check validity of the target
        /// </summary>
        /// <returns>
        /// True if valid
        /// </returns>
        public bool IsValid()
        {
            return !string.IsNullOrWhiteSpace(Path) &&
                Directory.Exists(Path);
        }

        /// <summary>
        /// Méthode appelée pour vérifier certains paramètres avant enregistrement
        /// </summary>
        /// <returns><c>true</c> Lancer l'enregistrement; Sinon <c>false</c>.</returns>
        public bool Check()
        {
            bool isOk = true;
            string file = FileName + GetExtension(IsCompress ?? false);

            // Si le fichier existe, on informe que cela l'écrasera
            if (File.Exists(System.IO.Path.Combine(Path, file)))
            {
                isOk = (DialogBox.Confirm("Core.Breeding.Exports.Messages.ExportVsiIfipTargetCompressExist", file) == MessageBoxResult.OK);
            }

            return isOk;
        }

        /// <summary>
        /// Retourne un dictionnaire, que l'on pourra réutiliser pour initialiser la fenêtre
        /// </summary>
        /// <returns>Les données</returns>
        public string GetDataForView()
        {
            return Lanlavik.Data.DataContractSerializerHelper.SerializeObject(new Dictionary<string, string>()
            { 
                { PathProperty.Name, Path },
            });
        }

        /// <summary>
        /// Initialise les valeurs par rapport au dictionnaire
        /// </summary>
        /// <param name="data">Données</param>
        public void InitializeDataFromView(string data)
        {
            Dictionary<string, string> dict = Lanlavik.Data.DataContractSerializerHelper.Deserialize<Dictionary<string, string>>(data);
            if (dict.ContainsKey(PathProperty.Name))
            {
                this.SetValueWithoutEdit<ExportBreedingIrtaTargetView, string>(ExportBreedingIrtaTargetView.PathProperty, 
                                                                               dict[PathProperty.Name]);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the <see cref="Lanlavik.Windows.Input.ViewCommand"/> for the 'PathCommand' property.
        /// </summary>
        public ViewCommand PathCommand
        {
            get { return GetValue<ViewCommand>(PathCommandProperty); }
        }

        /// <summary>
        /// Gets or sets the value of the 'TargetKind' field.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ExportDataTargetKind TargetKind
        {
            get
            {
                return base.GetValue<ExportDataTargetKind>(TargetKindProperty);
            }
            set
            {
                base.SetValue<ExportDataTargetKind>(TargetKindProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the value of the 'Path' field.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Path
        {
            get
            {
                return base.GetValue<string>(PathProperty);
            }
            set
            {
                base.SetValue<string>(PathProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the value of the 'FileName' field.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string FileName
        {
            get
            {
                return base.GetValue<string>(FileNameProperty);
            }
            set
            {
                base.SetValue<string>(FileNameProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the value of the 'IsCompress' field.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> IsCompress
        {
            get
            {
                return base.GetValue<System.Nullable<bool>>(IsCompressProperty);
            }
            set
            {
                base.SetValue<System.Nullable<bool>>(IsCompressProperty, value);
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// A static method that responds to the fact that the 'PathCommandProperty' view command has been
        /// executed on an instance of 'ExportBreedingIrtaTargetView'.
        /// </summary>
        /// <param name="sender">
        /// The source of the event, which will typically be an instance of 'ExportBreedingIrtaTargetView'.
        /// </param>
        /// <param name="e">
        /// A 'ViewCommandPropertyEventArgs&lt;ExportBreedingIrtaTargetView&gt;' that contains the event
        /// data.
        /// </param>
        private static void PathCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ExportBreedingIrtaTargetView> e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.ShowNewFolderButton = true;
                dialog.Description = ApplicationResources.Instance.GetString("Core.Breeding.Exports.ExportBreedingIrtaTargetControl.PathDialogTitle");
                dialog.SelectedPath = e.EntityView.Path;

                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    e.EntityView.BeginEdit();
                    e.EntityView.Path = dialog.SelectedPath;
                }
            }
        }

        #endregion
    }
}
