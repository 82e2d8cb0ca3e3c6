using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Printing;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Reports;
using Lanlavik.Reporting.Rendering;
using Lanlavik.Reporting.Windows.Controls;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Rights;

namespace Lanlavik.Porc.Core.Common.Reports
{
	/// <summary>Contains the functionalities of the contextual toolbar used to change settings in a <see cref="ReportPreview"/> (breeders list, print and pdf options).</summary>
	public partial class ReportPreviewContextualToolBar : ToolBarContextualTabGroupAction
	{
		private ReportManager _reportManager;

		/// <summary>Initializes a new instance of the <see cref="ReportPreviewContextualToolBar"/> class.</summary>
		/// <param name="reportManager">The report manager.</param>
		/// <param name="showDisplayGroupAction">Informs if the "print and pdf options" and "breeders list" commands should be enabled on contextual toolbar.</param>
		/// <exception cref="System.ArgumentNullException">The <paramref name="reportManager"/> is a null-reference.</exception>
		public ReportPreviewContextualToolBar(ReportManager reportManager, Boolean showDisplayGroupAction)
		{
			if (reportManager == null)
				throw new ArgumentNullException("reportManager");

			// InitializeComponent must run first, since the named XAML actions such as
			// xChangeSelectionButtonAction and xDisplayGroupAction only exist after it.
			this.InitializeComponent();

			this._reportManager = reportManager;

			// The breeder selection needs report settings, so without them or when the caller
			// hides the group, the whole display group is collapsed and forced hidden instead of
			// being given a parameter.
			if (showDisplayGroupAction && this._reportManager.ReportSettings != null)
			{
				this.xChangeSelectionButtonAction.CommandParameter = this._reportManager;
			}
			else
			{
				// Collapsed is only the default used when no right applies; the next line
				// overrides the right itself so function rights cannot make the group visible
				// again.
				FunctionManager.SetDefaultVisibilityWithRightTypeNone(this.xDisplayGroupAction, System.Windows.Visibility.Collapsed);
				FunctionManager.SetOverrideRightType(this.xDisplayGroupAction, RightType.Hidden);
			}

			IObjectProvider provider = new ObjectContext(null);
			ReportPreviewContextualToolBarDataProvider dataProvider = provider.InstanceFor<ReportPreviewContextualToolBarDataProvider>(ReportPreviewContextualToolBarDataProvider.Description);

			// Registers this toolbar under both the functionality id and the manager id so it can
			// be found later; DoFinalize removes it with the same two keys.
			dataProvider.AddToCache(this._reportManager.ReportFunctionalityId.Value, this._reportManager.Id, this);
		}

		#region Statics

		private static DelegateCommand _ChangeSelectionCommand;

		/// <summary>Executes changeSelectionCommand.</summary>
		/// <value>The changeSelectionCommand.</value>
		public static DelegateCommand ChangeSelectionCommand
		{
			get
			{
				if (_ChangeSelectionCommand == null)
					_ChangeSelectionCommand = new DelegateCommand("ChangeSelectionCommand", typeof(ReportPreviewContextualToolBar), new Action<Object>(ChangeSelectionCommand_Execute));
				return _ChangeSelectionCommand;
			}
		}

		/// <summary>Shows the window to change the breeders used in the <see cref="ReportPreview"/>.</summary>
		/// <param name="parameter">The parameter.</param>
		private static void ChangeSelectionCommand_Execute(Object parameter)
		{
			if (parameter is ReportManager)
			{
				ReportManager reportManager = (ReportManager)parameter;

				// The current breeders are copied before the list is cleared, so a cancelled
				// dialog can restore them.
				List<Guid> beederIds = new List<Guid>();
				beederIds.AddRange(reportManager.ReportSettings.BreederIds);

				// The dialog receives the manager with an empty breeder list, so it starts with no
				// breeders selected.
				reportManager.ReportSettings.BreederIds.Clear();

				// Only an OK result rebuilds the preview with the newly chosen breeders; any other
				// result puts the previous list back unchanged.
				if (SelectBreedingReportFormProxy.Instance.ShowDialog(reportManager) == DialogResult.OK)
				{
					BreedingReportManager.ShowPreview(reportManager.ReportSettings.Functionality.Id, reportManager.ReportSettings.BreederIds, reportManager.ReportSettings.ReportId, false, true);
				}
				else
				{
					reportManager.ReportSettings.BreederIds.AddRange(beederIds);
				}
			}
		}

		private static DelegateCommand _RefreshCommand;

		/// <summary>Executes refreshCommand .</summary>
		/// <value>The refreshCommand.</value>
		public static DelegateCommand RefreshCommand
		{
			get
			{
				if (_RefreshCommand == null)
					_RefreshCommand = new DelegateCommand("RefreshCommand", typeof(ReportPreviewContextualToolBar), new Action<Object>(RefreshCommand_Execute));
				return _RefreshCommand;
			}
		}

		/// <summary>Execute ReportPreview refresh</summary>
		/// <param name="parameter">The parameter.</param>
		private static void RefreshCommand_Execute(Object parameter)
		{
			// Parameters of any other type are ignored, so the command does nothing when no render
			// context has been bound.
			if (parameter is DocumentRenderDataContext)
			{
				DocumentRenderDataContext dataContext = parameter as DocumentRenderDataContext;
				dataContext.DocumentRender.RefreshPreviewCommand.Execute(dataContext.UserControlInterop);
			}
		}

		private static DelegateCommand _ChangePrintingSettingsCommand;

		/// <summary>Executes changePrintingSettingsCommand .</summary>
		/// <value>The changePrintingSettingsCommand.</value>
		public static DelegateCommand ChangePrintingSettingsCommand
		{
			get
			{
				if (_ChangePrintingSettingsCommand == null)
					_ChangePrintingSettingsCommand = new DelegateCommand("ChangePrintingSettingsCommand", typeof(ReportPreviewContextualToolBar), new Action<Object>(ChangePrintingSettingsCommand_Execute));
				return _ChangePrintingSettingsCommand;
			}
		}

		/// <summary>Shows the printer dialog</summary>
		/// <param name="parameter">The parameter.</param>
		private static void ChangePrintingSettingsCommand_Execute(Object parameter)
		{
			if (parameter is DocumentRenderDataContext)
			{
				DocumentRenderDataContext dataContext = parameter as DocumentRenderDataContext;
				// The preview is refreshed only when the dialog reports a change, so a cancelled
				// dialog leaves the current rendering untouched.
				if (PrinterSettingsDialog.ShowDialog(dataContext.DocumentRender.RenderSettings.PrinterSettings))
				{
					dataContext.DocumentRender.RefreshPreviewCommand.Execute(dataContext.UserControlInterop);
				}
			}
		}

		#endregion Statics

		/// <summary>Methods to know wich preview docking to close.</summary>
		public void ClosePreview()
		{
			// The printer button's command parameter serves as the link to the preview's render
			// context; if it was never set, nothing is closed.
			if (this.xPrinterParamsButtonAction.CommandParameter is DocumentRenderDataContext)
			{
				DocumentRenderDataContext dataContext = this.xPrinterParamsButtonAction.CommandParameter as DocumentRenderDataContext;

				// The preview is made the current form before closing so the close acts on that
				// preview's docking.
				UIManager.Instance.CurrentForm = dataContext.UserControlInterop;
				dataContext.UserControlInterop.Close();
			}
		}

		/// <summary>Performs application defined tasks associated with freeing, releasing, or resetting unmanaged resources.</summary>
		protected internal override void DoFinalize()
		{
			IObjectProvider provider = new ObjectContext(null);
			ReportPreviewContextualToolBarDataProvider dataProvider = provider.InstanceFor<ReportPreviewContextualToolBarDataProvider>(ReportPreviewContextualToolBarDataProvider.Description);

			// Uses the same two keys as AddToCache; ReportFunctionalityId must still hold a value
			// here or Value throws.
			dataProvider.RemoveFromCache(this._reportManager.ReportFunctionalityId.Value, this._reportManager.Id);

			base.DoFinalize();
		}
	}

	/// <summary>Manages the <see cref="ReportPreviewContextualToolBar"/>.</summary>
	public class ReportPreviewContextualToolBarDataProvider : BusinessDataProviderBase
	{
		/// <summary><see cref="ReportPreviewContextualToolBarDataProvider"/> provider description.</summary>
		public static readonly BusinessDataProviderDescription<ReportPreviewContextualToolBarDataProvider> Description = new BusinessDataProviderDescription<ReportPreviewContextualToolBarDataProvider>(ObjectScope.Application);

		/// <summary>
		/// Both caches are service scoped, while the provider itself is application scoped.
		/// </summary>
		private static CacheDescription<ReportFunctionalityId, ReportPreviewContextualToolBar> _byFunctionalityIdCacheDescription = new CacheDescription<ReportFunctionalityId, ReportPreviewContextualToolBar>(ObjectScope.Service);

		private Cache<ReportFunctionalityId, ReportPreviewContextualToolBar> ByFunctionalityIdCache
		{
			get { return this.InstanceFor<Cache<ReportFunctionalityId, ReportPreviewContextualToolBar>>(_byFunctionalityIdCacheDescription); }
		}

		private static CacheDescription<Guid, ReportPreviewContextualToolBar> _byReportManagerIdCacheDescription = new CacheDescription<Guid, ReportPreviewContextualToolBar>(ObjectScope.Service);

		private Cache<Guid, ReportPreviewContextualToolBar> ByReportManagerIdCache
		{
			get { return this.InstanceFor<Cache<Guid, ReportPreviewContextualToolBar>>(_byReportManagerIdCacheDescription); }
		}

		/// <summary>Loads the contextual toolbar.</summary>
		/// <param name="reportFunctionalityId">The report functionality id.</param>
		/// <param name="reportManagerId">he report manager id.</param>
		/// <returns>The cached <see cref="ReportPreviewContextualToolBar"/> instance if found, <c>null</c> otherwise.</returns>
		public ReportPreviewContextualToolBar LoadContextualToolBar(ReportFunctionalityId reportFunctionalityId, Guid reportManagerId)
		{
			ReportPreviewContextualToolBar toolBarContextualTabGroupAction = null;
			// The functionality id is checked first, so a toolbar registered for the same
			// functionality is returned even when the manager id differs.
			if (this.ByFunctionalityIdCache.ContainsByTechnicalKey(reportFunctionalityId))
			{
				toolBarContextualTabGroupAction = this.ByFunctionalityIdCache.GetByTechnicalKey(reportFunctionalityId);
			}
			else if (this.ByReportManagerIdCache.ContainsByTechnicalKey(reportManagerId))
			{
				toolBarContextualTabGroupAction = this.ByReportManagerIdCache.GetByTechnicalKey(reportManagerId);
			}
			return toolBarContextualTabGroupAction;
		}

		/// <summary>Adds the toolbar to the cache.</summary>
		/// <param name="reportFunctionalityId">The report functionality id.</param>
		/// <param name="reportManagerId">he report manager id.</param>
		/// <param name="toolBarContextualTabGroupAction">The toolbar contextual tab group action.</param>
		public void AddToCache(ReportFunctionalityId reportFunctionalityId, Guid reportManagerId, ReportPreviewContextualToolBar toolBarContextualTabGroupAction)
		{
			// A toolbar is added only when neither key is already present, so the first toolbar
			// for a functionality stays cached and later ones are not registered.
			if (this.LoadContextualToolBar(reportFunctionalityId, reportManagerId) == null)
			{
				this.ByFunctionalityIdCache.Add(reportFunctionalityId, toolBarContextualTabGroupAction);
				this.ByReportManagerIdCache.Add(reportManagerId, toolBarContextualTabGroupAction);
			}
		}

		/// <summary>Removes the toolbar from the cache.</summary>
		/// <param name="reportFunctionalityId">The report functionality id.</param>
		/// <param name="reportManagerId">he report manager id.</param>
		public void RemoveFromCache(ReportFunctionalityId reportFunctionalityId, Guid reportManagerId)
		{
			// Both keys are removed whenever either one finds a toolbar, even if that toolbar is
			// not the one being finalized.
			if (this.LoadContextualToolBar(reportFunctionalityId, reportManagerId) != null)
			{
				this.ByFunctionalityIdCache.RemoveByTechnicalKey(reportFunctionalityId);
				this.ByReportManagerIdCache.RemoveByTechnicalKey(reportManagerId);
			}
		}
	}
}
