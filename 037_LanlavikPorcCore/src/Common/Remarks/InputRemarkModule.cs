/*
 * Manages the editable grid of remarks for the current farm, filtered by a concept kind and a sub
 * concept kind. Load fetches the remarks through the remark service and fills in their repository
 * concept links. Add, Update and Delete send changes back through the service, then write
 * server-derived values into the current row and preload the remark caches. A repository command
 * lets the user pick catalogue entries to create remarks from, and link key and lock handlers
 * check each chosen entry against the other rows before copying its attributes. A static flag
 * hands single-mode repository picks over to Add, and toggling RemarksCategoryChanged makes
 * HaveCategory recompute.
 */
#region Lanlavik

#region Imports

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanlavik.ComponentModel;
using Lanlavik.Data.MetaData;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Remarks.InputRemarkEvent;

#endregion

#endregion
#region POC

#region Imports

using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Windows.Lookups;

#endregion

#endregion

namespace Lanlavik.Porc.Core.Common.Remarks
{
	/// <summary>
	/// List module whose rows are RemarkView adapters over Remark entities. The instance
	/// constructor subscribes this object's handlers to the view and link property events, so
	/// validation and lookups use this module's ConceptKind, SubConceptKind and CurrentItems.
	/// </summary>
	public class InputRemarkModule : POInputListModule<Remark, RemarkView>
	{
		#region Public static fields

		/// <summary>
		/// Static command that is not tied to any module instance: it opens a new remark input form
		/// on demand.
		/// </summary>
		public static readonly DelegateCommand AddRemarkCommand = new DelegateCommand(AddRemarkCommand_Execute);

		#endregion
		#region Private static methods

		private static void AddRemarkCommand_Execute(
			object parameter)
		{
			// The using block disposes the form once the modal dialog returns. The parameter is
			// passed on only when it is a LookupRemarkModule; otherwise the as-cast gives null.
			using (var f = new InputRemarkForm())
			{
				f.ShowDialog(false, parameter as LookupRemarkModule);
			}
		}

		#endregion
		#region Public static fields

		/// <summary>
		/// Registers the module at application scope with the single-add mode option, which drives
		/// IsSingleAddMode and SelectionMode.
		/// </summary>
		public static readonly ModuleDescription<InputRemarkModule> InputRemarkModuleDescription = new ModuleDescription<InputRemarkModule>(ObjectScope.Application, POModuleOptions.SingleAddMode);
		public static readonly ViewCommandProperty<InputRemarkModule> RepositoryUseCommandProperty = new ViewCommandProperty<InputRemarkModule>("RepositoryUseCommand", RepositoryUseCommandProperty_Execute);
		/// <summary>
		/// Only a change of this flag matters, not its value: Add, Update and the repository
		/// command flip it so that HaveCategory, which depends on it, is evaluated again.
		/// </summary>
		public static readonly ViewValueProperty<InputRemarkModule, bool> RemarksCategoryChangedProperty = new ViewValueProperty<InputRemarkModule, bool>("RemarksCategoryChanged");
		public static readonly ViewCommandProperty<InputRemarkModule> RemarkListValueCommandProperty = new ViewCommandProperty<InputRemarkModule>("RemarkListValueCommand", RemarkListValueCommandProperty_Execute);
		/// <summary>
		/// ConceptKind and SubConceptKind both start as None, and Load returns nothing until
		/// ConceptKind is set.
		/// </summary>
		public static readonly ViewValueProperty<InputRemarkModule, RemarkConceptKind> ConceptKindProperty = new ViewValueProperty<InputRemarkModule, RemarkConceptKind>("ConceptKind", RemarkConceptKind.None);
		public static readonly ViewValueProperty<InputRemarkModule, RemarkSubConceptKind> SubConceptKindProperty = new ViewValueProperty<InputRemarkModule, RemarkSubConceptKind>("SubConceptKind", RemarkSubConceptKind.None);
		/// <summary>
		/// No default, so CreateRemarkKind starts null and RemarkViewInstance_SetDefaultValues
		/// falls back to a kind derived from ConceptKind.
		/// </summary>
		public static readonly ViewValueProperty<InputRemarkModule, RemarkKind?> CreateRemarkKindProperty = new ViewValueProperty<InputRemarkModule, RemarkKind?>("CreateRemarkKind");
		public static readonly ViewValueProperty<InputRemarkModule, string> CreateRemarkFormatProperty = new ViewValueProperty<InputRemarkModule, string>("CreateRemarkFormat");
		/// <summary>
		/// Included while Add and Update write server-returned values back into the current row,
		/// and excluded right after.
		/// </summary>
		public static readonly State PreLoadState = new State("PreLoad");

		#endregion
		#region Public properties

		/// <summary>
		/// Passed unchanged into the added notification that Add raises in single-add mode, so the
		/// caller can tell which property and source asked for the new remark.
		/// </summary>
		public IInputPropertyDescriptor AddPropertyCaller { get; set; }
		public object AddSourceCaller { get; set; }

		#region Selection Mode

		/// <summary>
		/// Single-add mode allows one selected row; any other mode allows extended selection.
		/// </summary>
		public Microsoft.Windows.Controls.DataGridSelectionMode SelectionMode
		{
			get
			{
				return IsSingleAddMode ? Microsoft.Windows.Controls.DataGridSelectionMode.Single : Microsoft.Windows.Controls.DataGridSelectionMode.Extended;
			}
		}

		#endregion

		#region Repository Use

		/// <summary>
		/// Re-evaluates ExistRepository on every read, so each read queries the repository
		/// providers. Search is returned only when a matching catalogue entry exists.
		/// </summary>
		[NotifyPropertyChangedOptions(false)]
		public RightType RepositoryUseRightType
		{
			get
			{
				return ExistRepository ? RightType.Search : RightType.Empty;
			}
		}

		/// <summary>
		/// Loads the remark repositories and scans them in order for an entry with the same concept
		/// kind. When SubConceptKind is None any sub kind matches; otherwise the sub kind must also
		/// be equal. For example, with ConceptKind Sow and SubConceptKind None, any Sow entry in
		/// any repository gives true. The scan stops at the first match, and a failed entry load
		/// ends it with false.
		/// </summary>
		public virtual bool ExistRepository
		{
			get
			{
				bool existRepository = false;

				BusinessResult<List<Repository>> brRepositories = InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.Remark);
				if (CheckBusinessResult(brRepositories) && !brRepositories.Value.IsNullOrEmpty())
				{
					foreach (var repository in brRepositories.Value)
					{
						var br = InstanceFor<RepositoryRemarkDataProvider>(RepositoryRemarkDataProvider.Description).GetEntities(new RepositoryRemarkParams { RepositoryId = repository.Id });
						if (!CheckBusinessResult(br)) break;

						if (!br.Value.IsNullOrEmpty() && br.Value.Any(item => item.ConceptKind == ConceptKind && (SubConceptKind == RemarkSubConceptKind.None || item.SubConceptKind == SubConceptKind)))
						{
							existRepository = true;
							break;
						}
					}
				}

				return existRepository;
			}
		}

		public ViewCommand RepositoryUseCommand
		{
			get
			{
				return GetValue(RepositoryUseCommandProperty);
			}
		}

		/// <summary>
		/// Lets the user pick catalogue entries and turn them into remarks. Outside single-add mode
		/// the created remarks are appended to the grid; in single-add mode the first one replaces
		/// the values of the row being entered.
		/// </summary>
		private static void RepositoryUseCommandProperty_Execute(
			object sender,
			ViewCommandExecutedEventArgs<InputRemarkModule> e)
		{
			// Pending edits must be saved first; if that save fails, no lookup is shown.
			if (e.EntityView.Manager.SaveExecutedDefault(sender))
			{
				LookupHelper helper = LookupHelper.CreateHelper(e.EntityView);
				helper.KindId = "RepositoryRemarkLookup";
				// Starts with an empty key list, so only the entries picked in this dialog are
				// sent. Multi-selection is allowed except in single-add mode.
				helper.SelectedKeys = new List<RepositoryConceptEntityKey>();
				helper.IsMultiSelection = !e.EntityView.IsSingleAddMode;
				// The initialize handler chooses which repository the lookup opens on (see
				// LookupRepositoryRemarkModule_Initialize).
				LookupRepositoryRemarkModule.LookupEvents[helper].Initialize += e.EntityView.LookupRepositoryRemarkModule_Initialize;

				// Nothing happens on Cancel or when nothing was selected.
				if (helper.ShowDialog() == Lanlavik.Windows.DialogResult.OK && helper.SelectedKeys.Count > 0)
				{
					Remark currentAddingItem = new Remark();
					BusinessResult<AddRemarksRepository> brAddRepositoryRemarksResult = null;
					// Breeding groups pass a null farm-group id; other farm group kinds pass the
					// navigation context's FarmGroupId. In single-add mode the current row's id is
					// passed too, so a current row must exist then.
					if (e.EntityView.CurrentNavigationContext.FarmGroupKind == FarmGroupType.BreedingGroup)
					{
						brAddRepositoryRemarksResult = ServiceProviderHelper<IRemarkService>.Instance.AddRepositoryRemarks(null, e.EntityView.CurrentNavigationContext.FarmId.Value, (List<RepositoryConceptEntityKey>)helper.SelectedKeys, (e.EntityView.IsSingleAddMode ? (Guid?)e.EntityView.CurrentItems.CurrentItem.Id : null));
					}
					else
					{
						brAddRepositoryRemarksResult = ServiceProviderHelper<IRemarkService>.Instance.AddRepositoryRemarks(e.EntityView.CurrentNavigationContext.FarmGroupId, e.EntityView.CurrentNavigationContext.FarmId.Value, (List<RepositoryConceptEntityKey>)helper.SelectedKeys, (e.EntityView.IsSingleAddMode ? (Guid?)e.EntityView.CurrentItems.CurrentItem.Id : null));
					}
					if (brAddRepositoryRemarksResult.IsSuccess)
					{
						if (!e.EntityView.IsSingleAddMode)
						{
							if (brAddRepositoryRemarksResult.Value.AddRemarks.Count > 0)
							{
								// Flips the category flag and preloads the category and remark
								// caches only when at least one remark was actually created.
								e.EntityView.RemarksCategoryChanged = !e.EntityView.RemarksCategoryChanged;

								e.EntityView.InstanceFor<RemarksCategoryDataProvider>(RemarksCategoryDataProvider.Description).PreloadAsync(e.EntityView.CurrentNavigationContext.FarmId.Value);
								e.EntityView.InstanceFor<RemarkDataProvider>(RemarkDataProvider.Description).PreloadAsync(e.EntityView.CurrentNavigationContext.FarmId.Value);
							}

							string warningMessage = string.Empty;
							// The warning text depends on the rejected count. One entry gets a
							// message with its code and name. Two to five entries get a header
							// line, one tab-indented "- code name" line per entry and a trailer;
							// for example, three rejects give five lines. More than five get a
							// message with only the count.
							if (brAddRepositoryRemarksResult.Value.ErrorRepositoryRemarks.Count != 0)
							{
								if (brAddRepositoryRemarksResult.Value.ErrorRepositoryRemarks.Count == 1)
								{
									warningMessage = ApplicationResources.Instance.GetString("Core.Common.Errors.NotAddedRepositoryRemarkOne", brAddRepositoryRemarksResult.Value.ErrorRepositoryRemarks[0].Code, brAddRepositoryRemarksResult.Value.ErrorRepositoryRemarks[0].Name);
								}
								else if (brAddRepositoryRemarksResult.Value.ErrorRepositoryRemarks.Count <= 5)
								{
									warningMessage = ApplicationResources.Instance.GetString("Core.Common.Errors.NotAddedRepository1") + "\r\n";
									foreach (RepositoryRemark rr in brAddRepositoryRemarksResult.Value.ErrorRepositoryRemarks)
									{
										warningMessage += "\t- " + rr.Code + " " + rr.Name + "\r\n";
									}
									warningMessage += ApplicationResources.Instance.GetString("Core.Common.Errors.NotAddedRepositoryRemark2");
								}
								else
								{
									warningMessage = ApplicationResources.Instance.GetString("Core.Common.Errors.NotAddedRepositoryRemarkMore", brAddRepositoryRemarksResult.Value.ErrorRepositoryRemarks.Count);
								}
								// The text is wrapped in a warning-level BusinessResult so it is
								// shown through the module's normal result reporting.
								BusinessResult brError = new BusinessResult();
								brError.AddWarning(BusinessErrorKindsCore.RepositoryConceptRejected, warningMessage);
								e.EntityView.CheckBusinessResult(brError);
							}
							BusinessResult<List<Repository>> brRepositories = e.EntityView.InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.Remark);
							// Merging the repository load into the add result means the new rows
							// are appended only if that load also succeeded.
							brAddRepositoryRemarksResult.Merge(brRepositories);
							if (brAddRepositoryRemarksResult.IsSuccess)
							{
								foreach (var remark in brAddRepositoryRemarksResult.Value.AddRemarks)
								{
									// Links are completed against the loaded repositories before
									// each remark enters CurrentEntities, then the view is
									// refreshed once.
									RepositoryConceptLinksView.CompleteRepositoryConceptLinks(brRepositories.Value, remark.RepositoryConceptLinks);
									e.EntityView.CurrentEntities.Add(remark);
								}
								e.EntityView.CurrentItems.Refresh();
							}
						}
						else if (currentAddingItem != null && e.EntityView.CurrentItems.CurrentItem != null && !brAddRepositoryRemarksResult.Value.AddRemarks.IsNullOrEmpty())
						{
							// Tells the next Add call that this row already exists on the server,
							// so Add skips the service call for it.
							_AddSingleModeReferentiel = true;
							currentAddingItem = brAddRepositoryRemarksResult.Value.AddRemarks[0];
							// Purge de la liste des clefs des liens
							foreach (var cl in e.EntityView.CurrentItems.CurrentItem.Entity.RepositoryConceptLinks.Links)
							{
								// Each link with a null key gets an empty key object before the
								// server values are copied in with SetValues.
								if (cl.Key == null) cl.Key = new RepositoryConceptEntityKey();
							}
							e.EntityView.CurrentItems.CurrentItem.SetValues(currentAddingItem, true);
							// Raises the lock change on the first link so bindings update; this
							// needs the row to have at least one link.
							e.EntityView.CurrentItems.CurrentItem.RepositoryConceptLinks.Links[0].RaisePropertyChangedIsLocked();
						}
					}
				}
			}
		}

		/// <summary>
		/// Static, so it is shared by every instance of the module. The repository command sets it
		/// in single-add mode, and Add reads it and always resets it to false.
		/// </summary>
		private static bool _AddSingleModeReferentiel { get; set; }

		#endregion

		#region Remark List LookupRepositoryRemarkModule Parameters

		/// <summary>
		/// Prepares the repository lookup that the repository command opens. It resets the text
		/// filters and lists, then prefers the repository last used for this farm and concept kind
		/// if it is still in the loaded list. Otherwise it picks the first repository that holds an
		/// entry matching ConceptKind (and SubConceptKind unless None). If none matches,
		/// RepositoryId is left at the last repository tried and no category key is set.
		/// </summary>
		private void LookupRepositoryRemarkModule_Initialize(object sender, InitializeLookupModuleEventArgs<RepositoryRemarkParams> e)
		{
			e.Params.ConceptKind = ConceptKind;
			e.Params.SubConceptKind = SubConceptKind;

			e.Params.Code = string.Empty;
			e.Params.Name = string.Empty;
			e.Params.Utilization = Breeding.Utilization.None;
			e.Params.ElementsToHide.Clear();
			e.Params.ElementsToShow.Clear();

			BusinessResult br = new BusinessResult();
			BusinessResult<List<Repository>> brRepositories = InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.Remark);
			if (brRepositories.IsSuccess && brRepositories.Value != null)
			{
				// Reads the farm from the global navigation context, not from this module's
				// CurrentNavigationContext.
				var brLastRepository = ServiceProviderHelper<IRemarkService>.Instance.LoadLastRepository(NavigationDataProvider.GlobalNavigationContext.FarmId.Value, ConceptKind);
				if (brLastRepository.IsSuccess && !brLastRepository.Value.IsNullOrEmpty() && brRepositories.Value.Any(item => item.Id.IsEqual(brLastRepository.Value)))
				{
					e.Params.RepositoryId = brLastRepository.Value;
					e.Params.RepositoryRemarksCategoryKey = new RepositoryConceptEntityKey { RepositoryId = e.Params.RepositoryId };
					return;
				}
				foreach (var repository in brRepositories.Value)
				{
					e.Params.RepositoryId = repository.Id;
					var entities = InstanceFor<RepositoryRemarkDataProvider>(RepositoryRemarkDataProvider.Description).GetEntities(e.Params, out br);
					// Entity load errors are merged into the repository result, which is never
					// reported, so a failing repository is skipped silently.
					brRepositories.Merge(br);
					if (br.IsSuccess)
					{
						if (entities.Where(item => item.ConceptKind == e.Params.ConceptKind && (e.Params.SubConceptKind == RemarkSubConceptKind.None || item.SubConceptKind == e.Params.SubConceptKind)).IsNotNullOrEmpty())
						{
							e.Params.RepositoryId = repository.Id;
							e.Params.RepositoryRemarksCategoryKey = new RepositoryConceptEntityKey { RepositoryId = e.Params.RepositoryId };
							break;
						}
					}
				}
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets concept kind.
		/// </summary>
		public RemarkConceptKind ConceptKind
		{
			get
			{
				return GetValue(ConceptKindProperty);
			}
			set
			{
				SetValue(ConceptKindProperty, value);
			}
		}

		/// <summary>
		/// Gets or sets sub concept kind.
		/// </summary>
		public RemarkSubConceptKind SubConceptKind
		{
			get
			{
				return GetValue(SubConceptKindProperty);
			}
			set
			{
				SetValue(SubConceptKindProperty, value);
			}
		}
		/// <summary>
		/// True when any row is of List kind. The DependOn attributes make it recompute when rows
		/// are added or removed, or when any row's Kind changes.
		/// </summary>
		[DependOn("CurrentItems.Count")]
		[DependOn("CurrentItems[AnyItems].Kind")]
		public bool ExistRemarkKindList
		{
			get
			{
				if (CurrentItems == null) return false;
				else return CurrentItems.Any(remarkView => remarkView.Kind == RemarkKind.List);
			}
		}
		/// <summary>
		/// Same as ExistRemarkKindList, but for rows of Numeric kind.
		/// </summary>
		[DependOn("CurrentItems.Count")]
		[DependOn("CurrentItems[AnyItems].Kind")]
		public bool ExistRemarkKindNumeric
		{
			get
			{
				if (CurrentItems == null) return false;
				else return CurrentItems.Any(remarkView => remarkView.Kind == RemarkKind.Numeric);
			}
		}

		/// <summary>
		/// Shown for single-add entry and for herd remarks; for other concept kinds in list mode it
		/// is hidden.
		/// </summary>
		[DependOn("IsSingleAddMode")]
		[DependOn("ConceptKind")]
		public bool IsShowKind
		{
			get
			{
				return IsSingleAddMode || ConceptKind == RemarkConceptKind.Herd;
			}
		}
		#endregion

		#region AddSowOrBoar REM

		[DependOn("ConceptKind")]
		public bool BreederConcept
		{
			get
			{
				return ConceptKind == RemarkConceptKind.Sow || ConceptKind == RemarkConceptKind.Boar;
			}
		}


		/// <summary>
		/// Sow gets the sow-specific text; every other concept kind, Boar included, gets the
		/// generic female text.
		/// </summary>
		[DependOn("ConceptKind")]
		public string UsedIsSowLabel
		{
			get
			{
				return ConceptKind == RemarkConceptKind.Sow ? ApplicationResources.Instance.GetString("Core.Common.Remarks.RemarkControl.RemarkIsUsedForSow") : ApplicationResources.Instance.GetString("Core.Common.Remarks.RemarkControl.RemarkIsUsedForFemale");
			}
		}

		/// <summary>
		/// Sow gets the boar-specific text; every other concept kind, Boar included, gets the
		/// generic male text.
		/// </summary>
		[DependOn("ConceptKind")]
		public string UsedIsBoarLabel
		{
			get
			{
				return ConceptKind == RemarkConceptKind.Sow ? ApplicationResources.Instance.GetString("Core.Common.Remarks.RemarkControl.RemarkIsUsedForBoar") : ApplicationResources.Instance.GetString("Core.Common.Remarks.RemarkControl.RemarkIsUsedForMale");
			}
		}

		#endregion

		#region Remarks Category

		public bool RemarksCategoryChanged
		{
			get
			{
				return GetValue(RemarksCategoryChangedProperty);
			}
			set
			{
				SetValue(RemarksCategoryChangedProperty, value);
			}
		}

		/// <summary>
		/// Queries the category provider each time it is evaluated. It is true only when the load
		/// succeeds and returns at least one category for the current kinds.
		/// </summary>
		[DependOn("ConceptKind")]
		[DependOn("SubConceptKind")]
		[DependOn("RemarksCategoryChanged")]
		public bool HaveCategory
		{
			get
			{
				BusinessResult<IEnumerable<RemarksCategory>> brCategory = InstanceFor<RemarksCategoryDataProvider>(RemarksCategoryDataProvider.Description).LoadRemarksCategories(ConceptKind, SubConceptKind);
				return brCategory.IsSuccess && !brCategory.Value.IsNullOrEmpty();
			}
		}

		#endregion

		#region Remark List Value List

		public ViewCommand RemarkListValueCommand
		{
			get
			{
				return GetValue(RemarkListValueCommandProperty);
			}
		}

		/// <summary>
		/// Does nothing unless the current row is of List kind. The dialog gets a new list built
		/// from each value's UpdatingEntity, so edits stay out of the row until the save handler
		/// writes them back.
		/// </summary>
		private static void RemarkListValueCommandProperty_Execute(
			object sender,
			ViewCommandExecutedEventArgs<InputRemarkModule> e)
		{
			if (e.EntityView.CurrentItems.CurrentItem != null && e.EntityView.CurrentItems.CurrentItem.Kind == RemarkKind.List)
			{
				RemarkListValueParameter param = new RemarkListValueParameter();
				param.Context = e.EntityView;
				param.RemarkListValues = new List<RemarkListValue>(e.EntityView.CurrentItems.CurrentItem.RemarkListValues.Select(item => item.UpdatingEntity));
				param.SaveHandler = e.EntityView.SaveRemarkListValues;
				InputRemarkListValueFormProxy.Instance.ShowDialog(false, param);
			}
		}

		/// <summary>
		/// Writes the edited values to both the row's underlying entity and its view collection, so
		/// the saved entity and the displayed list agree. It returns a fresh BusinessResult to
		/// which nothing is added.
		/// </summary>
		private BusinessResult SaveRemarkListValues(List<RemarkListValue> remarkListValues)
		{
			BusinessResult br = new BusinessResult();
			// Update input remark entity
			CurrentItems.CurrentItem.UpdatingEntity.RemarkListValues = remarkListValues;
			// Update input remark model
			CurrentItems.CurrentItem.RemarkListValues.SetValues(remarkListValues, true);
			return br;
		}

		#endregion

		#region Add Mode

		/// <summary>
		/// Gets or sets the kind of remark input.
		/// </summary>
		public RemarkKind? CreateRemarkKind
		{
			get
			{
				return GetValue(CreateRemarkKindProperty);
			}
			set
			{
				SetValue(CreateRemarkKindProperty, value);
			}
		}

		/// <summary>
		/// Gets the format of the numeric remark when created from another remark module (to be called before Add). 
		/// </summary>
		public string CreateRemarkFormat
		{
			get
			{
				return GetValue(CreateRemarkFormatProperty);
			}
			set
			{
				SetValue(CreateRemarkFormatProperty, value);
			}
		}

		#endregion

		#endregion

		#region Constructor

		/// <summary>
		/// Runs once for the type, so each kind change reaches the handlers through the event's
		/// EntityView rather than through a captured instance.
		/// </summary>
		static InputRemarkModule()
		{
			ConceptKindProperty.Changed += ConceptKindProperty_Changed;
			SubConceptKindProperty.Changed += SubConceptKindProperty_Changed;
		}

		/// <summary>
		/// Outside single-add mode, changing the sub kind reloads the list through the manager so
		/// the rows match the new filter.
		/// </summary>
		private static void SubConceptKindProperty_Changed(
			object sender,
			UpdatablePropertyChangedEventArgs<ListOfEntities<Remark>, InputRemarkModule, RemarkSubConceptKind> e)
		{
			if (!e.EntityView.IsSingleAddMode)
			{
				e.EntityView.Manager.LoadExecutedDefault(e.EntityView);
			}
		}

		/// <summary>
		/// Outside single-add mode, changing the concept kind reloads the list through the manager
		/// so the rows match the new filter.
		/// </summary>
		private static void ConceptKindProperty_Changed(
			object sender,
			UpdatablePropertyChangedEventArgs<ListOfEntities<Remark>, InputRemarkModule, RemarkConceptKind> e)
		{
			if (!e.EntityView.IsSingleAddMode)
			{
				e.EntityView.Manager.LoadExecutedDefault(e.EntityView);
			}
		}

		/// <summary>
		/// The parameterless constructor uses item save mode.
		/// </summary>
		public InputRemarkModule()
			: this(UIListModuleOptions.ItemSaveMode)
		{
		}

		/// <summary>
		/// Subscribes this instance's handlers to the view-level property and lookup events. These
		/// cover new-row defaults, code and name duplicate checks, the link key lookup, key and
		/// lock changes, the category lookup and delete prompts.
		/// </summary>
		public InputRemarkModule(params UIModuleOption[] moduleOptions)
			: base(moduleOptions)
		{
			RemarkView.RemarkViewInstance.SetDefaultValues += RemarkViewInstance_SetDefaultValues;
			RemarkView.CodeProperty.Changing += CodeProperty_Changing;
			RemarkView.NameProperty.Changing += NameProperty_Changing;

			LookupRepositoryRemarkModule.LookupEvents[RepositoryConceptLinkView.KeyProperty].Initialize += LookupRepositoryRemarkModuleInitialize;
			RepositoryConceptLinkView.KeyProperty.Changing += KeyProperty_Changing;
			RepositoryConceptLinkView.KeyProperty.Changed += KeyProperty_Changed;
			RepositoryConceptLinkView.IsLockedProperty.Changing += IsLockedProperty_Changing;
			RepositoryConceptLinkView.IsLockedProperty.Changed += IsLockedProperty_Changed;
			LookupRemarksCategoryModule.LookupEvents[RemarkView.RemarksCategoryIdProperty].Initialize += LookupRemarksCategoryModule_Initialize;
			CurrentItemsProperty.DeleteRequestMessage += CurrentItemsProperty_DeleteRequestMessage;
		}

		/// <summary>
		/// Filters the key lookup of one repository link row by that link's repository, with
		/// Utilization set to Both. The current row's kind, format and list values are copied into
		/// the filter, with a null Sort becoming 0. For Sow or Boar rows the sub kind comes from
		/// the row's flags. For example, IsUsedForBoar true with IsUsedForSow null gives BoarOnly;
		/// both true, or neither, gives SowAndBoar.
		/// </summary>
		private void LookupRepositoryRemarkModuleInitialize(object sender,
					InitializeLookupModuleEventArgs<RepositoryRemarkParams> e)
		{
			RepositoryConceptLinkView view = sender as RepositoryConceptLinkView;
			if (view != null)
			{
				e.Params.RepositoryId = view.RepositoryId;
				e.Params.Code = string.Empty;
				e.Params.Name = string.Empty;
				e.Params.Utilization = Breeding.Utilization.Both;
				e.Params.ConceptKind = ConceptKind;
				if (CurrentItems.CurrentItem != null)
				{
					e.Params.Kind = CurrentItems.CurrentItem.Kind;
					e.Params.FormatText = CurrentItems.CurrentItem.FormatText;
					e.Params.RemarkListValues = new List<RepositoryRemarkListValue>();
					foreach (var item in CurrentItems.CurrentItem.RemarkListValues)
					{
						e.Params.RemarkListValues.Add(new RepositoryRemarkListValue
						{
							Value = item.Value,
							Sort = item.Sort.GetValueOrDefault()
						});
					}
				}
				if ((CurrentItems.CurrentItem != null))
				{
					if ((ConceptKind == RemarkConceptKind.Sow) || (ConceptKind == RemarkConceptKind.Boar))
					{
						e.Params.OnlySubConceptKind = true;
						if ((CurrentItems.CurrentItem.IsUsedForBoar == true) && (CurrentItems.CurrentItem.IsUsedForSow != true))
							e.Params.SubConceptKind = RemarkSubConceptKind.BoarOnly;
						else
							if ((CurrentItems.CurrentItem.IsUsedForBoar != true) && (CurrentItems.CurrentItem.IsUsedForSow == true))
								e.Params.SubConceptKind = RemarkSubConceptKind.SowOnly;
							else
								e.Params.SubConceptKind = RemarkSubConceptKind.SowAndBoar;
					}
					else
						e.Params.SubConceptKind = SubConceptKind;
				}
				else
					e.Params.SubConceptKind = SubConceptKind;
				if (CurrentItems.CurrentItem != null && CurrentItems.CurrentItem.RepositoryConceptLinks != null)
				{
					// A locked link hides every entry that another remark already holds as a
					// locked link in this repository. An unlocked link on a row that has a locked
					// link shows only the inner links of that locked entry that belong to this
					// repository.
					e.Params.ElementsToHide.Clear();
					e.Params.ElementsToShow.Clear();
					if (view.IsLocked.Value)
					{
						var brRemarks = ServiceProviderHelper<IRemarkService>.Instance.LoadRemarks(CurrentNavigationContext.FarmId.Value, e.Params.ConceptKind, e.Params.SubConceptKind);
						CheckBusinessResult(brRemarks);
						if (brRemarks.IsSuccess)
						{
							foreach (var remark in brRemarks.Value)
							{
								// The current row is skipped, so its own locked entry stays
								// selectable.
								if (!remark.Id.IsEqual(CurrentItems.CurrentItem.Id))
								{
									var linkFind = remark.RepositoryConceptLinks.Links.FirstOrDefault(entity => entity.RepositoryId.IsEqual(view.RepositoryId) && entity.IsLocked == true);
									if (linkFind != null)
									{
										e.Params.ElementsToHide.Add(linkFind.Key.Value);
									}
								}
							}
						}
					}
					else
						if (CurrentItems.CurrentItem.RepositoryConceptLinks.HasLockedLink)
						{
							var findlink = CurrentItems.CurrentItem.RepositoryConceptLinks.Links.FirstOrDefault(element => element.IsLocked.Value == true);
							if (findlink != null)
							{
								var brGetRemark = InstanceFor<RepositoryRemarkDataProvider>(RepositoryRemarkDataProvider.Description).LoadEntity(findlink.Key.Value);
								if (brGetRemark.Value != null)
								{
									e.Params.ElementsToShow = brGetRemark.Value.InnerLinks.Where(element => element.RepositoryId.IsEqual(view.RepositoryId)).ToList();
								}
							}
						}
				}
			}
		}

		/// <summary>
		/// Runs after a link key is set. A locked link with a key copies the catalogue entry's
		/// attributes into the row. Any non-null key, when this link is locked or the row has no
		/// locked link, also updates the row's other repository links from the entry's inner links.
		/// </summary>
		private void KeyProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<RepositoryConceptLink, RepositoryConceptLinkView, RepositoryConceptEntityKey?> e)
		{
			// Lors du Changement de la repositoryRemark --> UpdateMaximalAttributes
			if (e.EntityView.IsLocked.Value && e.CurrentValue != null)
			{
				// A locked link with a key loads its catalogue entry and updates the row.
				var brRepositoryRemark = InstanceFor<RepositoryRemarkDataProvider>(RepositoryRemarkDataProvider.Description).LoadEntity(e.CurrentValue.Value);
				if (brRepositoryRemark.Value != null)
				{
					UpdateMaximalAttributes(brRepositoryRemark.Value);
				}
			}
			if (e.CurrentValue != null)
			{
				if (e.EntityView.IsLocked.Value || CurrentItems.CurrentItem.RepositoryConceptLinks.HasLockedLink == false)
				{
					var brRepositoryRemark = InstanceFor<RepositoryRemarkDataProvider>(RepositoryRemarkDataProvider.Description).LoadEntity(e.CurrentValue.Value);
					if (brRepositoryRemark.Value != null)
					{
						CurrentItems.CurrentItem.RepositoryConceptLinks.UpdateLinkedRepositories(e.CurrentValue.Value, brRepositoryRemark.Value.InnerLinks);
					}
				}
			}
		}

		/// <summary>
		/// Checks a new key proposed for a locked link before it is accepted. The change is
		/// cancelled with a warning if another row already uses the entry's code, then if one uses
		/// its name. For List entries, it is also cancelled when the value counts differ or any
		/// catalogue value has no row value with the same Value and Sort. Otherwise the user must
		/// confirm the lock, and anything but OK cancels.
		/// </summary>
		private void KeyProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<RepositoryConceptLink, RepositoryConceptLinkView, RepositoryConceptEntityKey?> e)
		{
			if (e.EntityView.IsLocked.Value)
			{
				if (e.ProposedValue != null)
				{
					BusinessResult<RepositoryRemark>
						brRepositoryRemark = InstanceFor<RepositoryRemarkDataProvider>(RepositoryRemarkDataProvider.Description).LoadEntity(e.ProposedValue.Value);
					if (brRepositoryRemark.Value != null)
					{
						if (CurrentItems.Any(item => item != CurrentItems.CurrentItem && POStringHelper.AreEqual(item.Code, brRepositoryRemark.Value.Code)))
						{
							DialogBox.Warning(ApplicationResources.Instance.GetString("Core.Common.Remarks.InputRemarkForm.RepositoryCodeAlreadyUsed", brRepositoryRemark.Value.Code));
							e.CancelValue = true;
						}
						else
							if (CurrentItems.Any(item => item != CurrentItems.CurrentItem && POStringHelper.AreEqual(item.Name, brRepositoryRemark.Value.Name)))
							{
								DialogBox.Warning(ApplicationResources.Instance.GetString("Core.Common.Remarks.InputRemarkForm.RepositoryNameAlreadyUsed", brRepositoryRemark.Value.Name));
								e.CancelValue = true;
							}
							else
								if (brRepositoryRemark.Value.Kind == RemarkKind.List)
								{
									// For example, a catalogue entry with three list values
									// against a row with two is refused before the values
									// themselves are compared.
									if (brRepositoryRemark.Value.RemarkListValues.Count != CurrentItems.CurrentItem.RemarkListValues.Count)
									{
										DialogBox.Warning(ApplicationResources.Instance.GetString("Core.Common.Remarks.InputRemarkForm.RepositoryRemarkListValuesKO",
																	brRepositoryRemark.Value.Name));
										e.CancelValue = true;
									}
									else
									{
										foreach (var listValue in brRepositoryRemark.Value.RemarkListValues)
										{
											if (((EditableAdapterBase<Remark>)CurrentItems.CurrentItem).UpdatingEntity.RemarkListValues.FirstOrDefault(item => item.Value == listValue.Value && item.Sort == listValue.Sort) == null)
											{
												DialogBox.Warning(ApplicationResources.Instance.GetString("Core.Common.Remarks.InputRemarkForm.RepositoryRemarkListValuesKO",
																	brRepositoryRemark.Value.Name));
												e.CancelValue = true;
												break;
											}
										}
									}
									if (!e.CancelValue)
									{
										string message = ApplicationResources.Instance.GetString("Core.Common.Remarks.InputRemarkForm.RepositoryLocked", CurrentItems.CurrentItem.Code, brRepositoryRemark.Value.Code);
										e.CancelValue = !(DialogBox.Confirm(message) == MessageBoxResult.OK);
									}
								}
								else
								{
									string message = ApplicationResources.Instance.GetString("Core.Common.Remarks.InputRemarkForm.RepositoryLocked", CurrentItems.CurrentItem.Code,brRepositoryRemark.Value.Code);
									e.CancelValue = !(DialogBox.Confirm(message) == MessageBoxResult.OK);
								}
					}
				}
			}
		}

		/// <summary>
		/// Runs after a link is locked. When the link has a key, the catalogue entry's attributes
		/// are copied into the current row.
		/// </summary>
		private void IsLockedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<RepositoryConceptLink, RepositoryConceptLinkView, bool?> e)
		{
			//When changing the value of the locks, you must update all model attributes and collections (List of values, filtering, etc.)
			if (e.CurrentValue.Value && e.EntityView.Key != null)
			{
				var brRepositoryRemark = InstanceFor<RepositoryRemarkDataProvider>(RepositoryRemarkDataProvider.Description).LoadEntity(e.EntityView.Key.Value);
				if (brRepositoryRemark != null)
				{
					UpdateMaximalAttributes(brRepositoryRemark.Value);
				}
			}
		}

		/// <summary>
		/// Runs the same checks as KeyProperty_Changing when a link holding a key is about to be
		/// locked. Here list values are matched on Value only, not on Value and Sort.
		/// </summary>
		private void IsLockedProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<RepositoryConceptLink, RepositoryConceptLinkView,
						bool?> e)
		{
			if (e.ProposedValue.Value && e.EntityView.Key != null)
			{
				BusinessResult<RepositoryRemark>
					brRepositoryRemark = InstanceFor<RepositoryRemarkDataProvider>(RepositoryRemarkDataProvider.Description).LoadEntity(e.EntityView.Key.Value);
				if (brRepositoryRemark.Value != null)
				{
					if (CurrentItems.Any(item => item != CurrentItems.CurrentItem && POStringHelper.AreEqual(item.Code, brRepositoryRemark.Value.Code)))
					{
						DialogBox.Warning(ApplicationResources.Instance.GetString("Core.Common.Remarks.InputRemarkForm.RepositoryCodeAlreadyUsed", brRepositoryRemark.Value.Code));
						e.CancelValue = true;
					}
					else
						if (CurrentItems.Any(item => item != CurrentItems.CurrentItem && POStringHelper.AreEqual(item.Name, brRepositoryRemark.Value.Name)))
						{
							DialogBox.Warning(ApplicationResources.Instance.GetString("Core.Common.Remarks.InputRemarkForm.RepositoryNameAlreadyUsed", brRepositoryRemark.Value.Name));
							e.CancelValue = true;
						}
						else
						{
							// Verify the list of values
							if (brRepositoryRemark.Value.Kind == RemarkKind.List)
							{
								if (brRepositoryRemark.Value.RemarkListValues.Count != CurrentItems.CurrentItem.RemarkListValues.Count)
								{
									DialogBox.Warning(ApplicationResources.Instance.GetString("Core.Common.Remarks.InputRemarkForm.RepositoryRemarkListValuesKO",
																brRepositoryRemark.Value.Name));
									e.CancelValue = true;
								}
								else
								{
									foreach (var listValue in brRepositoryRemark.Value.RemarkListValues)
									{
										if (((EditableAdapterBase<Remark>)CurrentItems.CurrentItem).UpdatingEntity.RemarkListValues.FirstOrDefault(item => item.Value == listValue.Value) == null)
										{
											DialogBox.Warning(ApplicationResources.Instance.GetString("Core.Common.Remarks.InputRemarkForm.RepositoryRemarkListValuesKO",
																brRepositoryRemark.Value.Name));
											e.CancelValue = true;
											break;
										}
									}
								}
								if (!e.CancelValue)
								{
									string message = ApplicationResources.Instance.GetString("Core.Common.Remarks.InputRemarkForm.RepositoryLocked", CurrentItems.CurrentItem.Code, brRepositoryRemark.Value.Code);
									e.CancelValue = !(DialogBox.Confirm(message) == MessageBoxResult.OK);
								}
							}
							else
							{
								string message = ApplicationResources.Instance.GetString("Core.Common.Remarks.InputRemarkForm.RepositoryLocked", CurrentItems.CurrentItem.Code, brRepositoryRemark.Value.Code);
								e.CancelValue = !(DialogBox.Confirm(message) == MessageBoxResult.OK);
							}
						}
				}
			}
		}

		/// <summary>
		/// useful for integration of the repository
		/// </summary>
		/// <param name="repositoryRemark"></param>
		private void UpdateMaximalAttributes(RepositoryRemark repositoryRemark)
		{
			// Il s'agit d'integration du referentiel
			if (repositoryRemark != null)
			{
				CurrentItems.CurrentItem.BeginEdit();
				CurrentItems.CurrentItem.ConceptKind = repositoryRemark.ConceptKind;
				CurrentItems.CurrentItem.SubConceptKind = repositoryRemark.SubConceptKind;
				CurrentItems.CurrentItem.Code = repositoryRemark.Code;
				CurrentItems.CurrentItem.Name = repositoryRemark.Name;
				CurrentItems.CurrentItem.Kind = repositoryRemark.Kind;
				if ((repositoryRemark.ConceptKind == RemarkConceptKind.Sow) || (repositoryRemark.ConceptKind == RemarkConceptKind.Boar))
				{
					CurrentItems.CurrentItem.IsUsedForSow = repositoryRemark.IsUsedForSow;
					CurrentItems.CurrentItem.IsUsedForBoar = repositoryRemark.IsUsedForBoar;
				}
				if (repositoryRemark.Kind == RemarkKind.Numeric)
				{
					CurrentItems.CurrentItem.FormatText = repositoryRemark.FormatText;
					CurrentItems.CurrentItem.MinValue = repositoryRemark.MinValue;
					CurrentItems.CurrentItem.MaxValue = repositoryRemark.MaxValue;
				}
				if (repositoryRemark.Kind == RemarkKind.List)
				{

					// Test d'existence de chaque ValueList
					foreach (var listValue in repositoryRemark.RemarkListValues)
					{
						RemarkListValueView uiListValue =
						CurrentItems.CurrentItem.RemarkListValues.FirstOrDefault(item => item.Value == listValue.Value);
						if (uiListValue == null)
						{
							CurrentItems.CurrentItem.RemarkListValues.AddEntity(new RemarkListValue
							{
								Id = Guid.NewGuid(),
								Value = listValue.Value,
								Sort = listValue.Sort,
								Visible = true

							});
						}
						else
						{
							uiListValue.BeginEdit();
							uiListValue.Sort = listValue.Sort;
							uiListValue.Visible = true;
						}
					}

					// Remove Entities for the CurrentItem if not existed
					foreach (var itemToRemove in CurrentItems.CurrentItem.RemarkListValues.Where(item => repositoryRemark.RemarkListValues.Exists(repositoryValue => repositoryValue.Value == item.Value && repositoryValue.Sort == item.Sort) == false).ToList())
					{
						CurrentItems.CurrentItem.RemarkListValues.Remove(itemToRemove);
					}
				}
			}
		}

		/// <summary>
		/// Fills each new row from the module's state: a new id and the current kinds. Both breeder
		/// flags are true for Sow or Boar and false otherwise. Herd rows get a fixed format and
		/// default to Numeric kind. Other rows use CreateRemarkFormat only when CreateRemarkKind is
		/// Numeric, and their kind is CreateRemarkKind, or Empty when that is null.
		/// </summary>
		private void RemarkViewInstance_SetDefaultValues(
			object sender,
			EntityInstancePropertySetDefaultValuesEventArgs<Remark, RemarkView> e)
		{
			e.NewEntity.Id = Guid.NewGuid();
			e.NewEntity.ConceptKind = ConceptKind;
			e.NewEntity.SubConceptKind = SubConceptKind;
			e.NewEntity.IsUsedForSow = ((ConceptKind == RemarkConceptKind.Sow) || (ConceptKind == RemarkConceptKind.Boar));
			e.NewEntity.IsUsedForBoar = ((ConceptKind == RemarkConceptKind.Sow) || (ConceptKind == RemarkConceptKind.Boar));
			if (ConceptKind == RemarkConceptKind.Herd)
			{
				e.NewEntity.FormatText = "#0";
			}
			else
			{
				if (CreateRemarkKind == RemarkKind.Numeric)
				{
					e.NewEntity.FormatText = CreateRemarkFormat;
				}
				else
				{
					e.NewEntity.FormatText = string.Empty;
				}
			}
			e.NewEntity.Visible = true;
			e.NewEntity.Kind = CreateRemarkKind == null ? (ConceptKind == RemarkConceptKind.Herd) ? RemarkKind.Numeric : RemarkKind.Empty : (RemarkKind)CreateRemarkKind;
		}

		/// <summary>
		/// Refuses a code already used by another row of the same concept kind, with Herd counted
		/// as Breeding, so herd and breeding remarks share one code space. The first duplicate
		/// raises a business error on the edited row and stops the scan; CancelValue is not set
		/// here.
		/// </summary>
		private void CodeProperty_Changing(
			object sender,
			UpdatablePropertyChangingEventArgs<Remark, RemarkView, string> e)
		{
			foreach (RemarkView currentView in CurrentItems)
			{
				if (!currentView.Id.IsEqual(e.EntityView.Id)
					&& POStringHelper.AreEqual(e.ProposedValue, currentView.Code)
					&& (currentView.ConceptKind == RemarkConceptKind.Herd ? RemarkConceptKind.Breeding : currentView.ConceptKind)
					== (e.EntityView.ConceptKind == RemarkConceptKind.Herd ? RemarkConceptKind.Breeding : e.EntityView.ConceptKind))
				{
					e.EntityView.CheckBusinessError(
						BusinessErrorKindsCore.RemarkCodeAlreadyUsed,
						"Core.Common.Errors.RemarkCodeExists",
						e.ProposedValue);
					return;
				}
			}
		}

		/// <summary>
		/// Same rule as CodeProperty_Changing, applied to names: Herd and Breeding rows share one
		/// name space, and the first duplicate raises a business error.
		/// </summary>
		private void NameProperty_Changing(
			object sender,
			UpdatablePropertyChangingEventArgs<Remark, RemarkView, string> e)
		{
			foreach (RemarkView currentView in CurrentItems)
			{
				if (!currentView.Id.IsEqual(e.EntityView.Id)
					&& POStringHelper.AreEqual(e.ProposedValue, currentView.Name)
					&& (currentView.ConceptKind == RemarkConceptKind.Herd ? RemarkConceptKind.Breeding : currentView.ConceptKind)
					== (e.EntityView.ConceptKind == RemarkConceptKind.Herd ? RemarkConceptKind.Breeding : e.EntityView.ConceptKind))
				{
					e.EntityView.CheckBusinessError(
						BusinessErrorKindsCore.RemarkNameAlreadyUsed,
						"Core.Common.Errors.RemarkNameExists",
						e.ProposedValue);
					return;
				}
			}
		}

		/// <summary>
		/// Picks the delete prompt from how many selected rows are used as input. Exactly one gives
		/// a message with its code. More than one gives a message with the total selected count;
		/// for example, four rows with two used gives the count 4. When none is used and several
		/// are selected, the generic message is used. A single unused row keeps the default
		/// message.
		/// </summary>
		private void CurrentItemsProperty_DeleteRequestMessage(object sender, DeleteRequestMessageEventArgs<RemarkView> e)
		{
			List<RemarkView> remarkCategoryItems =
				e.DeleteItems.Where(remark => remark.IsUsedAsInput == true).ToList();
			if (remarkCategoryItems.Count == 1)
			{
				e.Message = ApplicationResources.Instance.GetString("Core.Common.Messages.DeleteOneItemWithCode",
					remarkCategoryItems[0].Code);
			}
			if (remarkCategoryItems.Count > 1)
			{
				e.Message = ApplicationResources.Instance.GetString("Core.Common.Messages.DeleteManyItemsWithCode",
					e.DeleteItems.Count);
			}
			if ((e.DeleteItems.Count > 1) && (remarkCategoryItems.Count == 0))
			{
				e.Message = ApplicationResources.Instance.GetString("Common.Messages.DeleteManyItems",
					e.DeleteItems.Count);
			}
		}

		/// <summary>
		/// Limits the category lookup to the module's current kinds.
		/// </summary>
		private void LookupRemarksCategoryModule_Initialize(
			object sender,
			InitializeLookupModuleEventArgs<RemarksCategoryParams> e)
		{
			e.Params.ConceptKind = ConceptKind;
			e.Params.SubConceptKind = SubConceptKind;
		}

		#endregion

		#region UI Load

		/// <summary>
		/// UI Load
		/// </summary>
		protected override BusinessResult<IList<Remark>> Load()
		{
			BusinessResult<IList<Remark>> br = new BusinessResult<IList<Remark>>();
			if (ConceptKind != RemarkConceptKind.None)
			{
				// Load Remarks
				BusinessResult<List<Remark>> brRemarks = ServiceProviderHelper<IRemarkService>.Instance.LoadRemarks(CurrentNavigationContext.FarmId.Value, ConceptKind, SubConceptKind);
				br.Merge(brRemarks);

				// Load Repositoires and complete the entities liaisons
				if (br.IsSuccess)
				{
					BusinessResult<List<Repository>> brRepositoryRemarks = InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.Remark);
					br.Merge(brRepositoryRemarks);

					if (br.IsSuccess)
					{
						foreach (var remark in brRemarks.Value)
						{
							RepositoryConceptLinksView.CompleteRepositoryConceptLinks(brRepositoryRemarks.Value, remark.RepositoryConceptLinks);
						}

					}
				}
				br.Value = brRemarks.Value;
			}

			return br;
		}

		/// <summary>
		/// UI AfterLoad
		/// </summary>
		protected override void AfterLoad()
		{
			// As written, the base AfterLoad runs only when ConceptKind is not None.
			if ((ConceptKind == RemarkConceptKind.Breeding && SubConceptKind != RemarkSubConceptKind.None) || ConceptKind != RemarkConceptKind.None)
			{
				base.AfterLoad();
			}
		}

		#endregion

		#region UI Add/Update/Delete

		/// <summary>
		/// UI Add
		/// </summary>
		protected override BusinessResult Add(Remark entity)
		{
			BusinessResult<Remark> br = new BusinessResult<Remark>() { Value = entity };
			if (!_AddSingleModeReferentiel)
			{
				if (CurrentNavigationContext.FarmGroupKind == FarmGroupType.BreedingGroup)
				{
					br = ServiceProviderHelper<IRemarkService>.Instance.AddRemark(null, CurrentNavigationContext.FarmId.Value, entity, true);
				}
				else
				{
					br = ServiceProviderHelper<IRemarkService>.Instance.AddRemark(CurrentNavigationContext.FarmGroupId.Value, CurrentNavigationContext.FarmId.Value, entity, true);
				}
			}

			if (br.IsSuccess && IsSingleAddMode)
			{
				InstanceFor<RemarkDataProvider>(RemarkDataProvider.Description).AddToCache(br.Value);

				InstanceFor<UINotifier<UINotifierAddedEventArgs<Remark>>>(UINotifierDescriptions.RemarkAddedUINotifierDescription).Notify(new UINotifierAddedEventArgs<Remark>
				{
					Value = entity,
					PropertyCaller = AddPropertyCaller,
					SourceCaller = AddSourceCaller
				});

			}
			if (br.IsSuccess)
			{
				// ajout pour raffraichir le cache du service
				InstanceFor<RemarksCategoryDataProvider>(RemarksCategoryDataProvider.Description).PreloadAsync(CurrentNavigationContext.FarmId.Value);
				InstanceFor<RemarkDataProvider>(RemarkDataProvider.Description).PreloadAsync(CurrentNavigationContext.FarmId.Value);
				States.Include(PreLoadState);
				CurrentItems.CurrentItem.BeginEdit();
				// Required : Mise à jour de la RemarksCategoryId qui le service de creation deduit a partir du nom categorie
				CurrentItems.CurrentItem.RemarksCategoryId = br.Value.RemarksCategoryId;

				RepositoryConceptLink remarkConceptLink = null;
				foreach (RepositoryConceptLinkView linkView in CurrentItems.CurrentItem.RepositoryConceptLinks.Links)
				{
					remarkConceptLink = br.Value.RepositoryConceptLinks.Links.FirstOrDefault(item => item.RepositoryId.IsEqual(linkView.RepositoryId));
					if (remarkConceptLink != null)
					{
						linkView.Key = remarkConceptLink.Key;
					}
				}
				CurrentItems.CurrentItem.EndEdit();
				CurrentItems.CurrentItem.Refresh();
				States.Exclude(PreLoadState);
			}
			// update grid
			_AddSingleModeReferentiel = false;
			RemarksCategoryChanged = !RemarksCategoryChanged;

			return br;
		}

		/// <summary>
		/// UI Update
		/// </summary>
		protected override BusinessResult Update(Remark entity)
		{
			BusinessResult<Remark> br = new BusinessResult<Remark>();

			if (CurrentNavigationContext.FarmGroupKind == FarmGroupType.BreedingGroup)
			{
				br = ServiceProviderHelper<IRemarkService>.Instance.UpdateRemark(null, CurrentNavigationContext.FarmId.Value, entity, true);
			}
			else
			{
				br = ServiceProviderHelper<IRemarkService>.Instance.UpdateRemark(CurrentNavigationContext.FarmGroupId.Value, CurrentNavigationContext.FarmId.Value, entity, true);
			}

			if (br.IsSuccess && br.Value != null)
			{
				// ajout pour raffraichir le cache du service
				InstanceFor<RemarksCategoryDataProvider>(RemarksCategoryDataProvider.Description).PreloadAsync(CurrentNavigationContext.FarmId.Value);
				InstanceFor<RemarkDataProvider>(RemarkDataProvider.Description).PreloadAsync(CurrentNavigationContext.FarmId.Value);
				States.Include(PreLoadState);
				CurrentItems.CurrentItem.BeginEdit();
				CurrentItems.CurrentItem.RemarksCategoryId = br.Value.RemarksCategoryId;
				RepositoryConceptLink remarkConceptLink = null;
				foreach (RepositoryConceptLinkView linkView in CurrentItems.CurrentItem.RepositoryConceptLinks.Links)
				{
					remarkConceptLink = br.Value.RepositoryConceptLinks.Links.FirstOrDefault(item => item.RepositoryId.IsEqual(linkView.RepositoryId));
					if (remarkConceptLink != null)
					{
						linkView.Key = remarkConceptLink.Key;
					}
				}
				CurrentItems.CurrentItem.EndEdit();
				CurrentItems.CurrentItem.Refresh();
				States.Exclude(PreLoadState);
			}
			// update grid
			RemarksCategoryChanged = !RemarksCategoryChanged;
			return br;
		}

		/// <summary>
		/// UI Delete
		/// </summary>
		protected override BusinessResult<IList<Remark>> Delete(IList<Remark> entities)
		{
			BusinessResult<IList<Remark>> br = new BusinessResult<IList<Remark>>();

			IEnumerable<Guid> remarkIds = entities.Select(Remark => Remark.Id);
			var brDeleteRemarks = ServiceProviderHelper<IRemarkService>.Instance.DeleteRemarks(ConceptKind, remarkIds.ToList());
			br.Merge(brDeleteRemarks);

			if (br.IsSuccess)
			{
				InstanceFor<RemarkDataProvider>(RemarkDataProvider.Description).PreloadAsync(CurrentNavigationContext.FarmId.Value);
			}
			// return value
			if (br.IsSuccess && brDeleteRemarks.Value != null)
			{
				br.Value = entities.Where(entity => brDeleteRemarks.Value.Contains(entity.Id)).ToList();
			}
			return br;
		}

		#endregion

		#region UI ItemsExplorer Behaviors

		/// <summary>
		/// Returns the resolved message text only when at least one selected row is used as input;
		/// otherwise it returns an empty string.
		/// </summary>
		protected override string GetDeleteManyItemsRequestMessageResourceId(IEnumerable<RemarkView> e)
		{
			string message = string.Empty;
			if (e.FirstOrDefault(item => item.IsUsedAsInput == true) != null)
			{
				message = ApplicationResources.Instance.GetString("Core.Common.Remarks.InputRemarkForm.ManyItemsRequestMessage", e.Count());
			}
			return message;
		}

		/// <summary>
		/// Returns the resolved message with the row's code when the row is used as input;
		/// otherwise it returns an empty string.
		/// </summary>
		protected override string GetDeleteRequestMessageResourceId(RemarkView e)
		{
			if (e == null) throw new ArgumentNullException("e");

			string message = string.Empty;
			if (e.IsUsedAsInput == true)
			{
				message = ApplicationResources.Instance.GetString("Core.Common.Remarks.InputRemarkForm.RequestMessage", e.Code);
			}
			return message;
		}

		/// <summary>
		/// Uses the remark's name as its display text, and an empty string for null.
		/// </summary>
		protected override string EntityToText(Remark entity)
		{
			return entity != null ? entity.Name : string.Empty;
		}

		#endregion
	}
}
