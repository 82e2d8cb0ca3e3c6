using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data;
using Lanlavik.Windows;
using System.Collections;
using System.Collections.Generic;
using Lanlavik.Porc.Core.Breeding;

namespace Lanlavik.Porc.Core.Breeding.Reports.Lookups
{
    public class BreedingReportSowToCoverView : EntityViewBase<BreedingReportSowToCover>
    {
        /// <summary>
        /// Le label à afficher pour la colonne du dernier événement
        /// </summary>
        public string LastEventKindDisplay
        {
            get
            {
                return BreederRule.GetLastEventKindLabel(this.EntryDate.Value, this.LastEventLastParityDate, this.LastEventLastParityKind, this.LastEventLastParityNature);
            }
        }

        /// <summary>
        /// La parité de dernier événement à afficher
        /// </summary>
        public string LastEventParityDisplay
        {
            get
            {
                return SowRule.GetParityLabel(this.EntryParity ?? 0, this.LastEventLastParityParity, this.ExistsCovering ?? false);
            }
        }

        /// <summary>
        /// La date de dernier événement à afficher
        /// </summary>
        public DateTime? LastEventDateDisplay
        {
            get
            {
                return BreederRule.GetLastEventDate(this.EntryDate.Value, this.LastEventLastParityDate);
            }
        }

        /// <summary>
        /// Renvoi la parité sous forme d'un entier qui peut être trié
        /// </summary>
        public int? ParityForSort
        {
            get
            {
                return SowRule.GetParityForSort(this.EntryParity, this.LastEventLastParityParity, this.ExistsCovering);
            }
        }

        /// <summary>
        /// Le numéro de l'animal avec des 0 devant, pour pouvoir être trié dans l'ordre alphabétique de manière logique
        /// </summary>
        public string RegisterNoForSort
        {
            get
            {
                return BreederRule.RegisterNoForSort(this.RegisterNo);
            }
        }

        #region Entity properties

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<BreedingReportSowToCover, BreedingReportSowToCoverView> BreedingReportSowToCoverViewInstance = new EntityInstanceProperty<BreedingReportSowToCover, BreedingReportSowToCoverView>();
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingReportSowToCover, BreedingReportSowToCoverView, System.Guid> IdProperty = new EntityValueProperty<BreedingReportSowToCover, BreedingReportSowToCoverView, System.Guid>(""
                    + "Id");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingReportSowToCover, BreedingReportSowToCoverView, System.String> RegisterNoProperty = new EntityValueProperty<BreedingReportSowToCover, BreedingReportSowToCoverView, System.String>(""
                    + "RegisterNo");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingReportSowToCover, BreedingReportSowToCoverView, System.String> AdditionalNoProperty = new EntityValueProperty<BreedingReportSowToCover, BreedingReportSowToCoverView, System.String>(""
                    + "AdditionalNo");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingReportSowToCover, BreedingReportSowToCoverView, System.String> EarTagNoProperty = new EntityValueProperty<BreedingReportSowToCover, BreedingReportSowToCoverView, System.String>(""
                    + "EarTagNo");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingReportSowToCover, BreedingReportSowToCoverView, System.Nullable<System.DateTime>> BirthDateProperty = new EntityValueProperty<BreedingReportSowToCover, BreedingReportSowToCoverView, System.Nullable<System.DateTime>>(""
                    + "BirthDate");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingReportSowToCover, BreedingReportSowToCoverView, System.Nullable<System.DateTime>> EntryDateProperty = new EntityValueProperty<BreedingReportSowToCover, BreedingReportSowToCoverView, System.Nullable<System.DateTime>>(""
                    + "EntryDate");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingReportSowToCover, BreedingReportSowToCoverView, BreedingEventNature> EntryNatureProperty = new EntityValueProperty<BreedingReportSowToCover, BreedingReportSowToCoverView, BreedingEventNature>(""
                    + "EntryNature");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingReportSowToCover, BreedingReportSowToCoverView, System.Nullable<System.Int32>> EntryParityProperty = new EntityValueProperty<BreedingReportSowToCover, BreedingReportSowToCoverView, System.Nullable<System.Int32>>(""
                    + "EntryParity");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BreedingEventNature EntryNature
        {
            get { return this.GetValue(EntryNatureProperty); }
            set { this.SetValue(EntryNatureProperty, value); }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Int32> EntryParity
        {
            get { return this.GetValue(EntryParityProperty); }
            set { this.SetValue(EntryParityProperty, value); }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingReportSowToCover, BreedingReportSowToCoverView, System.Nullable<BreedingEventKind>> LastEventLastParityKindProperty = new EntityValueProperty<BreedingReportSowToCover, BreedingReportSowToCoverView, System.Nullable<BreedingEventKind>>(""
                    + "LastEventLastParityKind");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingReportSowToCover, BreedingReportSowToCoverView, System.Nullable<BreedingEventNature>> LastEventLastParityNatureProperty = new EntityValueProperty<BreedingReportSowToCover, BreedingReportSowToCoverView, System.Nullable<BreedingEventNature>>(""
                    + "LastEventLastParityNature");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingReportSowToCover, BreedingReportSowToCoverView, System.Nullable<System.DateTime>> LastEventLastParityDateProperty = new EntityValueProperty<BreedingReportSowToCover, BreedingReportSowToCoverView, System.Nullable<System.DateTime>>(""
                    + "LastEventLastParityDate");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingReportSowToCover, BreedingReportSowToCoverView, System.Nullable<System.Int32>> LastEventLastParityParityProperty = new EntityValueProperty<BreedingReportSowToCover, BreedingReportSowToCoverView, System.Nullable<System.Int32>>(""
                    + "LastEventLastParityParity");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BreedingEventKind? LastEventLastParityKind
        {
            get { return this.GetValue(LastEventLastParityKindProperty); }
            set { this.SetValue(LastEventLastParityKindProperty, value); }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<BreedingEventNature> LastEventLastParityNature
        {
            get { return this.GetValue(LastEventLastParityNatureProperty); }
            set { this.SetValue(LastEventLastParityNatureProperty, value); }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> LastEventLastParityDate
        {
            get { return this.GetValue(LastEventLastParityDateProperty); }
            set { this.SetValue(LastEventLastParityDateProperty, value); }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Int32> LastEventLastParityParity
        {
            get { return this.GetValue(LastEventLastParityParityProperty); }
            set { this.SetValue(LastEventLastParityParityProperty, value); }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> LastEventLastParityBatchId
        {
            get { return this.GetValue(LastEventLastParityBatchIdProperty); }
            set { this.SetValue(LastEventLastParityBatchIdProperty, value); }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingReportSowToCover, BreedingReportSowToCoverView, System.Nullable<System.Guid>> LastEventLastParityBatchIdProperty = new EntityValueProperty<BreedingReportSowToCover, BreedingReportSowToCoverView, System.Nullable<System.Guid>>(""
                    + "LastEventLastParityBatchId");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingReportSowToCover, BreedingReportSowToCoverView, System.Nullable<System.Boolean>> ExistsCoveringProperty = new EntityValueProperty<BreedingReportSowToCover, BreedingReportSowToCoverView, System.Nullable<System.Boolean>>(""
                    + "ExistsCovering");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<BreedingReportSowToCover, BreedingReportSowToCoverView, System.Guid> SowsGroupIdsProperty = new EntityListPrimitiveProperty<BreedingReportSowToCover, BreedingReportSowToCoverView, System.Guid>("" 
                    + "SowsGroupIds");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingReportSowToCover, BreedingReportSowToCoverView, System.Nullable<System.Guid>> LocalizationIdProperty = new EntityValueProperty<BreedingReportSowToCover, BreedingReportSowToCoverView, System.Nullable<System.Guid>>(""
                    + "LocalizationId");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingReportSowToCover, BreedingReportSowToCoverView, System.Nullable<System.DateTime>> ExpectedDateProperty = new EntityValueProperty<BreedingReportSowToCover, BreedingReportSowToCoverView, System.Nullable<System.DateTime>>(""
                    + "ExpectedDate");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingReportSowToCover, BreedingReportSowToCoverView, System.Nullable<System.Guid>> ExpectedBatchIdProperty = new EntityValueProperty<BreedingReportSowToCover, BreedingReportSowToCoverView, System.Nullable<System.Guid>>(""
                    + "ExpectedBatchId");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingReportSowToCover, BreedingReportSowToCoverView, System.String> ExpectedBatchNameProperty = new EntityValueProperty<BreedingReportSowToCover, BreedingReportSowToCoverView, System.String>(""
                    + "ExpectedBatchName");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingReportSowToCover, BreedingReportSowToCoverView, System.Nullable<System.DateTime>> ExpectedBatchDateProperty = new EntityValueProperty<BreedingReportSowToCover, BreedingReportSowToCoverView, System.Nullable<System.DateTime>>(""
                    + "ExpectedBatchDate");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingReportSowToCover, BreedingReportSowToCoverView, System.Nullable<System.DateTime>> ExpectedBatchCoveringDateProperty = new EntityValueProperty<BreedingReportSowToCover, BreedingReportSowToCoverView, System.Nullable<System.DateTime>>(""
                    + "ExpectedBatchCoveringDate");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingReportSowToCover, BreedingReportSowToCoverView, System.String> ExpectedWeekIdProperty = new EntityValueProperty<BreedingReportSowToCover, BreedingReportSowToCoverView, System.String>(""
                    + "ExpectedWeekId");
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid Id
        {
            get { return this.GetValue(IdProperty); }
            set { this.SetValue(IdProperty, value); }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String RegisterNo
        {
            get { return this.GetValue(RegisterNoProperty); }
            set { this.SetValue(RegisterNoProperty, value); }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String AdditionalNo
        {
            get { return this.GetValue(AdditionalNoProperty); }
            set { this.SetValue(AdditionalNoProperty, value); }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String EarTagNo
        {
            get { return this.GetValue(EarTagNoProperty); }
            set { this.SetValue(EarTagNoProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> BirthDate
        {
            get { return this.GetValue(BirthDateProperty); }
            set { this.SetValue(BirthDateProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> EntryDate
        {
            get { return this.GetValue(EntryDateProperty); }
            set { this.SetValue(EntryDateProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Boolean> ExistsCovering
        {
            get { return this.GetValue(ExistsCoveringProperty); }
            set { this.SetValue(ExistsCoveringProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<System.Guid> SowsGroupIds
        {
            get { return this.GetValue(SowsGroupIdsProperty); }
            set { this.SetValue(SowsGroupIdsProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> LocalizationId
        {
            get { return this.GetValue(LocalizationIdProperty); }
            set { this.SetValue(LocalizationIdProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> ExpectedDate
        {
            get { return this.GetValue(ExpectedDateProperty); }
            set { this.SetValue(ExpectedDateProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> ExpectedBatchId
        {
            get { return this.GetValue(ExpectedBatchIdProperty); }
            set { this.SetValue(ExpectedBatchIdProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String ExpectedBatchName
        {
            get { return this.GetValue(ExpectedBatchNameProperty); }
            set { this.SetValue(ExpectedBatchNameProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> ExpectedBatchDate
        {
            get { return this.GetValue(ExpectedBatchDateProperty); }
            set { this.SetValue(ExpectedBatchDateProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> ExpectedBatchCoveringDate
        {
            get { return this.GetValue(ExpectedBatchCoveringDateProperty); }
            set { this.SetValue(ExpectedBatchCoveringDateProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String ExpectedWeekId
        {
            get { return this.GetValue(ExpectedWeekIdProperty); }
            set { this.SetValue(ExpectedWeekIdProperty, value); }
        }
        #endregion
    }
}
