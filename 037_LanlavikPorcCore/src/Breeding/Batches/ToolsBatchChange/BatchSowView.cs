using System;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Batches.ToolsBatchChange
{
	public class BatchSowView : EntityViewBase<BatchSow>
	{
        [DependOn("RegisterNo")]
        public string RegisterNoForSort
        {
            get
            {
                if (GuidHelper.IsNullOrEmpty(this.BreederId))
                {
                    return null;
                }
                return (BreederRule.RegisterNoForSort(RegisterNo));
            }
        }

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Guid BreederId
		{
			get
			{
				return this.GetValue<System.Guid>(BreederIdProperty);
			}
			set
			{
				this.SetValue<System.Guid>(BreederIdProperty, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.String RegisterNo
		{
			get
			{
				return this.GetValue<System.String>(RegisterNoProperty);
			}
			set
			{
				this.SetValue<System.String>(RegisterNoProperty, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Guid BatchId
		{
			get
			{
				return this.GetValue<System.Guid>(BatchIdProperty);
			}
			set
			{
				this.SetValue<System.Guid>(BatchIdProperty, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> CoveringDate
		{
			get
			{
				return this.GetValue<System.Nullable<System.DateTime>>(CoveringDateProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.DateTime>>(CoveringDateProperty, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> FarrowingDate
		{
			get
			{
				return this.GetValue<System.Nullable<System.DateTime>>(FarrowingDateProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.DateTime>>(FarrowingDateProperty, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> WeaningDate
		{
			get
			{
				return this.GetValue<System.Nullable<System.DateTime>>(WeaningDateProperty);
			}
			set
			{
				this.SetValue<System.Nullable<System.DateTime>>(WeaningDateProperty, value);
			}
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Guid BreedingEventId
		{
			get
			{
				return this.GetValue<System.Guid>(BreedingEventIdProperty);
			}
			set
			{
				this.SetValue<System.Guid>(BreedingEventIdProperty, value);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<BatchSow, BatchSowView>
			BatchSowViewInstance = new EntityInstanceProperty<BatchSow, BatchSowView>();

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<BatchSow, BatchSowView, System.Guid>
			BreederIdProperty = new EntityValueProperty<BatchSow, BatchSowView, System.Guid>("BreederId");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<BatchSow, BatchSowView, System.String>
			RegisterNoProperty = new EntityValueProperty<BatchSow, BatchSowView, System.String>("RegisterNo");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<BatchSow, BatchSowView, System.Guid>
			BatchIdProperty = new EntityValueProperty<BatchSow, BatchSowView, System.Guid>("BatchId");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<BatchSow, BatchSowView, System.Nullable<System.DateTime>>
			CoveringDateProperty = new EntityValueProperty<BatchSow, BatchSowView, System.Nullable<System.DateTime>>("CoveringDate");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<BatchSow, BatchSowView, System.Nullable<System.DateTime>>
			FarrowingDateProperty = new EntityValueProperty<BatchSow, BatchSowView, System.Nullable<System.DateTime>>("FarrowingDate");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<BatchSow, BatchSowView, System.Nullable<System.DateTime>>
			WeaningDateProperty = new EntityValueProperty<BatchSow, BatchSowView, System.Nullable<System.DateTime>>("WeaningDate");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<BatchSow, BatchSowView, System.Guid>
			BreedingEventIdProperty = new EntityValueProperty<BatchSow, BatchSowView, System.Guid>("BreedingEventId");
	}
}
