using System;
using System.Collections.Generic;
using System.Text;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Resources;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Health.Inputs
{
    /// <summary>
    /// Class representing a view of <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder"/> entity.
    /// </summary>
    public class HealthTreatmentBreederView : Lanlavik.Windows.Data.EntityViewBase<Porc.Core.Health.Inputs.HealthTreatmentBreeder>
    {
        #region Partial properties

		public string RegisterNoForSort => BreederRule.RegisterNoForSort(RegisterNo);
		
		public int? ParityForSort => Id.IsNullOrEmpty() ? null :
            SowRule.GetParityForSort(EntryParity, LastEventLastParityParity, HasCovering);

        public string LastEventLastParityKindDisplay => EntryDate.HasValue ? BreederRule.GetLastEventKindLabel(EntryDate.Value, LastEventLastParityDate,
            LastEventLastParityKind, LastEventLastParityNature, OutputDate, OutputNature) : null;

        public string LastEventLastParityParityDisplay => Sex == Porc.Core.Breeding.Sex.Female
            ? SowRule.GetParityLabel(EntryParity.GetValueOrDefault(0), LastEventLastParityParity, HasCovering.GetValueOrDefault(false))
            : ApplicationResources.Instance.GetString("Core.Breeding.Animal.Boar");

        public DateTime? LastEventLastParityDateDisplay => EntryDate.HasValue ? BreederRule.GetLastEventDate(EntryDate.Value, LastEventLastParityDate, OutputDate) : (DateTime?)null;
        #endregion

        /// <summary>
        /// Property representing <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder.Instance"/>
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView> HealthTreatmentBreederViewInstance = new EntityInstanceProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView>();

        /// <summary>
        /// Property representing the link to <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder.Id"/> property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView, Guid> IdProperty = new EntityValueProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView, Guid>("Id");

        /// <summary>
        /// The current value of the property
        /// <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder.Id"/>.
        /// </summary>
        /// <value>The information about the animal.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid Id
        {
            get => GetValue(IdProperty);
            set => SetValue(IdProperty, value);
        }
        /// <summary>
        /// Property representing the link to <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder.AdditionalNo"/> property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView, string> AdditionalNoProperty = new EntityValueProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView, string>("AdditionalNo");

        /// <summary>
        /// The current value of the property
        /// <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder.AdditionalNo"/>.
        /// </summary>
        /// <value>The information about the animal.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string AdditionalNo
        {
            get => GetValue(AdditionalNoProperty);
            set => SetValue(AdditionalNoProperty, value);
        }
        /// <summary>
        /// Property representing the link to <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder.RegisterNo"/> property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView, string> RegisterNoProperty = new EntityValueProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView, string>("RegisterNo");

        /// <summary>
        /// The current value of the property
        /// <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder.RegisterNo"/>.
        /// </summary>
        /// <value>The information about the animal.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string RegisterNo
        {
            get => GetValue(RegisterNoProperty);
            set => SetValue(RegisterNoProperty, value);
        }
        /// <summary>
        /// Property representing the link to <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder.EarTagNo"/> property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView, string> EarTagNoProperty = new EntityValueProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView, string>("EarTagNo");

        /// <summary>
        /// The current value of the property
        /// <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder.EarTagNo"/>.
        /// </summary>
        /// <value>The information about the animal.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string EarTagNo
        {
            get => GetValue(EarTagNoProperty);
            set => SetValue(EarTagNoProperty, value);
        }
        /// <summary>
        /// Property representing the link to <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder.Sex"/> property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView, Porc.Core.Breeding.Sex> SexProperty = new EntityValueProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView, Porc.Core.Breeding.Sex>("Sex");

        /// <summary>
        /// The current value of the property
        /// <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder.Sex"/>.
        /// </summary>
        /// <value>The sex of the animal. <c>0</c> for female, <c>1</c> for male.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Porc.Core.Breeding.Sex Sex
        {
            get => GetValue(SexProperty);
            set => SetValue(SexProperty, value);
        }
        /// <summary>
        /// Property representing the link to <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder.EntryDate"/> property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView, DateTime?> EntryDateProperty = new EntityValueProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView, DateTime?>("EntryDate");

        /// <summary>
        /// The current value of the property
        /// <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder.EntryDate"/>.
        /// </summary>
        /// <value>Data d'entrée - Cette date peut former le motif d'identification de l'animal.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? EntryDate
        {
            get => GetValue(EntryDateProperty);
            set => SetValue(EntryDateProperty, value);
        }

        /// <summary>
        /// Property representing the link to <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder.EntryParity"/> property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView, int?> EntryParityProperty = new EntityValueProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView, int?>("EntryParity");

        /// <summary>
        /// The current value of the property
        /// <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder.EntryParity"/>.
        /// </summary>
        /// <value>Parité à l'entrée.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? EntryParity
        {
            get => GetValue(EntryParityProperty);
            set => SetValue(EntryParityProperty, value);
        }

        /// <summary>
        /// Property representing the link to <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder.OutputDate"/> property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView, DateTime?> OutputDateProperty = new EntityValueProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView, DateTime?>("OutputDate");

        /// <summary>
        /// The current value of the property
        /// <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder.OutputDate"/>.
        /// </summary>
        /// <value>Data de sortie.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? OutputDate
        {
            get => GetValue(OutputDateProperty);
            set => SetValue(OutputDateProperty, value);
        }
        /// <summary>
        /// Property representing the link to <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder.BreederRangePresence"/> property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView, Porc.Core.Breeding.BreederRangePresence, BreederRangePresenceView> BreederRangePresenceProperty = new EntityReferenceProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView, Porc.Core.Breeding.BreederRangePresence, BreederRangePresenceView>("BreederRangePresence");

        /// <summary>
        /// The current value of the property
        /// <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder.BreederRangePresence"/>.
        /// </summary>
        /// <value>Animal.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BreederRangePresenceView BreederRangePresence => GetValue(BreederRangePresenceProperty);
        /// <summary>
        /// Property representing the link to <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder.OutputNature"/> property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView, Porc.Core.Breeding.BreedingEventNature?> OutputNatureProperty = new EntityValueProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView, Porc.Core.Breeding.BreedingEventNature?>("OutputNature");

        /// <summary>
        /// The current value of the property
        /// <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder.OutputNature"/>.
        /// </summary>
        /// <value>Nature de la sortie.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Porc.Core.Breeding.BreedingEventNature? OutputNature
        {
            get => GetValue(OutputNatureProperty);
            set => SetValue(OutputNatureProperty, value);
        }

        /// <summary>
        /// Property representing the link to <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder.HasCovering"/> property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView, bool?> HasCoveringProperty = new EntityValueProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView, bool?>("HasCovering");

        /// <summary>
        /// The current value of the property
        /// <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder.HasCovering"/>.
        /// </summary>
        /// <value>Vrai si la gestante a une saillie. (Cette information est remise à la valeur FAUX dès qu'il n'y a plus de lot de saillie en cours).</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? HasCovering
        {
            get => GetValue(HasCoveringProperty);
            set => SetValue(HasCoveringProperty, value);
        }

        /// <summary>
        /// Property representing the link to <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder.PregnancyDuration"/> property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView, int?> PregnancyDurationProperty = new EntityValueProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView, int?>("PregnancyDuration");

        /// <summary>
        /// The current value of the property
        /// <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder.PregnancyDuration"/>.
        /// </summary>
        /// <value>Durée de gestation (non obligatoire).</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? PregnancyDuration
        {
            get => GetValue(PregnancyDurationProperty);
            set => SetValue(PregnancyDurationProperty, value);
        }

        /// <summary>
        /// Property representing the link to <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder.LastEventLastParityKind"/> property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView, Porc.Core.Breeding.BreedingEventKind?> LastEventLastParityKindProperty = new EntityValueProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView, Porc.Core.Breeding.BreedingEventKind?>("LastEventLastParityKind");

        /// <summary>
        /// The current value of the property
        /// <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder.LastEventLastParityKind"/>.
        /// </summary>
        /// <value>Dernier évènement parité du dernier événement.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Porc.Core.Breeding.BreedingEventKind? LastEventLastParityKind
        {
            get => GetValue(LastEventLastParityKindProperty);
            set => SetValue(LastEventLastParityKindProperty, value);
        }

        /// <summary>
        /// Property representing the link to <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder.LastEventLastParityNature"/> property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView, Porc.Core.Breeding.BreedingEventNature?> LastEventLastParityNatureProperty = new EntityValueProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView, Porc.Core.Breeding.BreedingEventNature?>("LastEventLastParityNature");

        /// <summary>
        /// The current value of the property
        /// <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder.LastEventLastParityNature"/>.
        /// </summary>
        /// <value>Dernier évènement nature du dernier événement.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Porc.Core.Breeding.BreedingEventNature? LastEventLastParityNature
        {
            get => GetValue(LastEventLastParityNatureProperty);
            set => SetValue(LastEventLastParityNatureProperty, value);
        }

        /// <summary>
        /// Property representing the link to <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder.LastEventLastParityDate"/> property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView, DateTime?> LastEventLastParityDateProperty = new EntityValueProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView, DateTime?>("LastEventLastParityDate");

        /// <summary>
        /// The current value of the property
        /// <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder.LastEventLastParityDate"/>.
        /// </summary>
        /// <value>Date dernier évènement du dernier événement.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? LastEventLastParityDate
        {
            get => GetValue(LastEventLastParityDateProperty);
            set => SetValue(LastEventLastParityDateProperty, value);
        }

        /// <summary>
        /// Property representing the link to <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder.LastEventLastParityParity"/> property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView, int?> LastEventLastParityParityProperty = new EntityValueProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView, int?>("LastEventLastParityParity");

        /// <summary>
        /// The current value of the property
        /// <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder.LastEventLastParityParity"/>.
        /// </summary>
        /// <value>Dernier évènement numéro de parité..</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? LastEventLastParityParity
        {
            get => GetValue(LastEventLastParityParityProperty);
            set => SetValue(LastEventLastParityParityProperty, value);
        }

        /// <summary>
        /// Property representing the link to <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder.LastEventLastParityBatchId"/> property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView, Guid?> LastEventLastParityBatchIdProperty = new EntityValueProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView, Guid?>("LastEventLastParityBatchId");

        /// <summary>
        /// The current value of the property
        /// <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder.LastEventLastParityBatchId"/>.
        /// </summary>
        /// <value>Identifiant du lot de l'évènement.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? LastEventLastParityBatchId
        {
            get => GetValue(LastEventLastParityBatchIdProperty);
            set => SetValue(LastEventLastParityBatchIdProperty, value);
        }
        /// <summary>
        /// Property representing the link to <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder.LactationPeriods"/> property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView, Porc.Core.Breeding.LactationPeriod, LactationPeriodView> LactationPeriodsProperty = new EntityListProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView, Porc.Core.Breeding.LactationPeriod, LactationPeriodView>("LactationPeriods");

        /// <summary>
        /// The current value of the property
        /// <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder.LactationPeriods"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<LactationPeriodView> LactationPeriods => GetValue(LactationPeriodsProperty);
        /// <summary>
        /// Property representing the link to <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder.GiltStatus"/> property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView, Porc.Core.Breeding.GiltStatus?> GiltStatusProperty = new EntityValueProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView, Porc.Core.Breeding.GiltStatus?>("GiltStatus");

        /// <summary>
        /// The current value of the property
        /// <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder.GiltStatus"/>.
        /// </summary>
        /// <value>Etat de la Cochette.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Porc.Core.Breeding.GiltStatus? GiltStatus
        {
            get => GetValue(GiltStatusProperty);
            set => SetValue(GiltStatusProperty, value);
        }

        /// <summary>
        /// Property representing the link to <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder.LocalizationId"/> property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView, Guid?> LocalizationIdProperty = new EntityValueProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView, Guid?>("LocalizationId");

        /// <summary>
        /// The current value of the property
        /// <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder.LocalizationId"/>.
        /// </summary>
        /// <value>Identifiant de la localisation.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? LocalizationId
        {
            get => GetValue(LocalizationIdProperty);
            set => SetValue(LocalizationIdProperty, value);
        }

        /// <summary>
        /// Property representing the link to <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder.ToCull"/> property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView, bool?> ToCullProperty = new EntityValueProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView, bool?>("ToCull");

        /// <summary>
        /// The current value of the property
        /// <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder.ToCull"/>.
        /// </summary>
        /// <value>A réformer.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? ToCull
        {
            get => GetValue(ToCullProperty);
            set => SetValue(ToCullProperty, value);
        }

        /// <summary>
        /// Property representing the link to <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder.BreedId"/> property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView, Guid?> BreedIdProperty = new EntityValueProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView, Guid?>("BreedId");

        /// <summary>
        /// The current value of the property
        /// <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder.BreedId"/>.
        /// </summary>
        /// <value>Identifiant de la race pour les animaux génétiques.</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? BreedId
        {
            get => GetValue(BreedIdProperty);
            set => SetValue(BreedIdProperty, value);
        }

        /// <summary>
        /// Property representing the link to <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder.SpecificNo"/> property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView, string> SpecificNoProperty = new EntityValueProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView, string>("SpecificNo");

        /// <summary>
        /// The current value of the property
        /// <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder.SpecificNo"/>.
        /// </summary>
        /// <value>N° spécifique du donneur de semence (verrat). Anciennement nomencature en fonction des sexes</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string SpecificNo
        {
            get => GetValue(SpecificNoProperty);
            set => SetValue(SpecificNoProperty, value);
        }

        /// <summary>
        /// Property representing the link to <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder.Name"/> property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView, string> NameProperty = new EntityValueProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView, string>("Name");

        /// <summary>
        /// The current value of the property
        /// <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder.Name"/>.
        /// </summary>
        /// <value>Nom du donneur de semence (verrat).</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Name
        {
            get => GetValue(NameProperty);
            set => SetValue(NameProperty, value);
        }

        /// <summary>
        /// Property representing the link to <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder.SowsGroupIds"/> property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView, Guid> SowsGroupIdsProperty = new EntityListPrimitiveProperty<Porc.Core.Health.Inputs.HealthTreatmentBreeder, HealthTreatmentBreederView, Guid>("SowsGroupIds");

        /// <summary>
        /// The current value of the property
        /// <see cref="Porc.Core.Health.Inputs.HealthTreatmentBreeder.SowsGroupIds"/>.
        /// </summary>
        /// <value>groupe(s) des truies concernée(s).</value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> SowsGroupIds
        {
            get => GetValue(SowsGroupIdsProperty);
            set => SetValue(SowsGroupIdsProperty, value);
        }

    }
}
