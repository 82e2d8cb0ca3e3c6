namespace Lanlavik.Porc.Core.Breeding.SowsGroups.InputSowsGroup
{
    #region Using Directives

    using System;
    using System.CodeDom.Compiler;
    using Lanlavik;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Data.PropertyDescription;
    using Lanlavik.Reflection;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.Windows.Data.PropertyDescription;
    #endregion Using Directives

    /// <summary>
    /// Cette classe représente l'élément de vue associé à l'entité <see cref="SowsGroupSow"/>
    /// </summary>
    public class SowsGroupSowView : EntityViewBase<SowsGroupSow>
    {

        /// <summary>
        /// Expose la propriété d'instance de l'entité décrite pas cet élément de vue
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<SowsGroupSow, SowsGroupSowView> SowsGroupSowViewInstance = new EntityInstanceProperty<SowsGroupSow, SowsGroupSowView>();

        /// <summary>
        /// Référence la description de la propriété Id
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowsGroupSow, SowsGroupSowView, Nullable<System.Guid>> IdProperty = new EntityValueProperty<SowsGroupSow, SowsGroupSowView, Nullable<System.Guid>>("Id");

        /// <summary>
        /// Identifiant de l'élément.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<System.Guid> Id
        {
            get { return GetValue<Nullable<System.Guid>>(IdProperty); }
            set { SetValue<Nullable<System.Guid>>(IdProperty, value); }
        }

        /// <summary>
        /// PROPRIETE - Lecture seule
        /// GET : Retourne le Breeder associé au SowsGroupSow
        /// </summary>
        private SowsGroupBreeder _breeder { get; set; }

        [DependOn("Id")]
        public SowsGroupBreeder Breeder
        {
            get
            {
                if (!Id.IsNullOrEmpty())
                {
                    if (_breeder == null || !_breeder.Id.IsEqual(Id))
                    {
                        _breeder = Module.InstanceFor<SowsGroupBreederDataProvider>(SowsGroupBreederDataProvider.Description).LoadBreeder(Id.Value);
                    }

                    return _breeder;
                }

                return null;
            }
        }

        /// <summary>
        /// Label indiquant le dernier évènement réalisé sur l'animal.
        /// </summary>
        [DependOn("Id")]
        public string LastEventKindDisplay
        {
            get { return Breeder == null ? string.Empty : BreederRule.GetLastEventKindLabel(Breeder.EntryDate, Breeder.LastEventDate, Breeder.LastEventKind, Breeder.LastEventNature, Breeder.OutputDate, Breeder.OutputNature); }
        }

        /// <summary>
        /// Label indiquant la parité à l'entrée ou du dernier évènement réalisé sur l'animal.
        /// </summary>
        [DependOn("Id")]
        public string LastEventParityDisplay
        {
            get { return Breeder == null ? string.Empty : SowRule.GetParityLabel(Breeder.EntryParity, Breeder.LastEventParity, Breeder.HasCovering); }
        }

        /// <summary>
        /// Label indiquand la date du dernier évènement de l'animal.
        /// </summary>
        [DependOn("Id")]
        public DateTime? LastEventDateDisplay
        {
            get
            {
                return Breeder == null ? (DateTime?)null : BreederRule.GetLastEventDate(Breeder.EntryDate, Breeder.LastEventDate, Breeder.OutputDate);
            }
        }

        public string RegisterNoForSort
        {
            get
            {
                return Id.IsNullOrEmpty() || Breeder == null ? null : BreederRule.RegisterNoForSort(Breeder.RegisterNo);
            }
        }

        public int? ParityForSort
        {
            get
            {
                return Id.IsNullOrEmpty() || Breeder == null ? (int?)null : SowRule.GetParityForSort(Breeder.EntryParity, Breeder.LastEventParity, true);
            }
        }

    }
}
