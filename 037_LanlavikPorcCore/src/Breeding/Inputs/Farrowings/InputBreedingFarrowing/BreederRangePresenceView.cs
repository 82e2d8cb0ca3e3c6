using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.CodeDom.Compiler;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Farrowings.InputBreedingFarrowing
{
	/// <summary>
	/// View of BreederRangePresence to inform the view model for the UI (which complements this
	/// class with additional supplementary features).
	/// </summary>
	public class BreederRangePresenceView: EntityViewBase<BreederRangePresence>
	{
		/// <summary>
 	 /// Type of contained entity
	 /// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty < BreederRangePresence, BreederRangePresenceView > BreederRangePresenceViewInstance = new EntityInstanceProperty < BreederRangePresence, BreederRangePresenceView >( );
		/// <summary>
 	 /// Property ProductionUnitId description
	 /// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty < BreederRangePresence, BreederRangePresenceView, Guid > ProductionUnitIdProperty = new EntityValueProperty < BreederRangePresence, BreederRangePresenceView, Guid >("ProductionUnitId");
		/// <summary>
 	 /// Property EntryDate description
	 /// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty < BreederRangePresence, BreederRangePresenceView, DateTime? > EntryDateProperty = new EntityValueProperty < BreederRangePresence, BreederRangePresenceView, DateTime? >("EntryDate");
		/// <summary>
 	 /// Property EntryParity description
	 /// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty < BreederRangePresence, BreederRangePresenceView, Int32? > EntryParityProperty = new EntityValueProperty < BreederRangePresence, BreederRangePresenceView, Int32? >("EntryParity");
		/// <summary>
 	 /// Property EntryNature description
	 /// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty < BreederRangePresence, BreederRangePresenceView, BreedingEventNature > EntryNatureProperty = new EntityValueProperty < BreederRangePresence, BreederRangePresenceView, BreedingEventNature >("EntryNature");
		/// <summary>
 	 /// Property OutputDate description
	 /// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty < BreederRangePresence, BreederRangePresenceView, DateTime? > OutputDateProperty = new EntityValueProperty < BreederRangePresence, BreederRangePresenceView, DateTime? >("OutputDate");
		/// <summary>
 	 /// Property OutputNature description
	 /// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty < BreederRangePresence, BreederRangePresenceView, BreedingEventNature? > OutputNatureProperty = new EntityValueProperty < BreederRangePresence, BreederRangePresenceView, BreedingEventNature? >("OutputNature");
		/// <summary>
 	 /// Property LeavingMode description
	 /// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty < BreederRangePresence, BreederRangePresenceView, LeavingMode? > LeavingModeProperty = new EntityValueProperty < BreederRangePresence, BreederRangePresenceView, LeavingMode? >("LeavingMode");
		/// <summary>
 	 /// Name : ProductionUnitId 
	 /// Description : ProductionUnit identifier
	 /// Type : Guid
	 /// Requiered : True
	 /// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid ProductionUnitId
		{
			get
			{
				return this.GetValue< Guid >( ProductionUnitIdProperty );
			}
			set
			{
				this.SetValue< Guid >( ProductionUnitIdProperty, value );
			}
		}

		/// <summary>
 	 /// Name : EntryDate 
	 /// Description : Date of entry into breeding way
	 /// Type : DateTime?
	 /// Requiered : False
	 /// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public DateTime? EntryDate
		{
			get
			{
				return this.GetValue< DateTime? >( EntryDateProperty );
			}
			set
			{
				this.SetValue< DateTime? >( EntryDateProperty, value );
			}
		}

		/// <summary>
 	 /// Name : EntryParity 
	 /// Description : Parity at entry instant
	 /// Type : Int32?
	 /// Requiered : False
	 /// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Int32? EntryParity
		{
			get
			{
				return this.GetValue< Int32? >( EntryParityProperty );
			}
			set
			{
				this.SetValue< Int32? >( EntryParityProperty, value );
			}
		}

		/// <summary>
 	 /// Name : EntryNature 
	 /// Description : Nature of sow in the breeding way at entry instant
	 /// Type : BreedingEventNature
	 /// Requiered : True
	 /// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public BreedingEventNature EntryNature
		{
			get
			{
				return this.GetValue< BreedingEventNature >( EntryNatureProperty );
			}
			set
			{
				this.SetValue< BreedingEventNature >( EntryNatureProperty, value );
			}
		}

		/// <summary>
 	 /// Name : OutputDate 
	 /// Description : Date of selling the breeder
	 /// Type : DateTime?
	 /// Requiered : False
	 /// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public DateTime? OutputDate
		{
			get
			{
				return this.GetValue< DateTime? >( OutputDateProperty );
			}
			set
			{
				this.SetValue< DateTime? >( OutputDateProperty, value );
			}
		}

		/// <summary>
 	 /// Name : OutputNature 
	 /// Description : Nature at output
	 /// Type : BreedingEventNature?
	 /// Requiered : False
	 /// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public BreedingEventNature? OutputNature
		{
			get
			{
				return this.GetValue< BreedingEventNature? >( OutputNatureProperty );
			}
			set
			{
				this.SetValue< BreedingEventNature? >( OutputNatureProperty, value );
			}
		}

		/// <summary>
 	 /// Name : LeavingMode 
	 /// Description : LeavingMode
	 /// Type : LeavingMode?
	 /// Requiered : False
	 /// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public LeavingMode? LeavingMode
		{
			get
			{
				return this.GetValue< LeavingMode? >( LeavingModeProperty );
			}
			set
			{
				this.SetValue< LeavingMode? >( LeavingModeProperty, value );
			}
		}
	}
}
