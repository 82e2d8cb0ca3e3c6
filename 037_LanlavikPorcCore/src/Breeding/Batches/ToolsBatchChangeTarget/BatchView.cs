namespace Lanlavik.Porc.Core.Breeding.Batches.ToolsBatchChangeTarget
{
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using System;
    
    
    public class BatchView : EntityViewBase<Batch>
    {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<Batch, BatchView> BatchViewInstance = new EntityInstanceProperty<Batch, BatchView>();
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Batch, BatchView, System.Guid> IdProperty = new EntityValueProperty<Batch, BatchView, System.Guid>(
                "Id");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Batch, BatchView, string> NameProperty = new EntityValueProperty<Batch, BatchView, string>("Name");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Batch, BatchView, System.Nullable<System.DateTime>> EventDateProperty = new EntityValueProperty<Batch, BatchView, System.Nullable<System.DateTime>>("EventDate");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Batch, BatchView, byte> GroupNoProperty = new EntityValueProperty<Batch, BatchView, byte>("GroupNo");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Batch, BatchView, System.Nullable<short>> NumberOfCoveringProperty = new EntityValueProperty<Batch, BatchView, System.Nullable<short>>(
                "NumberOfCovering");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Batch, BatchView, System.Nullable<short>> NumberOfFarrowingProperty = new EntityValueProperty<Batch, BatchView, System.Nullable<short>>(
                "NumberOfFarrowing");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Batch, BatchView, System.Nullable<short>> NumberOfWeaningProperty = new EntityValueProperty<Batch, BatchView, System.Nullable<short>>(
                "NumberOfWeaning");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Batch, BatchView, System.Nullable<byte>> Figure99Property = new EntityValueProperty<Batch, BatchView, System.Nullable<byte>>(
                "Figure99");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Batch, BatchView, System.Nullable<short>> Figure999Property = new EntityValueProperty<Batch, BatchView, System.Nullable<short>>(
                "Figure999");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Batch, BatchView, string> LetterProperty = new EntityValueProperty<Batch, BatchView, string>("Letter");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Batch, BatchView, System.Nullable<int>> IntervalProperty = new EntityValueProperty<Batch, BatchView, System.Nullable<int>>(
                "Interval");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Batch, BatchView, System.Nullable<int>> SequenceNoProperty = new EntityValueProperty<Batch, BatchView, System.Nullable<int>>(
                "SequenceNo");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Batch, BatchView, System.Nullable<short>> CoveredSowProperty = new EntityValueProperty<Batch, BatchView, System.Nullable<short>>(
                "CoveredSow");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Batch, BatchView, System.Nullable<short>> FarrowingSowProperty = new EntityValueProperty<Batch, BatchView, System.Nullable<short>>(
                "FarrowingSow");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Batch, BatchView, System.Nullable<short>> WeanedSowProperty = new EntityValueProperty<Batch, BatchView, System.Nullable<short>>(
                "WeanedSow");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Batch, BatchView, System.Nullable<bool>> IsEndedProperty = new EntityValueProperty<Batch, BatchView, System.Nullable<bool>>(
                "IsEnded");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Batch, BatchView, System.Nullable<System.DateTime>> WeaningDateProperty = new EntityValueProperty<Batch, BatchView, System.Nullable<System.DateTime>>(
                "WeaningDate");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Batch, BatchView, System.Nullable<System.DateTime>> CoveringAllowedDateMinProperty = new EntityValueProperty<Batch, BatchView, System.Nullable<System.DateTime>>(
                "CoveringAllowedDateMin");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Batch, BatchView, System.Nullable<System.DateTime>> CoveringExpectedDateMinProperty = new EntityValueProperty<Batch, BatchView, System.Nullable<System.DateTime>>(
                "CoveringExpectedDateMin");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Batch, BatchView, System.Nullable<System.DateTime>> CoveringExpectedDateMaxProperty = new EntityValueProperty<Batch, BatchView, System.Nullable<System.DateTime>>(
                "CoveringExpectedDateMax");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Batch, BatchView, System.Nullable<System.DateTime>> CoveringAllowedDateMaxProperty = new EntityValueProperty<Batch, BatchView, System.Nullable<System.DateTime>>(
                "CoveringAllowedDateMax");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Batch, BatchView, System.Nullable<System.DateTime>> FarrowingAllowedDateMinProperty = new EntityValueProperty<Batch, BatchView, System.Nullable<System.DateTime>>(
                "FarrowingAllowedDateMin");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Batch, BatchView, System.Nullable<System.DateTime>> FarrowingExpectedDateMinProperty = new EntityValueProperty<Batch, BatchView, System.Nullable<System.DateTime>>(
                "FarrowingExpectedDateMin");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Batch, BatchView, System.Nullable<System.DateTime>> FarrowingExpectedDateMaxProperty = new EntityValueProperty<Batch, BatchView, System.Nullable<System.DateTime>>(
                "FarrowingExpectedDateMax");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Batch, BatchView, System.Nullable<System.DateTime>> FarrowingAllowedDateMaxProperty = new EntityValueProperty<Batch, BatchView, System.Nullable<System.DateTime>>(
                "FarrowingAllowedDateMax");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Batch, BatchView, System.Nullable<System.DateTime>> WeaningAllowedDateMinProperty = new EntityValueProperty<Batch, BatchView, System.Nullable<System.DateTime>>(
                "WeaningAllowedDateMin");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Batch, BatchView, System.Nullable<System.DateTime>> WeaningExpectedDateMinProperty = new EntityValueProperty<Batch, BatchView, System.Nullable<System.DateTime>>(
                "WeaningExpectedDateMin");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Batch, BatchView, System.Nullable<System.DateTime>> WeaningExpectedDateMaxProperty = new EntityValueProperty<Batch, BatchView, System.Nullable<System.DateTime>>(
                "WeaningExpectedDateMax");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Batch, BatchView, System.Nullable<System.DateTime>> WeaningAllowedDateMaxProperty = new EntityValueProperty<Batch, BatchView, System.Nullable<System.DateTime>>(
                "WeaningAllowedDateMax");
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid Id
        {
            get
            {
                return base.GetValue<System.Guid>(IdProperty);
            }
            set
            {
                base.SetValue<System.Guid>(IdProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Name
        {
            get
            {
                return base.GetValue<string>(NameProperty);
            }
            set
            {
                base.SetValue<string>(NameProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> EventDate
        {
            get
            {
                return base.GetValue<System.Nullable<System.DateTime>>(EventDateProperty);
            }
            set
            {
                base.SetValue<System.Nullable<System.DateTime>>(EventDateProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public byte GroupNo
        {
            get
            {
                return base.GetValue<byte>(GroupNoProperty);
            }
            set
            {
                base.SetValue<byte>(GroupNoProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<short> NumberOfCovering
        {
            get
            {
                return base.GetValue<System.Nullable<short>>(NumberOfCoveringProperty);
            }
            set
            {
                base.SetValue<System.Nullable<short>>(NumberOfCoveringProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<short> NumberOfFarrowing
        {
            get
            {
                return base.GetValue<System.Nullable<short>>(NumberOfFarrowingProperty);
            }
            set
            {
                base.SetValue<System.Nullable<short>>(NumberOfFarrowingProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<short> NumberOfWeaning
        {
            get
            {
                return base.GetValue<System.Nullable<short>>(NumberOfWeaningProperty);
            }
            set
            {
                base.SetValue<System.Nullable<short>>(NumberOfWeaningProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<byte> Figure99
        {
            get
            {
                return base.GetValue<System.Nullable<byte>>(Figure99Property);
            }
            set
            {
                base.SetValue<System.Nullable<byte>>(Figure99Property, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<short> Figure999
        {
            get
            {
                return base.GetValue<System.Nullable<short>>(Figure999Property);
            }
            set
            {
                base.SetValue<System.Nullable<short>>(Figure999Property, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Letter
        {
            get
            {
                return base.GetValue<string>(LetterProperty);
            }
            set
            {
                base.SetValue<string>(LetterProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> Interval
        {
            get
            {
                return base.GetValue<System.Nullable<int>>(IntervalProperty);
            }
            set
            {
                base.SetValue<System.Nullable<int>>(IntervalProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> SequenceNo
        {
            get
            {
                return base.GetValue<System.Nullable<int>>(SequenceNoProperty);
            }
            set
            {
                base.SetValue<System.Nullable<int>>(SequenceNoProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<short> CoveredSow
        {
            get
            {
                return base.GetValue<System.Nullable<short>>(CoveredSowProperty);
            }
            set
            {
                base.SetValue<System.Nullable<short>>(CoveredSowProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<short> FarrowingSow
        {
            get
            {
                return base.GetValue<System.Nullable<short>>(FarrowingSowProperty);
            }
            set
            {
                base.SetValue<System.Nullable<short>>(FarrowingSowProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<short> WeanedSow
        {
            get
            {
                return base.GetValue<System.Nullable<short>>(WeanedSowProperty);
            }
            set
            {
                base.SetValue<System.Nullable<short>>(WeanedSowProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> IsEnded
        {
            get
            {
                return base.GetValue<System.Nullable<bool>>(IsEndedProperty);
            }
            set
            {
                base.SetValue<System.Nullable<bool>>(IsEndedProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> WeaningDate
        {
            get
            {
                return base.GetValue<System.Nullable<System.DateTime>>(WeaningDateProperty);
            }
            set
            {
                base.SetValue<System.Nullable<System.DateTime>>(WeaningDateProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> CoveringAllowedDateMin
        {
            get
            {
                return base.GetValue<System.Nullable<System.DateTime>>(CoveringAllowedDateMinProperty);
            }
            set
            {
                base.SetValue<System.Nullable<System.DateTime>>(CoveringAllowedDateMinProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> CoveringExpectedDateMin
        {
            get
            {
                return base.GetValue<System.Nullable<System.DateTime>>(CoveringExpectedDateMinProperty);
            }
            set
            {
                base.SetValue<System.Nullable<System.DateTime>>(CoveringExpectedDateMinProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> CoveringExpectedDateMax
        {
            get
            {
                return base.GetValue<System.Nullable<System.DateTime>>(CoveringExpectedDateMaxProperty);
            }
            set
            {
                base.SetValue<System.Nullable<System.DateTime>>(CoveringExpectedDateMaxProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> CoveringAllowedDateMax
        {
            get
            {
                return base.GetValue<System.Nullable<System.DateTime>>(CoveringAllowedDateMaxProperty);
            }
            set
            {
                base.SetValue<System.Nullable<System.DateTime>>(CoveringAllowedDateMaxProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> FarrowingAllowedDateMin
        {
            get
            {
                return base.GetValue<System.Nullable<System.DateTime>>(FarrowingAllowedDateMinProperty);
            }
            set
            {
                base.SetValue<System.Nullable<System.DateTime>>(FarrowingAllowedDateMinProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> FarrowingExpectedDateMin
        {
            get
            {
                return base.GetValue<System.Nullable<System.DateTime>>(FarrowingExpectedDateMinProperty);
            }
            set
            {
                base.SetValue<System.Nullable<System.DateTime>>(FarrowingExpectedDateMinProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> FarrowingExpectedDateMax
        {
            get
            {
                return base.GetValue<System.Nullable<System.DateTime>>(FarrowingExpectedDateMaxProperty);
            }
            set
            {
                base.SetValue<System.Nullable<System.DateTime>>(FarrowingExpectedDateMaxProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> FarrowingAllowedDateMax
        {
            get
            {
                return base.GetValue<System.Nullable<System.DateTime>>(FarrowingAllowedDateMaxProperty);
            }
            set
            {
                base.SetValue<System.Nullable<System.DateTime>>(FarrowingAllowedDateMaxProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> WeaningAllowedDateMin
        {
            get
            {
                return base.GetValue<System.Nullable<System.DateTime>>(WeaningAllowedDateMinProperty);
            }
            set
            {
                base.SetValue<System.Nullable<System.DateTime>>(WeaningAllowedDateMinProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> WeaningExpectedDateMin
        {
            get
            {
                return base.GetValue<System.Nullable<System.DateTime>>(WeaningExpectedDateMinProperty);
            }
            set
            {
                base.SetValue<System.Nullable<System.DateTime>>(WeaningExpectedDateMinProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> WeaningExpectedDateMax
        {
            get
            {
                return base.GetValue<System.Nullable<System.DateTime>>(WeaningExpectedDateMaxProperty);
            }
            set
            {
                base.SetValue<System.Nullable<System.DateTime>>(WeaningExpectedDateMaxProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> WeaningAllowedDateMax
        {
            get
            {
                return base.GetValue<System.Nullable<System.DateTime>>(WeaningAllowedDateMaxProperty);
            }
            set
            {
                base.SetValue<System.Nullable<System.DateTime>>(WeaningAllowedDateMaxProperty, value);
            }
        }
    }
}
