/*
 * Keeps a separate format state for each step of a WizardControl, keyed by the step's Id.Id string
 * in the StepFormatStates attached dictionary. Once the behavior is attached, it reads the
 * wizard's live format state just before a step is left and stores it under that step's key. After
 * the new step is shown, it applies whatever list was stored for that step. SetFormatState loads
 * the dictionary from a WizardFormatState and applies the current step's entry. GetFormatState
 * rebuilds a WizardFormatState from the saved steps plus the current step's live state, so visited
 * steps survive a save and reload.
 */
using System.Collections.Generic;
using System.Windows;

using Lanlavik.Data.FormatState;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls.Internal;
using Lanlavik.Windows.Media;
using System;
using System.Linq;

namespace Lanlavik.Windows.Controls
{
	public class WizardFormatStateBehavior : FormatStateBehaviorBase
	{
		#region Public dependency properties

		/// <summary>
		/// Identifies the StepFormatStates attached dependency property.
		/// </summary>
		public static readonly DependencyProperty StepFormatStatesProperty =
			DependencyProperty.RegisterAttached("StepFormatStates",
				typeof(Dictionary<string, List<FormatStateElementBase>>),
				typeof(WizardFormatStateBehavior));

		/// <summary>
		/// Sets the value of the StepFormatStates attached property to a specified component.
		/// </summary>
		/// <param name="component">The component to set the value on.</param>
		/// <param name="value">The value of the StepFormatStates attached property.</param>
		public static void SetStepFormatStates(DependencyObject component, object value)
		{
			// A null component is ignored. The property is registered with the dictionary type, so
			// the value must be that dictionary or null.
			if (component != null)
				component.SetValue(StepFormatStatesProperty, value);
		}

		/// <summary>
		/// Gets the value of the StepFormatStates attached property from a specified component.
		/// </summary>
		/// <param name="component">The component to get the value from.</param>
		/// <returns>The value of the StepFormatStates attached property.</returns>
		public static Dictionary<string, List<FormatStateElementBase>> GetStepFormatStates(DependencyObject component)
		{
			// Returns null both for a null component and for a wizard that has no dictionary yet;
			// OnStepChanging creates one on demand.
			if (component != null)
				return (Dictionary<string, List<FormatStateElementBase>>)component.GetValue(StepFormatStatesProperty);
			return null;
		}

		#endregion		

		#region Initialize

		/// <summary>
		/// Names WizardControl as the element type this behavior works with.
		/// </summary>
		protected override Type InternalGetType()
		{
			return typeof(WizardControl);
		}

		#endregion

		#region Séquence des evennements

		protected override void OnElementAttached(System.Windows.FrameworkElement frameworkElement)
		{
			base.OnElementAttached(frameworkElement);

			WizardControl wizard = frameworkElement as WizardControl;
			if (wizard != null)
			{
				// Both handlers are needed: StepChanging saves the outgoing step and StepChanged
				// restores the incoming one. Without the first, there is nothing to restore.
				wizard.StepChanging +=
					new EventHandler<Lanlavik.ValueChangingCancelEventArgs>(OnStepChanging);
				wizard.StepChanged +=
					new EventHandler<ValueChangedEventArgs>(OnStepChanged);
			}
		}

		private void OnStepChanged(object sender, ValueChangedEventArgs e)
		{
			WizardControl wizard = sender as WizardControl;
			List<FormatStateElementBase> formatStates = null;
			Dictionary<string, List<FormatStateElementBase>> dicFormatStateElements = null;

			// Any link of this chain can be null before a step is current; in that case nothing is
			// applied.
			if (wizard != null 
				&& wizard.Manager != null 
				&& wizard.Manager.CurrentStep != null 
				&& wizard.Manager.CurrentStep.Id != null)
			{
				dicFormatStateElements = GetStepFormatStates(wizard);
				if (dicFormatStateElements != null)
				{
					// A step shown for the first time has no entry, so its controls keep their
					// current format.
					if (dicFormatStateElements.TryGetValue(wizard.Manager.CurrentStep.Id.Id, out formatStates))
					{
						ApplyFormatState(wizard, formatStates);
					}
				}
			}
		}

		private void OnStepChanging(object sender, ValueChangingCancelEventArgs e)
		{
			WizardControl wizard = sender as WizardControl;
			// OldValue is the step being left. Its format is captured here, while the wizard still
			// shows that step.
			Lanlavik.Data.WizardStep step = e.OldValue as Lanlavik.Data.WizardStep;
			if (wizard != null && step != null && step.Id != null)
			{
				Dictionary<string, List<FormatStateElementBase>> dicFormatStateElements =
					GetStepFormatStates(wizard);
				List<FormatStateElementBase> tmpFormats =
					Lanlavik.Windows.UIFormatStateManager.ReadFormatState(wizard);
				// The dictionary is created lazily on the first step change and stored on the
				// wizard, so later calls reuse it.
				if (dicFormatStateElements == null)
				{
					dicFormatStateElements = new Dictionary<string, List<FormatStateElementBase>>();
					SetStepFormatStates(wizard, dicFormatStateElements);
				}
				// The indexer overwrites any earlier entry, so revisiting a step keeps only its
				// latest state. For example, leaving step "A" twice leaves one entry under "A".
				dicFormatStateElements[step.Id.Id] = tmpFormats;
			}
		}

		#endregion

		#region FormatState $$Wizard

		public override void SetFormatState(DependencyObject obj, FormatStateElementBase format)
		{
			WizardControl wizard = obj as WizardControl;
			if (wizard != null)
			{
				WizardFormatState tmpWizardFormatState = format as WizardFormatState;
				List<FormatStateElementBase> tmpFormatStates = null;
				// The incoming dictionary replaces whatever steps were saved on the wizard before.
				if (tmpWizardFormatState != null)
					SetStepFormatStates(wizard, tmpWizardFormatState.ChildrenFormatStates);
				// Only the current step's entry is applied now; the other entries wait until
				// StepChanged reaches their step.
				if (tmpWizardFormatState != null
					&& wizard.Manager != null
					&& wizard.Manager.CurrentStep != null
					&& wizard.Manager.CurrentStep.Id != null
					&& tmpWizardFormatState.ChildrenFormatStates.TryGetValue(wizard.Manager.CurrentStep.Id.Id, out tmpFormatStates))
				{
					ApplyFormatState(wizard, tmpFormatStates);
				}
			}
		}

		public override FormatStateElementBase GetFormatState(DependencyObject obj)
		{
			WizardControl wizard = obj as WizardControl;
			Dictionary<string, List<FormatStateElementBase>> dicFormatStateElements = null;

			// An unloaded wizard yields null rather than an empty state.
			if (wizard != null && wizard.IsLoaded)
			{
				WizardFormatState wizardFormatState = new WizardFormatState();
				List<FormatStateElementBase> tmpFormats =
					Lanlavik.Windows.UIFormatStateManager.ReadFormatState(wizard);

				wizardFormatState.Name = wizard.Name;

				// Ajout des FormatState des steps déjà visités
				dicFormatStateElements = GetStepFormatStates(wizard);
				if (dicFormatStateElements != null)
				{
					// Saved steps are copied first. The current step is written afterwards with
					// the indexer, so its live state replaces any saved entry under the same key.
					foreach (KeyValuePair<string, List<FormatStateElementBase>> keyPair in dicFormatStateElements)
					{
						wizardFormatState.ChildrenFormatStates.Add(keyPair.Key, keyPair.Value);
					}
					// A missing live state is only traced; null is still stored for the current
					// step below.
					if (tmpFormats == null)
					{
						Lanlavik.Diagnostics.Trace.WriteLine(
							string.Format(System.Globalization.CultureInfo.InvariantCulture,
							@"Pas de FormatState trouvé pour ce Wizard; Name = '{0}'",
							wizard.Name));
					}
				}

				// Ajout du FormatState du step courant
				if (wizard.Manager.CurrentStep != null && wizard.Manager.CurrentStep.Id != null)
				{
					wizardFormatState.ChildrenFormatStates[wizard.Manager.CurrentStep.Id.Id] = tmpFormats;
				}
				return wizardFormatState;
			}
			return null;
		}

		/// <summary>
		/// Walks the children ExtendedVisualTreeHelper returns for the wizard, then the elements
		/// UIFormatStateManager returns for each of those, and hands every match to
		/// FormatStateBehaviorFactory.
		/// </summary>
		private static void ApplyFormatState(WizardControl wizard, List<FormatStateElementBase> formats)
		{
			if (wizard != null && formats != null)
			{
				FormatStateElementBase formatStateElement = null;
				FrameworkElement feStep;
				foreach (DependencyObject depObjStep in ExtendedVisualTreeHelper.GetChildren(wizard))
				{
					feStep = depObjStep as FrameworkElement;
					if (feStep != null)
					{
						foreach (DependencyObject depObjChild in UIFormatStateManager.GetChildren(feStep))
						{

							FrameworkElement fe = depObjChild as FrameworkElement;
							if (fe != null)
							{
								// Matching is by Name and the first entry with an equal name wins.
								// Elements with no matching entry are left unchanged.
								formatStateElement =
									formats.FirstOrDefault(f => f.Name == fe.Name);
								if (formatStateElement != null)
								{
									FormatStateBehaviorFactory.SetFormatStateBehavior(fe, formatStateElement);
								}
							}
						}
					}
				}
			}
		}

		#endregion
	}
}
