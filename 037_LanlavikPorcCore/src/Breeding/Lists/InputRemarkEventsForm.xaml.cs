/*
 * Hosts nine child remark forms (entry, heat, covering, ultrason, abortion, farrowing, piglets,
 * weaning, culling) and coordinates them. The constructor clears the validation-scope flag on each
 * child and gives every child the same help key. When the host closes, it asks each child to close
 * in turn, and any child can veto the close. When the user switches tabs, the form of the tab
 * being left must save through its module manager before the switch goes ahead.
 */
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

#region suppressmessages

[assembly: SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", Scope = "member", Target = "Lanlavik.Porc.Core.Breeding.Lists.InputRemarkEventsForm.#.ctor()", MessageId = "Tab", Justification = "'Tab' is a variable name : not localized")]

#endregion

namespace Lanlavik.Porc.Core.Breeding.Lists
{
  /// <summary>
  /// Logique d'interaction pour InputRemarkEventsForm.xaml
  /// </summary>
	[SuppressMessage("Microsoft.Design", "CA1041:ProvideObsoleteAttributeMessage", Justification = "Added by Design to ease transition to V2 controls")]
	[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "WPF fields"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
	public partial class InputRemarkEventsForm : Lanlavik.Progiciel.Windows.UIForm
	{
    #region Properties

    /// <summary>
    /// Indicates if this UIForm support scrolling by default.
    /// </summary>
    /// <value>always false</value>
    /// <remarks>
    /// UIForm that supports scrolling should define his own Scroll panel with ScrollableUIForm
    /// </remarks>
    /// <seealso cref="Lanlavik.Progiciel.Windows.ScrollableUIForm"/>
    public override bool IsScrollableDefault
    {
      get { return false; }
    }

    #endregion Properties

    #region Methods

    /// <summary>
    /// Constructor.
    /// </summary>
    public InputRemarkEventsForm()
    {
      InitializeComponent();
      // Subscribed after InitializeComponent, so every child field the handler uses is already
      // set.
      Closing += InputRemarkEventsForm_Closing;

      // Each child gets the same two calls: clear IsValidationScope, then set the help key. A
      // newly added child needs both lines, plus an entry in the Closing handler.
      xInputEntryRemarkEventForm.SetValue(Lanlavik.Windows.ValidationScopeManager.IsValidationScopeProperty, false);
      // All nine children share the help key "InputRemarkEventsForm", so help from any tab
      // resolves to the same topic.
      Lanlavik.Windows.Help.HelpProvider.SetHelpString(xInputEntryRemarkEventForm, "InputRemarkEventsForm");

      xInputHeatRemarkEventForm.SetValue(Lanlavik.Windows.ValidationScopeManager.IsValidationScopeProperty, false);
      Lanlavik.Windows.Help.HelpProvider.SetHelpString(xInputHeatRemarkEventForm, "InputRemarkEventsForm");

      xInputCoveringRemarkEventForm.SetValue(Lanlavik.Windows.ValidationScopeManager.IsValidationScopeProperty, false);
      Lanlavik.Windows.Help.HelpProvider.SetHelpString(xInputCoveringRemarkEventForm, "InputRemarkEventsForm");

      xInputUltrasonRemarkEventForm.SetValue(Lanlavik.Windows.ValidationScopeManager.IsValidationScopeProperty, false);
      Lanlavik.Windows.Help.HelpProvider.SetHelpString(xInputUltrasonRemarkEventForm, "InputRemarkEventsForm");

      xInputAbortionRemarkEventForm.SetValue(Lanlavik.Windows.ValidationScopeManager.IsValidationScopeProperty, false);
      Lanlavik.Windows.Help.HelpProvider.SetHelpString(xInputAbortionRemarkEventForm, "InputRemarkEventsForm");

      xInputFarrowingRemarkEventForm.SetValue(Lanlavik.Windows.ValidationScopeManager.IsValidationScopeProperty, false);
      Lanlavik.Windows.Help.HelpProvider.SetHelpString(xInputFarrowingRemarkEventForm, "InputRemarkEventsForm");

      xInputPigletsRemarkEventForm.SetValue(Lanlavik.Windows.ValidationScopeManager.IsValidationScopeProperty, false);
      Lanlavik.Windows.Help.HelpProvider.SetHelpString(xInputPigletsRemarkEventForm, "InputRemarkEventsForm");

      xInputWeaningRemarkEventForm.SetValue(Lanlavik.Windows.ValidationScopeManager.IsValidationScopeProperty, false);
      Lanlavik.Windows.Help.HelpProvider.SetHelpString(xInputWeaningRemarkEventForm, "InputRemarkEventsForm");

      xInputCullingRemarkEventForm.SetValue(Lanlavik.Windows.ValidationScopeManager.IsValidationScopeProperty, false);
      Lanlavik.Windows.Help.HelpProvider.SetHelpString(xInputCullingRemarkEventForm, "InputRemarkEventsForm");
    }

    private void InputRemarkEventsForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // The || chain short-circuits in the order written. The first child whose Close() returns
      // false cancels the host's close, and the children after it are never asked to close. For
      // example, if the covering form refuses, the ultrason through culling forms stay untouched.
      e.Cancel =
        !(xInputEntryRemarkEventForm).Close() ||
        !(xInputHeatRemarkEventForm).Close() ||
        !(xInputCoveringRemarkEventForm).Close() ||
        !(xInputUltrasonRemarkEventForm).Close() ||
        !(xInputAbortionRemarkEventForm).Close() ||
        !(xInputFarrowingRemarkEventForm).Close() ||
        !(xInputPigletsRemarkEventForm).Close() ||
        !(xInputWeaningRemarkEventForm).Close() ||
        !(xInputCullingRemarkEventForm).Close()
        ;
    }

    /// <summary>
    /// Runs before a tab change and can veto it through e.Cancel.
    /// </summary>
    private void InputRemark_SelectionChanging(object sender, Lanlavik.Windows.Controls.SelectionChangingEventArgs e)
    {
      // Finds the child form by naming convention: the tab item's Name with "Form" appended. A tab
      // named xInputHeatRemarkEvent resolves to xInputHeatRemarkEventForm. A tab without a
      // matching InputRemarkEventForm yields null.
      var form = e.CurrentTabItem.FindName(e.CurrentTabItem.Name + "Form") as InputRemarkEventForm;

      // With no matching form, e.Cancel stays untouched and the tab switch proceeds.
      if (form != null)
      {
        // The switch is blocked whenever the manager's default save for the outgoing form returns
        // false, so the user stays on that tab.
        e.Cancel = !(form.Module.Manager).SaveExecutedDefault(form);
      }
    }
    #endregion Methods
  }

}
