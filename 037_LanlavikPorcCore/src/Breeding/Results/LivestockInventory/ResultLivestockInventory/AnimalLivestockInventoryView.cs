namespace Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.ResultLivestockInventory
{
	using System.CodeDom.Compiler;
	using Lanlavik.ComponentModel;
	using Lanlavik.Data;
	using Lanlavik.Porc.Core.Administration;
	using Lanlavik.Porc.Core.Breeding;
	using Lanlavik.Porc.Core.Breeding.Batches;
	using Lanlavik.Porc.Core.Common.Localizations;
	using Lanlavik.Porc.Core.Company.Navigations;
	using Lanlavik.Porc.Core.Thirds;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.PropertyDescription;
	using Lanlavik.Windows.Lookups;
	using Lanlavik.Windows.Lookups.Internal;

	/// <summary>
	/// The UI view over business object <see cref="AnimalLivestockInventory"/>. A view is tightly coupled to the object model. It is intended to be used as a data source for UI controls. A view provides data binding support (see <see cref="INotifyPropertyChanged"/> and <see cref="IDataErrorInfo"/> interfaces). Validation support is implementing using implicit calls to DataAnnotations.
	/// </summary>
	public class AnimalLivestockInventoryView: Lanlavik.Windows.Data.EntityViewBase<AnimalLivestockInventory>
	{
		/// <summary>
		/// Describes the instance of <see cref="AnimalLivestockInventoryView"/>.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<AnimalLivestockInventory, AnimalLivestockInventoryView> AnimalLivestockInventoryViewInstance = new EntityInstanceProperty<AnimalLivestockInventory, AnimalLivestockInventoryView>();

		/// <summary>
		/// Describes the <see cref="EntityViewBase{EntityType}.GetValue{TValue}"/> and UI binding that the <see cref="AnimalLivestockInventoryView"/> model expose for property <see cref="BreederId"/>.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, System.Guid> BreederIdProperty = new EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, System.Guid>("BreederId");

		/// <summary>
		/// Describes the <see cref="EntityViewBase{EntityType}.GetValue{TValue}"/> and UI binding that the <see cref="AnimalLivestockInventoryView"/> model expose for property <see cref="RegisterNo"/>.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, string> RegisterNoProperty = new EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, string>("RegisterNo");

		/// <summary>
		/// Describes the <see cref="EntityViewBase{EntityType}.GetValue{TValue}"/> and UI binding that the <see cref="AnimalLivestockInventoryView"/> model expose for property <see cref="AdditionalNo"/>.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, string> AdditionalNoProperty = new EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, string>("AdditionalNo");

		/// <summary>
		/// Describes the <see cref="EntityViewBase{EntityType}.GetValue{TValue}"/> and UI binding that the <see cref="AnimalLivestockInventoryView"/> model expose for property <see cref="EarTagNo"/>.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, string> EarTagNoProperty = new EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, string>("EarTagNo");

		/// <summary>
		/// Describes the <see cref="EntityViewBase{EntityType}.GetValue{TValue}"/> and UI binding that the <see cref="AnimalLivestockInventoryView"/> model expose for property <see cref="Sex"/>.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, Lanlavik.Porc.Core.Breeding.Sex> SexProperty = new EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, Lanlavik.Porc.Core.Breeding.Sex>("Sex");

		/// <summary>
		/// Describes the <see cref="EntityViewBase{EntityType}.GetValue{TValue}"/> and UI binding that the <see cref="AnimalLivestockInventoryView"/> model expose for property <see cref="BirthDate"/>.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, System.Nullable<System.DateTime>> BirthDateProperty = new EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, System.Nullable<System.DateTime>>("BirthDate");

		/// <summary>
		/// Describes the <see cref="EntityViewBase{EntityType}.GetValue{TValue}"/> and UI binding that the <see cref="AnimalLivestockInventoryView"/> model expose for property <see cref="InventoryAge"/>.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, System.Nullable<int>> InventoryAgeProperty = new EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, System.Nullable<int>>("InventoryAge");

		/// <summary>
		/// Describes the <see cref="EntityViewBase{EntityType}.GetValue{TValue}"/> and UI binding that the <see cref="AnimalLivestockInventoryView"/> model expose for property <see cref="BreedId"/>.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, System.Nullable<System.Guid>> BreedIdProperty = new EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, System.Nullable<System.Guid>>("BreedId");

		/// <summary>
		/// Describes the <see cref="EntityViewBase{EntityType}.GetValue{TValue}"/> and UI binding that the <see cref="AnimalLivestockInventoryView"/> model expose for property <see cref="AdditionalNoFather"/>.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, string> AdditionalNoFatherProperty = new EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, string>("AdditionalNoFather");

		/// <summary>
		/// Describes the <see cref="EntityViewBase{EntityType}.GetValue{TValue}"/> and UI binding that the <see cref="AnimalLivestockInventoryView"/> model expose for property <see cref="AdditionalNoMother"/>.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, string> AdditionalNoMotherProperty = new EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, string>("AdditionalNoMother");

		/// <summary>
		/// Describes the <see cref="EntityViewBase{EntityType}.GetValue{TValue}"/> and UI binding that the <see cref="AnimalLivestockInventoryView"/> model expose for property <see cref="BirthThirdId"/>.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, System.Nullable<System.Guid>> BirthThirdIdProperty = new EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, System.Nullable<System.Guid>>("BirthThirdId");

		/// <summary>
		/// Describes the <see cref="EntityViewBase{EntityType}.GetValue{TValue}"/> and UI binding that the <see cref="AnimalLivestockInventoryView"/> model expose for property <see cref="EntryDate"/>.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, System.Nullable<System.DateTime>> EntryDateProperty = new EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, System.Nullable<System.DateTime>>("EntryDate");

		/// <summary>
		/// Describes the <see cref="EntityViewBase{EntityType}.GetValue{TValue}"/> and UI binding that the <see cref="AnimalLivestockInventoryView"/> model expose for property <see cref="EntryParity"/>.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, System.Nullable<int>> EntryParityProperty = new EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, System.Nullable<int>>("EntryParity");

		/// <summary>
		/// Describes the <see cref="EntityViewBase{EntityType}.GetValue{TValue}"/> and UI binding that the <see cref="AnimalLivestockInventoryView"/> model expose for property <see cref="OutputDate"/>.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, System.Nullable<System.DateTime>> OutputDateProperty = new EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, System.Nullable<System.DateTime>>("OutputDate");

		/// <summary>
		/// Describes the <see cref="EntityViewBase{EntityType}.GetValue{TValue}"/> and UI binding that the <see cref="AnimalLivestockInventoryView"/> model expose for property <see cref="OutputNature"/>.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>> OutputNatureProperty = new EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>>("OutputNature");

		/// <summary>
		/// Describes the <see cref="EntityViewBase{EntityType}.GetValue{TValue}"/> and UI binding that the <see cref="AnimalLivestockInventoryView"/> model expose for property <see cref="OriginThirdId"/>.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, System.Nullable<System.Guid>> OriginThirdIdProperty = new EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, System.Nullable<System.Guid>>("OriginThirdId");

		/// <summary>
		/// Describes the <see cref="EntityViewBase{EntityType}.GetValue{TValue}"/> and UI binding that the <see cref="AnimalLivestockInventoryView"/> model expose for property <see cref="EventParity"/>.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, System.Nullable<int>> EventParityProperty = new EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, System.Nullable<int>>("EventParity");

		/// <summary>
		/// Describes the <see cref="EntityViewBase{EntityType}.GetValue{TValue}"/> and UI binding that the <see cref="AnimalLivestockInventoryView"/> model expose for property <see cref="EventKind"/>.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, Lanlavik.Porc.Core.Breeding.BreedingEventKind> EventKindProperty = new EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, Lanlavik.Porc.Core.Breeding.BreedingEventKind>("EventKind");

		/// <summary>
		/// Describes the <see cref="EntityViewBase{EntityType}.GetValue{TValue}"/> and UI binding that the <see cref="AnimalLivestockInventoryView"/> model expose for property <see cref="EventNature"/>.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, Lanlavik.Porc.Core.Breeding.BreedingEventNature> EventNatureProperty = new EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, Lanlavik.Porc.Core.Breeding.BreedingEventNature>("EventNature");

		/// <summary>
		/// Describes the <see cref="EntityViewBase{EntityType}.GetValue{TValue}"/> and UI binding that the <see cref="AnimalLivestockInventoryView"/> model expose for property <see cref="MidCycleCovering"/>.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, System.Nullable<bool>> MidCycleCoveringProperty = new EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, System.Nullable<bool>>("MidCycleCovering");

		/// <summary>
		/// Describes the <see cref="EntityViewBase{EntityType}.GetValue{TValue}"/> and UI binding that the <see cref="AnimalLivestockInventoryView"/> model expose for property <see cref="EventDate"/>.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, System.Nullable<System.DateTime>> EventDateProperty = new EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, System.Nullable<System.DateTime>>("EventDate");

		/// <summary>
		/// Describes the <see cref="EntityViewBase{EntityType}.GetValue{TValue}"/> and UI binding that the <see cref="AnimalLivestockInventoryView"/> model expose for property <see cref="EventDuration"/>.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, System.Nullable<int>> EventDurationProperty = new EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, System.Nullable<int>>("EventDuration");

		/// <summary>
		/// Describes the <see cref="EntityViewBase{EntityType}.GetValue{TValue}"/> and UI binding that the <see cref="AnimalLivestockInventoryView"/> model expose for property <see cref="PhysiologicalHerd"/>.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, System.Nullable<Lanlavik.Porc.Core.Breeding.PhysiologicalHerd>> PhysiologicalHerdProperty = new EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, System.Nullable<Lanlavik.Porc.Core.Breeding.PhysiologicalHerd>>("PhysiologicalHerd");

		/// <summary>
		/// Describes the <see cref="EntityViewBase{EntityType}.GetValue{TValue}"/> and UI binding that the <see cref="AnimalLivestockInventoryView"/> model expose for property <see cref="ToCull"/>.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, System.Nullable<bool>> ToCullProperty = new EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, System.Nullable<bool>>("ToCull");

		/// <summary>
		/// Describes the <see cref="EntityViewBase{EntityType}.GetValue{TValue}"/> and UI binding that the <see cref="AnimalLivestockInventoryView"/> model expose for property <see cref="GiltStatus"/>.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, System.Nullable<Lanlavik.Porc.Core.Breeding.GiltStatus>> GiltStatusProperty = new EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, System.Nullable<Lanlavik.Porc.Core.Breeding.GiltStatus>>("GiltStatus");

		/// <summary>
		/// Describes the <see cref="EntityViewBase{EntityType}.GetValue{TValue}"/> and UI binding that the <see cref="AnimalLivestockInventoryView"/> model expose for property <see cref="BatchId"/>.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, System.Nullable<System.Guid>> BatchIdProperty = new EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, System.Nullable<System.Guid>>("BatchId");

		/// <summary>
		/// Describes the <see cref="EntityViewBase{EntityType}.GetValue{TValue}"/> and UI binding that the <see cref="AnimalLivestockInventoryView"/> model expose for property <see cref="PregnancyDuration"/>.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, System.Nullable<int>> PregnancyDurationProperty = new EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, System.Nullable<int>>("PregnancyDuration");

		/// <summary>
		/// Describes the <see cref="EntityViewBase{EntityType}.GetValue{TValue}"/> and UI binding that the <see cref="AnimalLivestockInventoryView"/> model expose for property <see cref="SucklingPigletsLeft"/>.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, System.Nullable<int>> SucklingPigletsLeftProperty = new EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, System.Nullable<int>>("SucklingPigletsLeft");

		/// <summary>
		/// Describes the <see cref="EntityViewBase{EntityType}.GetValue{TValue}"/> and UI binding that the <see cref="AnimalLivestockInventoryView"/> model expose for property <see cref="LocalizationId"/>.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, System.Nullable<System.Guid>> LocalizationIdProperty = new EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, System.Nullable<System.Guid>>("LocalizationId");

		/// <summary>
		/// Describes the <see cref="EntityViewBase{EntityType}.GetValue{TValue}"/> and UI binding that the <see cref="AnimalLivestockInventoryView"/> model expose for property <see cref="ExistCovering"/>.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, System.Nullable<bool>> ExistCoveringProperty = new EntityValueProperty<AnimalLivestockInventory, AnimalLivestockInventoryView, System.Nullable<bool>>("ExistCovering");

		/// <summary>
		/// Le libellé de l'évènement.
		/// </summary>
		public string EventName
		{
			get
			{
				switch (EventKind)
				{
					// Evènement estrus => on affiche la saillie en cours
					case BreedingEventKind.Heat:
						if (MidCycleCovering.HasValue && MidCycleCovering.Value)
						{
							return ApplicationResources.Instance.GetString("//Core.Breeding.Event.MidCycleCovering");
						}
						else
						{
							return BreedingEventKind.Heat.GetResourceString();
						}

					// Evènement échographie
					case BreedingEventKind.Ultrasonography:
						switch (EventNature)
						{
							case BreedingEventNature.UltrasonographyPositive:
								return ApplicationResources.Instance.GetString("//Core.Breeding.Event.UltrasonographyPositive");
							case BreedingEventNature.UltrasonographyDoubtful:
								return ApplicationResources.Instance.GetString("//Core.Breeding.Event.UltrasonographyDoubtful");
							case BreedingEventNature.UltrasonographyNegative:
								return ApplicationResources.Instance.GetString("//Core.Breeding.Event.UltrasonographyNegative");
							default:
								return BreedingEventKind.Ultrasonography.GetResourceString();
						}

					// Evènement mouvement
					case BreedingEventKind.Move:
						switch (EventNature)
						{
							case BreedingEventNature.Transfer:
								return ApplicationResources.Instance.GetString("//Core.Breeding.Event.Transfer");
							default:
								return BreedingEventKind.Move.GetResourceString();
						}
				}

				return EventKind.GetResourceString();
			}
		}

		/// <summary>
		/// Le nom du lot.
		/// </summary>
		public string BatchName
		{
			get
			{
				string result = string.Empty;

				// On regarde si le batch id est renseigné
				if (BatchId.HasValue)
				{
					// On récupère la conduite courante
					var filterCurrentItem = Module.InstanceFor<FilterLivestockInventoryModule>(FilterLivestockInventoryModule.Description).CurrentItem;

					// On vérifie si la conduite et la date est renseignée
					if (!GuidHelper.IsNullOrEmpty(filterCurrentItem.ProductionUnitId) && filterCurrentItem.Date.HasValue)
					{
						// On fait un chargement du batch
						var retBatch = Module.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, filterCurrentItem.ProductionUnitId, this.BatchId.Value);

						if (retBatch.IsSuccess && retBatch.Value != null)
						{
							result = retBatch.Value.Name;
						}
					}
				}

				return result;
			}
		}

		/// <summary>
		/// Retourne la parité à afficher pour l'éditeur de parité entry / output, en fonction des eventParity et existCovering.
		/// </summary>
		public string LastEventParityDisplay
		{
			get
			{
				if (this.Sex != Sex.Male)
				{
					return SowRule.GetParityLabel(this.EntryParity.GetValueOrDefault(0), this.EventParity, this.ExistCovering.GetValueOrDefault(false));
				}
				else
				{
					return null;
				}
			}
		}

		/// <summary>
		/// Parité à renseigner  pr le tri des évènements entrée et sortie en fonction des eventParity et existCovering.
		/// </summary>
		public int? ParityForSort
		{
			get
			{
				if (this.Sex != Sex.Male)
				{
					return SowRule.GetParityForSort(this.EntryParity, this.EventParity, this.ExistCovering);
				}
				else
				{
					return null;
				}
			}
		}


		/// <summary>
		/// N° Inv formaté pour le tri.
		/// </summary>
		public string RegisterNoForSort
		{
			get
			{
				return BreederRule.RegisterNoForSort(this.RegisterNo);
			}
		}


		/// <summary>
		/// Code complet de la localisation.
		/// </summary>
		public string LocalizationFullPathCode
		{
			get 
			{
				string result = string.Empty;

				// On fait un chargement en base du fullpath de la localisation
				if (this.LocalizationId.HasValue)
				{
					var ret = Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).GetFullPathCode(this.LocalizationId.Value);

					CheckBusinessResult(ret);

					result = ret.IsSuccess ? ret.Value : string.Empty;
				}

				return result;				
			}
		}


		/// <summary>
		/// Code du bâtiment.
		/// </summary>
		public string LocalizationBarnCode
		{
			get
			{
				string result = string.Empty;

				// On fait un chergement en base la localisation courrante
				if (this.LocalizationId.HasValue)
				{
					var ret = Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadLocalization(this.LocalizationId.Value);

					CheckBusinessResult(ret);

					if (ret.IsSuccess && ret.Value != null)
					{
						// La localisation courante est un bâtiment => on retourne le code
						if (ret.Value.BuildingLocationType == BuildingLocationType.Barn)
						{
							result = ret.Value.Code;
						}
						// la localisation courante est une salle ou un parc => on charge le parent
						else if (ret.Value.BuildingLocationType == BuildingLocationType.Room || ret.Value.BuildingLocationType == BuildingLocationType.Pen)
						{
							System.Guid parentId = ret.Value.ParentId.GetValueOrDefault();
							ret = Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadLocalization(parentId);

							CheckBusinessResult(ret);

							if (ret.IsSuccess && ret.Value != null)
							{
								if (ret.Value.BuildingLocationType == BuildingLocationType.Barn)
								{
									result = ret.Value.Code;
								}
								else if (ret.Value.BuildingLocationType == BuildingLocationType.Room)
								{
									parentId = ret.Value.ParentId.GetValueOrDefault();
									ret = Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadLocalization(parentId);

									CheckBusinessResult(ret);

									if (ret.IsSuccess && ret.Value != null && ret.Value.BuildingLocationType == BuildingLocationType.Barn)
									{
										result = ret.Value.Code;
									}
								}
							}
						}
					}
				}

				return result;
			}
		}


		/// <summary>
		/// Code de la salle.
		/// </summary>
		public string LocalizationRoomCode
		{
			get
			{
				string result = string.Empty;

				// On fait un chergement en base la localisation courrante
				if (this.LocalizationId.HasValue)
				{
					var ret = Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadLocalization(this.LocalizationId.Value);

					CheckBusinessResult(ret);

					if (ret.IsSuccess && ret.Value != null)
					{
						// Le localization courante est une salle => on retourne le code
						if (ret.Value.BuildingLocationType == BuildingLocationType.Room)
						{
							result = ret.Value.Code;
						}
						// le localization courante est un parc => on charge le parent
						else if (ret.Value.BuildingLocationType == BuildingLocationType.Pen)
						{
							System.Guid parentId = ret.Value.ParentId.GetValueOrDefault();
							ret = Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadLocalization(parentId);

							CheckBusinessResult(ret);

							if (ret.IsSuccess && ret.Value != null && ret.Value.BuildingLocationType == BuildingLocationType.Room)
							{
								result = ret.Value.Code;
							}
						}
					}
				}

				return result;
			}
		}


		/// <summary>
		/// Code du parc.
		/// </summary>
		public string LocalizationPenCode
		{
			get
			{
				string result = string.Empty;

				// On fait un chergement en base la localisation courrante
				if (this.LocalizationId.HasValue)
				{
					var ret = Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).LoadLocalization(this.LocalizationId.Value);

					CheckBusinessResult(ret);

					if (ret.IsSuccess && ret.Value != null)
					{
						// Le localization courante est un parc => on retourne le code
						if (ret.Value.BuildingLocationType == BuildingLocationType.Pen)
						{
							result = ret.Value.Code;
						}
					}
				}

				return result;
			}
		}


		static AnimalLivestockInventoryView()
		{
			// On associe un delegate permettant d'intialiser le module de lookup avec des paramètres métiers métiers.
			UILookupModuleBase<LookupThirdModule, Third, EntityViewBase<Third>, System.Guid, ThirdParam, EntityViewBase<ThirdParam>>.LookupEvents[BirthThirdIdProperty].Initialize += BirthThirdIdsLookup_Initialize;
			UILookupModuleBase<LookupThirdModule, Third, EntityViewBase<Third>, System.Guid, ThirdParam, EntityViewBase<ThirdParam>>.LookupEvents[OriginThirdIdProperty].Initialize += OriginThirdIdsLookup_Initialize;
		}


		private static void BirthThirdIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
		{
			e.Params.FarmId = NavigationDataProvider.GlobalNavigationContext.FarmId.Value;
		}

		private static void OriginThirdIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
		{
			e.Params.FarmId = NavigationDataProvider.GlobalNavigationContext.FarmId.Value;
		}

		/// <summary>
		/// Gets or sets the BreederId.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Guid BreederId
		{
			get { return GetValue<System.Guid>(BreederIdProperty); }
			set { SetValue<System.Guid>(BreederIdProperty, value); }
		}

		/// <summary>
		/// Gets or sets the RegisterNo.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string RegisterNo
		{
			get { return GetValue<string>(RegisterNoProperty); }
			set { SetValue<string>(RegisterNoProperty, value); }
		}

		/// <summary>
		/// Gets or sets the AdditionalNo.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string AdditionalNo
		{
			get { return GetValue<string>(AdditionalNoProperty); }
			set { SetValue<string>(AdditionalNoProperty, value); }
		}

		/// <summary>
		/// Gets or sets the EarTagNo.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string EarTagNo
		{
			get { return GetValue<string>(EarTagNoProperty); }
			set { SetValue<string>(EarTagNoProperty, value); }
		}

		/// <summary>
		/// Gets or sets the Sex.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Lanlavik.Porc.Core.Breeding.Sex Sex
		{
			get { return GetValue<Lanlavik.Porc.Core.Breeding.Sex>(SexProperty); }
			set { SetValue<Lanlavik.Porc.Core.Breeding.Sex>(SexProperty, value); }
		}

		/// <summary>
		/// Gets or sets the BirthDate.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> BirthDate
		{
			get { return GetValue<System.Nullable<System.DateTime>>(BirthDateProperty); }
			set { SetValue<System.Nullable<System.DateTime>>(BirthDateProperty, value); }
		}

		/// <summary>
		/// Gets or sets the InventoryAge.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<int> InventoryAge
		{
			get { return GetValue<System.Nullable<int>>(InventoryAgeProperty); }
			set { SetValue<System.Nullable<int>>(InventoryAgeProperty, value); }
		}

		/// <summary>
		/// Gets or sets the BreedId.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> BreedId
		{
			get { return GetValue<System.Nullable<System.Guid>>(BreedIdProperty); }
			set { SetValue<System.Nullable<System.Guid>>(BreedIdProperty, value); }
		}

		/// <summary>
		/// Gets or sets the AdditionalNoFather.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string AdditionalNoFather
		{
			get { return GetValue<string>(AdditionalNoFatherProperty); }
			set { SetValue<string>(AdditionalNoFatherProperty, value); }
		}

		/// <summary>
		/// Gets or sets the AdditionalNoMother.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string AdditionalNoMother
		{
			get { return GetValue<string>(AdditionalNoMotherProperty); }
			set { SetValue<string>(AdditionalNoMotherProperty, value); }
		}

		/// <summary>
		/// Gets or sets the BirthThirdId.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> BirthThirdId
		{
			get { return GetValue<System.Nullable<System.Guid>>(BirthThirdIdProperty); }
			set { SetValue<System.Nullable<System.Guid>>(BirthThirdIdProperty, value); }
		}

		/// <summary>
		/// Gets or sets the EntryDate.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> EntryDate
		{
			get { return GetValue<System.Nullable<System.DateTime>>(EntryDateProperty); }
			set { SetValue<System.Nullable<System.DateTime>>(EntryDateProperty, value); }
		}

		/// <summary>
		/// Gets or sets the EntryParity.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<int> EntryParity
		{
			get { return GetValue<System.Nullable<int>>(EntryParityProperty); }
			set { SetValue<System.Nullable<int>>(EntryParityProperty, value); }
		}

		/// <summary>
		/// Gets or sets the OutputDate.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> OutputDate
		{
			get { return GetValue<System.Nullable<System.DateTime>>(OutputDateProperty); }
			set { SetValue<System.Nullable<System.DateTime>>(OutputDateProperty, value); }
		}

		/// <summary>
		/// Gets or sets the OutputNature.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature> OutputNature
		{
			get { return GetValue<System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>>(OutputNatureProperty); }
			set { SetValue<System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>>(OutputNatureProperty, value); }
		}

		/// <summary>
		/// Gets or sets the OriginThirdId.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> OriginThirdId
		{
			get { return GetValue<System.Nullable<System.Guid>>(OriginThirdIdProperty); }
			set { SetValue<System.Nullable<System.Guid>>(OriginThirdIdProperty, value); }
		}

		/// <summary>
		/// Gets or sets the EventParity.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<int> EventParity
		{
			get { return GetValue<System.Nullable<int>>(EventParityProperty); }
			set { SetValue<System.Nullable<int>>(EventParityProperty, value); }
		}

		/// <summary>
		/// Gets or sets the EventKind.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Lanlavik.Porc.Core.Breeding.BreedingEventKind EventKind
		{
			get { return GetValue<Lanlavik.Porc.Core.Breeding.BreedingEventKind>(EventKindProperty); }
			set { SetValue<Lanlavik.Porc.Core.Breeding.BreedingEventKind>(EventKindProperty, value); }
		}

		/// <summary>
		/// Gets or sets the EventNature.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Lanlavik.Porc.Core.Breeding.BreedingEventNature EventNature
		{
			get { return GetValue<Lanlavik.Porc.Core.Breeding.BreedingEventNature>(EventNatureProperty); }
			set { SetValue<Lanlavik.Porc.Core.Breeding.BreedingEventNature>(EventNatureProperty, value); }
		}

		/// <summary>
		/// Gets or sets the MidCycleCovering.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<bool> MidCycleCovering
		{
			get { return GetValue<System.Nullable<bool>>(MidCycleCoveringProperty); }
			set { SetValue<System.Nullable<bool>>(MidCycleCoveringProperty, value); }
		}

		/// <summary>
		/// Gets or sets the EventDate.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> EventDate
		{
			get { return GetValue<System.Nullable<System.DateTime>>(EventDateProperty); }
			set { SetValue<System.Nullable<System.DateTime>>(EventDateProperty, value); }
		}

		/// <summary>
		/// Gets or sets the EventDuration.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<int> EventDuration
		{
			get { return GetValue<System.Nullable<int>>(EventDurationProperty); }
			set { SetValue<System.Nullable<int>>(EventDurationProperty, value); }
		}

		/// <summary>
		/// Gets or sets the PhysiologicalHerd.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<Lanlavik.Porc.Core.Breeding.PhysiologicalHerd> PhysiologicalHerd
		{
			get { return GetValue<System.Nullable<Lanlavik.Porc.Core.Breeding.PhysiologicalHerd>>(PhysiologicalHerdProperty); }
			set { SetValue<System.Nullable<Lanlavik.Porc.Core.Breeding.PhysiologicalHerd>>(PhysiologicalHerdProperty, value); }
		}

		/// <summary>
		/// Gets or sets the ToCull.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<bool> ToCull
		{
			get { return GetValue<System.Nullable<bool>>(ToCullProperty); }
			set { SetValue<System.Nullable<bool>>(ToCullProperty, value); }
		}

		/// <summary>
		/// Gets or sets the GiltStatus.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<Lanlavik.Porc.Core.Breeding.GiltStatus> GiltStatus
		{
			get { return GetValue<System.Nullable<Lanlavik.Porc.Core.Breeding.GiltStatus>>(GiltStatusProperty); }
			set { SetValue<System.Nullable<Lanlavik.Porc.Core.Breeding.GiltStatus>>(GiltStatusProperty, value); }
		}

		/// <summary>
		/// Gets or sets the BatchId.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> BatchId
		{
			get { return GetValue<System.Nullable<System.Guid>>(BatchIdProperty); }
			set { SetValue<System.Nullable<System.Guid>>(BatchIdProperty, value); }
		}

		/// <summary>
		/// Gets or sets the PregnancyDuration.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<int> PregnancyDuration
		{
			get { return GetValue<System.Nullable<int>>(PregnancyDurationProperty); }
			set { SetValue<System.Nullable<int>>(PregnancyDurationProperty, value); }
		}

		/// <summary>
		/// Gets or sets the SucklingPigletsLeft.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<int> SucklingPigletsLeft
		{
			get { return GetValue<System.Nullable<int>>(SucklingPigletsLeftProperty); }
			set { SetValue<System.Nullable<int>>(SucklingPigletsLeftProperty, value); }
		}

		/// <summary>
		/// Gets or sets the LocalizationId.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> LocalizationId
		{
			get { return GetValue<System.Nullable<System.Guid>>(LocalizationIdProperty); }
			set { SetValue<System.Nullable<System.Guid>>(LocalizationIdProperty, value); }
		}

		/// <summary>
		/// Gets or sets the ExistCovering.
		/// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<bool> ExistCovering
		{
			get { return GetValue<System.Nullable<bool>>(ExistCoveringProperty); }
			set { SetValue<System.Nullable<bool>>(ExistCoveringProperty, value); }
		}
	}
}
