using System;
namespace Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaning
{
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;

    public class FarrowingWeaningSowView : EntityViewBase<FarrowingWeaningSow>
    {
        public string LastEventKindDisplay
        {
            get
            {
                var lastEventLastParity = Breeding.Inputs.Farrowings.BreedingFarrowingRule.GetLastEventLastParity(Entity.Events);
                var presence = BreederRule.GetPresence(Module.InstanceFor<Company.Navigations.NavigationDataProvider>(Company.Navigations.NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value, Entity.Presences);
                if (lastEventLastParity != null)
                {
                    return BreederRule.GetLastEventKindLabel(presence.EntryDate, lastEventLastParity.EventDate, lastEventLastParity.Kind, lastEventLastParity.Nature, presence.OutputDate, null);
                }
                return BreederRule.GetLastEventKindLabel(presence.EntryDate, null, null, null, presence.OutputDate, null);
            }
        }

        public string LastEventParityDisplay
        {
            get
            {
                var lastEventLastParity = Breeding.Inputs.Farrowings.BreedingFarrowingRule.GetLastEventLastParity(Entity.Events);
                var presence = BreederRule.GetPresence(Module.InstanceFor<Company.Navigations.NavigationDataProvider>(Company.Navigations.NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value, Entity.Presences);
                var entryParity = (lastEventLastParity != null ? lastEventLastParity.Parity : presence.EntryParity) > 1 || Entity.Events.Exists(item => item.Kind == BreedingEventKind.ParityChange);
                var parity = presence.EntryParity;
                var lastEventParity =  lastEventLastParity!=null ? lastEventLastParity.Parity : null; 

                return SowRule.GetParityLabel(parity, lastEventParity, entryParity);
            }
        }

        public DateTime? LastEventDateDisplay
        {
            get
            {
                var lastEventLastParity = Breeding.Inputs.Farrowings.BreedingFarrowingRule.GetLastEventLastParity(Entity.Events);
                var presence = BreederRule.GetPresence(Module.InstanceFor<Company.Navigations.NavigationDataProvider>(Company.Navigations.NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value, Entity.Presences);
                return BreederRule.GetLastEventDate(presence.EntryDate, lastEventLastParity!=null ? lastEventLastParity.EventDate : null, presence.OutputDate);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<FarrowingWeaningSow, FarrowingWeaningSowView> FarrowingWeaningSowViewInstance = new EntityInstanceProperty<FarrowingWeaningSow, FarrowingWeaningSowView>();
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FarrowingWeaningSow, FarrowingWeaningSowView, System.Guid> IdProperty = new EntityValueProperty<FarrowingWeaningSow, FarrowingWeaningSowView, System.Guid>("Id");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FarrowingWeaningSow, FarrowingWeaningSowView, string> RegisterNoProperty = new EntityValueProperty<FarrowingWeaningSow, FarrowingWeaningSowView, string>("RegisterNo");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FarrowingWeaningSow, FarrowingWeaningSowView, System.Nullable<System.DateTime>> BirthDateProperty = new EntityValueProperty<FarrowingWeaningSow, FarrowingWeaningSowView, System.Nullable<System.DateTime>>("BirthDate");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FarrowingWeaningSow, FarrowingWeaningSowView, System.Guid> SowsGroupIdsProperty = new EntityListPrimitiveProperty<FarrowingWeaningSow, FarrowingWeaningSowView, System.Guid>("SowsGroupIds");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FarrowingWeaningSow, FarrowingWeaningSowView, System.Nullable<bool>> ToCullProperty = new EntityValueProperty<FarrowingWeaningSow, FarrowingWeaningSowView, System.Nullable<bool>>("ToCull");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<FarrowingWeaningSow, FarrowingWeaningSowView, Lanlavik.Porc.Core.Breeding.BreedingEvent, BreedingEventView> EventsProperty = new EntityListProperty<FarrowingWeaningSow, FarrowingWeaningSowView, Lanlavik.Porc.Core.Breeding.BreedingEvent, BreedingEventView>("Events");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<FarrowingWeaningSow, FarrowingWeaningSowView, Lanlavik.Porc.Core.Breeding.BreederRangePresence, BreederRangePresenceView> PresencesProperty = new EntityListProperty<FarrowingWeaningSow, FarrowingWeaningSowView, Lanlavik.Porc.Core.Breeding.BreederRangePresence, BreederRangePresenceView>("Presences");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FarrowingWeaningSow, FarrowingWeaningSowView, System.Nullable<System.Guid>> LocalizationIdProperty = new EntityValueProperty<FarrowingWeaningSow, FarrowingWeaningSowView, System.Nullable<System.Guid>>("LocalizationId");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid Id
        {
            get
            {
                return this.GetValue<System.Guid>(IdProperty);
            }
            set
            {
                this.SetValue<System.Guid>(IdProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string RegisterNo
        {
            get
            {
                return this.GetValue<string>(RegisterNoProperty);
            }
            set
            {
                this.SetValue<string>(RegisterNoProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> BirthDate
        {
            get
            {
                return this.GetValue<System.Nullable<System.DateTime>>(BirthDateProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.DateTime>>(BirthDateProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<System.Guid> SowsGroupIds
        {
            get
            {
                return this.GetValue<System.Collections.Generic.IList<System.Guid>>(SowsGroupIdsProperty);
            }
            set
            {
                this.SetValue<System.Collections.Generic.IList<System.Guid>>(SowsGroupIdsProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> ToCull
        {
            get
            {
                return this.GetValue<System.Nullable<bool>>(ToCullProperty);
            }
            set
            {
                this.SetValue<System.Nullable<bool>>(ToCullProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<BreedingEventView> Events
        {
            get
            {
                return this.GetValue<ListView<BreedingEventView>>(EventsProperty);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<BreederRangePresenceView> Presences
        {
            get
            {
                return this.GetValue<ListView<BreederRangePresenceView>>(PresencesProperty);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> LocalizationId
        {
            get
            {
                return this.GetValue<System.Nullable<System.Guid>>(LocalizationIdProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.Guid>>(LocalizationIdProperty, value);
            }
        }
    }
}
