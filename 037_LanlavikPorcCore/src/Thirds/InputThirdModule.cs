/*
 * Lists and edits the thirds of the farm in the current navigation context, loading, adding,
 * updating and deleting them through ThirdDataProvider for that farm id. The constructor hooks
 * validation into ThirdView: a duplicate name and first-name check, a unique company number check,
 * and one handler per function flag that routes into FunctionChanging, which blocks unchecking a
 * function on a third that is in use. The registration, driver and farm AI commands open dialogs
 * seeded from the current item and hand them a save handler that writes the edited list back onto
 * that item's updating entity. AddThirdsCommand opens a lookup, sorts the picked keys into copies,
 * repository creations and rejected duplicates, then copies them to the farm and reloads. The
 * RightType properties drive whether fields are visible, read-only or editable for the current
 * item.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Thirds.InputThird;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Windows.Input;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;
using Microsoft.Windows.Controls;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Rights;
using Lanlavik.Windows.Rights;
using Lanlavik.ComponentModel;

namespace Lanlavik.Porc.Core.Thirds
{
	public class InputThirdModule : POInputListModule<Third, ThirdView>
	{
		#region Fields 

		/// <summary>
		/// Registers the module with session object scope and the single-add option;
		/// IsSingleAddMode is tested throughout to switch between single selection with a
		/// notification and multi selection with bulk copying.
		/// </summary>
		public static readonly ModuleDescription<InputThirdModule> InputThirdModuleDescription = new ModuleDescription<InputThirdModule>(ObjectScope.Session,
			POModuleOptions.SingleAddMode);

		/// <summary>
		/// Cache for AddThirdsVisibility, where null means not computed yet or not resolved;
		/// nothing in this class clears it once it holds a value.
		/// </summary>
		bool? _addThirdsVisible;

		#region Commands

		/// <summary>
		/// Each command property binds a command name to a static execute handler, which reaches
		/// the module instance through e.EntityView.
		/// </summary>
		public static readonly ViewCommandProperty<InputThirdModule> RegistrationCommandProperty = new ViewCommandProperty<InputThirdModule>("RegistrationCommand",
RegistrationCommandProperty_Execute);

		public static readonly ViewCommandProperty<InputThirdModule> DriverCommandProperty = new ViewCommandProperty<InputThirdModule>("DriverCommand",
DriverCommandProperty_Execute);

		public static readonly ViewCommandProperty<InputThirdModule> FarmAICommandProperty = new ViewCommandProperty<InputThirdModule>("FarmAICommand",
FarmAICommandProperty_Execute);

		public static readonly ViewCommandProperty<InputThirdModule> AddThirdsCommandProperty = new ViewCommandProperty<InputThirdModule>("AddThirdsCommand",
AddThirdsCommandProperty_Execute);

		#endregion Commands

		#endregion Fields

		#region Constructors
		/// <summary>
		/// Default construction uses the item save mode option.
		/// </summary>
		public InputThirdModule()
			: this(UIListModuleOptions.ItemSaveMode)
		{
		}

		public InputThirdModule(params UIModuleOption[] moduleOptions)
			: base(moduleOptions)
		{
			// ThirdViewInstance and the property descriptors are static members, so every module
			// instance built adds its own handlers to them, and nothing in this class removes
			// them.
			ThirdView.ThirdViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<Third, ThirdView>>(ThirdViewInstance_Validating);

			((UpdatablePropertyDescriptor<Third, ThirdView, string>)ThirdView.CompanyNumberProperty).Changing += new EventHandler<UpdatablePropertyChangingEventArgs<Third, ThirdView, string>>(CompanyNumberProperty_Changing);

			((UpdatablePropertyDescriptor<Third, ThirdView, bool>)ThirdView.IACenterProperty).Changing += IACenterProperty_Changing;
			((UpdatablePropertyDescriptor<Third, ThirdView, bool>)ThirdView.FarmProperty).Changing += FarmProperty_Changing;
			((UpdatablePropertyDescriptor<Third, ThirdView, bool>)ThirdView.OtherCustomerProperty).Changing += OtherCustomerProperty_Changing;
			((UpdatablePropertyDescriptor<Third, ThirdView, bool>)ThirdView.FeedSupplierProperty).Changing += FeedSupplierProperty_Changing;
			((UpdatablePropertyDescriptor<Third, ThirdView, bool>)ThirdView.VeterinarySupplierProperty).Changing += VeterinarySupplierProperty_Changing;
			((UpdatablePropertyDescriptor<Third, ThirdView, bool>)ThirdView.SlaughterhouseProperty).Changing += SlaughterhouseProperty_Changing;
			((UpdatablePropertyDescriptor<Third, ThirdView, bool>)ThirdView.ProducerGroupProperty).Changing += ProducerGroupProperty_Changing;
			((UpdatablePropertyDescriptor<Third, ThirdView, bool>)ThirdView.LaboratoryProperty).Changing += LaboratoryProperty_Changing;
			((UpdatablePropertyDescriptor<Third, ThirdView, bool>)ThirdView.InstitutProperty).Changing += InstitutProperty_Changing;
			((UpdatablePropertyDescriptor<Third, ThirdView, bool>)ThirdView.CarrierProperty).Changing += CarrierProperty_Changing;
			((UpdatablePropertyDescriptor<Third, ThirdView, bool>)ThirdView.RenderingProperty).Changing += RenderingProperty_Changing;
			((UpdatablePropertyDescriptor<Third, ThirdView, bool>)ThirdView.OtherPartnerProperty).Changing += OtherPartnerProperty_Changing;
			((UpdatablePropertyDescriptor<Third, ThirdView, bool>)ThirdView.TechnicianProperty).Changing += TechnicianProperty_Changing;
			((UpdatablePropertyDescriptor<Third, ThirdView, bool>)ThirdView.VeterinaryProperty).Changing += VeterinaryProperty_Changing;
			((UpdatablePropertyDescriptor<Third, ThirdView, bool>)ThirdView.OtherOperatorProperty).Changing += OtherOperatorProperty_Changing;

			((ExtendedCommand)AddThirdsCommand).Refresh();
		}
		#endregion

		#region Properties

		#region PropertyCaller
		/// <summary>
		/// Stored by the caller and copied into the notification that Add sends in single-add mode,
		/// so the receiver can tell which property started the add.
		/// </summary>
		public Lanlavik.Data.PropertyDescription.IInputPropertyDescriptor AddPropertyCaller
		{
			get;
			set;
		}

		/// <summary>
		/// Sent with AddPropertyCaller in the single-add notification as the source object.
		/// </summary>
		public object AddSourceCaller
		{
			get;
			set;
		}
		#endregion

		#region FunctionRightType
		/// <summary>
		/// Invisible when there is no current item; ReadOnly when the item has a locked repository
		/// link; Modifiable otherwise. The DependOn paths make the value re-evaluate on navigation,
		/// lock or type changes.
		/// </summary>
		[DependOn("CurrentItems.CurrentPosition", "CurrentItems.CurrentItem.RepositoryConceptLinks.HasLockedLink", "CurrentItems.CurrentItem.ThirdType")]
		public RightType FunctionRightType
		{
			get
			{
				RightType type = RightType.Invisible;

				if (CurrentItems.CurrentItem != null)
					type = CurrentItems.CurrentItem.RepositoryConceptLinks.HasLockedLink ? RightType.ReadOnly : RightType.Modifiable;

				return type;
			}
		}
		#endregion FunctionRightType

		#region CompanyVisibilityRightType
		/// <summary>
		/// Visible only when the current item's ThirdType is Company; Invisible with no current
		/// item.
		/// </summary>
		[DependOn("CurrentItems.CurrentPosition", "CurrentItems.CurrentItem.ThirdType")]
		public RightType CompanyVisibilityRightType
		{
			get
			{
				RightType type = RightType.Invisible;

				if (CurrentItems.CurrentItem != null)
					type = RightTypeHelper.VisibilityToRightType(CurrentItems.CurrentItem.ThirdType == ThirdType.Company);

				return type;
			}
		}
		#endregion CompanyVisibilityRightType

		#region NotLabourVisibilityRightType
		/// <summary>
		/// Visible for every ThirdType except Labour and None, so a new item whose type is still
		/// None hides these fields.
		/// </summary>
		[DependOn("CurrentItems.CurrentPosition", "CurrentItems.CurrentItem.ThirdType")]
		public RightType NotLabourVisibilityRightType
		{
			get
			{
				RightType type = RightType.Invisible;

				if (CurrentItems.CurrentItem != null)
					type = RightTypeHelper.VisibilityToRightType(CurrentItems.CurrentItem.ThirdType != ThirdType.Labour && CurrentItems.CurrentItem.ThirdType != ThirdType.None);

				return type;
			}
		}
		#endregion NotLabourVisibilityRightType

		#region Company && HasLockedReadonlRightType
		/// <summary>
		/// Returns access right of properties that are readonly for another farm and don't concerne labourForce 
		/// (Company && HasLinkCompanyReadOnly)
		/// /!\ Note : we don't use this property on <see cref="ThirdView.ThirdTypeProperty"/>
		/// (it be readonly in new mode, but in this case no CompanyType && HasLockedReadonlRightType)
		/// </summary>
		[DependOn("CurrentItems.CurrentPosition", "CurrentItems.CurrentItem.RepositoryConceptLinks.HasLockedLink", "CurrentItems.CurrentItem.ThirdType")]
		public RightType CompanyVisibilityOrHasLockedReadOnlyRightType
		{
			// Non-company items and the empty selection both give Invisible; for a company the
			// locked-link flag is mapped through ReadOnlyToRightType.
			get
			{
				if (CurrentItems.CurrentItem == null || CurrentItems.CurrentItem.ThirdType != ThirdType.Company)
					return RightType.Invisible;

				return CurrentItems.CurrentItem.RepositoryConceptLinks.HasLockedLink.ReadOnlyToRightType();
			}
		}
		#endregion Company && HasLockedReadonlRightType

		#region SelectionMode
		/// <summary>
		/// Single-add mode allows picking one row; otherwise rows can be multi-selected.
		/// </summary>
		public DataGridSelectionMode SelectionMode
		{

			get
			{
				if (IsSingleAddMode)
				{
					return DataGridSelectionMode.Single;
				}
				else
				{
					return DataGridSelectionMode.Extended;

				}
			}
		}
		#endregion SelectionMode
		#endregion Properties

		#region Methods 

		/// <summary>
		/// Blocks unchecking a function on a third in use. With no pending change to
		/// ThirdFunctions, unchecking fails if the stored entity has the function; with pending
		/// changes, it is allowed only for a function added in this edit and not removed again.
		/// Example: stored functions {Farm}, user has just added Carrier, so added = {Carrier},
		/// removed = {}; unchecking Carrier passes, unchecking Farm is cancelled.
		/// </summary>
		static void FunctionChanging(UpdatablePropertyChangingEventArgs<Third, ThirdView, bool> e, ThirdFunction function)
		{
			// Only the PropertyChanging trigger is checked, so other triggers set values
			// unchecked.
			if (e.PropertyChangeTrigger == PropertyChangeTrigger.PropertyChanging)
			{
				// A null IsUsed counts as not used, and checking a flag (ProposedValue true) is
				// never blocked.
				if (e.EntityView.IsUsed.GetValueOrDefault(false) &&
					!e.ProposedValue)
				{
					// Get added and removed function
					ReadOnlyCollection<ThirdFunction> added = ThirdView.ThirdFunctionsProperty.GetAddedItems(e.EntityView.ThirdFunctions as ListPrimitive<ThirdFunction>);
					ReadOnlyCollection<ThirdFunction> removed = ThirdView.ThirdFunctionsProperty.GetRemovedItems(e.EntityView.ThirdFunctions as ListPrimitive<ThirdFunction>);
					// Nothing added or removed yet, so the stored entity's function list decides.
					if (added.Count == 0 && removed.Count == 0)
					{
						// remove the thirdFunction from the list if it is used
						if (e.EntityView.Entity.ThirdFunctions.Contains(function))
						{
							((InputThirdModule)e.EntityView.Module).CheckBusinessError(BusinessErrorKindsCore.FunctionDisabled,
								"Core.Thirds.Errors.FunctionDisabled");

							// CancelValue keeps the old flag value after the FunctionDisabled
							// error is raised on the module.
							e.CancelValue = true;
							return;
						}
					}

					else
					{
						// Check if last list contains the thirdfunction (added and not removed)
						// if it is not the case => can't modify the thirdfunction
						if (!added.Where(item => !removed.Contains(item)).Contains(function))
						{
							((InputThirdModule)e.EntityView.Module).CheckBusinessError(BusinessErrorKindsCore.FunctionDisabled,
								"Core.Thirds.Errors.FunctionDisabled");

							e.CancelValue = true;
						}
					}


				}
			}
		}

		/// <summary>
		/// Each of these handlers only forwards its own ThirdFunction to FunctionChanging.
		/// </summary>
		void IACenterProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Third, ThirdView, bool> e)
		{
			FunctionChanging(e, ThirdFunction.AICenter);
		}

		void FarmProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Third, ThirdView, bool> e)
		{
			FunctionChanging(e, ThirdFunction.Farm);
		}

		void OtherCustomerProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Third, ThirdView, bool> e)
		{
			FunctionChanging(e, ThirdFunction.OtherCustomer);
		}

		void FeedSupplierProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Third, ThirdView, bool> e)
		{
			FunctionChanging(e, ThirdFunction.FeedSupplier);
		}

		void VeterinarySupplierProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Third, ThirdView, bool> e)
		{
			FunctionChanging(e, ThirdFunction.VeterinarySupplier);
		}

		void SlaughterhouseProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Third, ThirdView, bool> e)
		{
			FunctionChanging(e, ThirdFunction.Slaughterhouse);
		}

		void ProducerGroupProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Third, ThirdView, bool> e)
		{
			FunctionChanging(e, ThirdFunction.ProducerGroup);
		}

		void LaboratoryProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Third, ThirdView, bool> e)
		{
			FunctionChanging(e, ThirdFunction.Laboratory);
		}

		void InstitutProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Third, ThirdView, bool> e)
		{
			FunctionChanging(e, ThirdFunction.Institut);
		}

		void CarrierProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Third, ThirdView, bool> e)
		{
			FunctionChanging(e, ThirdFunction.Carrier);
		}

		void RenderingProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Third, ThirdView, bool> e)
		{
			FunctionChanging(e, ThirdFunction.Rendering);
		}

		void OtherPartnerProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Third, ThirdView, bool> e)
		{
			FunctionChanging(e, ThirdFunction.OtherPartner);
		}

		void TechnicianProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Third, ThirdView, bool> e)
		{
			FunctionChanging(e, ThirdFunction.Technician);
		}

		void VeterinaryProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Third, ThirdView, bool> e)
		{
			FunctionChanging(e, ThirdFunction.Veterinary);
		}

		void OtherOperatorProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Third, ThirdView, bool> e)
		{
			FunctionChanging(e, ThirdFunction.OtherOperator);
		}

		/// <summary>
		/// Scans all loaded entities except the one whose Id matches the current item and compares
		/// Name and FirstName with POStringHelper.AreEqual. The first match raises
		/// NameFirstNameExist on the Name field and stops; for example, editing "A"/"B" while
		/// another row is "A"/"B" raises it once. The value itself is not cancelled here.
		/// </summary>
		void ThirdViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<Third, ThirdView> e)
		{
			foreach (Third item in CurrentEntities)
			{
				if (!CurrentItems.CurrentItem.Id.Equals(item.Id) && POStringHelper.AreEqual(e.EntityView.Name, item.Name)
					&& POStringHelper.AreEqual(e.EntityView.FirstName, item.FirstName))
				{
					e.EntityView.CheckBusinessError(() => e.EntityView.Name,
						BusinessErrorKindsCore.NameFirstNameExist,
						"Core.Thirds.Errors.NameFirstNameExist");

					return;
				}
			}

		}

		#region AddRegistrationCommand

		/// <summary>
		/// DependOn makes the command re-evaluate when the current item's Carrier flag changes.
		/// </summary>
		[DependOn("CurrentItems.CurrentItem.Carrier")]
		public ViewCommand RegistrationCommand
		{
			get { return GetValue(RegistrationCommandProperty); }
		}

		/// <summary>
		/// Does nothing without a current item; the dialog receives each registration's
		/// UpdatingEntity and calls SaveRegistrations as its save handler.
		/// </summary>
		static void RegistrationCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputThirdModule> e)
		{
			if (e.EntityView.CurrentItems.CurrentItem != null)
			{
				ThirdRegistrationParameter parameter = new ThirdRegistrationParameter();
				parameter.Context = e.EntityView;
				parameter.Registrations = e.EntityView.CurrentItems.CurrentItem.ThirdRegistrations.Select(item => item.UpdatingEntity).ToList();


				parameter.SaveHandler = e.EntityView.SaveRegistrations;

				InputThirdRegistrationFormProxy.Instance.ShowDialog(false, parameter);
			}
		}

		/// <summary>
		/// Replaces the registrations on the current item's updating entity and pushes that entity
		/// back with SetValues. The returned result is new and has nothing added, so callers see no
		/// errors from this step.
		/// </summary>
		BusinessResult SaveRegistrations(List<ThirdRegistration> registrations)
		{
			BusinessResult result = new BusinessResult();
			Third updatingEntity = CurrentItems.CurrentItem.UpdatingEntity;
			updatingEntity.ThirdRegistrations = registrations;

			CurrentItems.CurrentItem.SetValues(updatingEntity, true);

			return result;
		}
		#endregion

		#region AddDriverCommand

		[DependOn("CurrentItems.CurrentItem.Carrier")]
		public ViewCommand DriverCommand
		{
			get { return GetValue(DriverCommandProperty); }
		}

		/// <summary>
		/// Same pattern as the registration command, for the current item's drivers, saved through
		/// SaveDrivers.
		/// </summary>
		static void DriverCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputThirdModule> e)
		{
			if (e.EntityView.CurrentItems.CurrentItem != null)
			{
				ThirdDriverParameter parameter = new ThirdDriverParameter();
				parameter.Context = e.EntityView;
				parameter.Drivers = e.EntityView.CurrentItems.CurrentItem.ThirdDrivers.Select(item => item.UpdatingEntity).ToList();


				parameter.SaveHandler = e.EntityView.SaveDrivers;

				InputThirdDriverFormProxy.Instance.ShowDialog(false, parameter);
			}

		}

		/// <summary>
		/// Replaces the driver list on the updating entity and writes it back with SetValues; the
		/// returned result is always a fresh, empty one.
		/// </summary>
		BusinessResult SaveDrivers(List<ThirdDriver> drivers)
		{
			BusinessResult result = new BusinessResult();
			Third updatingEntity = CurrentItems.CurrentItem.UpdatingEntity;
			updatingEntity.ThirdDrivers = drivers;

			CurrentItems.CurrentItem.SetValues(updatingEntity, true);

			return result;
		}
		#endregion AddDriverCommand

		#region AddFarmAICommand

		public ViewCommand FarmAICommand
		{
			get { return GetValue(FarmAICommandProperty); }
		}

		/// <summary>
		/// Besides the farm AI list, the dialog gets the site number label, filter character,
		/// maximum length and the country code from the current item's address, so the item's
		/// Address is read here.
		/// </summary>
		static void FarmAICommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputThirdModule> e)
		{
			if (e.EntityView.CurrentItems.CurrentItem != null)
			{
				ThirdFarmAIParameter parameter = new ThirdFarmAIParameter();
				parameter.Context = e.EntityView;
				parameter.FarmAIs = e.EntityView.CurrentItems.CurrentItem.FarmAIs.Select(item => item.UpdatingEntity).ToList();
				parameter.SiteNumberLabel = e.EntityView.CurrentItems.CurrentItem.SiteNumberLabel;
				parameter.SiteNumberFilterChar = e.EntityView.CurrentItems.CurrentItem.SiteNumberFilterChar;
				parameter.SiteNumberMaxLength = e.EntityView.CurrentItems.CurrentItem.SiteNumberMaxLength;

				parameter.SaveHandler = e.EntityView.SaveFarmAIs;

				parameter.CoutryCode = e.EntityView.CurrentItems.CurrentItem.Address.CountryCodeISO;

				InputThirdFarmAIFormProxy.Instance.ShowDialog(false, parameter);
			}

		}

		/// <summary>
		/// Stamps every farm AI entry with the updating entity's Id before writing back, so each
		/// entry points at this third even if the dialog created it.
		/// </summary>
		BusinessResult SaveFarmAIs(List<ThirdFarmAI> farmAIs)
		{
			BusinessResult result = new BusinessResult();
			Third updatingEntity = CurrentItems.CurrentItem.UpdatingEntity;
			updatingEntity.FarmAIs = farmAIs;

			foreach (ThirdFarmAI farmAI in farmAIs)
			{
				farmAI.ThirdId = updatingEntity.Id;
			}

			CurrentItems.CurrentItem.SetValues(updatingEntity, true);

			return result;
		}

		#endregion AddFarmAICommand


		#region AddThirdsCommand
		public ViewCommand AddThirdsCommand
		{
			get { return GetValue(AddThirdsCommandProperty); }
		}

		/// <summary>
		/// Outside single-add mode pending edits are saved first with SaveExecutedDefault, and
		/// nothing happens if that returns false; in single-add mode the lookup opens straight
		/// away.
		/// </summary>
		static void AddThirdsCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputThirdModule> e)
		{
			BusinessResult result = new BusinessResult();
			if (e.EntityView.IsSingleAddMode || e.EntityView.Manager.SaveExecutedDefault(sender))
			{
				// open repository window
				LookupHelper lookup = LookupHelper.CreateHelper(e.EntityView);
				// The lookup allows multiple picks only outside single-add mode; SelectedKeys
				// starts empty and is filled by the dialog.
				lookup.KindId = "RepositoryThirdLookup";
				lookup.SelectedKeys = new List<ThirdLookupKey>();
				lookup.IsMultiSelection = !e.EntityView.IsSingleAddMode;

				// A cancelled dialog or an empty selection skips to the final CheckBusinessResult
				// with the still-empty result.
				if (lookup.ShowDialog() == DialogResult.OK && lookup.SelectedKeys.Count > 0)
				{
					List<Guid> lstThird = new List<Guid>();
					List<RepositoryConceptEntityKey> thirdRepositories = new List<RepositoryConceptEntityKey>();
					IEnumerable<ThirdView> existThirdNameFirstName = new List<ThirdView>();
					List<Third> thirdNotAdded = new List<Third>();

					// Prepare the third list to load
					List<Guid> ids = new List<Guid>();

					// Ids of the non-repository keys are gathered so those thirds load in one call
					// with their Site part.
					foreach (ThirdLookupKey key in lookup.SelectedKeys)
					{
						if (!key.IsRepositorySource)
						{
							ids.Add(key.ThirdId);
						}
					}

					var brThirds = ServiceProviderHelper<IThirdService>.Instance.LoadThirdsFromIds(ids, ThirdPart.Site);
					// Load errors are reported, but the loop below still reads brThirds.Value.
					e.EntityView.CheckBusinessResult(brThirds);

					// Create third from repository or copy third
					foreach (ThirdLookupKey key in lookup.SelectedKeys)
					{
						// Reset for each key; set when a current item with the same name is
						// already linked to this key.
						bool isRepositoryThirdAlreadyExist = false;
						// Repository key: the repository entity is loaded, and the new Third only
						// carries its name and first name for the rejection message.
						if (key.IsRepositorySource)
						{
							// Create third from repository
							var brRepositoryThird = e.EntityView.InstanceFor<RepositoryThirdDataProvider>(RepositoryThirdDataProvider.Description).LoadEntity(key.RepositoryConceptKey);
							e.EntityView.CheckBusinessResult(brRepositoryThird);
							if (brRepositoryThird.IsSuccess)
							{
								Third third = new Third();
								third.Name = brRepositoryThird.Value.Name;
								third.FirstName = brRepositoryThird.Value.FirstName;
								// Verify if there is existing third with same name first name
								existThirdNameFirstName = e.EntityView.CurrentItems.Where(item => POStringHelper.AreEqual(item.Name, brRepositoryThird.Value.Name)
									&& POStringHelper.AreEqual(item.FirstName, brRepositoryThird.Value.FirstName));

								if (existThirdNameFirstName != null && existThirdNameFirstName.Count() > 0)
								{
									// verify that there is no repository third already with same name first name
									// if yes do not throw nameFirstNameExist error and put the third into the notAdded list

									foreach (var existingThird in existThirdNameFirstName)
									{
										// A same-named item already linked to this repository key
										// means it is skipped silently; a same-named item without
										// such a link puts the third in thirdNotAdded.
										if (
											existingThird.RepositoryConceptLinks.Links.FirstOrDefault(entity => entity.Key.HasValue && entity.Key.Equals(key.RepositoryConceptKey))
												!= null)
										{
											isRepositoryThirdAlreadyExist = true;
											break;
										}
									}

									if (!isRepositoryThirdAlreadyExist)
									{
										thirdNotAdded.Add(third);
									}
								}
								else
								{
									// With no name clash, the repository key is queued for
									// CopyThirdsFromRepository.
									thirdRepositories.Add(key.RepositoryConceptKey);
								}
							}
						}
						else
						{
							// Non-repository key: the third comes from the batch loaded above; if
							// it is not there, the key is skipped.
							Third third = new Third();

							// Verify that the third is not a repository third and Get third from the selected item
							third = brThirds.Value.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, key.ThirdId));
							if (third != null)
							{
								// Verify if there is existing third with same name first name
								existThirdNameFirstName = e.EntityView.CurrentItems.Where(item => POStringHelper.AreEqual(item.Name, third.Name) && POStringHelper.AreEqual(item.FirstName, third.FirstName));
								// Si le tiers possède le même nom /prenom qu'un tiers existant
								// vérifier que la fiche n'est pas une fiche Référentiel et qu'il n'existe pas déjà pour le siteOE
								// si c'est le cas => mettre la fiche dans la liste des fiches non importées

								if (existThirdNameFirstName != null && existThirdNameFirstName.Count() > 0)
								{
									// Same duplicate handling as the repository branch: a link
									// match skips silently, otherwise the third is listed as not
									// added.
									foreach (var existingThird in existThirdNameFirstName)
									{
										if (
											existingThird.RepositoryConceptLinks.Links.FirstOrDefault(entity => entity.Key.HasValue && entity.Key.Equals(key))
												!= null)
										{
											isRepositoryThirdAlreadyExist = true;
											break;
										}
									}

									if (!isRepositoryThirdAlreadyExist)
									{
										thirdNotAdded.Add(third);
									}
								}
								else
								{
									// With no name clash, the id is queued for CopyThirds into the
									// current farm.
									lstThird.Add(key.ThirdId);
								}
							}
						}
					}


					// Copying, the warning and the reload run only outside single-add mode; each
					// provider result is merged into result.
					if (!e.EntityView.IsSingleAddMode)
					{
						if (lstThird.Count > 0)
						{
							result.Merge(e.EntityView.InstanceFor<ThirdDataProvider>(ThirdDataProvider.Description).CopyThirds(e.EntityView.CurrentNavigationContext.FarmId.Value, lstThird));
						}
						if (thirdRepositories.Count > 0)
						{
							result.Merge(e.EntityView.InstanceFor<ThirdDataProvider>(ThirdDataProvider.Description).CopyThirdsFromRepository(e.EntityView.CurrentNavigationContext.FarmId.Value, thirdRepositories));
						}

						// Message by count: one rejected third uses NotAddedRepositoryOne with its
						// name and first name; two to five use a header plus one tab-dash line
						// each; more than five use NotAddedRepositoryMore with the count. Example:
						// three rejections give a header and three lines.
						string formatMessage = string.Empty;
						if (thirdNotAdded.Count != 0)
						{
							if (thirdNotAdded.Count == 1)
							{
								formatMessage = ApplicationResources.Instance.GetString("Core.Thirds.Errors.NotAddedRepositoryOne", thirdNotAdded[0].Name, thirdNotAdded[0].FirstName);
							}
							else if (thirdNotAdded.Count <= 5)
							{
								formatMessage = ApplicationResources.Instance.GetString("Core.Thirds.Errors.NotAddedRepository1") + "\r\n";

								foreach (Third third in thirdNotAdded)
								{
									formatMessage = formatMessage + "\t- " + third.Name + " " + third.FirstName + "\r\n";
								}
							}
							else
							{
								formatMessage = ApplicationResources.Instance.GetString("Core.Thirds.Errors.NotAddedRepositoryMore", thirdNotAdded.Count);
							}

							// The warning goes through its own BusinessResult so it is shown even
							// when the copies succeed.
							var businessResult = new Lanlavik.Data.BusinessResult();
							businessResult.AddWarning(BusinessErrorKindsCore.RepositoryConceptRejected, formatMessage);
							e.EntityView.CheckBusinessResult(businessResult);
						}

						// The list reloads only when every merged copy result succeeded.
						if (result.IsSuccess)
						{
							e.EntityView.Manager.LoadExecutedDefault(e.EntityView);
						}
					}
				}

				// Reports the merged copy results, or nothing when no copy was run.
				e.EntityView.CheckBusinessResult(result);
			}
		}

		#region AddThirdsVisibility
		/// <summary>
		/// Return true if existing repository third which not already exist for the farm or
		/// existing another farm in the warehouse with third
		/// </summary>
		public bool AddThirdsVisibility
		{
			// Computed once and cached in _addThirdsVisible. True when repositories of kind Third
			// exist; otherwise asks the farm service whether another farm with thirds exists,
			// passing a null group id when FarmGroupKind is Group and the farm group id otherwise.
			// If the first load fails the cache stays null, so the next read tries again.
			get
			{
				if (_addThirdsVisible == null)
				{
					BusinessResult result = new BusinessResult();

					// verify that there is at least one repository third that it is not
					// linked with a third existing in the farm instance
					BusinessResult<List<Repository>> repositoriesResult =
						InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.Third, null, null, null);
					result.Merge(repositoriesResult);

					if (result.IsSuccess)
					{
						_addThirdsVisible = !repositoriesResult.Value.IsNullOrEmpty();
					}

					// if there is no repository third, verify that there is another farm
					// create by the farm group and in the warehouse with third
					if (!_addThirdsVisible.GetValueOrDefault())
					{
						IFarmService farmService = ServiceProviderHelper<IFarmService>.Instance;

						BusinessResult<bool> otherFarmResult = farmService.ExistOtherFarmWithThirds(
							(CurrentNavigationContext.FarmGroupKind == FarmGroupType.Group)
							? (Guid?)null : CurrentNavigationContext.FarmGroupId.Value,
							CurrentNavigationContext.FarmId.Value);

						result.Merge(otherFarmResult);

						if (result.IsSuccess)
						{
							_addThirdsVisible = otherFarmResult.Value;
						}
					}

					// Errors from either call are reported through the module.
					this.CheckBusinessResult(result);
				}

				// An unresolved cache reads as false.
				return _addThirdsVisible.GetValueOrDefault();
			}
		}
		#endregion AddThirdsVisibility
		#endregion AddThirdsCommand

		#region Model Implementation

		/// <summary>
		/// Clears the provider cache so the list is fetched fresh for the current farm id; the
		/// null-conditional leaves Value null when GetEntities returns null, while load errors are
		/// still merged.
		/// </summary>
		protected override BusinessResult<IList<Third>> Load()
		{
			BusinessResult<IList<Third>> result = new BusinessResult<IList<Third>>();
			ThirdParam param = new ThirdParam();
			param.FarmId = CurrentNavigationContext.FarmId.Value;
			BusinessResult loadResult = null;

			InstanceFor<ThirdDataProvider>(ThirdDataProvider.Description).ClearCache();
			IList<Third> list = InstanceFor<ThirdDataProvider>(ThirdDataProvider.Description).GetEntities(param, out loadResult)?.ToList();
			result.Merge(loadResult);
			result.Value = list;

			return result;
		}

		/// <summary>
		/// After a successful add in single-add mode the ThirdAdded notifier gets the entity plus
		/// AddPropertyCaller and AddSourceCaller; in other modes no notification is sent.
		/// </summary>
		protected override BusinessResult Add(Third entity)
		{
			BusinessResult result = InstanceFor<ThirdDataProvider>(ThirdDataProvider.Description).AddThird(CurrentNavigationContext.FarmId.Value, entity);

			if (result.IsSuccess && IsSingleAddMode)
			{
				InstanceFor<UINotifier<UINotifierAddedEventArgs<Third>>>(UINotifierDescriptions.ThirdAddedUINotifierDescription).Notify(
					new UINotifierAddedEventArgs<Third> { Value = entity, PropertyCaller = AddPropertyCaller, SourceCaller = AddSourceCaller });
			}
			return result;
		}

		protected override BusinessResult Update(Third entity)
		{
			// Updates the entity within the current farm; the provider's result is returned as is.
			return InstanceFor<ThirdDataProvider>(ThirdDataProvider.Description).UpdateThird(CurrentNavigationContext.FarmId.Value, entity);
		}

		/// <summary>
		/// Sends every id in one call. Value holds the input entities whose ids the provider
		/// returned, in input order, and stays unset on failure or a null id list. Example:
		/// deleting X and Y where only Y's id comes back gives Value = [Y].
		/// </summary>
		protected override BusinessResult<IList<Third>> Delete(IList<Third> entities)
		{
			BusinessResult<IList<Third>> result = new BusinessResult<IList<Third>>();
			// Deferred query, made into a list once when passed to DeleteThirds.
			IEnumerable<Guid> ids = entities.Select(entity => entity.Id);

			BusinessResult<List<Guid>> brDelete = InstanceFor<ThirdDataProvider>(ThirdDataProvider.Description).DeleteThirds(ids.ToList());

			result.Merge(brDelete);

			if (result.IsSuccess && brDelete.Value != null)
			{
				result.Value = entities.Where(entity => brDelete.Value.Contains(entity.Id)).ToList();
			}

			return result;

		}

		/// <summary>
		/// A null entity throws ArgumentNullException; otherwise the text is the third's Name
		/// alone.
		/// </summary>
		protected override string EntityToText(Third entity)
		{
			if (entity == null)
			{
				throw new ArgumentNullException("entity");
			}

			return entity.Name;
		}


		#endregion Model Implementation


		/// <summary>
		/// Blank or whitespace numbers never conflict. Other numbers are compared with plain string
		/// equality, which is case-sensitive, against every entity except the current item, and the
		/// first match raises ExistValue on CompanyNumber. CancelValue is not set, so the proposed
		/// value is not cancelled here.
		/// </summary>
		private void CompanyNumberProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Third, ThirdView, string> e)
				{
					// verify that this company number doesn't exist for another company
					foreach (Third item in CurrentEntities)
					{
						if (!GuidHelper.IsEqual(CurrentItems.CurrentItem.Id, item.Id)
							&& e.ProposedValue == item.CompanyNumber && !string.IsNullOrWhiteSpace(e.ProposedValue))
						{
							e.EntityView.CheckBusinessError(() => e.EntityView.UpdatingEntity.CompanyNumber,
								BusinessErrorKindsCore.ExistValue, "Core.Common.Errors.ExistValue");
							return;
						}
					}
				}

		#endregion Methods 
	}
}
