using System;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common;
using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Breeding.Results.BatchResults.ResultBatchResult
{
    public partial class SowBatchCriterionView
    {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<SowBatchCriterion, SowBatchCriterionView> SowBatchCriterionViewInstance = new EntityInstanceProperty<SowBatchCriterion, SowBatchCriterionView>();
        public static readonly ViewValueProperty<SowBatchCriterionView, Guid> BoarId1Property = new ViewValueProperty<SowBatchCriterionView, Guid>("BoarId1");
        public static readonly ViewValueProperty<SowBatchCriterionView, Guid> BoarId2Property = new ViewValueProperty<SowBatchCriterionView, Guid>("BoarId2");
        public static readonly ViewValueProperty<SowBatchCriterionView, Guid> BoarId3Property = new ViewValueProperty<SowBatchCriterionView, Guid>("BoarId3");
        public static readonly ViewValueProperty<SowBatchCriterionView, Guid> BoarId4Property = new ViewValueProperty<SowBatchCriterionView, Guid>("BoarId4");

        /// <summary>
        /// Identifiant de la truie.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Guid> SowIdProperty = new EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Guid>("SowId");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Guid>> BatchIdProperty = new EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Guid>>("BatchId");
        /// <summary>
        /// Date de début de la période de sélection du lot (sortie).
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.DateTime>> StartDateProperty = new EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.DateTime>>("StartDate");
        /// <summary>
        /// Date de fin de la période de sélection du lot (sortie).
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.DateTime>> EndDateProperty = new EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.DateTime>>("EndDate");
        /// <summary>
        /// Numéro  officiel de la truie.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, string> RegisterNoProperty = new EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, string>("RegisterNo");
        /// <summary>
        /// Numéro complémentaire de la truie.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, string> AdditionalNoProperty = new EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, string>("AdditionalNo");
        /// <summary>
        /// Identifiant de la race de la truie.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Guid>> BreedIdProperty = new EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Guid>>("BreedId");
        /// <summary>
        /// Identifiant de la saillie de la truie.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Guid>> CoveringIdProperty = new EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Guid>>("CoveringId");
        /// <summary>
        /// Date de saillie de la truie.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.DateTime>> CoveringDateProperty = new EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.DateTime>>("CoveringDate");
        /// <summary>
        /// Nombre de portée de la truie.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Int32>> ParityProperty = new EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Int32>>("Parity");
        /// <summary>
        /// Type de sortie du lot sélectionné
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventKind>> BatchExitKindProperty = new EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventKind>>("BatchExitKind");
        /// <summary>
        /// Nature d'une sortie
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>> BatchExitNatureProperty = new EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>>("BatchExitNature");
        /// <summary>
        /// Date de sortie du lot sélectionné
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.DateTime>> BatchExitDateProperty = new EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.DateTime>>("BatchExitDate");
        /// <summary>
        /// Stade physiologique consolidée du lot
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<Lanlavik.Porc.Core.Breeding.PregnancyState>> BatchExitPregnancyProperty = new EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<Lanlavik.Porc.Core.Breeding.PregnancyState>>("BatchExitPregnancy");
        /// <summary>
        /// Moment de la saillie précédente ayant fécondé. (Matin, Après-midi, Inconnu)
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<Lanlavik.Porc.Core.Common.DayMoment>> CoveringMomentProperty = new EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<Lanlavik.Porc.Core.Common.DayMoment>>("CoveringMoment");
        /// <summary>
        /// Ordre de la saillie précédente ayant fécondé. (1er, 2ème, 3ème, 4ème, Inconnu)
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Int32>> CoveringOrderProperty = new EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Int32>>("CoveringOrder");
        /// <summary>
        /// Identifiant de type de la saillie précédente ayant fécondé. (Monte naturelle, Insémination : 1 seul sperme, Insémination : 2 spermes, Insémination : plus de 2 spermes)
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Guid>> CoveringTypeIdProperty = new EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Guid>>("CoveringTypeId");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityListPrimitiveProperty<SowBatchCriterion, SowBatchCriterionView, System.Guid> BoarIdsProperty = new EntityListPrimitiveProperty<SowBatchCriterion, SowBatchCriterionView, System.Guid>("BoarIds");
        /// <summary>
        /// Indique si la saillie est valide et est par conséquent à l'origine de la portée. (Oui, Non)
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Boolean>> IsFertilizedCoveringProperty = new EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Boolean>>("IsFertilizedCovering");
        /// <summary>
        /// Date de sevrage de la portée précédant celle sélectionnée.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.DateTime>> PreviousWeaningDateProperty = new EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.DateTime>>("PreviousWeaningDate");
        /// <summary>
        /// Date de mise bas de la portée de la truie.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.DateTime>> FarrowingDateProperty = new EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.DateTime>>("FarrowingDate");
        /// <summary>
        /// Nombre de nés vivants lors de la mise bas de la truie.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Int32>> LivebornNumberProperty = new EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Int32>>("LivebornNumber");
        /// <summary>
        /// Nombre de nés vivants mâles lors de la mise bas de la truie.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Int32>> MaleLivebornNumberProperty = new EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Int32>>("MaleLivebornNumber");
        /// <summary>
        /// Poids en kg de tous les nés vivants.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Decimal>> LivebornTotalWeightProperty = new EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Decimal>>("LivebornTotalWeight");
        /// <summary>
        /// Poids en kg moyen des nés vivants.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Decimal>> LivebornAverageWeightProperty = new EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Decimal>>("LivebornAverageWeight");
        /// <summary>
        /// Nombre de nés total conservé lors de la mise bas de la truie.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Int32>> KeptNumberProperty = new EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Int32>>("KeptNumber");
        /// <summary>
        /// Nombre de nés total morts lors de la mise bas de la truie.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Int32>> StillbornNumberProperty = new EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Int32>>("StillbornNumber");
        /// <summary>
        /// Nombre de nés momifiés lors de la mise bas de la truie.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Int32>> MummifiedNumberProperty = new EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Int32>>("MummifiedNumber");
        /// <summary>
        /// Nombre de morts de la portée de la truie.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Int32>> DeadNumberProperty = new EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Int32>>("DeadNumber");
        /// <summary>
        /// Nombre de nés vivants adoptés lors de la mise bas de la truie.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Int32>> AdoptedNumberProperty = new EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Int32>>("AdoptedNumber");
        /// <summary>
        /// Nombre de nés vivants retirés lors de la mise bas de la truie.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Int32>> RemovedNumberProperty = new EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Int32>>("RemovedNumber");
        /// <summary>
        /// Date de sevrage de la portée
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.DateTime>> WeaningDateProperty = new EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.DateTime>>("WeaningDate");
        /// <summary>
        /// Nature de la sortie du lot (Cataloguée)
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>> WeaningNatureProperty = new EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>>("WeaningNature");
        /// <summary>
        /// Nombre de porcelets sevrés de la portée
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Int32>> WeanedByNumberProperty = new EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Int32>>("WeanedByNumber");
        /// <summary>
        /// Poids en kg moyen des porcelets après sevrage à l'âge standardisé.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Decimal>> WeanedAverageWeightProperty = new EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Decimal>>("WeanedAverageWeight");
        /// <summary>
        /// Poids en kg total des porcelets après sevrage à l'âge standardisé.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Decimal>> WeanedTotalWeightProperty = new EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Decimal>>("WeanedTotalWeight");
        /// <summary>
        /// Age en jours moyen après sevrage à l'âge standardisé.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Decimal>> WeanedAverageAgeProperty = new EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Decimal>>("WeanedAverageAge");
        /// <summary>
        /// Intervalle entre sevrage et 1er saillie de la portée de la truie.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Int32>> BatchExitCoveringIntervalProperty = new EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Int32>>("BatchExitCoveringInterval");
        /// <summary>
        /// Durée de gestation en jours de la portée de la truie.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Int32>> PregnancyDurationProperty = new EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Int32>>("PregnancyDuration");
        /// <summary>
        /// Nombre de nés vivants femelle lors de la mise bas de la truie.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Int32>> FemaleLivebornNumberProperty = new EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Int32>>("FemaleLivebornNumber");
        /// <summary>
        /// Nombre total de naissances par mise-bas (NV+MM+MOM)
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Int32>> TotalBornNumberProperty = new EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Int32>>("TotalBornNumber");
        /// <summary>
        /// Différence du nombre d'adoptés et de retirés
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Int32>> AdoptedRemovedBalanceProperty = new EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Int32>>("AdoptedRemovedBalance");
        /// <summary>
        /// Intervalle en jours entre sevrage et 1er saillie fécondante.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Decimal>> IntervalWeaningFertilizingCoveringProperty = new EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<System.Decimal>>("IntervalWeaningFertilizingCovering");
        /// <summary>
        /// Code de la cage tournante qui a élevée ou élève encore le lot (peut être NULL)
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, string> NursingRobotCodeProperty = new EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, string>("NursingRobotCode");
        /// <summary>
        /// Nom de la cage tournante qui a élevée ou élève encore le lot (peut être NULL)
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, string> NursingRobotNameProperty = new EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, string>("NursingRobotName");
        /// <summary>
        /// Sexe associé au lot
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public readonly static EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<Lanlavik.Porc.Core.Breeding.Sex>> SexProperty = new EntityValueProperty<SowBatchCriterion, SowBatchCriterionView, System.Nullable<Lanlavik.Porc.Core.Breeding.Sex>>("Sex");

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid SowId
        {
            get { return base.GetValue(SowIdProperty); }
            set { base.SetValue(SowIdProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> BatchId
        {
            get { return base.GetValue(BatchIdProperty); }
            set { base.SetValue(BatchIdProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> StartDate
        {
            get { return base.GetValue(StartDateProperty); }
            set { base.SetValue(StartDateProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> EndDate
        {
            get { return base.GetValue(EndDateProperty); }
            set { base.SetValue(EndDateProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string RegisterNo
        {
            get { return base.GetValue(RegisterNoProperty); }
            set { base.SetValue(RegisterNoProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string AdditionalNo
        {
            get { return base.GetValue(AdditionalNoProperty); }
            set { base.SetValue(AdditionalNoProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> BreedId
        {
            get { return base.GetValue(BreedIdProperty); }
            set { base.SetValue(BreedIdProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> CoveringId
        {
            get { return base.GetValue(CoveringIdProperty); }
            set { base.SetValue(CoveringIdProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> CoveringDate
        {
            get { return base.GetValue(CoveringDateProperty); }
            set { base.SetValue(CoveringDateProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Int32> Parity
        {
            get { return base.GetValue(ParityProperty); }
            set { base.SetValue(ParityProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventKind> BatchExitKind
        {
            get { return base.GetValue(BatchExitKindProperty); }
            set { base.SetValue(BatchExitKindProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature> BatchExitNature
        {
            get { return base.GetValue(BatchExitNatureProperty); }
            set { base.SetValue(BatchExitNatureProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> BatchExitDate
        {
            get { return base.GetValue(BatchExitDateProperty); }
            set { base.SetValue(BatchExitDateProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<Lanlavik.Porc.Core.Breeding.PregnancyState> BatchExitPregnancy
        {
            get { return base.GetValue(BatchExitPregnancyProperty); }
            set { base.SetValue(BatchExitPregnancyProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<Lanlavik.Porc.Core.Common.DayMoment> CoveringMoment
        {
            get { return base.GetValue(CoveringMomentProperty); }
            set { base.SetValue(CoveringMomentProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Int32> CoveringOrder
        {
            get { return base.GetValue(CoveringOrderProperty); }
            set { base.SetValue(CoveringOrderProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> CoveringTypeId
        {
            get { return base.GetValue(CoveringTypeIdProperty); }
            set { base.SetValue(CoveringTypeIdProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<System.Guid> BoarIds
        {
            get { return base.GetValue(BoarIdsProperty); }
            set { base.SetValue(BoarIdsProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Boolean> IsFertilizedCovering
        {
            get { return base.GetValue(IsFertilizedCoveringProperty); }
            set { base.SetValue(IsFertilizedCoveringProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> PreviousWeaningDate
        {
            get { return base.GetValue(PreviousWeaningDateProperty); }
            set { base.SetValue(PreviousWeaningDateProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> FarrowingDate
        {
            get { return base.GetValue(FarrowingDateProperty); }
            set { base.SetValue(FarrowingDateProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Int32> LivebornNumber
        {
            get { return base.GetValue(LivebornNumberProperty); }
            set { base.SetValue(LivebornNumberProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Int32> MaleLivebornNumber
        {
            get { return base.GetValue(MaleLivebornNumberProperty); }
            set { base.SetValue(MaleLivebornNumberProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Decimal> LivebornTotalWeight
        {
            get { return base.GetValue(LivebornTotalWeightProperty); }
            set { base.SetValue(LivebornTotalWeightProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Decimal> LivebornAverageWeight
        {
            get { return base.GetValue(LivebornAverageWeightProperty); }
            set { base.SetValue(LivebornAverageWeightProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Int32> KeptNumber
        {
            get { return base.GetValue(KeptNumberProperty); }
            set { base.SetValue(KeptNumberProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Int32> StillbornNumber
        {
            get { return base.GetValue(StillbornNumberProperty); }
            set { base.SetValue(StillbornNumberProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Int32> MummifiedNumber
        {
            get { return base.GetValue(MummifiedNumberProperty); }
            set { base.SetValue(MummifiedNumberProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Int32> DeadNumber
        {
            get { return base.GetValue(DeadNumberProperty); }
            set { base.SetValue(DeadNumberProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Int32> AdoptedNumber
        {
            get { return base.GetValue(AdoptedNumberProperty); }
            set { base.SetValue(AdoptedNumberProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Int32> RemovedNumber
        {
            get { return base.GetValue(RemovedNumberProperty); }
            set { base.SetValue(RemovedNumberProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> WeaningDate
        {
            get { return base.GetValue(WeaningDateProperty); }
            set { base.SetValue(WeaningDateProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature> WeaningNature
        {
            get { return base.GetValue(WeaningNatureProperty); }
            set { base.SetValue(WeaningNatureProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Int32> WeanedByNumber
        {
            get { return base.GetValue(WeanedByNumberProperty); }
            set { base.SetValue(WeanedByNumberProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Decimal> WeanedAverageWeight
        {
            get { return base.GetValue(WeanedAverageWeightProperty); }
            set { base.SetValue(WeanedAverageWeightProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Decimal> WeanedTotalWeight
        {
            get { return base.GetValue(WeanedTotalWeightProperty); }
            set { base.SetValue(WeanedTotalWeightProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Decimal> WeanedAverageAge
        {
            get { return base.GetValue(WeanedAverageAgeProperty); }
            set { base.SetValue(WeanedAverageAgeProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Int32> BatchExitCoveringInterval
        {
            get { return base.GetValue(BatchExitCoveringIntervalProperty); }
            set { base.SetValue(BatchExitCoveringIntervalProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Int32> PregnancyDuration
        {
            get { return base.GetValue(PregnancyDurationProperty); }
            set { base.SetValue(PregnancyDurationProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Int32> FemaleLivebornNumber
        {
            get { return base.GetValue(FemaleLivebornNumberProperty); }
            set { base.SetValue(FemaleLivebornNumberProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Int32> TotalBornNumber
        {
            get { return base.GetValue(TotalBornNumberProperty); }
            set { base.SetValue(TotalBornNumberProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Int32> AdoptedRemovedBalance
        {
            get { return base.GetValue(AdoptedRemovedBalanceProperty); }
            set { base.SetValue(AdoptedRemovedBalanceProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Decimal> IntervalWeaningFertilizingCovering
        {
            get { return base.GetValue(IntervalWeaningFertilizingCoveringProperty); }
            set { base.SetValue(IntervalWeaningFertilizingCoveringProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string NursingRobotCode
        {
            get { return base.GetValue(NursingRobotCodeProperty); }
            set { base.SetValue(NursingRobotCodeProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string NursingRobotName
        {
            get { return base.GetValue(NursingRobotNameProperty); }
            set { base.SetValue(NursingRobotNameProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<Lanlavik.Porc.Core.Breeding.Sex> Sex
        {
            get { return base.GetValue(SexProperty); }
            set { base.SetValue(SexProperty, value); }
        }
    }
}
