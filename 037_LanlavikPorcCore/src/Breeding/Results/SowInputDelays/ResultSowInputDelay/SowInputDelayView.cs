/*
 * Display view over a SowInputDelay entity. Static generated descriptors back the typed
 * properties, which read and write through GetValue and SetValue. Hand-written read-only
 * properties derive labels, sort keys and the elapsed-delay count from the ReferenceEvent of the
 * referenced PhysiologicalHerdResult, with SowRule and BreederRule helpers doing the work. The
 * localization path is fetched on demand from the module's LocalizationDataProvider. All derived
 * getters assume PhysiologicalHerdResult and its ReferenceEvent are set.
 */
namespace Lanlavik.Porc.Core.Breeding.Results.SowInputDelays.ResultSowInputDelay
{
using System;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
/// <summary>
/// Vue de la fiche Délai de saisie
/// </summary>
public class SowInputDelayView : EntityViewBase<SowInputDelay>
    {
        /// <summary>
        /// Délai de saisie en cours à ce moment
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<SowInputDelay, SowInputDelayView> SowInputDelayViewInstance = new EntityInstanceProperty<SowInputDelay, SowInputDelayView>();
        
        /// <summary>
        /// Identifiant de l'éleveur
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowInputDelay, SowInputDelayView, Guid> BreederIdProperty = new EntityValueProperty<SowInputDelay, SowInputDelayView, Guid>("BreederId");
        
        /// <summary>
        /// Numéro d'immatriculation.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowInputDelay, SowInputDelayView, string> RegisterNoProperty = new EntityValueProperty<SowInputDelay, SowInputDelayView, string>("RegisterNo");
        
        /// <summary>
        /// Numéro d'élevage.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowInputDelay, SowInputDelayView, string> AdditionalNoProperty = new EntityValueProperty<SowInputDelay, SowInputDelayView, string>("AdditionalNo");
        
        /// <summary>
        /// Numéro de marque d'identification (boucle).
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowInputDelay, SowInputDelayView, string> EarTagNoProperty = new EntityValueProperty<SowInputDelay, SowInputDelayView, string>("EarTagNo");
        
        /// <summary>
        /// Date d'entrée
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowInputDelay, SowInputDelayView, Nullable<DateTime>> EntryDateProperty = new EntityValueProperty<SowInputDelay, SowInputDelayView, Nullable<DateTime>>("EntryDate");
        
        /// <summary>
        /// Nature de l'évènement de l'entrée
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowInputDelay, SowInputDelayView, BreedingEventNature> EntryNatureProperty = new EntityValueProperty<SowInputDelay, SowInputDelayView, BreedingEventNature>("EntryNature");
        
        /// <summary>
        /// Identifiant du lieu de placement
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowInputDelay, SowInputDelayView, Nullable<Guid>> LocalizationIdProperty = new EntityValueProperty<SowInputDelay, SowInputDelayView, Nullable<Guid>>("LocalizationId");
        
        /// <summary>
        /// Référence sur PhysiologicalHerdResult
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<SowInputDelay, SowInputDelayView, PhysiologicalHerdResult, PhysiologicalHerdResultView> PhysiologicalHerdResultProperty = new EntityReferenceProperty<SowInputDelay, SowInputDelayView, PhysiologicalHerdResult, PhysiologicalHerdResultView>("PhysiologicalHerdResult");
        
        /// <summary>
        /// Date de naissance
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowInputDelay, SowInputDelayView, Nullable<DateTime>> BirthDateProperty = new EntityValueProperty<SowInputDelay, SowInputDelayView, Nullable<DateTime>>("BirthDate");
        
        /// <summary>
        /// Vrai si la truie a fait l'objet d'une saillie
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowInputDelay, SowInputDelayView, Nullable<bool>> HasCoveringProperty = new EntityValueProperty<SowInputDelay, SowInputDelayView, Nullable<bool>>("HasCovering");
        
        /// <summary>
        /// Libellé de la parité de l'évènement de référence pour le calcul du délai
        /// </summary>
        public string ReferenceEventParityLabel
        {
			get
			{
				// For an entry event, the parity goes in as the first argument (null becomes 0),
				// with null as the second and false for covering. For any other event kind, the
				// first argument is 0, the raw nullable parity goes second, and HasCovering goes
				// third with null treated as false. ParityForSort uses the same split, so the
				// label and the sort order agree.
				if ((this.PhysiologicalHerdResult.ReferenceEvent.Kind == BreedingEventKind.Entry))
				{
					return SowRule.GetParityLabel(this.PhysiologicalHerdResult.ReferenceEvent.Parity.GetValueOrDefault(), null, false);
				}
				else
				{
					return SowRule.GetParityLabel(0, this.PhysiologicalHerdResult.ReferenceEvent.Parity, this.HasCovering.GetValueOrDefault());
				}
			}
		}
		
		/// <summary>
		/// Libellé de l'évènement de référence de la truie
		/// </summary>
		public string ReferenceEventLabel
		{
			get
			{
				// The first date argument is fixed at DateTime.MinValue and the last two arguments
				// at null, so only the reference event's date, kind and nature vary the label.
				return BreederRule.GetLastEventKindLabel(DateTime.MinValue, this.PhysiologicalHerdResult.ReferenceEvent.EventDate, this.PhysiologicalHerdResult.ReferenceEvent.Kind, this.PhysiologicalHerdResult.ReferenceEvent.Nature, null, null);
			}
		}
		
		/// <summary>
		/// Délai depuis le dernier evénement
		/// </summary>
		public int DelaySinceLastEvent
		{
			get
			{
			    // DateTime.Today is midnight of the current day, so the time of day of the call
			    // does not change the result.
			    DateTime numberCalcul = DateTime.Today;
			    // Subtracting gives a TimeSpan, and Days keeps only whole days, truncating toward
			    // zero. For example, an event at 08:00 two calendar days ago gives 1 day 16 hours,
			    // so 1. An event dated later than today gives a negative value. EventDate must
			    // have a value, because .Value on an empty Nullable throws
			    // InvalidOperationException.
			    return numberCalcul.Subtract(this.PhysiologicalHerdResult.ReferenceEvent.EventDate.Value).Days;
			}
		}
		
		/// <summary>
		/// Propriété permettant de trier la parité en prenant en compte les truies vides en première portée
		/// </summary>
		public Nullable<Int32> ParityForSort
		{
			get
			{
				// Mirrors the branch in ReferenceEventParityLabel: an entry event passes its
				// parity first, and any other kind passes 0 first, then the nullable parity and
				// HasCovering, so the sort key matches the displayed label.
				if ((this.PhysiologicalHerdResult.ReferenceEvent.Kind == BreedingEventKind.Entry))
				{
					return SowRule.GetParityForSort(this.PhysiologicalHerdResult.ReferenceEvent.Parity.GetValueOrDefault(), null, false);
				}
				else
				{
					return SowRule.GetParityForSort(0, this.PhysiologicalHerdResult.ReferenceEvent.Parity, this.HasCovering.GetValueOrDefault());
				}
			}
		}
		
		/// <summary>
		/// Propriété permettant de trier les identifiants des truies
		/// </summary>
		public string RegisterNoForSort
		{
			get
			{
				// The sort key is derived only from RegisterNo through BreederRule, so a change to
				// RegisterNo changes this key as well.
				return BreederRule.RegisterNoForSort(this.RegisterNo);
			}
		}
		
		/// <summary>
		/// Libellé du chemin du local (Atelier/Bâtiment/Parc)
		/// </summary>
		[DependOn("BreederId")]
		public string LocalizationFullPathCode
		{
			get 
			{
				// Starts from an empty string so that a missing localization, or a failed lookup,
				// shows as blank rather than null.
				string result = string.Empty;
				
				// The provider is only called when LocalizationId holds a value that GuidHelper
				// does not treat as null or empty.
				if(!GuidHelper.IsNullOrEmpty(this.LocalizationId))
				{
				    // Gets the shared LocalizationDataProvider instance through the module and
				    // passes the unwrapped id, with null as the second argument.
				    BusinessResult<string> businessResult = this.Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).GetFullPathCode(this.LocalizationId.GetValueOrDefault(), null);
				    // The result is handed to CheckBusinessResult before its Value is read.
				    this.CheckBusinessResult(businessResult);
				    // A failed lookup falls back to the empty string instead of reading Value.
				    result = businessResult.IsSuccess ? businessResult.Value : string.Empty;
				}
			    return result;
			}
		}
		
		/// <summary>
		/// Identifiant de l'éleveur
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Guid BreederId
		{
			get
			{
				// Like every generated accessor in this view, it reads through its static
				// descriptor, so a value is only visible here once it is stored under that
				// descriptor's name.
				return this.GetValue<global::System.Guid>(BreederIdProperty);
			}
			set
			{
				this.SetValue<global::System.Guid>(BreederIdProperty, value);
			}
		}
		
		/// <summary>
		/// Numéro d'immatriculation.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.String RegisterNo
		{
			get
			{
				// The raw number returned here is what RegisterNoForSort turns into a sort key.
				return this.GetValue<global::System.String>(RegisterNoProperty);
			}
			set
			{
				this.SetValue<global::System.String>(RegisterNoProperty, value);
			}
		}
		
		/// <summary>
		/// Numéro d'élevage.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.String AdditionalNo
		{
			get
			{
				return this.GetValue<global::System.String>(AdditionalNoProperty);
			}
			set
			{
				this.SetValue<global::System.String>(AdditionalNoProperty, value);
			}
		}
		
		/// <summary>
		/// Numéro de marque d'identification (boucle).
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.String EarTagNo
		{
			get
			{
				return this.GetValue<global::System.String>(EarTagNoProperty);
			}
			set
			{
				this.SetValue<global::System.String>(EarTagNoProperty, value);
			}
		}
		
		/// <summary>
		/// Date d'entrée
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<global::System.DateTime> EntryDate
		{
			get
			{
				// Nullable, so a sow with no recorded entry date returns null rather than a
				// default DateTime.
				return this.GetValue<Nullable<global::System.DateTime>>(EntryDateProperty);
			}
			set
			{
				this.SetValue<Nullable<global::System.DateTime>>(EntryDateProperty, value);
			}
		}
		
		/// <summary>
		/// Nature de l'évènement de l'entrée
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::Lanlavik.Porc.Core.Breeding.BreedingEventNature EntryNature
		{
			get
			{
				// Returns the entry event's nature as stored on the entity; it is separate from
				// the ReferenceEvent nature used by ReferenceEventLabel.
				return this.GetValue<global::Lanlavik.Porc.Core.Breeding.BreedingEventNature>(EntryNatureProperty);
			}
			set
			{
				this.SetValue<global::Lanlavik.Porc.Core.Breeding.BreedingEventNature>(EntryNatureProperty, value);
			}
		}
		
		/// <summary>
		/// Identifiant du lieu de placement
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<global::System.Guid> LocalizationId
		{
			get
			{
				// Nullable. LocalizationFullPathCode skips the provider call when this holds no
				// usable value.
				return this.GetValue<Nullable<global::System.Guid>>(LocalizationIdProperty);
			}
			set
			{
				this.SetValue<Nullable<global::System.Guid>>(LocalizationIdProperty, value);
			}
		}
		
		/// <summary>
		/// Référence sur PhysiologicalHerdResult
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Lanlavik.Porc.Core.Breeding.Results.SowInputDelays.ResultSowInputDelay.PhysiologicalHerdResultView PhysiologicalHerdResult
		{
			get
			{
				// Getter only: the referenced PhysiologicalHerdResultView cannot be replaced
				// through this view, and every derived property above reads its ReferenceEvent.
				return this.GetValue<global::Lanlavik.Porc.Core.Breeding.Results.SowInputDelays.ResultSowInputDelay.PhysiologicalHerdResultView>(PhysiologicalHerdResultProperty);
			}
		}
		
		/// <summary>
		/// Date de naissance
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<global::System.DateTime> BirthDate
		{
			get
			{
				// Nullable birth date read through BirthDateProperty; none of the derived
				// properties in this view use it.
				return this.GetValue<Nullable<global::System.DateTime>>(BirthDateProperty);
			}
			set
			{
				this.SetValue<Nullable<global::System.DateTime>>(BirthDateProperty, value);
			}
		}
		
		/// <summary>
		/// Vrai si la truie a fait l'objet d'une saillie
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<global::System.Boolean> HasCovering
		{
			get
			{
				// Kept nullable here; the parity label and sort-key getters convert null to false
				// with GetValueOrDefault before passing it to SowRule.
				return this.GetValue<Nullable<global::System.Boolean>>(HasCoveringProperty);
			}
			set
			{
				this.SetValue<Nullable<global::System.Boolean>>(HasCoveringProperty, value);
			}
		}
    }
}
