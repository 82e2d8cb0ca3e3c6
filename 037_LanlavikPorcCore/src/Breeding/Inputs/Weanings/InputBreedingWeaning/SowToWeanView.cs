using System;
using System.CodeDom.Compiler;
using Lanlavik;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows;
using Lanlavik.Porc.Core.Breeding;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Weanings.InputBreedingWeaning
{
    /// <summary>
    /// Represents a view over entity <see cref="Lanlavik.Porc.Core.Breeding.Inputs.Weanings.InputBreedingWeaning.SowToWean"/>.
    /// </summary>
    public class SowToWeanView : EntityViewBase<SowToWean>
    {
        /// <summary>
        /// Describes the entity instance property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<SowToWean, SowToWeanView> SowToWeanViewInstance = new EntityInstanceProperty<SowToWean, SowToWeanView>();
        
        /// <summary>
        /// Describes the Id property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowToWean, SowToWeanView, System.Guid> IdProperty = new EntityValueProperty<SowToWean, SowToWeanView, System.Guid>("Id");
        
        /// <summary>
        /// Describes the RegisterNo property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowToWean, SowToWeanView, System.String> RegisterNoProperty = new EntityValueProperty<SowToWean, SowToWeanView, System.String>("RegisterNo");
        
        /// <summary>
        /// Describes the AdditionalNo property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowToWean, SowToWeanView, System.String> AdditionalNoProperty = new EntityValueProperty<SowToWean, SowToWeanView, System.String>("AdditionalNo");
        
        /// <summary>
        /// Describes the EarTagNo property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowToWean, SowToWeanView, System.String> EarTagNoProperty = new EntityValueProperty<SowToWean, SowToWeanView, System.String>("EarTagNo");
        
        /// <summary>
        /// Gets or sets the dispalyed property 'LastEventKindDisplay' of the underyling entity as a string.
        /// </summary>
        public System.String LastEventKindDisplay
        {
            get
            {
                if (!EntryDate.HasValue)
                    return null;
                return BreederRule.GetLastEventKindLabel(EntryDate.Value, LastEventLastParityDate, LastEventLastParityKind, LastEventLastParityNature, OutputDate, null);
            }
        }
        
        /// <summary>
        /// Gets or sets the dispalyed property 'LastEventParityDisplay' of the underyling entity as a string.
        /// </summary>
        public System.String  LastEventParityDisplay
        {
            get
            {
                return SowRule.GetParityLabel(EntryParity ?? 0, LastEventLastParityParity, true);
            }
        }
        
        /// <summary>
        /// Gets or sets the dispalyed property 'LastEventDateDisplay' of the underyling entity as a string.
        /// </summary>
        public System.DateTime? LastEventDateDisplay
        {
            get
            {
                if (!EntryDate.HasValue)
                    return null;
                return BreederRule.GetLastEventDate(EntryDate.Value, LastEventLastParityDate, OutputDate);
            }
        }
        /// <summary>
        /// Describes the EntryDate property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowToWean, SowToWeanView, System.Nullable<System.DateTime>> EntryDateProperty = new EntityValueProperty<SowToWean, SowToWeanView, System.Nullable<System.DateTime>>("EntryDate");
        
        /// <summary>
        /// Describes the EntryParity property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowToWean, SowToWeanView, System.Nullable<System.Int32>> EntryParityProperty = new EntityValueProperty<SowToWean, SowToWeanView, System.Nullable<System.Int32>>("EntryParity");
        
        /// <summary>
        /// Describes the OutputDate property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowToWean, SowToWeanView, System.Nullable<System.DateTime>> OutputDateProperty = new EntityValueProperty<SowToWean, SowToWeanView, System.Nullable<System.DateTime>>("OutputDate");
        
        /// <summary>
        /// Describes the LastEventLastParityDate property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowToWean, SowToWeanView, System.Nullable<System.DateTime>> LastEventLastParityDateProperty = new EntityValueProperty<SowToWean, SowToWeanView, System.Nullable<System.DateTime>>("LastEventLastParityDate");
        
        /// <summary>
        /// Describes the LastEventLastParityKind property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowToWean, SowToWeanView, Lanlavik.Porc.Core.Breeding.BreedingEventKind> LastEventLastParityKindProperty = new EntityValueProperty<SowToWean, SowToWeanView, Lanlavik.Porc.Core.Breeding.BreedingEventKind>("LastEventLastParityKind");
        
        /// <summary>
        /// Describes the LastEventLastParityNature property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowToWean, SowToWeanView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>> LastEventLastParityNatureProperty = new EntityValueProperty<SowToWean, SowToWeanView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>>("LastEventLastParityNature");
        
        /// <summary>
        /// Describes the LastEventLastParityParity property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowToWean, SowToWeanView, System.Nullable<System.Int32>> LastEventLastParityParityProperty = new EntityValueProperty<SowToWean, SowToWeanView, System.Nullable<System.Int32>>("LastEventLastParityParity");
        
        /// <summary>
        /// Describes the LastEventLastParityBatchId property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowToWean, SowToWeanView, System.Nullable<System.Guid>> LastEventLastParityBatchIdProperty = new EntityValueProperty<SowToWean, SowToWeanView, System.Nullable<System.Guid>>("LastEventLastParityBatchId");
        
        /// <summary>
        /// Describes the LocalizationId property.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowToWean, SowToWeanView, System.Nullable<System.Guid>> LocalizationIdProperty = new EntityValueProperty<SowToWean, SowToWeanView, System.Nullable<System.Guid>>("LocalizationId");
        
        /// <summary>
        /// Gets or sets the dispalyed property 'ParityForSort' of the underyling entity as a string.
        /// </summary>
        public Int32? ParityForSort
        {
            get
            {
                return GuidHelper.IsNullOrEmpty(Id) ? null : SowRule.GetParityForSort(EntryParity, LastEventLastParityParity, true);
            }
        }
        
        /// <summary>
        /// Gets or sets the dispalyed property 'RegisterNoForSort' of the underyling entity as a string.
        /// </summary>
        public String RegisterNoForSort
        {
            get
            {
                return BreederRule.RegisterNoForSort(RegisterNo);
            }
        }
        
        /// <summary>
        /// Initializes a new instance of <see cref="Lanlavik.Porc.Core.Breeding.Inputs.Weanings.InputBreedingWeaning.SowToWeanView"/> view class.
        /// </summary>
        public SowToWeanView () : base()
        {
            
        }
        
        /// <summary>
        /// Gets or sets the property 'Id' of the underyling entity as a string.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid Id
        {
            get
            {
                return GetValue(IdProperty);
            }
            set
            {
                SetValue(IdProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the property 'RegisterNo' of the underyling entity as a string.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String RegisterNo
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
        
        /// <summary>
        /// Gets or sets the property 'AdditionalNo' of the underyling entity as a string.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String AdditionalNo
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
        
        /// <summary>
        /// Gets or sets the property 'EarTagNo' of the underyling entity as a string.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String EarTagNo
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
        
        /// <summary>
        /// Gets or sets the property 'EntryDate' of the underyling entity as a string.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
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
        
        /// <summary>
        /// Gets or sets the property 'EntryParity' of the underyling entity as a string.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Int32> EntryParity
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
        
        /// <summary>
        /// Gets or sets the property 'OutputDate' of the underyling entity as a string.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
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
        
        /// <summary>
        /// Gets or sets the property 'LastEventLastParityDate' of the underyling entity as a string.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> LastEventLastParityDate
        {
            get
            {
                return GetValue(LastEventLastParityDateProperty);
            }
            set
            {
                SetValue(LastEventLastParityDateProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the property 'LastEventLastParityKind' of the underyling entity as a string.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Breeding.BreedingEventKind LastEventLastParityKind
        {
            get
            {
                return GetValue(LastEventLastParityKindProperty);
            }
            set
            {
                SetValue(LastEventLastParityKindProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the property 'LastEventLastParityNature' of the underyling entity as a string.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature> LastEventLastParityNature
        {
            get
            {
                return GetValue(LastEventLastParityNatureProperty);
            }
            set
            {
                SetValue(LastEventLastParityNatureProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the property 'LastEventLastParityParity' of the underyling entity as a string.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Int32> LastEventLastParityParity
        {
            get
            {
                return GetValue(LastEventLastParityParityProperty);
            }
            set
            {
                SetValue(LastEventLastParityParityProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the property 'LastEventLastParityBatchId' of the underyling entity as a string.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> LastEventLastParityBatchId
        {
            get
            {
                return GetValue(LastEventLastParityBatchIdProperty);
            }
            set
            {
                SetValue(LastEventLastParityBatchIdProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the property 'LocalizationId' of the underyling entity as a string.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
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
    }
}
