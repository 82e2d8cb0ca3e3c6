using System;
using System.CodeDom.Compiler;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Boars
{
    /// <summary>
    /// BoarLookupView
    /// </summary>
    public class BoarLookupView : EntityViewBase<BoarLookup>
    {
        /// <summary>
        /// Obtient le libellé du statut (sainesaillie, bonpied, stationdesaturation)
        /// </summary>
        public string BoarKindLabel
        {
            get
            {
                var kind = BoarKind.SainSaillie;

                if (this.IsBoarAI == true && !EntryDate.HasValue)
                {
                    kind = BoarKind.BonPied;
                }
                else if (this.IsBoarAI != true && EntryDate.HasValue)
                {
                    kind = BoarKind.StationDeSaturation;
                }
                else if (this.IsBoarAI == true && EntryDate.HasValue && InProductionAt.HasValue && InProductionAt.Value.IsGreaterThanOrEqualTo(EntryDate.Value) && InProductionAt.Value.IsLessThanOrEqualTo(OutputDate ?? DateTime.MaxValue))
                {
                    kind = BoarKind.StationDeSaturation;
                }
                else if (this.IsBoarAI == true)
                {
                    kind = BoarKind.BonPied;
                }

                return kind.GetResourceString();
            }
        }

        /// <summary>
        /// Date de mise en production du verrat
        /// </summary>
        public DateTime? InProductionAt { get; set; }

        /// <summary>
        /// Obtient le numéro d'inventaire au format attendu pour le tri
        /// </summary>
        public string RegisterNoForSort
        {
            get
            {
                return Id.IsNullOrEmpty() ? null : BreederRule.RegisterNoForSort(this.RegisterNo);
            }
        }

        /// <summary>
        /// Défini une instance du type <see cref="BoarLookup"/>
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<BoarLookup, BoarLookupView> BoarLookupViewInstance = new EntityInstanceProperty<BoarLookup, BoarLookupView>();

        /// <summary>
        /// Identifiant technique du verrat
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BoarLookup, BoarLookupView, Guid> IdProperty = new EntityValueProperty<BoarLookup, BoarLookupView, Guid>("Id");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid Id
        {
            get { return GetValue<Guid>(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        /// <summary>
        /// Numéro dans les applications de RL1 (NUVERRAT)
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BoarLookup, BoarLookupView, string> AdditionalNoProperty = new EntityValueProperty<BoarLookup, BoarLookupView, string>("AdditionalNo");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string AdditionalNo
        {
            get { return GetValue<string>(AdditionalNoProperty); }
            set { SetValue(AdditionalNoProperty, value); }
        }

        /// <summary>
        /// Identifiant de l'élément (OET_NUM_SPECIFIQUE)
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BoarLookup, BoarLookupView, string> SpecificNoProperty = new EntityValueProperty<BoarLookup, BoarLookupView, string>("SpecificNo");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string SpecificNo
        {
            get { return GetValue<string>(SpecificNoProperty); }
            set { SetValue(SpecificNoProperty, value); }
        }

        /// <summary>
        /// Numéro d'immatriculation d'un animal généalogique.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BoarLookup, BoarLookupView, string> RegisterNoProperty = new EntityValueProperty<BoarLookup, BoarLookupView, string>("RegisterNo");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string RegisterNo
        {
            get { return GetValue<string>(RegisterNoProperty); }
            set { SetValue(RegisterNoProperty, value); }
        }

        /// <summary>
        /// Nom du verrat
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BoarLookup, BoarLookupView, string> NameProperty = new EntityValueProperty<BoarLookup, BoarLookupView, string>("Name");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Name
        {
            get { return GetValue<string>(NameProperty); }
            set { SetValue(NameProperty, value); }
        }

        /// <summary>
        /// Identifiant de la race du verrat
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BoarLookup, BoarLookupView, Guid?> BreedIdProperty = new EntityValueProperty<BoarLookup, BoarLookupView, Guid?>("BreedId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? BreedId
        {
            get { return GetValue<Guid?>(BreedIdProperty); }
            set { SetValue(BreedIdProperty, value); }
        }

        /// <summary>
        /// Date de naissance
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BoarLookup, BoarLookupView, DateTime?> BirthDateProperty = new EntityValueProperty<BoarLookup, BoarLookupView, DateTime?>("BirthDate");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? BirthDate
        {
            get { return GetValue<DateTime?>(BirthDateProperty); }
            set { SetValue(BirthDateProperty, value); }
        }

        /// <summary>
        /// Date d'entrée du verrat sur le centre de stockage
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BoarLookup, BoarLookupView, DateTime?> EntryDateProperty = new EntityValueProperty<BoarLookup, BoarLookupView, DateTime?>("EntryDate");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? EntryDate
        {
            get { return GetValue<DateTime?>(EntryDateProperty); }
            set { SetValue(EntryDateProperty, value); }
        }

        /// <summary>
        /// Date de sortie du verrat du centre de stockage
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BoarLookup, BoarLookupView, DateTime?> OutputDateProperty = new EntityValueProperty<BoarLookup, BoarLookupView, DateTime?>("OutputDate");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? OutputDate
        {
            get { return GetValue<DateTime?>(OutputDateProperty); }
            set { SetValue(OutputDateProperty, value); }
        }

        /// <summary>
        /// Date de début de période de production du verrat
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BoarLookup, BoarLookupView, DateTime?> StartProductionDateProperty = new EntityValueProperty<BoarLookup, BoarLookupView, DateTime?>("StartProductionDate");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? StartProductionDate
        {
            get { return GetValue<DateTime?>(StartProductionDateProperty); }
            set { SetValue(StartProductionDateProperty, value); }
        }

        /// <summary>
        /// Date de fin de période de production du verrat
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BoarLookup, BoarLookupView, DateTime?> EndProductionDateProperty = new EntityValueProperty<BoarLookup, BoarLookupView, DateTime?>("EndProductionDate");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? EndProductionDate
        {
            get { return GetValue<DateTime?>(EndProductionDateProperty); }
            set { SetValue(EndProductionDateProperty, value); }
        }

        /// <summary>
        /// Vrai pour un verrat d'insémination artificielle
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BoarLookup, BoarLookupView, bool?> IsBoarAIProperty = new EntityValueProperty<BoarLookup, BoarLookupView, bool?>("IsBoarAI");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsBoarAI
        {
            get { return GetValue<bool?>(IsBoarAIProperty); }
            set { SetValue(IsBoarAIProperty, value); }
        }

        /// <summary>
        /// Vrai pour un verrat en production
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BoarLookup, BoarLookupView, bool?> IsUseProperty = new EntityValueProperty<BoarLookup, BoarLookupView, bool?>("IsUse");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsUse
        {
            get { return GetValue<bool?>(IsUseProperty); }
            set { SetValue(IsUseProperty, value); }
        }

        /// <summary>
        /// Identifiant du tiers centre testé
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BoarLookup, BoarLookupView, Guid?> CenterAIThirdIdProperty = new EntityValueProperty<BoarLookup, BoarLookupView, Guid?>("CenterAIThirdId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? CenterAIThirdId
        {
            get { return GetValue<Guid?>(CenterAIThirdIdProperty); }
            set { SetValue(CenterAIThirdIdProperty, value); }
        }

        /// <summary>
        /// Identifiant de la ferme où se trouve le verrat
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BoarLookup, BoarLookupView, Guid?> FarmAIIdProperty = new EntityValueProperty<BoarLookup, BoarLookupView, Guid?>("FarmAIId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? FarmAIId
        {
            get { return GetValue<Guid?>(FarmAIIdProperty); }
            set { SetValue(FarmAIIdProperty, value); }
        }
    }
}
