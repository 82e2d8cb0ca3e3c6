using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Porc.Core.Breeding;
using System.CodeDom.Compiler;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Gilts.ResultWorkSheetGilt
{
	public class WorkSheetGiltView : EntityViewBase<WorkSheetGilt>
	{        
        #region Properties
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<WorkSheetGilt, WorkSheetGiltView> WorkSheetGiltViewInstance = new EntityInstanceProperty<WorkSheetGilt, WorkSheetGiltView>();
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetGilt, WorkSheetGiltView, System.Guid> SowIdProperty = new EntityValueProperty<WorkSheetGilt, WorkSheetGiltView, System.Guid>("SowId");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetGilt, WorkSheetGiltView, string> RegisterNoProperty = new EntityValueProperty<WorkSheetGilt, WorkSheetGiltView, string>("RegisterNo");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetGilt, WorkSheetGiltView, string> AdditionalNoProperty = new EntityValueProperty<WorkSheetGilt, WorkSheetGiltView, string>("AdditionalNo");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetGilt, WorkSheetGiltView, string> BreedCodeProperty = new EntityValueProperty<WorkSheetGilt, WorkSheetGiltView, string>("BreedCode");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetGilt, WorkSheetGiltView, System.Nullable<System.DateTime>> BirthDateProperty = new EntityValueProperty<WorkSheetGilt, WorkSheetGiltView, System.Nullable<System.DateTime>>("BirthDate");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetGilt, WorkSheetGiltView, System.Nullable<System.DateTime>> EntryDateProperty = new EntityValueProperty<WorkSheetGilt, WorkSheetGiltView, System.Nullable<System.DateTime>>("EntryDate");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetGilt, WorkSheetGiltView, System.Guid> EntryIdProperty = new EntityValueProperty<WorkSheetGilt, WorkSheetGiltView, System.Guid>("EntryId");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetGilt, WorkSheetGiltView, System.Nullable<int>> EntryParityProperty = new EntityValueProperty<WorkSheetGilt, WorkSheetGiltView, System.Nullable<int>>("EntryParity");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetGilt, WorkSheetGiltView, System.Nullable<int>> LastEventParityProperty = new EntityValueProperty<WorkSheetGilt, WorkSheetGiltView, System.Nullable<int>>("LastEventParity");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<WorkSheetGilt, WorkSheetGiltView, RemarkValues, RemarkValuesView> EntryRemarkValuesProperty = new EntityReferenceProperty<WorkSheetGilt, WorkSheetGiltView, RemarkValues, RemarkValuesView>("EntryRemarkValues");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<WorkSheetGilt, WorkSheetGiltView, RemarkValues, RemarkValuesView> BreederRemarkValuesProperty = new EntityReferenceProperty<WorkSheetGilt, WorkSheetGiltView, RemarkValues, RemarkValuesView>("BreederRemarkValues");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetGilt, WorkSheetGiltView, string> BirthThirdNameProperty = new EntityValueProperty<WorkSheetGilt, WorkSheetGiltView, string>("BirthThirdName");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetGilt, WorkSheetGiltView, string> OriginThirdNameProperty = new EntityValueProperty<WorkSheetGilt, WorkSheetGiltView, string>("OriginThirdName");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetGilt, WorkSheetGiltView, System.Nullable<System.DateTime>> HeatDateProperty = new EntityValueProperty<WorkSheetGilt, WorkSheetGiltView, System.Nullable<System.DateTime>>("HeatDate");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<WorkSheetGilt, WorkSheetGiltView, System.Guid> SowsGroupIdsProperty = new EntityListPrimitiveProperty<WorkSheetGilt, WorkSheetGiltView, System.Guid>("SowsGroupIds");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetGilt, WorkSheetGiltView, System.Nullable<System.DateTime>> FilterDateProperty = new EntityValueProperty<WorkSheetGilt, WorkSheetGiltView, System.Nullable<System.DateTime>>("FilterDate");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetGilt, WorkSheetGiltView, System.Nullable<int>> SortFreeLineProperty = new EntityValueProperty<WorkSheetGilt, WorkSheetGiltView, System.Nullable<int>>("SortFreeLine");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WorkSheetGilt, WorkSheetGiltView, System.Nullable<System.Guid>> LocalizationIdProperty = new EntityValueProperty<WorkSheetGilt, WorkSheetGiltView, System.Nullable<System.Guid>>("LocalizationId");
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid SowId
        {
            get
            {
                return this.GetValue<System.Guid>(SowIdProperty);
            }
            set
            {
                this.SetValue<System.Guid>(SowIdProperty, value);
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
        public string AdditionalNo
        {
            get
            {
                return this.GetValue<string>(AdditionalNoProperty);
            }
            set
            {
                this.SetValue<string>(AdditionalNoProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string BreedCode
        {
            get
            {
                return this.GetValue<string>(BreedCodeProperty);
            }
            set
            {
                this.SetValue<string>(BreedCodeProperty, value);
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
        public System.Nullable<System.DateTime> EntryDate
        {
            get
            {
                return this.GetValue<System.Nullable<System.DateTime>>(EntryDateProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.DateTime>>(EntryDateProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid EntryId
        {
            get
            {
                return this.GetValue<System.Guid>(EntryIdProperty);
            }
            set
            {
                this.SetValue<System.Guid>(EntryIdProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> EntryParity
        {
            get
            {
                return this.GetValue<System.Nullable<int>>(EntryParityProperty);
            }
            set
            {
                this.SetValue<System.Nullable<int>>(EntryParityProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> LastEventParity
        {
            get
            {
                return this.GetValue<System.Nullable<int>>(LastEventParityProperty);
            }
            set
            {
                this.SetValue<System.Nullable<int>>(LastEventParityProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public RemarkValuesView EntryRemarkValues
        {
            get
            {
                return this.GetValue<RemarkValuesView>(EntryRemarkValuesProperty);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public RemarkValuesView BreederRemarkValues
        {
            get
            {
                return this.GetValue<RemarkValuesView>(BreederRemarkValuesProperty);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string BirthThirdName
        {
            get
            {
                return this.GetValue<string>(BirthThirdNameProperty);
            }
            set
            {
                this.SetValue<string>(BirthThirdNameProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string OriginThirdName
        {
            get
            {
                return this.GetValue<string>(OriginThirdNameProperty);
            }
            set
            {
                this.SetValue<string>(OriginThirdNameProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> HeatDate
        {
            get
            {
                return this.GetValue<System.Nullable<System.DateTime>>(HeatDateProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.DateTime>>(HeatDateProperty, value);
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
        public System.Nullable<System.DateTime> FilterDate
        {
            get
            {
                return this.GetValue<System.Nullable<System.DateTime>>(FilterDateProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.DateTime>>(FilterDateProperty, value);
            }
        }
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> SortFreeLine
        {
            get
            {
                return this.GetValue<System.Nullable<int>>(SortFreeLineProperty);
            }
            set
            {
                this.SetValue<System.Nullable<int>>(SortFreeLineProperty, value);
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

        #endregion
        #region Public properties
        public static string ReportEmptyColumn
        {
            get { return null; }
        }

        [DependOn("BirthDate")]
        [DependOn("FilterDate")]
        public int? Age
        {
            get { return this.BirthDate.HasValue ? (int?)(this.FilterDate.Value.Subtract(this.BirthDate.Value).Days) : null; }
        }

        [DependOn("EntryDate")]
        [DependOn("FilterDate")]
        public int? EntrySince
        {
            get { return this.EntryDate.HasValue ? (int?)(this.FilterDate.Value.Subtract(this.EntryDate.Value).Days) : null; }
        }

        public string RegisterNoForSort
        {
            get { return BreederRule.RegisterNoForSort(this.RegisterNo); }
        }

        public string LocalizationFullPathCode
        {
            get
            {
                string localizationFullPathCode = string.Empty;
                if (!GuidHelper.IsNullOrEmpty(this.LocalizationId))
                {
                    var result = this.Module.InstanceFor<Common.Localizations.LocalizationDataProvider>(Common.Localizations.LocalizationDataProvider.Description).GetFullPathCode(this.LocalizationId.Value, null);
                    CheckBusinessResult(result);
                    localizationFullPathCode = result.IsSuccess ? result.Value : string.Empty;
                }
                return localizationFullPathCode;
            }
        }
        #endregion
        #region Constructors

        public WorkSheetGiltView()
		{ }
        
        #endregion
	}
}
