using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;

using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Media;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Logs.Weanings.ResultLogBreedingWeaning
{
	//-:cnd:noEncoding
	public class LogBreedingWeaningView : EntityViewBase< LogBreedingWeaning >
	//{{ViewDeclaration}}
	{

        public decimal? WeanedAverageWeight
        {
            get
            {
                if ( WeanedTotalWeight.HasValue && WeanedBy.HasValue && WeanedBy.Value > 0 )
                {
                    return WeanedTotalWeight.Value / WeanedBy.Value;
                }

                return null;
            }
        }

        public string RegisterNoForSort
        {
            get { return BreederRule.RegisterNoForSort( RegisterNo ); }
        }

        static LogBreedingWeaningView()
		{
			//{{LookupsEvents
			Porc.Core.Company.LookupProductionUnitModule.LookupEvents[ ( InputPropertyDescriptor )ProductionUnitIdProperty ].Initialize += LookupProductionUnitModule_Initialize;
			Porc.Core.Thirds.LookupThirdModule.LookupEvents[ ( InputPropertyDescriptor ) OperatorThirdIdProperty ].Initialize +=
				OperatorThirdIdsLookup_Initialize;
			//}}LookupsEvents

		}

		public LogBreedingWeaningView()
		{
			//{{ViewConstructor			

            //}}ViewConstructor
		}

		//{{ViewHandlers
		private static void LookupProductionUnitModule_Initialize( object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs< Lanlavik.Porc.Core.Company.ProductionUnitParams > e )
		{
			e.Params.OnlySiteNumber		= true;
		}

		private static void OperatorThirdIdsLookup_Initialize( object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs< Lanlavik.Porc.Core.Thirds.ThirdParam > e )
		{
            e.Params.FarmId = ( ( LogBreedingWeaningView )sender ).Module.InstanceFor<Porc.Core.Company.Navigations.NavigationDataProvider>( Porc.Core.Company.Navigations.NavigationDataProvider.Description ).CurrentNavigationContext.FarmId.Value;
            e.Params.ThirdTypes = new System.Collections.Generic.List<Porc.Core.Thirds.ThirdType>()
            {
                Porc.Core.Thirds.ThirdType.Doctor,
                Porc.Core.Thirds.ThirdType.Employee
            };
			e.Params.ShowSiteNumber		= false;
			e.Params.ShowFirstName		= true;
		}
		//}}ViewHandlers

      
        public Brush ForegroundWeaning
        {
            get
            {
                Brush foreground = Brushes.Black;

                switch ( WeaningKind )
                {
                    case BreedingWeaningKind.Partial:
                        foreground = Windows.Media.ExtendedColors.FontBlue;
                        break;
                    case BreedingWeaningKind.Total:
                        foreground = Windows.Media.ExtendedColors.FontGreen;
                        break;
                    case BreedingWeaningKind.MixedAdoption:
                        foreground = Windows.Media.ExtendedColors.FontPurple;
                        break;
                }

                return foreground;
            }
        }

        public string BatchName
        {
            get
            {
                string result = string.Empty;
                if ( !BatchId.HasValue )
                    return result;

                var batchResult = Module.InstanceFor<BatchDataProvider>( BatchDataProvider.Description ).LoadBatch( Porc.Core.UserContext.Current.Specification.Id, ProductionUnitId, BatchId.Value );

                if ( batchResult.IsSuccess && batchResult.Value != null )
                {
                    result = batchResult.Value.Name;
                }

                return result;
            }
        }

       public string WeaningKindName
        {
            get
            {
                return EnumHelper.GetResourceString<BreedingWeaningKind>( WeaningKind );
            }
        }

        public string LocalizationFullPathCode
        {
            get
            {
                string result = string.Empty;

                if ( !LocalizationId.IsNullOrEmpty() )
                {
                   var fullPathCodeResult = Module.InstanceFor<LocalizationDataProvider>( LocalizationDataProvider.Description ).GetFullPathCode( LocalizationId.GetValueOrDefault() );
                   this.CheckBusinessResult( fullPathCodeResult );
                   result = fullPathCodeResult.IsSuccess ? fullPathCodeResult.Value : string.Empty;
                }

                return result;
            }
        }

        //-:cnd:noEncoding

		#region [ [category:GeneratedCode] ] Members

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<LogBreedingWeaning, LogBreedingWeaningView> LogBreedingWeaningViewInstance = new EntityInstanceProperty<LogBreedingWeaning, LogBreedingWeaningView>(
            );
        
        /// <summary>
        /// Logbreedingweaning Identifier
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingWeaning, LogBreedingWeaningView, System.Guid> IdProperty = new EntityValueProperty<LogBreedingWeaning, LogBreedingWeaningView, System.Guid>(
            "Id" );
        
        /// <summary>
        /// Farrowing Identifier
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingWeaning, LogBreedingWeaningView, System.Nullable<System.Guid>> FarrowingIdProperty = new EntityValueProperty<LogBreedingWeaning, LogBreedingWeaningView, System.Nullable<System.Guid>>(
            "FarrowingId" );
        
        /// <summary>
        /// Breeder Identifier
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingWeaning, LogBreedingWeaningView, System.Guid> BreederIdProperty = new EntityValueProperty<LogBreedingWeaning, LogBreedingWeaningView, System.Guid>(
            "BreederId" );
        
        /// <summary>
        /// Productionunit Identifier
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingWeaning, LogBreedingWeaningView, System.Guid> ProductionUnitIdProperty = new EntityValueProperty<LogBreedingWeaning, LogBreedingWeaningView, System.Guid>(
            "ProductionUnitId" );
        
        /// <summary>
        /// Identification 1
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingWeaning, LogBreedingWeaningView, System.String> RegisterNoProperty = new EntityValueProperty<LogBreedingWeaning, LogBreedingWeaningView, System.String>(
            "RegisterNo" );
        
        /// <summary>
        /// Identification 2
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingWeaning, LogBreedingWeaningView, System.String> AdditionalNoProperty = new EntityValueProperty<LogBreedingWeaning, LogBreedingWeaningView, System.String>(
            "AdditionalNo" );
        
        /// <summary>
        /// Identification 3
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingWeaning, LogBreedingWeaningView, System.String> EarTagNoProperty = new EntityValueProperty<LogBreedingWeaning, LogBreedingWeaningView, System.String>(
            "EarTagNo" );
        
        /// <summary>
        /// Specific Identification
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingWeaning, LogBreedingWeaningView, System.String> SpecificNoProperty = new EntityValueProperty<LogBreedingWeaning, LogBreedingWeaningView, System.String>(
            "SpecificNo" );
        
        /// <summary>
        /// Robot Id
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingWeaning, LogBreedingWeaningView, System.String> NursingRobotCodeProperty = new EntityValueProperty<LogBreedingWeaning, LogBreedingWeaningView, System.String>(
            "NursingRobotCode" );
        
        /// <summary>
        /// Adoption Date
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingWeaning, LogBreedingWeaningView, System.Nullable<System.DateTime>> AdoptionDateProperty = new EntityValueProperty<LogBreedingWeaning, LogBreedingWeaningView, System.Nullable<System.DateTime>>(
            "AdoptionDate" );
        
        /// <summary>
        /// Weaning Date
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingWeaning, LogBreedingWeaningView, System.Nullable<System.DateTime>> WeaningDateProperty = new EntityValueProperty<LogBreedingWeaning, LogBreedingWeaningView, System.Nullable<System.DateTime>>(
            "WeaningDate" );
        
        /// <summary>
        /// Parity
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingWeaning, LogBreedingWeaningView, System.Nullable<System.Int32>> ParityProperty = new EntityValueProperty<LogBreedingWeaning, LogBreedingWeaningView, System.Nullable<System.Int32>>(
            "Parity" );
        
        /// <summary>
        /// Batch Identifier
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingWeaning, LogBreedingWeaningView, System.Nullable<System.Guid>> BatchIdProperty = new EntityValueProperty<LogBreedingWeaning, LogBreedingWeaningView, System.Nullable<System.Guid>>(
            "BatchId" );
        
        /// <summary>
        /// Breed Code
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingWeaning, LogBreedingWeaningView, System.Nullable<System.Guid>> BreedIdProperty = new EntityValueProperty<LogBreedingWeaning, LogBreedingWeaningView, System.Nullable<System.Guid>>(
            "BreedId" );
        
        /// <summary>
        /// Adopted
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingWeaning, LogBreedingWeaningView, System.Nullable<System.Int32>> AdoptedProperty = new EntityValueProperty<LogBreedingWeaning, LogBreedingWeaningView, System.Nullable<System.Int32>>(
            "Adopted" );
        
        /// <summary>
        /// Removed
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingWeaning, LogBreedingWeaningView, System.Nullable<System.Int32>> RemovedProperty = new EntityValueProperty<LogBreedingWeaning, LogBreedingWeaningView, System.Nullable<System.Int32>>(
            "Removed" );
        
        /// <summary>
        /// Dead
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingWeaning, LogBreedingWeaningView, System.Nullable<System.Int32>> DeadProperty = new EntityValueProperty<LogBreedingWeaning, LogBreedingWeaningView, System.Nullable<System.Int32>>(
            "Dead" );
        
        /// <summary>
        /// Weaned by
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingWeaning, LogBreedingWeaningView, System.Nullable<System.Int32>> WeanedByProperty = new EntityValueProperty<LogBreedingWeaning, LogBreedingWeaningView, System.Nullable<System.Int32>>(
            "WeanedBy" );
        
        /// <summary>
        /// Weaned Average Age
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingWeaning, LogBreedingWeaningView, System.Nullable<System.Int32>> WeanedAverageAgeProperty = new EntityValueProperty<LogBreedingWeaning, LogBreedingWeaningView, System.Nullable<System.Int32>>(
            "WeanedAverageAge" );
        
        /// <summary>
        /// Weaned total weight
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingWeaning, LogBreedingWeaningView, System.Nullable<System.Decimal>> WeanedTotalWeightProperty = new EntityValueProperty<LogBreedingWeaning, LogBreedingWeaningView, System.Nullable<System.Decimal>>(
            "WeanedTotalWeight" );
        
        /// <summary>
        /// Operator Third
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingWeaning, LogBreedingWeaningView, System.Nullable<System.Guid>> OperatorThirdIdProperty = new EntityValueProperty<LogBreedingWeaning, LogBreedingWeaningView, System.Nullable<System.Guid>>(
            "OperatorThirdId" );
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingWeaning, LogBreedingWeaningView, BreedingWeaningKind> WeaningKindProperty = new EntityValueProperty<LogBreedingWeaning, LogBreedingWeaningView, BreedingWeaningKind>(
            "WeaningKind" );
        
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingWeaning, LogBreedingWeaningView, System.Nullable<System.Int32>> WeaningNoProperty = new EntityValueProperty<LogBreedingWeaning, LogBreedingWeaningView, System.Nullable<System.Int32>>(
            "WeaningNo" );
        
        /// <summary>
        /// Identifiant de la localisation.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LogBreedingWeaning, LogBreedingWeaningView, System.Nullable<System.Guid>> LocalizationIdProperty = new EntityValueProperty<LogBreedingWeaning, LogBreedingWeaningView, System.Nullable<System.Guid>>(
            "LocalizationId" );
        
        /// <summary>
        /// Identificateur des remarques.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<LogBreedingWeaning, LogBreedingWeaningView, Lanlavik.Porc.Core.Common.Remarks.RemarkValues, Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView> RemarkValuesProperty = new EntityReferenceProperty<LogBreedingWeaning, LogBreedingWeaningView, Lanlavik.Porc.Core.Common.Remarks.RemarkValues, Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView>(
            "RemarkValues" );
        
        /// <summary>
        /// Identifiant des remarques.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<LogBreedingWeaning, LogBreedingWeaningView, Lanlavik.Porc.Core.Common.Remarks.RemarkValues, Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView> PigletsRemarkValuesProperty = new EntityReferenceProperty<LogBreedingWeaning, LogBreedingWeaningView, Lanlavik.Porc.Core.Common.Remarks.RemarkValues, Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView>(
            "PigletsRemarkValues" );
        
        /// <summary>
        /// Logbreedingweaning Identifier
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid Id
        {
            get
            {
                return this.GetValue( IdProperty );
            }
            set
            {
                this.SetValue( IdProperty, value );
            }
        }
        
        /// <summary>
        /// BreederAssociation Farrowing Identifier
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> FarrowingId
        {
            get
            {
                return this.GetValue( FarrowingIdProperty );
            }
            set
            {
                this.SetValue( FarrowingIdProperty, value );
            }
        }
        
        /// <summary>
        /// Breeder Identifier
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid BreederId
        {
            get
            {
                return this.GetValue( BreederIdProperty );
            }
            set
            {
                this.SetValue( BreederIdProperty, value );
            }
        }
        
        /// <summary>
        /// Production Unit Identifier
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid ProductionUnitId
        {
            get
            {
                return this.GetValue( ProductionUnitIdProperty );
            }
            set
            {
                this.SetValue( ProductionUnitIdProperty, value );
            }
        }
        
        /// <summary>
        /// Register Number
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String RegisterNo
        {
            get
            {
                return this.GetValue( RegisterNoProperty );
            }
            set
            {
                this.SetValue( RegisterNoProperty, value );
            }
        }
        
        /// <summary>
        /// Reserved identification
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String AdditionalNo
        {
            get
            {
                return this.GetValue( AdditionalNoProperty );
            }
            set
            {
                this.SetValue( AdditionalNoProperty, value );
            }
        }
        
        /// <summary>
        /// Number to be render into the physical ear-tag
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String EarTagNo
        {
            get
            {
                return this.GetValue( EarTagNoProperty );
            }
            set
            {
                this.SetValue( EarTagNoProperty, value );
            }
        }
        
        /// <summary>
        /// Specific Id, used to identify the track from an Ear-Tag
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String SpecificNo
        {
            get
            {
                return this.GetValue( SpecificNoProperty );
            }
            set
            {
                this.SetValue( SpecificNoProperty, value );
            }
        }
        
        /// <summary>
        /// Identifier of the robot
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String NursingRobotCode
        {
            get
            {
                return this.GetValue( NursingRobotCodeProperty );
            }
            set
            {
                this.SetValue( NursingRobotCodeProperty, value );
            }
        }
        
        /// <summary>
        /// Date of the Adoption in the breeder.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> AdoptionDate
        {
            get
            {
                return this.GetValue( AdoptionDateProperty );
            }
            set
            {
                this.SetValue( AdoptionDateProperty, value );
            }
        }
        
        /// <summary>
        /// Weaning date
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> WeaningDate
        {
            get
            {
                return this.GetValue( WeaningDateProperty );
            }
            set
            {
                this.SetValue( WeaningDateProperty, value );
            }
        }
        
        /// <summary>
        /// Breeder parity at adoption
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Int32> Parity
        {
            get
            {
                return this.GetValue( ParityProperty );
            }
            set
            {
                this.SetValue( ParityProperty, value );
            }
        }
        
        /// <summary>
        /// Batch number of the piglet at adoption
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> BatchId
        {
            get
            {
                return this.GetValue( BatchIdProperty );
            }
            set
            {
                this.SetValue( BatchIdProperty, value );
            }
        }
        
        /// <summary>
        /// Genetic type at adoption
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> BreedId
        {
            get
            {
                return this.GetValue( BreedIdProperty );
            }
            set
            {
                this.SetValue( BreedIdProperty, value );
            }
        }
        
        /// <summary>
        /// Number of animals adopted from the preceding group
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Int32> Adopted
        {
            get
            {
                return this.GetValue( AdoptedProperty );
            }
            set
            {
                this.SetValue( AdoptedProperty, value );
            }
        }
        
        /// <summary>
        /// Number of animals moved to next batch
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Int32> Removed
        {
            get
            {
                return this.GetValue( RemovedProperty );
            }
            set
            {
                this.SetValue( RemovedProperty, value );
            }
        }
        
        /// <summary>
        /// Number of dead animals
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Int32> Dead
        {
            get
            {
                return this.GetValue( DeadProperty );
            }
            set
            {
                this.SetValue( DeadProperty, value );
            }
        }
        
        /// <summary>
        /// Number of animals weaned
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Int32> WeanedBy
        {
            get
            {
                return this.GetValue( WeanedByProperty );
            }
            set
            {
                this.SetValue( WeanedByProperty, value );
            }
        }
        
        /// <summary>
        /// Weaned Average Age - Rounded
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Int32> WeanedAverageAge
        {
            get
            {
                return this.GetValue( WeanedAverageAgeProperty );
            }
            set
            {
                this.SetValue( WeanedAverageAgeProperty, value );
            }
        }
        
        /// <summary>
        /// Weaned Total Weight at Weaning
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Decimal> WeanedTotalWeight
        {
            get
            {
                return this.GetValue( WeanedTotalWeightProperty );
            }
            set
            {
                this.SetValue( WeanedTotalWeightProperty, value );
            }
        }
        
        /// <summary>
        /// The identifier of the person that create the weaning.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> OperatorThirdId
        {
            get
            {
                return this.GetValue( OperatorThirdIdProperty );
            }
            set
            {
                this.SetValue( OperatorThirdIdProperty, value );
            }
        }
        
        /// <summary>
        /// Weaning kind
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BreedingWeaningKind WeaningKind
        {
            get
            {
                return this.GetValue( WeaningKindProperty );
            }
            set
            {
                this.SetValue( WeaningKindProperty, value );
            }
        }
        
        /// <summary>
        /// Weaning no
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Int32> WeaningNo
        {
            get
            {
                return this.GetValue( WeaningNoProperty );
            }
            set
            {
                this.SetValue( WeaningNoProperty, value );
            }
        }
        
        /// <summary>
        /// Localization Id.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> LocalizationId
        {
            get
            {
                return this.GetValue( LocalizationIdProperty );
            }
            set
            {
                this.SetValue( LocalizationIdProperty, value );
            }
        }
        
        /// <summary>
        /// Remark Identifier.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView RemarkValues
        {
            get
            {
                return this.GetValue( RemarkValuesProperty );
            }
        }
        
        /// <summary>
        /// Foreign Key to the  [RemarkValues].
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView PigletsRemarkValues
        {
            get
            {
                return this.GetValue( PigletsRemarkValuesProperty );
            }
        }
		#endregion // [ [category:GeneratedCode] ] Members
		
		//{{ViewContent
		//{{ViewContentPreserve
        //}}ViewContentPreserve
		//}}ViewContent
		//+:cnd:noEncoding
	}
}
