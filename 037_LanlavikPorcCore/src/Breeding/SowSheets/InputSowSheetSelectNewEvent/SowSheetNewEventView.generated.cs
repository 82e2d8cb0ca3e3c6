using System;
using System.CodeDom.Compiler;
using Lanlavik.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Preferences;

namespace Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheetSelectNewEvent
{
	//------------------------------------------------------------------------------
	// ATTENTION :
	// Le code ci-dessous est régénéré à chaque Build à partir des définitions des entités.
	// Toute modification, y compris commentaire, risque d'être écrasée à ce moment.
	//------------------------------------------------------------------------------

	/// <summary>
	/// Type EntityView public permettant l'accès aux données de l'entité SowSheetNewEvent
	/// </summary>
	public partial class SowSheetNewEventView
	{
		/// <summary>
		/// Propriété d'instance SowSheetNewEventViewInstance
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<SowSheetNewEvent, SowSheetNewEventView> SowSheetNewEventViewInstance = new EntityInstanceProperty<SowSheetNewEvent, SowSheetNewEventView>();


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		/// <summary>
		/// Propriété déclarés Kind
		/// </summary>
		public static readonly EntityValueProperty<SowSheetNewEvent, SowSheetNewEventView, Lanlavik.Porc.Core.Breeding.BreedingEventKind> KindProperty = new EntityValueProperty<SowSheetNewEvent, SowSheetNewEventView, Lanlavik.Porc.Core.Breeding.BreedingEventKind>("Kind");

		/// <summary>
		///Propriété réecrite Kind
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Lanlavik.Porc.Core.Breeding.BreedingEventKind Kind
		{
			get
			{
				return this.GetValue<Lanlavik.Porc.Core.Breeding.BreedingEventKind>(KindProperty);
			}
			set
			{
				this.SetValue<Lanlavik.Porc.Core.Breeding.BreedingEventKind>(KindProperty, value);
			}
		}


		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		/// <summary>
		/// Propriété déclarés Nature
		/// </summary>
		public static readonly EntityValueProperty<SowSheetNewEvent, SowSheetNewEventView, Lanlavik.Porc.Core.Breeding.BreedingEventNature> NatureProperty = new EntityValueProperty<SowSheetNewEvent, SowSheetNewEventView, Lanlavik.Porc.Core.Breeding.BreedingEventNature>("Nature");

		/// <summary>
		///Propriété réecrite Nature
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Lanlavik.Porc.Core.Breeding.BreedingEventNature Nature
		{
			get
			{
				return this.GetValue<Lanlavik.Porc.Core.Breeding.BreedingEventNature>(NatureProperty);
			}
			set
			{
				this.SetValue<Lanlavik.Porc.Core.Breeding.BreedingEventNature>(NatureProperty, value);
			}
		}

	}
}
