using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.ExportDatas;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Rights;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;

namespace Lanlavik.Porc.Core.Breeding.Boars.Exports
{
	public class ExportBoarAIVsiTargetView : ExportDataTargetView<ExportBoarAIVsiTarget>, IExportBoarAIDataTargetView
	{
		private string _siteNumber = string.Empty;

		#region Properties

		public static readonly ViewCommandProperty<ExportBoarAIVsiTargetView> PathCommandProperty = new ViewCommandProperty<ExportBoarAIVsiTargetView>("PathCommand", PathCommandProperty_Execute);

#region Regenerated code section, do not manually edit.

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<ExportBoarAIVsiTarget, ExportBoarAIVsiTargetView> ExportBoarAIVsiTargetViewInstance = new EntityInstanceProperty<ExportBoarAIVsiTarget, ExportBoarAIVsiTargetView>();

		/// <summary>
		/// TargetKind
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Lanlavik.Porc.Core.Common.ExportDatas.ExportDataTargetKind TargetKind
		{
			get { return GetValue(TargetKindProperty); }
			set { SetValue(TargetKindProperty, value); }
		}
		/// <summary>
		/// TargetKind
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ExportBoarAIVsiTarget, ExportBoarAIVsiTargetView, Lanlavik.Porc.Core.Common.ExportDatas.ExportDataTargetKind> TargetKindProperty = new EntityValueProperty<ExportBoarAIVsiTarget, ExportBoarAIVsiTargetView, Lanlavik.Porc.Core.Common.ExportDatas.ExportDataTargetKind>("TargetKind");

		/// <summary>
		/// Path
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string Path
		{
			get { return GetValue(PathProperty); }
			set { SetValue(PathProperty, value); }
		}
		/// <summary>
		/// Path
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ExportBoarAIVsiTarget, ExportBoarAIVsiTargetView, string> PathProperty = new EntityValueProperty<ExportBoarAIVsiTarget, ExportBoarAIVsiTargetView, string>("Path");

		/// <summary>
		/// FileName
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string FileName
		{
			get { return GetValue(FileNameProperty); }
			set { SetValue(FileNameProperty, value); }
		}
		/// <summary>
		/// FileName
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ExportBoarAIVsiTarget, ExportBoarAIVsiTargetView, string> FileNameProperty = new EntityValueProperty<ExportBoarAIVsiTarget, ExportBoarAIVsiTargetView, string>("FileName");

		/// <summary>
		/// IsCompress
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public bool? IsCompress
		{
			get { return GetValue(IsCompressProperty); }
			set { SetValue(IsCompressProperty, value); }
		}
		/// <summary>
		/// IsCompress
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ExportBoarAIVsiTarget, ExportBoarAIVsiTargetView, bool?> IsCompressProperty = new EntityValueProperty<ExportBoarAIVsiTarget, ExportBoarAIVsiTargetView, bool?>("IsCompress");

#endregion

		/// <summary>
		/// Gets the right type of the file name.
		/// </summary>
		/// <value>
		/// The right type of the file name.
		/// </value>
		[DependOn("IsCompress")]
		public RightType FileNameRightType
		{
			get
			{
				if (IsCompress == null || !IsCompress.Value)
					return RightType.Invisible;

				return RightType.Enabled;
			}
		}

		#endregion

		#region LifeCycle

		static ExportBoarAIVsiTargetView()
		{
			IsCompressProperty.Changed += IsCompressProperty_Changed;
		}

		#endregion

		#region IExportBoarAITargetView Members

		/// <summary>
		/// Initializes this instance.
		/// </summary>
		public override void Initialize()
		{
			var context = Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;
			var farmResult = Module.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadFarm(context, context.FarmId ?? System.Guid.Empty);
			if (farmResult.IsSuccess && farmResult.Value != null)
			{
				var mainSite = farmResult.Value.ProductionUnits.FirstOrDefault(pu => pu.IsMain);
				if (mainSite != null)
					_siteNumber = mainSite.SiteNumber;
			}

			BeginEdit();
			FileName = GetDefaultFileName(IsCompress.GetValueOrDefault(false));
		}

		/// <summary>
		/// Gets the default filename.
		/// </summary>
		/// <param name="isCompress">if set to <c>true</c> [is compress].</param>
		private string GetDefaultFileName(bool isCompress)
		{
			var fileName = string.Empty;

			var baseFileName = string.Format(CultureInfo.InvariantCulture, "VSIGENE_BRT_CIA_{0}", _siteNumber);
			var fileExtension = isCompress ? ".zip" : ".xml";

			if (isCompress)
			{
				if (!string.IsNullOrWhiteSpace(Path))
				{
					string fileFullName = System.IO.Path.Combine(Path, string.Format(CultureInfo.InvariantCulture, "{0}{1}", baseFileName, fileExtension));
					int maxCount = 0;
					while (File.Exists(fileFullName))
					{
						maxCount++;
						fileFullName = System.IO.Path.Combine(Path, string.Format(CultureInfo.InvariantCulture, "{0}_{1:000}{2}", baseFileName, maxCount, fileExtension));
					}

					fileName = System.IO.Path.GetFileName(fileFullName);
				}
				else
					fileName = string.Format("{0}{1}", baseFileName, fileExtension);
			}

			return fileName;
		}

		/// <summary>
		/// Gets the data for view.
		/// </summary>
		/// <returns>Data (serialized) associated to the view.</returns>
		public string GetDataForView()
		{
			return DataContractSerializerHelper.SerializeObject(
				new Dictionary<string, string>
				{
					{ PathProperty.Name, Path }
				});
		}

		/// <summary>
		/// Initializes the data from view.
		/// </summary>
		/// <param name="data">The data.</param>
		public void InitializeDataFromView(string data)
		{
			if (!string.IsNullOrWhiteSpace(data))
			{
				var initialData = DataContractSerializerHelper.Deserialize<Dictionary<string, string>>(data);

				if (initialData.ContainsKey(PathProperty.Name))
					SetValueWithoutEdit(PathProperty, initialData[PathProperty.Name]);
			}
		}

		/// <summary>
		/// Gets the send parameter.
		/// </summary>
		public override ExportBoarAISendParameter GetSendParameter()
		{
			return new ExportBoarAISendParameter() { TargetParameter = UpdatingEntity };
		}
		#endregion

		#region Event

		/// <summary>
		/// Handles the Changed event of the IsCompressProperty control.
		/// </summary>
		private static void IsCompressProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ExportBoarAIVsiTarget, ExportBoarAIVsiTargetView, bool?> e)
		{
			e.EntityView.FileName = e.EntityView.GetDefaultFileName(e.CurrentValue.GetValueOrDefault(false));
		}

		#endregion

		#region IExportBoarAIDataTargetView Members

		/// <summary>
		/// Determines whether this instance is valid.
		/// </summary>
		public bool IsValid()
		{
			return !string.IsNullOrWhiteSpace(Path) && Directory.Exists(Path);
		}

		#endregion

		#region Commands

		/// <summary>
		/// Gets the path command.
		/// </summary>
		public ViewCommand PathCommand
		{
			get { return GetValue<ViewCommand>(PathCommandProperty); }
		}

		/// <summary>
		/// Handles the Execute event of the PathCommandProperty control.
		/// </summary>
		private static void PathCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ExportBoarAIVsiTargetView> e)
		{
			using (var dialog = new FolderBrowserDialog())
			{
				dialog.ShowNewFolderButton = true;
				dialog.Description = ApplicationResources.Instance.GetString("Core.Breeding.Boars.Exports.ExportBoarAIVsiTargetControl.PathDialogTitle");
				dialog.SelectedPath = e.EntityView.Path;

				if (dialog.ShowDialog() == DialogResult.OK)
				{
					e.EntityView.BeginEdit();
					e.EntityView.Path = dialog.SelectedPath;
				}
			}
		}

		#endregion

		public bool Check()
		{
			return true;
		}
	}
}
