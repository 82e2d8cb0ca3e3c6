/*
 * Hosts nine child remark-category forms (entry, heat, covering, ultrason, abortion, farrowing,
 * piglets, weaning, culling). It uses the same lifecycle as the remark-event host, except that no
 * help keys are assigned. The constructor clears each child's validation-scope flag. Closing the
 * host asks every child to close and lets any of them cancel. A tab switch first saves the
 * outgoing tab's category form and is cancelled if that save fails.
 */
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

#region suppressmessages

[assembly: SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", Scope = "member", Target = "Lanlavik.Porc.Core.Breeding.Lists.InputRemarksCategoryEventsForm.#.ctor()", MessageId = "Tab", Justification = "'Tab' is a variable name : not localized from extension")]

#endregion

namespace Lanlavik.Porc.Core.Breeding.Lists
{
  /// <summary>
  /// Logique d'interaction pour InputRemarksCategoryEventsForm.xaml
  /// </summary>
	[SuppressMessage("Microsoft.Design", "CA1041:ProvideObsoleteAttributeMessage", Justification = "Added by Design to ease transition to V2 controls")]
	[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "WPF fields"), SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
	public partial class InputRemarksCategoryEventsForm : Lanlavik.Progiciel.Windows.UIForm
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
    public InputRemarksCategoryEventsForm()
    {
      InitializeComponent();
      // Hooked after InitializeComponent so the named child fields exist when the handler runs.
      Closing += InputRemarksCategoryEventsForm_Closing;

      // The flag is cleared on each of the nine children individually. A new child needs its own
      // line here and its own term in the Closing handler.
      xInputEntryRemarkCategoryForm.SetValue(Lanlavik.Windows.ValidationScopeManager.IsValidationScopeProperty, false);
      xInputHeatRemarkCategoryForm.SetValue(Lanlavik.Windows.ValidationScopeManager.IsValidationScopeProperty, false);
      xInputCoveringRemarkCategoryForm.SetValue(Lanlavik.Windows.ValidationScopeManager.IsValidationScopeProperty, false);
      xInputUltrasonRemarkCategoryForm.SetValue(Lanlavik.Windows.ValidationScopeManager.IsValidationScopeProperty, false);
      xInputAbortionRemarkCategoryForm.SetValue(Lanlavik.Windows.ValidationScopeManager.IsValidationScopeProperty, false);
      xInputFarrowingRemarkCategoryForm.SetValue(Lanlavik.Windows.ValidationScopeManager.IsValidationScopeProperty, false);
      xInputPigletsRemarkCategoryForm.SetValue(Lanlavik.Windows.ValidationScopeManager.IsValidationScopeProperty, false);
      xInputWeaningRemarkCategoryForm.SetValue(Lanlavik.Windows.ValidationScopeManager.IsValidationScopeProperty, false);
      xInputCullingRemarkCategoryForm.SetValue(Lanlavik.Windows.ValidationScopeManager.IsValidationScopeProperty, false);
    }

    private void InputRemarksCategoryEventsForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // Children are closed in the listed order, and || stops at the first refusal. For example,
      // if the heat form's Close() returns false, the covering through culling forms are not asked
      // and the host stays open.
      e.Cancel =
        !(xInputEntryRemarkCategoryForm).Close() ||
        !(xInputHeatRemarkCategoryForm).Close() ||
        !(xInputCoveringRemarkCategoryForm).Close() ||
        !(xInputUltrasonRemarkCategoryForm).Close() ||
        !(xInputAbortionRemarkCategoryForm).Close() ||
        !(xInputFarrowingRemarkCategoryForm).Close() ||
        !(xInputPigletsRemarkCategoryForm).Close() ||
        !(xInputWeaningRemarkCategoryForm).Close() ||
        !(xInputCullingRemarkCategoryForm).Close()
        ;
    }

     private void InputRemarksCategory_SelectionChanging(object sender, Lanlavik.Windows.Controls.SelectionChangingEventArgs e)
     {
      // Resolves the tab's form by appending "Form" to the tab item's Name. The cast returns null
      // when the found element is not an InputRemarksCategoryEventForm.
      var form = e.CurrentTabItem.FindName(e.CurrentTabItem.Name + "Form") as InputRemarksCategoryEventForm;

      // A null form leaves e.Cancel untouched, so the tab change is allowed.
      if (form != null)
      {
        // Cancels the tab change when the default save through the form's module manager returns
        // false.
        e.Cancel = !(form.Module.Manager).SaveExecutedDefault(form);
      }
    }
    #endregion Methods
  }
}
