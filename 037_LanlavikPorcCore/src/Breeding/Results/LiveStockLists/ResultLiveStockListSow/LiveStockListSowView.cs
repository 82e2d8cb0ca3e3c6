using System;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Results.LiveStockLists;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Breeding.Results.LiveStockLists.ResultLiveStockListSow;

namespace Lanlavik.Porc.Core.Breeding.Results.LiveStockLists.ResultLiveStockListSow
{
   /// <summary>
   /// Entity view.
   /// </summary>    
   public class LiveStockListSowView : EntityViewBase<LiveStockListSow>
   {
   #region EntityValueProperty

      #region LiveStockListSowViewInstance

      /// <summary>
      /// Entity instance.
      /// </summary>
      [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityInstanceProperty<LiveStockListSow, LiveStockListSowView> LiveStockListSowViewInstance = new EntityInstanceProperty<LiveStockListSow, LiveStockListSowView>();
      #endregion
      #region BreederIdProperty

      /// <summary>
      /// Entity property definition.
      /// </summary>
      [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<LiveStockListSow, LiveStockListSowView, System.Guid> BreederIdProperty = new EntityValueProperty<LiveStockListSow, LiveStockListSowView, System.Guid>("BreederId");
      #endregion
      #region RegisterNoProperty

      /// <summary>
      /// Entity property definition.
      /// </summary>
      [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<LiveStockListSow, LiveStockListSowView, System.String> RegisterNoProperty = new EntityValueProperty<LiveStockListSow, LiveStockListSowView, System.String>("RegisterNo");
      #endregion
      #region AdditionalNoProperty

      /// <summary>
      /// Entity property definition.
      /// </summary>
      [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<LiveStockListSow, LiveStockListSowView, System.String> AdditionalNoProperty = new EntityValueProperty<LiveStockListSow, LiveStockListSowView, System.String>("AdditionalNo");
      #endregion
      #region EarTagNoProperty

      /// <summary>
      /// Entity property definition.
      /// </summary>
      [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<LiveStockListSow, LiveStockListSowView, System.String> EarTagNoProperty = new EntityValueProperty<LiveStockListSow, LiveStockListSowView, System.String>("EarTagNo");
      #endregion
      #region SpecificNoProperty

      /// <summary>
      /// Entity property definition.
      /// </summary>
      [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<LiveStockListSow, LiveStockListSowView, System.String> SpecificNoProperty = new EntityValueProperty<LiveStockListSow, LiveStockListSowView, System.String>("SpecificNo");
      #endregion
      #region OriginNoProperty

      /// <summary>
      /// Entity property definition.
      /// </summary>
      [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<LiveStockListSow, LiveStockListSowView, System.String> OriginNoProperty = new EntityValueProperty<LiveStockListSow, LiveStockListSowView, System.String>("OriginNo");
      #endregion
      #region BirthDateProperty

      /// <summary>
      /// Entity property definition.
      /// </summary>
      [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<LiveStockListSow, LiveStockListSowView, System.Nullable<System.DateTime>> BirthDateProperty = new EntityValueProperty<LiveStockListSow, LiveStockListSowView, System.Nullable<System.DateTime>>("BirthDate");
      #endregion
      #region EntryDateProperty

      /// <summary>
      /// Entity property definition.
      /// </summary>
      [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<LiveStockListSow, LiveStockListSowView, System.Nullable<System.DateTime>> EntryDateProperty = new EntityValueProperty<LiveStockListSow, LiveStockListSowView, System.Nullable<System.DateTime>>("EntryDate");
      #endregion
      #region EntryParityProperty

      /// <summary>
      /// Entity property definition.
      /// </summary>
      [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<LiveStockListSow, LiveStockListSowView, System.Nullable<System.Int32>> EntryParityProperty = new EntityValueProperty<LiveStockListSow, LiveStockListSowView, System.Nullable<System.Int32>>("EntryParity");
      #endregion
      #region OutputDateProperty

      /// <summary>
      /// Entity property definition.
      /// </summary>
      [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<LiveStockListSow, LiveStockListSowView, System.Nullable<System.DateTime>> OutputDateProperty = new EntityValueProperty<LiveStockListSow, LiveStockListSowView, System.Nullable<System.DateTime>>("OutputDate");
      #endregion
      #region OutputNatureProperty

      /// <summary>
      /// Entity property definition.
      /// </summary>
      [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<LiveStockListSow, LiveStockListSowView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>> OutputNatureProperty = new EntityValueProperty<LiveStockListSow, LiveStockListSowView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>>("OutputNature");
      #endregion
      #region BreedIdProperty

      /// <summary>
      /// Entity property definition.
      /// </summary>
      [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<LiveStockListSow, LiveStockListSowView, System.Nullable<System.Guid>> BreedIdProperty = new EntityValueProperty<LiveStockListSow, LiveStockListSowView, System.Nullable<System.Guid>>("BreedId");
      #endregion
      #region AdditionalNoFatherProperty

      /// <summary>
      /// Entity property definition.
      /// </summary>
      [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<LiveStockListSow, LiveStockListSowView, System.String> AdditionalNoFatherProperty = new EntityValueProperty<LiveStockListSow, LiveStockListSowView, System.String>("AdditionalNoFather");
      #endregion
      #region AdditionalNoMotherProperty

      /// <summary>
      /// Entity property definition.
      /// </summary>
      [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<LiveStockListSow, LiveStockListSowView, System.String> AdditionalNoMotherProperty = new EntityValueProperty<LiveStockListSow, LiveStockListSowView, System.String>("AdditionalNoMother");
      #endregion
      #region BirthThirdIdProperty

      /// <summary>
      /// Entity property definition.
      /// </summary>
      [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<LiveStockListSow, LiveStockListSowView, System.Nullable<System.Guid>> BirthThirdIdProperty = new EntityValueProperty<LiveStockListSow, LiveStockListSowView, System.Nullable<System.Guid>>("BirthThirdId");
      #endregion
      #region OriginThirdIdProperty

      /// <summary>
      /// Entity property definition.
      /// </summary>
      [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<LiveStockListSow, LiveStockListSowView, System.Nullable<System.Guid>> OriginThirdIdProperty = new EntityValueProperty<LiveStockListSow, LiveStockListSowView, System.Nullable<System.Guid>>("OriginThirdId");
      #endregion
      #region EventParityProperty

      /// <summary>
      /// Entity property definition.
      /// </summary>
      [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<LiveStockListSow, LiveStockListSowView, System.Nullable<System.Int32>> EventParityProperty = new EntityValueProperty<LiveStockListSow, LiveStockListSowView, System.Nullable<System.Int32>>("EventParity");
      #endregion
      #region EventKindProperty

      /// <summary>
      /// Entity property definition.
      /// </summary>
      [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<LiveStockListSow, LiveStockListSowView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventKind>> EventKindProperty = new EntityValueProperty<LiveStockListSow, LiveStockListSowView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventKind>>("EventKind");
      #endregion
      #region EventNatureProperty

      /// <summary>
      /// Entity property definition.
      /// </summary>
      [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<LiveStockListSow, LiveStockListSowView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>> EventNatureProperty = new EntityValueProperty<LiveStockListSow, LiveStockListSowView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>>("EventNature");
      #endregion
      #region EventDateProperty

      /// <summary>
      /// Entity property definition.
      /// </summary>
      [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<LiveStockListSow, LiveStockListSowView, System.Nullable<System.DateTime>> EventDateProperty = new EntityValueProperty<LiveStockListSow, LiveStockListSowView, System.Nullable<System.DateTime>>("EventDate");
      #endregion
      #region PhysiologicalHerdProperty

      /// <summary>
      /// Entity property definition.
      /// </summary>
      [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<LiveStockListSow, LiveStockListSowView, System.Nullable<Lanlavik.Porc.Core.Breeding.PhysiologicalHerd>> PhysiologicalHerdProperty = new EntityValueProperty<LiveStockListSow, LiveStockListSowView, System.Nullable<Lanlavik.Porc.Core.Breeding.PhysiologicalHerd>>("PhysiologicalHerd");
      #endregion
      #region GiltStatusProperty

      /// <summary>
      /// Entity property definition.
      /// </summary>
      [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<LiveStockListSow, LiveStockListSowView, System.Nullable<Lanlavik.Porc.Core.Breeding.GiltStatus>> GiltStatusProperty = new EntityValueProperty<LiveStockListSow, LiveStockListSowView, System.Nullable<Lanlavik.Porc.Core.Breeding.GiltStatus>>("GiltStatus");
      #endregion
      #region BatchIdProperty

      /// <summary>
      /// Entity property definition.
      /// </summary>
      [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<LiveStockListSow, LiveStockListSowView, System.Nullable<System.Guid>> BatchIdProperty = new EntityValueProperty<LiveStockListSow, LiveStockListSowView, System.Nullable<System.Guid>>("BatchId");
      #endregion
      #region LocalizationIdProperty

      /// <summary>
      /// Entity property definition.
      /// </summary>
      [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<LiveStockListSow, LiveStockListSowView, System.Nullable<System.Guid>> LocalizationIdProperty = new EntityValueProperty<LiveStockListSow, LiveStockListSowView, System.Nullable<System.Guid>>("LocalizationId");
      #endregion
      #region TeatsNumberProperty

      /// <summary>
      /// Entity property definition.
      /// </summary>
      [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public static readonly EntityValueProperty<LiveStockListSow, LiveStockListSowView, System.Nullable<System.Int32>> TeatsNumberProperty = new EntityValueProperty<LiveStockListSow, LiveStockListSowView, System.Nullable<System.Int32>>("TeatsNumber");
      #endregion
   #endregion
      #region Properties

      #region BreederId

      [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public System.Guid BreederId
      {
         get 
         {
            return this.GetValue(BreederIdProperty);
         }
         set 
         {
            this.SetValue(BreederIdProperty, value);
         }
      }
      #endregion
      #region RegisterNo

      [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public string RegisterNo
      {
         get 
         {
            return this.GetValue(RegisterNoProperty);
         }
         set 
         {
            this.SetValue(RegisterNoProperty, value);
         }
      }
      #endregion
      #region AdditionalNo

      [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public string AdditionalNo
      {
         get 
         {
            return this.GetValue(AdditionalNoProperty);
         }
         set 
         {
            this.SetValue(AdditionalNoProperty, value);
         }
      }
      #endregion
      #region EarTagNo

      [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public string EarTagNo
      {
         get 
         {
            return this.GetValue(EarTagNoProperty);
         }
         set 
         {
            this.SetValue(EarTagNoProperty, value);
         }
      }
      #endregion
      #region SpecificNo

      [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public string SpecificNo
      {
         get 
         {
            return this.GetValue(SpecificNoProperty);
         }
         set 
         {
            this.SetValue(SpecificNoProperty, value);
         }
      }
      #endregion
      #region OriginNo

      [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public string OriginNo
      {
         get 
         {
            return this.GetValue(OriginNoProperty);
         }
         set 
         {
            this.SetValue(OriginNoProperty, value);
         }
      }
      #endregion
      #region BirthDate

      [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public System.Nullable<System.DateTime> BirthDate
      {
         get 
         {
            return this.GetValue(BirthDateProperty);
         }
         set 
         {
            this.SetValue(BirthDateProperty, value);
         }
      }
      #endregion
      #region EntryDate

      [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public System.Nullable<System.DateTime> EntryDate
      {
         get 
         {
            return this.GetValue(EntryDateProperty);
         }
         set 
         {
            this.SetValue(EntryDateProperty, value);
         }
      }
      #endregion
      #region EntryParity

      [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public System.Nullable<System.Int32> EntryParity
      {
         get 
         {
            return this.GetValue(EntryParityProperty);
         }
         set 
         {
            this.SetValue(EntryParityProperty, value);
         }
      }
      #endregion
      #region OutputDate

      [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public System.Nullable<System.DateTime> OutputDate
      {
         get 
         {
            return this.GetValue(OutputDateProperty);
         }
         set 
         {
            this.SetValue(OutputDateProperty, value);
         }
      }
      #endregion
      #region OutputNature

      [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature> OutputNature
      {
         get 
         {
            return this.GetValue(OutputNatureProperty);
         }
         set 
         {
            this.SetValue(OutputNatureProperty, value);
         }
      }
      #endregion
      #region BreedId

      [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public System.Nullable<System.Guid> BreedId
      {
         get 
         {
            return this.GetValue(BreedIdProperty);
         }
         set 
         {
            this.SetValue(BreedIdProperty, value);
         }
      }
      #endregion
      #region AdditionalNoFather

      [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public string AdditionalNoFather
      {
         get 
         {
            return this.GetValue(AdditionalNoFatherProperty);
         }
         set 
         {
            this.SetValue(AdditionalNoFatherProperty, value);
         }
      }
      #endregion
      #region AdditionalNoMother

      [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public string AdditionalNoMother
      {
         get 
         {
            return this.GetValue(AdditionalNoMotherProperty);
         }
         set 
         {
            this.SetValue(AdditionalNoMotherProperty, value);
         }
      }
      #endregion
      #region BirthThirdId

      [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public System.Nullable<System.Guid> BirthThirdId
      {
         get 
         {
            return this.GetValue(BirthThirdIdProperty);
         }
         set 
         {
            this.SetValue(BirthThirdIdProperty, value);
         }
      }
      #endregion
      #region OriginThirdId

      [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public System.Nullable<System.Guid> OriginThirdId
      {
         get 
         {
            return this.GetValue(OriginThirdIdProperty);
         }
         set 
         {
            this.SetValue(OriginThirdIdProperty, value);
         }
      }
      #endregion
      #region EventParity

      [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public System.Nullable<System.Int32> EventParity
      {
         get 
         {
            return this.GetValue(EventParityProperty);
         }
         set 
         {
            this.SetValue(EventParityProperty, value);
         }
      }
      #endregion
      #region EventKind

      [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventKind> EventKind
      {
         get 
         {
            return this.GetValue(EventKindProperty);
         }
         set 
         {
            this.SetValue(EventKindProperty, value);
         }
      }
      #endregion
      #region EventNature

      [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature> EventNature
      {
         get 
         {
            return this.GetValue(EventNatureProperty);
         }
         set 
         {
            this.SetValue(EventNatureProperty, value);
         }
      }
      #endregion
      #region EventDate

      [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public System.Nullable<System.DateTime> EventDate
      {
         get 
         {
            return this.GetValue(EventDateProperty);
         }
         set 
         {
            this.SetValue(EventDateProperty, value);
         }
      }
      #endregion
      #region PhysiologicalHerd

      [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public System.Nullable<Lanlavik.Porc.Core.Breeding.PhysiologicalHerd> PhysiologicalHerd
      {
         get 
         {
            return this.GetValue(PhysiologicalHerdProperty);
         }
         set 
         {
            this.SetValue(PhysiologicalHerdProperty, value);
         }
      }
      #endregion
      #region GiltStatus

      [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public System.Nullable<Lanlavik.Porc.Core.Breeding.GiltStatus> GiltStatus
      {
         get 
         {
            return this.GetValue(GiltStatusProperty);
         }
         set 
         {
            this.SetValue(GiltStatusProperty, value);
         }
      }
      #endregion
      #region BatchId

      [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public System.Nullable<System.Guid> BatchId
      {
         get 
         {
            return this.GetValue(BatchIdProperty);
         }
         set 
         {
            this.SetValue(BatchIdProperty, value);
         }
      }
      #endregion
      #region LocalizationId

      [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public System.Nullable<System.Guid> LocalizationId
      {
         get 
         {
            return this.GetValue(LocalizationIdProperty);
         }
         set 
         {
            this.SetValue(LocalizationIdProperty, value);
         }
      }
      #endregion
      #region Age

      /// <summary>
      /// Age, en jours.
      /// </summary>
      [DependOn("BirthDate")]
      [DependOn("OutputDate")]
      public int? Age
      {
         get { return !this.BirthDate.HasValue ? (int?)null : this.OutputDate.HasValue ? this.OutputDate.Value.Subtract(this.BirthDate.Value).Days : DateTime.Today.Subtract(this.BirthDate.Value).Days; }
      }

      #endregion

      #region TeatsNumber

      [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
      public System.Nullable<System.Int32> TeatsNumber
      {
         get 
         {
            return this.GetValue(TeatsNumberProperty);
         }
         set 
         {
            this.SetValue(TeatsNumberProperty, value);
         }
      }
      #endregion
      #region EventDuration

      /// <summary>
      /// Durée en jours depuis le dernier evenement.
      /// </summary>
      [DependOn("EventDate")]
      public int EventDuration
      {
         get { return DateTime.Today.Subtract(this.LastEventDateDisplay).Days; }
      }

      #endregion
      #region LastEventKindDisplay

      /// <summary>
      /// Evènement pour la sortie.
      /// </summary>
      public string LastEventKindDisplay
      {
         get { return BreederRule.GetLastEventKindLabel(this.EntryDate.Value, this.EventDate, this.EventKind, this.EventNature, this.OutputDate, this.OutputNature); }
      }

      #endregion
      #region LastEventParity

      /// <summary>
      /// Parité.
      /// </summary>
      public int LastEventParity
      {
         get { return SowRule.GetParity(this.EntryParity.GetValueOrDefault(0), this.EventParity); }
      }

      #endregion

      #region LastEventParityDisplay

      /// <summary>
      /// Parité a afficher.
      /// </summary>
      public string LastEventParityDisplay
      {
         get { return SowRule.GetParityLabel(this.EntryParity.GetValueOrDefault(0), this.EventParity, this.GiltStatus.GetValueOrDefault() == Breeding.GiltStatus.YearlingGilt); }
      }

      #endregion
      #region LastEventDateDisplay

      /// <summary>
      /// Date du dernier évènement.
      /// </summary>
      public DateTime LastEventDateDisplay
      {
         get { return BreederRule.GetLastEventDate(this.EntryDate.Value, this.EventDate, this.OutputDate); }
      }

      #endregion

      #region ParityForSort

      /// <summary>
      /// Parité pour tri.
      /// </summary>
      public int? ParityForSort
      {
         get { return GuidHelper.IsNullOrEmpty(this.BreederId) ? null : SowRule.GetParityForSort(this.EntryParity, this.LastEventParity, this.GiltStatus == Breeding.GiltStatus.YearlingGilt); }
      }

      #endregion
      #region RegisterNoForSort

      /// <summary>
      /// RegisterNo pour tri.
      /// </summary>
      public string RegisterNoForSort
      {
         get { return BreederRule.RegisterNoForSort(this.RegisterNo); }
      }

      #endregion

      #region LocalizationFullPathCode

      /// <summary>
      /// Code du chemin complet
      /// </summary>
      public string LocalizationFullPathCode
      {
         get
         {
            string localizationFullPathCode = string.Empty;

            if (!GuidHelper.IsNullOrEmpty(this.LocalizationId))
            {
               BusinessResult<string> fullPathCode = this.Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).GetFullPathCode(this.LocalizationId.GetValueOrDefault(), null);
               this.CheckBusinessResult(fullPathCode);
               localizationFullPathCode = fullPathCode.IsSuccess ? fullPathCode.Value : string.Empty;
            }
            return localizationFullPathCode;
         }
      }

      #endregion
      #endregion
   }
}
