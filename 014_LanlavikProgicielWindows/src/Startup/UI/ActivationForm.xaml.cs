using Lanlavik.Data;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.Data.Licence.ActivationProcess;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Lanlavik.Progiciel.Windows.Startup.UI
{
	/// <summary>
	/// Interaction logic for the form ActivationForm.
	/// </summary>
	public partial class ActivationForm : UIFormBase
	{
		#region Properties

		/// <summary>
		/// Gets the module associated to this form.
		/// </summary>
		public ActivationModule Module
		{
			get
			{
				return (ActivationModule)base.InternalModule;
			}
		}
		#endregion

		#region Methods

		/// <summary>
		/// Creates the module associated to this form.
		/// </summary>
		private void InitializeModule()
		{
			base.InternalModule = new ActivationModule();
		}

		public override bool DialogHostWithBorder
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Initializes a new instance of the ActivationForm class.
		/// </summary>
		public ActivationForm()
		{
			// The module must exist before InitializeComponent and before the handlers below,
			// because Module casts InternalModule and the handlers use its WizardManager.
			InitializeModule();
			InitializeComponent();

			this.ParamChanged += new EventHandler<ParamChangeEventArgs>(ActivationForm_ParamChanged);
			this.Module.WizardManager.CanCancelExecute += new EventHandler<WizardCanExecuteEventArgs>(WizardManager_CanCancelExecute);
			this.Module.WizardManager.CancelExecuted += new EventHandler<WizardFinishEventArgs>(WizardManager_CancelExecuted);
			this.Module.WizardManager.CanFinishExecute += new EventHandler<WizardCanExecuteEventArgs>(WizardManager_CanFinishExecute);
			this.Module.WizardManager.FinishExecuted += new EventHandler<WizardFinishEventArgs>(WizardManager_FinishExecuted);
			this.Module.WizardManager.CanNextExecute += new EventHandler<WizardCanExecuteEventArgs>(WizardManager_CanNextExecute);
			this.Module.WizardManager.NextExecuted += new EventHandler(WizardManager_NextExecuted);
			this.Module.WizardManager.CanPreviousExecute += new EventHandler<WizardCanExecuteEventArgs>(WizardManager_CanPreviousExecute);
			this.xActivationWizardControl.Finished += new EventHandler<Lanlavik.Windows.Controls.WizardFinishedRoutedEventArgs>(xActivationWizardControl_Finished);
		}

		void xActivationWizardControl_Finished(object sender, Lanlavik.Windows.Controls.WizardFinishedRoutedEventArgs e)
		{
			// The dialog result is set after Close. Any caller that reads DialogResult when the
			// form closes sees the value from before this line.
			this.Close();
			this.DialogResult = e.IsCanceled ? Lanlavik.Windows.DialogResult.Cancel : Lanlavik.Windows.DialogResult.OK;
			e.Handled = true;
		}

		/// <summary>
		/// Executed when 'Terminer' has been executed.
		/// </summary>
		/// <param name="sender">The sender object.</param>
		/// <param name="e">Arguments.</param>
		void WizardManager_FinishExecuted(object sender, WizardFinishEventArgs e)
		{
			// Finishing always reports success once EndEdit returns. An exception from EndEdit
			// leaves Success unset.
			this.Module.EndEdit();
			e.Success = true;
		}

		/// <summary>
		/// Called to determine is 'Retour' can be executed (we can go back).
		/// </summary>
		/// <param name="sender">The sender object.</param>
		/// <param name="e">Arguments.</param>
		void WizardManager_CanPreviousExecute(object sender, WizardCanExecuteEventArgs e)
		{
			e.CanExecute = this.Module.CanStepBackward();
		}

		/// <summary>
		/// Executed when 'Suivant' has been executed.
		/// </summary>
		/// <param name="sender">The sender object.</param>
		/// <param name="e">Arguments.</param>
		void WizardManager_NextExecuted(object sender, EventArgs e)
		{
			this.Module.GotoNextStep();
		}

		/// <summary>
		/// Called to determine is 'Suivant' can be executed (we can go forth).
		/// </summary>
		/// <param name="sender">The sender object.</param>
		/// <param name="e">Arguments.</param>
		void WizardManager_CanNextExecute(object sender, WizardCanExecuteEventArgs e)
		{
			e.CanExecute = this.Module.CanGotoNextStep();
		}

		/// <summary>
		/// Called to determine if 'Terminer' can be executed (we can finish).
		/// </summary>
		/// <param name="sender">The sender object.</param>
		/// <param name="e">Arguments.</param>
		void WizardManager_CanFinishExecute(object sender, WizardCanExecuteEventArgs e)
		{
			e.CanExecute = this.Module.CanFinish();
		}

		/// <summary>
		/// Executed when a parameter is given to the module.
		/// </summary>
		/// <param name="sender">The sender object.</param>
		/// <param name="e">Arguments.</param>
		void ActivationForm_ParamChanged(object sender, ParamChangeEventArgs e)
		{
			IActivationProvider activationParam = e.Param as IActivationProvider;
			if (activationParam != null)
			{
				// Only an IActivationProvider parameter starts the wizard. The provider must be
				// set before Manager.Add, and the first step is then entered without a click on
				// 'Suivant'.
				this.Module.DataProvider = activationParam;
				this.Module.Manager.Add();
				this.WizardManager_NextExecuted(this, new EventArgs());
			}
		}

		/// <summary>
		/// Executed when 'Annuler' has been executed.
		/// </summary>
		/// <param name="sender">The sender object.</param>
		/// <param name="e">Arguments.</param>
		void WizardManager_CancelExecuted(object sender, WizardFinishEventArgs e)
		{
			// Cancelling the wizard depends on CancelActivation; when it returns false, the cancel
			// does not succeed.
			e.Success = this.Module.CancelActivation();
		}

		/// <summary>
		/// Called to determine if 'Annuler' can be executed.
		/// </summary>
		/// <param name="sender">The sender object.</param>
		/// <param name="e">Arguments.</param>
		void WizardManager_CanCancelExecute(object sender, WizardCanExecuteEventArgs e)
		{
			e.CanExecute = this.Module.CanCancel();
		}
		#endregion

		List<TextBox> _installKeyTextBoxes = new List<TextBox>(4);

		void xInstallKeyFields_TextChanged(object sender, TextChangedEventArgs e)
		{
			TextBox tb = e.Source as TextBox;
			// Jumps to the next field once four characters are in; MaxLength is 4, so CaretIndex 4
			// means the field is full. TabIndex 4 is the last field and keeps focus. The IsFocused
			// check stops text set by a binding from moving focus.
			if (tb.TabIndex < 4 && tb.CaretIndex == 4 && tb.IsFocused)
			{
				tb.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
				e.Handled = true;
			}
			// A field that is emptied while focused, for example by backspacing its last
			// character, hands focus back to the previous field. Field 1 (TabIndex 1) has no
			// previous field and keeps focus.
			if (String.IsNullOrEmpty(tb.Text) && tb.TabIndex > 1 && tb.IsFocused)
			{
				tb.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
				e.Handled = true;
			}
		}

		void xInstallKeyFields_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			TextBox tb = e.Source as TextBox;
			// allow numeric
			if (!IsAcceptChar(e.Key) && e.Key != Key.Back && e.Key != Key.Tab && e.Key != Key.Left && e.Key != Key.Right && e.Key != Key.Return)
			{
				e.Handled = true;
				return;
			}
			// earlier textbox back
			if (e.Key == Key.Back && String.IsNullOrEmpty(tb.Text) && tb.TabIndex > 1)
			{
				tb.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
			}
			// later textbox next  
			if (IsAcceptChar(e.Key) && tb.CaretIndex == 4)
			{
				tb.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
			}
		}

		private Boolean IsAcceptChar(Key key)
		{
			// Key.D0 and Key.NumPad0 fall outside these ranges, so zero is refused as well as the
			// letter O.
			if ((key >= Key.NumPad1 && key <= Key.NumPad9) || (key >= Key.D1 && key <= Key.D9))
			{
				return true;
			}
			// This range test relies on Key.A to Key.Z being consecutive values in the Key
			// enumeration. O is the only letter excluded.
			if (key >= Key.A && key <= Key.Z && key != Key.O)
			{
				return true;
			}
			return false;
		}
	}
}
