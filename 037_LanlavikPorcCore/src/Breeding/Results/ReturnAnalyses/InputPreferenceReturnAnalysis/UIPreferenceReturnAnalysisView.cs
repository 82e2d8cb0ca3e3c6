/*
 * Entity view over UIPreferenceReturnAnalysis that exposes three references to
 * PreferenceReturnAnalysis views: parity, covering-to-covering interval and
 * weaning-to-first-covering interval. Each reference is declared once as a static descriptor
 * registered under a string name and read through GetValue.
 */
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Results.ReturnAnalyses.InputPreferenceReturnAnalysis
{
	public class UIPreferenceReturnAnalysisView : EntityViewBase<UIPreferenceReturnAnalysis>
	{
		public static readonly EntityInstanceProperty<UIPreferenceReturnAnalysis, UIPreferenceReturnAnalysisView> UIPreferenceReturnAnalysisViewInstance = new EntityInstanceProperty<UIPreferenceReturnAnalysis, UIPreferenceReturnAnalysisView>();

		/// <summary>
		/// The string argument is the name the reference is registered under. All three descriptors
		/// share the same type arguments and differ only by that name.
		/// </summary>
		public static readonly EntityReferenceProperty<UIPreferenceReturnAnalysis, UIPreferenceReturnAnalysisView, PreferenceReturnAnalysis, PreferenceReturnAnalysisView> PreferenceParityProperty = new EntityReferenceProperty<UIPreferenceReturnAnalysis, UIPreferenceReturnAnalysisView, PreferenceReturnAnalysis, PreferenceReturnAnalysisView>("PreferenceParity");

		public static readonly EntityReferenceProperty<UIPreferenceReturnAnalysis, UIPreferenceReturnAnalysisView, PreferenceReturnAnalysis, PreferenceReturnAnalysisView> PreferenceIntervalCoveringOnCoveringProperty = new EntityReferenceProperty<UIPreferenceReturnAnalysis, UIPreferenceReturnAnalysisView, PreferenceReturnAnalysis, PreferenceReturnAnalysisView>("PreferenceIntervalCoveringOnCovering");

		public static readonly EntityReferenceProperty<UIPreferenceReturnAnalysis, UIPreferenceReturnAnalysisView, PreferenceReturnAnalysis, PreferenceReturnAnalysisView> PreferenceIntervalWeaningFirstCoveringProperty = new EntityReferenceProperty<UIPreferenceReturnAnalysis, UIPreferenceReturnAnalysisView, PreferenceReturnAnalysis, PreferenceReturnAnalysisView>("PreferenceIntervalWeaningFirstCovering");

		public PreferenceReturnAnalysisView PreferenceParity
		{
			get
			{
				// The value comes back typed as PreferenceReturnAnalysisView, matching the
				// descriptor's fourth type argument; there is no setter, so the view only reads
				// it.
				return GetValue<PreferenceReturnAnalysisView>(PreferenceParityProperty);
			}
		}

		public PreferenceReturnAnalysisView PreferenceIntervalCoveringOnCovering
		{
			get
			{
				return GetValue<PreferenceReturnAnalysisView>(PreferenceIntervalCoveringOnCoveringProperty);
			}
		}

		public PreferenceReturnAnalysisView PreferenceIntervalWeaningFirstCovering
		{
			get
			{
				return GetValue<PreferenceReturnAnalysisView>(PreferenceIntervalWeaningFirstCoveringProperty);
			}
		}
	}
}
