using System;
using System.Collections.Generic;
using System.Text;

using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Health;
using Lanlavik.Porc.Core.Health.Lists;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.ComponentModel;

namespace Lanlavik.Porc.Core.Health.Results.BreederPersistences.ResultBreederPersistence
{
    /// <summary>Vue d'une <see cref="BreederPersistence"/> correspondant à la fiche Reproducteur.</summary>
    public class BreederPersistenceView : EntityViewBase<BreederPersistence>
    {
        /// <summary>[Generated] <see cref="EntityInstanceProperty{EntityInstantiable,EntityViewType}"/> permettant l'accès à l'instance de la vue liée à un persistent.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityInstanceProperty<BreederPersistence, BreederPersistenceView> BreederPersistenceViewInstance = new EntityInstanceProperty<BreederPersistence, BreederPersistenceView>();
        
        /// <summary>[Generated] <see cref="EntityValueProperty{Entity,EntityView,TType}"/> permettant l'accès à la valeur de la vue liée à la propriété BreederId.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<BreederPersistence, BreederPersistenceView, System.Guid> BreederIdProperty = new EntityValueProperty<BreederPersistence, BreederPersistenceView, System.Guid>("BreederId");
        
        /// <summary>[Generated] <see cref="EntityValueProperty{Entity,EntityView,TType}"/> permettant l'accès à la valeur de la vue liée à la propriété RegisterNo.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<BreederPersistence, BreederPersistenceView, string> RegisterNoProperty = new EntityValueProperty<BreederPersistence, BreederPersistenceView, string>("RegisterNo");
        
        /// <summary>[Generated] <see cref="EntityValueProperty{Entity,EntityView,TType}"/> permettant l'accès à la valeur de la vue liée à la propriété AdditionalNo.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<BreederPersistence, BreederPersistenceView, string> AdditionalNoProperty = new EntityValueProperty<BreederPersistence, BreederPersistenceView, string>("AdditionalNo");
        
        /// <summary>[Generated] <see cref="EntityValueProperty{Entity,EntityView,TType}"/> permettant l'accès à la valeur de la vue liée à la propriété EarTagNo.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<BreederPersistence, BreederPersistenceView, string> EarTagNoProperty = new EntityValueProperty<BreederPersistence, BreederPersistenceView, string>("EarTagNo");
        
        /// <summary>[Generated] <see cref="EntityValueProperty{Entity,EntityView,TType}"/> permettant l'accès à la valeur de la vue liée à la propriété Sex.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<BreederPersistence, BreederPersistenceView, Lanlavik.Porc.Core.Breeding.Sex> SexProperty = new EntityValueProperty<BreederPersistence, BreederPersistenceView, Lanlavik.Porc.Core.Breeding.Sex>("Sex");
        
        /// <summary>[Generated] <see cref="EntityValueProperty{Entity,EntityView,TType}"/> permettant l'accès à la valeur de la vue liée à la propriété EntryDate.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<BreederPersistence, BreederPersistenceView, System.Nullable<System.DateTime>> EntryDateProperty = new EntityValueProperty<BreederPersistence, BreederPersistenceView, System.Nullable<System.DateTime>>("EntryDate");
        
        /// <summary>[Generated] <see cref="EntityValueProperty{Entity,EntityView,TType}"/> permettant l'accès à la valeur de la vue liée à la propriété EntryParity.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<BreederPersistence, BreederPersistenceView, System.Nullable<int>> EntryParityProperty = new EntityValueProperty<BreederPersistence, BreederPersistenceView, System.Nullable<int>>("EntryParity");
        
        /// <summary>[Generated] <see cref="EntityValueProperty{Entity,EntityView,TType}"/> permettant l'accès à la valeur de la vue liée à la propriété OutputDate.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<BreederPersistence, BreederPersistenceView, System.Nullable<System.DateTime>> OutputDateProperty = new EntityValueProperty<BreederPersistence, BreederPersistenceView, System.Nullable<System.DateTime>>("OutputDate");
        
        /// <summary>[Generated] <see cref="EntityValueProperty{Entity,EntityView,TType}"/> permettant l'accès à la valeur de la vue liée à la propriété OutputNature.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<BreederPersistence, BreederPersistenceView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>> OutputNatureProperty = new EntityValueProperty<BreederPersistence, BreederPersistenceView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>>("OutputNature");
        
        /// <summary>[Generated] <see cref="EntityValueProperty{Entity,EntityView,TType}"/> permettant l'accès à la valeur de la vue liée à la propriété EventParity.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<BreederPersistence, BreederPersistenceView, System.Nullable<int>> EventParityProperty = new EntityValueProperty<BreederPersistence, BreederPersistenceView, System.Nullable<int>>("EventParity");
        
        /// <summary>[Generated] <see cref="EntityValueProperty{Entity,EntityView,TType}"/> permettant l'accès à la valeur de la vue liée à la propriété EventKind.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<BreederPersistence, BreederPersistenceView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventKind>> EventKindProperty = new EntityValueProperty<BreederPersistence, BreederPersistenceView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventKind>>("EventKind");
        
        /// <summary>[Generated] <see cref="EntityValueProperty{Entity,EntityView,TType}"/> permettant l'accès à la valeur de la vue liée à la propriété EventNature.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<BreederPersistence, BreederPersistenceView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>> EventNatureProperty = new EntityValueProperty<BreederPersistence, BreederPersistenceView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>>("EventNature");
        
        /// <summary>[Generated] <see cref="EntityValueProperty{Entity,EntityView,TType}"/> permettant l'accès à la valeur de la vue liée à la propriété EventDate.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<BreederPersistence, BreederPersistenceView, System.Nullable<System.DateTime>> EventDateProperty = new EntityValueProperty<BreederPersistence, BreederPersistenceView, System.Nullable<System.DateTime>>("EventDate");
        
        /// <summary>[Generated] <see cref="EntityValueProperty{Entity,EntityView,TType}"/> permettant l'accès à la valeur de la vue liée à la propriété ExistCovering.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<BreederPersistence, BreederPersistenceView, System.Nullable<bool>> ExistCoveringProperty = new EntityValueProperty<BreederPersistence, BreederPersistenceView, System.Nullable<bool>>("ExistCovering");
        
        /// <summary>[Generated] <see cref="EntityValueProperty{Entity,EntityView,TType}"/> permettant l'accès à la valeur de la vue liée à la propriété BatchId.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<BreederPersistence, BreederPersistenceView, System.Nullable<System.Guid>> BatchIdProperty = new EntityValueProperty<BreederPersistence, BreederPersistenceView, System.Nullable<System.Guid>>("BatchId");
        
        /// <summary>[Generated] <see cref="EntityValueProperty{Entity,EntityView,TType}"/> permettant l'accès à la valeur de la vue liée à la propriété LocalizationId.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<BreederPersistence, BreederPersistenceView, System.Nullable<System.Guid>> LocalizationIdProperty = new EntityValueProperty<BreederPersistence, BreederPersistenceView, System.Nullable<System.Guid>>("LocalizationId");
        
        /// <summary>[Generated] <see cref="EntityValueProperty{Entity,EntityView,TType}"/> permettant l'accès à la valeur de la vue liée à la propriété ToCull.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<BreederPersistence, BreederPersistenceView, System.Nullable<bool>> ToCullProperty = new EntityValueProperty<BreederPersistence, BreederPersistenceView, System.Nullable<bool>>("ToCull");
        
        /// <summary>[Generated] <see cref="EntityListPrimitiveProperty{Entity,EntityView,TPrimitive}"/> permettant l'accès à la valeur de la vue liée à la propriété SowsGroupIds.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityListPrimitiveProperty<BreederPersistence, BreederPersistenceView, System.Guid> SowsGroupIdsProperty = new EntityListPrimitiveProperty<BreederPersistence, BreederPersistenceView, System.Guid>("SowsGroupIds");
        
        /// <summary>[Generated] <see cref="EntityValueProperty{Entity,EntityView,TType}"/> permettant l'accès à la valeur de la vue liée à la propriété SlaughterDateMin.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<BreederPersistence, BreederPersistenceView, System.Nullable<System.DateTime>> SlaughterDateMinProperty = new EntityValueProperty<BreederPersistence, BreederPersistenceView, System.Nullable<System.DateTime>>("SlaughterDateMin");
        
        /// <summary>[Generated] <see cref="EntityValueProperty{Entity,EntityView,TType}"/> permettant l'accès à la valeur de la vue liée à la propriété ChineSlaughterDateMin.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<BreederPersistence, BreederPersistenceView, System.Nullable<System.DateTime>> ChineSlaughterDateMinProperty = new EntityValueProperty<BreederPersistence, BreederPersistenceView, System.Nullable<System.DateTime>>("ChineSlaughterDateMin");
        
        /// <summary>[Generated] <see cref="EntityValueProperty{Entity,EntityView,TType}"/> permettant l'accès à la valeur de la vue liée à la propriété TreatmentDate.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<BreederPersistence, BreederPersistenceView, System.Nullable<System.DateTime>> TreatmentDateProperty = new EntityValueProperty<BreederPersistence, BreederPersistenceView, System.Nullable<System.DateTime>>("TreatmentDate");
        
        /// <summary>[Generated] <see cref="EntityValueProperty{Entity,EntityView,TType}"/> permettant l'accès à la valeur de la vue liée à la propriété TherapeuticClassId.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<BreederPersistence, BreederPersistenceView, string> TherapeuticClassIdProperty = new EntityValueProperty<BreederPersistence, BreederPersistenceView, string>("TherapeuticClassId");
        
        /// <summary>[Generated] <see cref="EntityValueProperty{Entity,EntityView,TType}"/> permettant l'accès à la valeur de la vue liée à la propriété VeterinaryProductCode.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<BreederPersistence, BreederPersistenceView, string> VeterinaryProductCodeProperty = new EntityValueProperty<BreederPersistence, BreederPersistenceView, string>("VeterinaryProductCode");
        
        /// <summary>[Generated] <see cref="EntityValueProperty{Entity,EntityView,TType}"/> permettant l'accès à la valeur de la vue liée à la propriété VeterinaryProductName.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<BreederPersistence, BreederPersistenceView, string> VeterinaryProductNameProperty = new EntityValueProperty<BreederPersistence, BreederPersistenceView, string>("VeterinaryProductName");
        
        /// <summary>[Generated] <see cref="EntityValueProperty{Entity,EntityView,TType}"/> permettant l'accès à la valeur de la vue liée à la propriété HealthReasonId.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<BreederPersistence, BreederPersistenceView, System.Nullable<System.Guid>> HealthReasonIdProperty = new EntityValueProperty<BreederPersistence, BreederPersistenceView, System.Nullable<System.Guid>>("HealthReasonId");
        
        /// <summary>[Generated] <see cref="EntityValueProperty{Entity,EntityView,TType}"/> permettant l'accès à la valeur de la vue liée à la propriété Duration.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<BreederPersistence, BreederPersistenceView, System.Nullable<int>> DurationProperty = new EntityValueProperty<BreederPersistence, BreederPersistenceView, System.Nullable<int>>("Duration");
        
        /// <summary>[Generated] <see cref="EntityValueProperty{Entity,EntityView,TType}"/> permettant l'accès à la valeur de la vue liée à la propriété WithdrawalPeriod.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<BreederPersistence, BreederPersistenceView, System.Nullable<int>> WithdrawalPeriodProperty = new EntityValueProperty<BreederPersistence, BreederPersistenceView, System.Nullable<int>>("WithdrawalPeriod");
        
        /// <summary>[Generated] <see cref="EntityValueProperty{Entity,EntityView,TType}"/> permettant l'accès à la valeur de la vue liée à la propriété ChineWithdrawalPeriod.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<BreederPersistence, BreederPersistenceView, System.Nullable<int>> ChineWithdrawalPeriodProperty = new EntityValueProperty<BreederPersistence, BreederPersistenceView, System.Nullable<int>>("ChineWithdrawalPeriod");
        
        /// <summary>[Generated] <see cref="EntityValueProperty{Entity,EntityView,TType}"/> permettant l'accès à la valeur de la vue liée à la propriété DoseLevel.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<BreederPersistence, BreederPersistenceView, System.Nullable<decimal>> DoseLevelProperty = new EntityValueProperty<BreederPersistence, BreederPersistenceView, System.Nullable<decimal>>("DoseLevel");
        
        /// <summary>[Generated] <see cref="EntityValueProperty{Entity,EntityView,TType}"/> permettant l'accès à la valeur de la vue liée à la propriété HealthUnitId.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<BreederPersistence, BreederPersistenceView, System.Nullable<int>> HealthUnitIdProperty = new EntityValueProperty<BreederPersistence, BreederPersistenceView, System.Nullable<int>>("HealthUnitId");
        
        /// <summary>[Generated] <see cref="EntityValueProperty{Entity,EntityView,TType}"/> permettant l'accès à la valeur de la vue liée à la propriété UnitFactorId.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<BreederPersistence, BreederPersistenceView, System.Nullable<int>> UnitFactorIdProperty = new EntityValueProperty<BreederPersistence, BreederPersistenceView, System.Nullable<int>>("UnitFactorId");
        
        /// <summary>[Generated] <see cref="EntityValueProperty{Entity,EntityView,TType}"/> permettant l'accès à la valeur de la vue liée à la propriété AdministrationRouteId.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<BreederPersistence, BreederPersistenceView, string> AdministrationRouteIdProperty = new EntityValueProperty<BreederPersistence, BreederPersistenceView, string>("AdministrationRouteId");
        
        /// <summary>[Generated] <see cref="EntityValueProperty{Entity,EntityView,TType}"/> permettant l'accès à la valeur de la vue liée à la propriété Comment.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<BreederPersistence, BreederPersistenceView, string> CommentProperty = new EntityValueProperty<BreederPersistence, BreederPersistenceView, string>("Comment");
        
        /// <summary>[Generated] <see cref="EntityValueProperty{Entity,EntityView,TType}"/> permettant l'accès à la valeur de la vue liée à la propriété TreatmentKind.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<BreederPersistence, BreederPersistenceView, Lanlavik.Porc.Core.Health.TreatmentKind> TreatmentKindProperty = new EntityValueProperty<BreederPersistence, BreederPersistenceView, Lanlavik.Porc.Core.Health.TreatmentKind>("TreatmentKind");
        
        /// <summary>[Generated] <see cref="EntityValueProperty{Entity,EntityView,TType}"/> permettant l'accès à la valeur de la vue liée à la propriété TreatmentNature.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<BreederPersistence, BreederPersistenceView, Lanlavik.Porc.Core.Health.TreatmentNature> TreatmentNatureProperty = new EntityValueProperty<BreederPersistence, BreederPersistenceView, Lanlavik.Porc.Core.Health.TreatmentNature>("TreatmentNature");

        #region .ctor
        /// <summary>Initialise les propriétés statiques.</summary>
        static BreederPersistenceView()
        {
            Lanlavik.Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty(DoseLevelProperty, Lanlavik.Porc.Core.Common.POPropertyType.DoseLevel);
        }
        #endregion .ctor

        #region Property

        /// <summary>Retourne le type et la date de dernier evenement sous forme de texte..</summary>
        public string LastEventKindDisplay
        {
            get
            {
                return Sex != Lanlavik.Porc.Core.Breeding.Sex.Male ? BreederRule.GetLastEventKindLabel(EntryDate.Value, EventDate, EventKind, EventNature, OutputDate, OutputNature) : String.Empty;
            }
        }

        /// <summary>Retourne la parité courante.</summary>
        public int LastEventParity
        {
            get
            {
                return SowRule.GetParity(EntryParity.GetValueOrDefault(0), EventParity);
            }
        }

        /// <summary>Retourne la parité courante sous forme de texte.</summary>
        public string LastEventParityDisplay
        {
            get
            {
                return Sex != Lanlavik.Porc.Core.Breeding.Sex.Male ? SowRule.GetParityLabel(EntryParity.GetValueOrDefault(0), EventParity, ExistCovering.GetValueOrDefault(false)) : String.Empty;
            }
        }

        /// <summary>Retourne la date de dernier evenement.</summary>
        public DateTime? LastEventDateDisplay
        {
            get
            {
                return Sex != Lanlavik.Porc.Core.Breeding.Sex.Male ? BreederRule.GetLastEventDate(EntryDate.Value, EventDate, OutputDate) : default(Nullable<DateTime>);
            }
        }

        /// <summary>Retourne la parité utilisée pour le tri des reproducteurs.</summary>
        public int? ParityForSort
        {
            get
            {
                return Lanlavik.GuidHelper.IsNullOrEmpty(BreederId) || Sex == Porc.Core.Breeding.Sex.Male ? default(Nullable<int>) : SowRule.GetParityForSort(EntryParity, LastEventParity, ExistCovering);
            }
        }

        /// <summary>Retourne l'identifiant formaté permettant de trier correctement les numéros d'identification.</summary>
        public string RegisterNoForSort
        {
            get
            {
                return BreederRule.RegisterNoForSort(RegisterNo);
            }
        }

        /// <summary>Retourne le chemin de la localisation.</summary>
        public string LocalizationFullPathCode
        {
            get
            {
                string result = String.Empty;
                if (!Lanlavik.GuidHelper.IsNullOrEmpty(LocalizationId))
                {
                    BusinessResult<string> busRes = Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).GetFullPathCode(LocalizationId.GetValueOrDefault());
                    CheckBusinessResult(busRes);

                    result = busRes.IsSuccess ? busRes.Value : String.Empty;
                }

                return result;
            }
        }

        /// <summary>Retourne l'unité pour les doses à saisir, concaténation du nom de l'unité et le nom du facteur</summary>
        public string HealthUnitFactor
        {
            get
            {
                if (!HealthUnitId.HasValue) return string.Empty;
                var busRes = Module.InstanceFor<HealthUnitDataProvider>(HealthUnitDataProvider.Description).GetHealthUnit(HealthUnitId.Value);
                if (CheckBusinessResult(busRes))
                {
                    if (UnitFactorId.HasValue)
                    {
                        var busResF = Module.InstanceFor<UnitFactorDataProvider>(UnitFactorDataProvider.Description).GetUnitFactor(UnitFactorId.Value);
                        if (CheckBusinessResult(busResF))
                        {
                            return Lanlavik.ApplicationResources.Instance.GetString("Core.Health.Messages.HealthUnitFactor", busRes.Value.Name, busResF.Value.Name);
                        }
                        else return busRes.Value.Name;
                    }
                    else return busRes.Value.Name;
                }

                return string.Empty;
            }
        }

        /// <summary>Retourne le nom de la classe thérapeutique.</summary>
        [DependOn("TherapeuticClassId")]
        public string TherapeuticClassName
        {
            get
            {
                string name = string.Empty;

                BusinessResult<TherapeuticClass> busRes = Module.InstanceFor<TherapeuticClassDataProvider>(TherapeuticClassDataProvider.Description).GetTherapeuticClass(TherapeuticClassId);
                if (CheckBusinessResult(busRes) && busRes.Value != null)
                {
                    name = busRes.Value.Name;
                }

                return name;
            }
        }

        /// <summary>Retourne le nom court de la classe thérapeutique.</summary>
        [DependOn("TherapeuticClassId")]
        public string TherapeuticClassShortName
        {
            get
            {
                string name = string.Empty;

                BusinessResult<TherapeuticClass> busRes = Module.InstanceFor<TherapeuticClassDataProvider>(TherapeuticClassDataProvider.Description).GetTherapeuticClass(TherapeuticClassId);
                if (CheckBusinessResult(busRes) && busRes.Value != null)
                {
                    name = busRes.Value.ShortName;
                }

                return name;
            }
        }

        #endregion Property

        #region Properties

        /// <summary>[Generated] Identifiant du reproducteur For the corresponding documentation <see cref="BreederPersistence.BreederId"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid BreederId
        {
            get
            {
                return GetValue(BreederIdProperty);
            }
            set
            {
                SetValue(BreederIdProperty, value);
            }
        }
        
        /// <summary>[Generated] Numéro d'enregistrement For the corresponding documentation <see cref="BreederPersistence.RegisterNo"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string RegisterNo
        {
            get
            {
                return GetValue(RegisterNoProperty);
            }
            set
            {
                SetValue(RegisterNoProperty, value);
            }
        }
        
        /// <summary>[Generated] Numéro complémentaire For the corresponding documentation <see cref="BreederPersistence.AdditionalNo"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string AdditionalNo
        {
            get
            {
                return GetValue(AdditionalNoProperty);
            }
            set
            {
                SetValue(AdditionalNoProperty, value);
            }
        }
        
        /// <summary>[Generated] Identifiant électronique(n° d'oreille électronique) For the corresponding documentation <see cref="BreederPersistence.EarTagNo"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string EarTagNo
        {
            get
            {
                return GetValue(EarTagNoProperty);
            }
            set
            {
                SetValue(EarTagNoProperty, value);
            }
        }
        
        /// <summary>[Generated] Sexe du reproducteur For the corresponding documentation <see cref="BreederPersistence.Sex"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Breeding.Sex Sex
        {
            get
            {
                return GetValue(SexProperty);
            }
            set
            {
                SetValue(SexProperty, value);
            }
        }
        
        /// <summary>[Generated] Date d'entrée For the corresponding documentation <see cref="BreederPersistence.EntryDate"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> EntryDate
        {
            get
            {
                return GetValue(EntryDateProperty);
            }
            set
            {
                SetValue(EntryDateProperty, value);
            }
        }
        
        /// <summary>[Generated] Parité d'entrée For the corresponding documentation <see cref="BreederPersistence.EntryParity"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> EntryParity
        {
            get
            {
                return GetValue(EntryParityProperty);
            }
            set
            {
                SetValue(EntryParityProperty, value);
            }
        }
        
        /// <summary>[Generated] Date de sortie For the corresponding documentation <see cref="BreederPersistence.OutputDate"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> OutputDate
        {
            get
            {
                return GetValue(OutputDateProperty);
            }
            set
            {
                SetValue(OutputDateProperty, value);
            }
        }
        
        /// <summary>[Generated] Nature de sortie For the corresponding documentation <see cref="BreederPersistence.OutputNature"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature> OutputNature
        {
            get
            {
                return GetValue(OutputNatureProperty);
            }
            set
            {
                SetValue(OutputNatureProperty, value);
            }
        }
        
        /// <summary>[Generated] Parité de la truie à la date d'éffet de l'événement. For the corresponding documentation <see cref="BreederPersistence.EventParity"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> EventParity
        {
            get
            {
                return GetValue(EventParityProperty);
            }
            set
            {
                SetValue(EventParityProperty, value);
            }
        }
        
        /// <summary>[Generated] Nature de l'éffet For the corresponding documentation <see cref="BreederPersistence.EventKind"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventKind> EventKind
        {
            get
            {
                return GetValue(EventKindProperty);
            }
            set
            {
                SetValue(EventKindProperty, value);
            }
        }
        
        /// <summary>[Generated] Nature de l'événement For the corresponding documentation <see cref="BreederPersistence.EventNature"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature> EventNature
        {
            get
            {
                return GetValue(EventNatureProperty);
            }
            set
            {
                SetValue(EventNatureProperty, value);
            }
        }
        
        /// <summary>[Generated] Date de l'événement For the corresponding documentation <see cref="BreederPersistence.EventDate"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> EventDate
        {
            get
            {
                return GetValue(EventDateProperty);
            }
            set
            {
                SetValue(EventDateProperty, value);
            }
        }
        
        /// <summary>[Generated] Existence d'une réalisation pour une chaleur dans l'événement For the corresponding documentation <see cref="BreederPersistence.ExistCovering"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> ExistCovering
        {
            get
            {
                return GetValue(ExistCoveringProperty);
            }
            set
            {
                SetValue(ExistCoveringProperty, value);
            }
        }
        
        /// <summary>[Generated] Identifiant du lot For the corresponding documentation <see cref="BreederPersistence.BatchId"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> BatchId
        {
            get
            {
                return GetValue(BatchIdProperty);
            }
            set
            {
                SetValue(BatchIdProperty, value);
            }
        }
        
        /// <summary>[Generated] Identifiant de la localisation du reproducteur For the corresponding documentation <see cref="BreederPersistence.LocalizationId"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> LocalizationId
        {
            get
            {
                return GetValue(LocalizationIdProperty);
            }
            set
            {
                SetValue(LocalizationIdProperty, value);
            }
        }
        
        /// <summary>[Generated] Flag de marquage pour réforme For the corresponding documentation <see cref="BreederPersistence.ToCull"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> ToCull
        {
            get
            {
                return GetValue(ToCullProperty);
            }
            set
            {
                SetValue(ToCullProperty, value);
            }
        }
        
        /// <summary>[Generated] Groupe de truies For the corresponding documentation <see cref="BreederPersistence.SowsGroupIds"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<System.Guid> SowsGroupIds
        {
            get
            {
                return GetValue(SowsGroupIdsProperty);
            }
            set
            {
                SetValue(SowsGroupIdsProperty, value);
            }
        }
        
        /// <summary>[Generated] Premier délais d'abattage For the corresponding documentation <see cref="BreederPersistence.SlaughterDateMin"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> SlaughterDateMin
        {
            get
            {
                return GetValue(SlaughterDateMinProperty);
            }
            set
            {
                SetValue(SlaughterDateMinProperty, value);
            }
        }
        
        /// <summary>[Generated] Second délais d'abattage For the corresponding documentation <see cref="BreederPersistence.ChineSlaughterDateMin"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> ChineSlaughterDateMin
        {
            get
            {
                return GetValue(ChineSlaughterDateMinProperty);
            }
            set
            {
                SetValue(ChineSlaughterDateMinProperty, value);
            }
        }
        
        /// <summary>[Generated] Date For the corresponding documentation <see cref="BreederPersistence.TreatmentDate"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> TreatmentDate
        {
            get
            {
                return GetValue(TreatmentDateProperty);
            }
            set
            {
                SetValue(TreatmentDateProperty, value);
            }
        }
        
        /// <summary>[Generated] Identifiant de la classe thérapeutique For the corresponding documentation <see cref="BreederPersistence.TherapeuticClassId"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string TherapeuticClassId
        {
            get
            {
                return GetValue(TherapeuticClassIdProperty);
            }
            set
            {
                SetValue(TherapeuticClassIdProperty, value);
            }
        }
        
        /// <summary>[Generated] Code AMM For the corresponding documentation <see cref="BreederPersistence.VeterinaryProductCode"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string VeterinaryProductCode
        {
            get
            {
                return GetValue(VeterinaryProductCodeProperty);
            }
            set
            {
                SetValue(VeterinaryProductCodeProperty, value);
            }
        }
        
        /// <summary>[Generated] Désignation du produit For the corresponding documentation <see cref="BreederPersistence.VeterinaryProductName"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string VeterinaryProductName
        {
            get
            {
                return GetValue(VeterinaryProductNameProperty);
            }
            set
            {
                SetValue(VeterinaryProductNameProperty, value);
            }
        }
        
        /// <summary>[Generated] Identifiant du motif pathologique For the corresponding documentation <see cref="BreederPersistence.HealthReasonId"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> HealthReasonId
        {
            get
            {
                return GetValue(HealthReasonIdProperty);
            }
            set
            {
                SetValue(HealthReasonIdProperty, value);
            }
        }
        
        /// <summary>[Generated] Durée For the corresponding documentation <see cref="BreederPersistence.Duration"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> Duration
        {
            get
            {
                return GetValue(DurationProperty);
            }
            set
            {
                SetValue(DurationProperty, value);
            }
        }
        
        /// <summary>[Generated] Délai d'attente For the corresponding documentation <see cref="BreederPersistence.WithdrawalPeriod"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> WithdrawalPeriod
        {
            get
            {
                return GetValue(WithdrawalPeriodProperty);
            }
            set
            {
                SetValue(WithdrawalPeriodProperty, value);
            }
        }
        
        /// <summary>[Generated] Délai d'attente pour l'abattage chine For the corresponding documentation <see cref="BreederPersistence.ChineWithdrawalPeriod"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> ChineWithdrawalPeriod
        {
            get
            {
                return GetValue(ChineWithdrawalPeriodProperty);
            }
            set
            {
                SetValue(ChineWithdrawalPeriodProperty, value);
            }
        }
        
        /// <summary>[Generated] Valeur de la dose à appliquer For the corresponding documentation <see cref="BreederPersistence.DoseLevel"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> DoseLevel
        {
            get
            {
                return GetValue(DoseLevelProperty);
            }
            set
            {
                SetValue(DoseLevelProperty, value);
            }
        }
        
        /// <summary>[Generated] Identifiant de l'unité de la dose For the corresponding documentation <see cref="BreederPersistence.HealthUnitId"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> HealthUnitId
        {
            get
            {
                return GetValue(HealthUnitIdProperty);
            }
            set
            {
                SetValue(HealthUnitIdProperty, value);
            }
        }
        
        /// <summary>[Generated] Identifiant du facteur de l'unité de la dose For the corresponding documentation <see cref="BreederPersistence.UnitFactorId"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> UnitFactorId
        {
            get
            {
                return GetValue(UnitFactorIdProperty);
            }
            set
            {
                SetValue(UnitFactorIdProperty, value);
            }
        }
        
        /// <summary>[Generated] Identifiant de la voie d'administration For the corresponding documentation <see cref="BreederPersistence.AdministrationRouteId"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string AdministrationRouteId
        {
            get
            {
                return GetValue(AdministrationRouteIdProperty);
            }
            set
            {
                SetValue(AdministrationRouteIdProperty, value);
            }
        }
        
        /// <summary>[Generated] Commentaire For the corresponding documentation <see cref="BreederPersistence.Comment"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Comment
        {
            get
            {
                return GetValue(CommentProperty);
            }
            set
            {
                SetValue(CommentProperty, value);
            }
        }
        
        /// <summary>[Generated] Type de soin For the corresponding documentation <see cref="BreederPersistence.TreatmentKind"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Health.TreatmentKind TreatmentKind
        {
            get
            {
                return GetValue(TreatmentKindProperty);
            }
            set
            {
                SetValue(TreatmentKindProperty, value);
            }
        }
        
        /// <summary>[Generated] Nature de soin For the corresponding documentation <see cref="BreederPersistence.TreatmentNature"/>.</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Health.TreatmentNature TreatmentNature
        {
            get
            {
                return GetValue(TreatmentNatureProperty);
            }
            set
            {
                SetValue(TreatmentNatureProperty, value);
            }
        }
        #endregion Properties
    }
}
