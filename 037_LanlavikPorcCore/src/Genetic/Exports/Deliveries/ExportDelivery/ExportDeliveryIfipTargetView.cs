using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Porc.Core.Common.ExportDatas;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;

namespace Lanlavik.Porc.Core.Genetic.Exports.Deliveries.ExportDelivery
{
    /// <summary>
    /// Export Ifip Target Model.
    /// </summary>
    public class ExportDeliveryIfipTargetView : ExportDataTargetView<ExportDeliveryIfipTarget>, IExportDeliveryDataTargetView
    {
        /// <summary>
        /// Defines the Path view command.
        /// </summary>
        public static readonly Lanlavik.Windows.Data.Internal.ViewBase<ExportDeliveryIfipTarget>.ViewCommandProperty<ExportDeliveryIfipTargetView> PathCommandProperty = new Lanlavik.Windows.Data.Internal.ViewBase<ExportDeliveryIfipTarget>.ViewCommandProperty<ExportDeliveryIfipTargetView>(
            "PathCommand", PathCommandProperty_Execute);

        /// <summary>
        /// Defines the instance property of the view.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<ExportDeliveryIfipTarget, ExportDeliveryIfipTargetView> ExportDeliveryIfipTargetViewInstance = new EntityInstanceProperty<ExportDeliveryIfipTarget, ExportDeliveryIfipTargetView>();

        /// <summary>
        /// Defines the TargetKind property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ExportDeliveryIfipTarget, ExportDeliveryIfipTargetView, ExportDataTargetKind> TargetKindProperty = new EntityValueProperty<ExportDeliveryIfipTarget, ExportDeliveryIfipTargetView, ExportDataTargetKind>("TargetKind");

        /// <summary>
        /// Defines the Path property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ExportDeliveryIfipTarget, ExportDeliveryIfipTargetView, string> PathProperty = new EntityValueProperty<ExportDeliveryIfipTarget, ExportDeliveryIfipTargetView, string>("Path");

        /// <summary>
        /// Defines the FileName property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ExportDeliveryIfipTarget, ExportDeliveryIfipTargetView, string> FileNameProperty = new EntityValueProperty<ExportDeliveryIfipTarget, ExportDeliveryIfipTargetView, string>("FileName");

        /// <summary>
        /// Defines the Email property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ExportDeliveryIfipTarget, ExportDeliveryIfipTargetView, string> EmailProperty = new EntityValueProperty<ExportDeliveryIfipTarget, ExportDeliveryIfipTargetView, string>("Email");

        /// <summary>
        /// Defines the IsCompress property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ExportDeliveryIfipTarget, ExportDeliveryIfipTargetView, bool?> IsCompressProperty = new EntityValueProperty<ExportDeliveryIfipTarget, ExportDeliveryIfipTargetView, bool?>("IsCompress");

        /// <summary>
        /// The Ids of deliveries to export.
        /// </summary>
        private List<Guid> _deliveryIds;

        /// <summary>
        /// Gets or sets the delivery number.
        /// </summary>
        /// <value>The delivery number.</value>
        public string DeliveryNo { get; set; }

        /// <summary>
        /// Gets or sets the site number.
        /// </summary>
        /// <value>The laboratory site number.</value>
        public string SiteNumber { get; set; }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        /// <param name="deliveryIds">The Ids of delivery to export.</param>
        public override void Initialize(List<Guid> deliveryIds)
        {
            if (deliveryIds == null)
            {
                throw new ArgumentNullException("deliveryIds");
            }

            this._deliveryIds = deliveryIds;
            this.BeginEdit();

            // DeliveyNo
            ExportDeliveryIfipSendParameter defaultParameter = this.GetSendParameter() as ExportDeliveryIfipSendParameter;
            if (defaultParameter.Deliveries != null && defaultParameter.Deliveries.Any())
            {
                Guid deliveryFarmId = defaultParameter.Deliveries[0].ProductionUnitId;
                this.DeliveryNo = defaultParameter.Deliveries[0].DeliveryNo;
                ProductionUnit farm = defaultParameter.ProductionUnits.FirstOrDefault(item => item.Id.IsEqual(deliveryFarmId));
                if (farm != null)
                {
                    this.SiteNumber = farm.SiteNumber;
                }
            }

            this.FileName = this.GetDefaultFileName(this.IsCompress.GetValueOrDefault(false));
        }

        /// <summary>
        /// Create an export data send parameter, filtered in accordance with the user selections.
        /// </summary>
        /// <returns>An <see cref="Lanlavik.Porc.Core.Genetic.Exports.ExportGeneticSendParameter" />.</returns>
        public override ExportGeneticSendParameter GetSendParameter()
        {
            // Delivery
            var deliveriesResult = ServiceProviderHelper<IExportGeneticService>.Instance.LoadDeliveries(this._deliveryIds);
            List<ProductionUnit> productionUnits = new List<ProductionUnit>();
            this.CheckBusinessResult(deliveriesResult);
            if (deliveriesResult.IsSuccess)
            {
                foreach (var delivery in deliveriesResult.Value)
                {
                    var productionUnitResult = this.Module.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadProductionUnit(this.Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext, delivery.ProductionUnitId);
                    this.CheckBusinessResult(productionUnitResult);
                    if (productionUnitResult.IsSuccess && productionUnitResult.Value != null)
                    {
                        productionUnits.Add(productionUnitResult.Value);
                    }
                }
            }

            ExportDeliveryIfipSendParameter param = new ExportDeliveryIfipSendParameter()
            {
                TargetParameter = this.UpdatingEntity,
                Deliveries = deliveriesResult.Value,
                ProductionUnits = productionUnits
            };

            return param;
        }

        /// <summary>
        /// Get if the user can set the new file name.
        /// </summary>
        [DependOn("IsCompress")]
        public Lanlavik.Rights.RightType FileNameRightType
        {
            get
            {
                if (this.IsCompress.GetValueOrDefault(false))
                {
                    return Lanlavik.Rights.RightType.Write;
                }
                else
                {
                    return Lanlavik.Rights.RightType.None;
                }
            }
        }

        /// <summary>
        /// Attaches the compress handler once for the type; it works on the view whose compress flag changed.
        /// </summary>
        static ExportDeliveryIfipTargetView()
        {
            IsCompressProperty.Changed += IsCompressProperty_Changed;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportDeliveryIfipTargetView" /> class.
        /// </summary>
        public ExportDeliveryIfipTargetView()
        {
        }

        /// <summary>
        /// Is compress changed property.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The <see cref="UpdatablePropertyChangedEventArgs" /> instance containing the event data.</param>
        private static void IsCompressProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ExportDeliveryIfipTarget, ExportDeliveryIfipTargetView, bool?> e)
        {
            e.EntityView.BeginEdit();

            e.EntityView.FileName = e.EntityView.GetDefaultFileName(e.EntityView.IsCompress.GetValueOrDefault(false));
        }

        private string GetDefaultFileName(bool isCompress)
        {
            string fileName = string.Empty;

            if (isCompress && string.IsNullOrEmpty(this.SiteNumber) == false && string.IsNullOrEmpty(this.DeliveryNo) == false)
            {
                fileName = string.Format(System.Globalization.CultureInfo.InvariantCulture, "VSIGTTT_BRT_BRD_{0}_{1}.zip", this.SiteNumber, this.DeliveryNo);
            }

            return fileName;
        }

        /// <summary>
        /// Checks parameters.
        /// </summary>
        /// <returns>true if it's clean; else false.</returns>
        public bool Check()
        {
            return string.IsNullOrEmpty(this.DeliveryNo) == false;
        }

        /// <summary>
        /// Determines whether this instance contains valid data.
        /// </summary>
        /// <returns> true if valid; else false.</returns>
        public bool IsValid()
        {
            if (string.IsNullOrWhiteSpace(this.Path) || System.IO.Directory.Exists(this.Path) == false)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets data to be available for storage
        /// </summary>
        /// <returns>Data for the view.</returns>
        public string GetDataForView()
        {
            var serializableList = new Dictionary<string, string>()
            {
                { PathProperty.Name, this.Path }
            };

            return Lanlavik.Data.DataContractSerializerHelper.SerializeObject(serializableList);
        }

        /// <summary>
        /// Sets data to be restored from the storage
        /// </summary>
        /// <param name="data">Data to populate the view.</param>
        public void InitializeDataFromView(string data)
        {
            if (string.IsNullOrWhiteSpace(data) == false)
            {
                Dictionary<string, string> storedObject =
                    Lanlavik.Data.DataContractSerializerHelper.Deserialize<Dictionary<string, string>>(data);

                if (storedObject.ContainsKey(PathProperty.Name))
                {
                    this.SetValueWithoutEdit(PathProperty, storedObject[PathProperty.Name]);
                }
            }
        }

        /// <summary>
        /// Gets Path command, the command allow opening a dialog box in order to select a path.
        /// </summary>
        public ViewCommand PathCommand
        {
            get { return this.GetValue<ViewCommand>(PathCommandProperty); }
        }

        /// <summary>
        /// Gets or sets the target kind.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ExportDataTargetKind TargetKind
        {
            get { return this.GetValue<ExportDataTargetKind>(TargetKindProperty); }
            set { this.SetValue<ExportDataTargetKind>(TargetKindProperty, value); }
        }

        /// <summary>
        /// Gets or sets the export path.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Path
        {
            get { return this.GetValue<string>(PathProperty); }
            set { this.SetValue<string>(PathProperty, value); }
        }

        /// <summary>
        /// Gets or sets the export file name.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string FileName
        {
            get { return this.GetValue<string>(FileNameProperty); }
            set { this.SetValue<string>(FileNameProperty, value); }
        }

        /// <summary>
        /// Gets or sets the email.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Email
        {
            get { return this.GetValue<string>(EmailProperty); }
            set { this.SetValue<string>(EmailProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether the export is compressed.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsCompress
        {
            get { return this.GetValue<bool?>(IsCompressProperty); }
            set { this.SetValue<bool?>(IsCompressProperty, value); }
        }

        /// <summary>
        /// Open the dialog box to choose the location of the export file
        /// </summary>
        /// <param name="sender">The sending object.</param>
        /// <param name="e">Contains the calling view and the associated method</param>
        private static void PathCommandProperty_Execute(object sender, Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs<ExportDeliveryIfipTargetView> e)
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                dlg.ShowNewFolderButton = true;
                dlg.Description = Lanlavik.ApplicationResources.Instance.GetString("Core.Genetic.Exports.Deliveries.ExportDeliveryIfipTargetControl.PathDialogTitle");
                dlg.SelectedPath = e.EntityView.Path;

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    e.EntityView.BeginEdit();
                    e.EntityView.Path = dlg.SelectedPath;
                }
            }
        }
    }
}
