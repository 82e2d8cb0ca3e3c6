using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups.Internal.Containers;
using Lanlavik.Windows.Media;
using Lanlavik.Windows.Scaling;

namespace Lanlavik.Windows.Lookups.Internal.Containers
{
	/// <summary>
	/// Popup host for single-selection lookups. It forwards keys from the lookup while open and
	/// closes on clicks inside the item list.
	/// </summary>
	class LookupPopup : Popup, IUILookupHost
	{
		/// <summary>
		/// The _user control
		/// </summary>
		private UIElement _userControl;

		/// <summary>
		/// The _lookup
		/// </summary>
		private Lookup _lookup;

		/// <summary>
		/// Gets the control.
		/// </summary>
		/// <value>
		/// The control.
		/// </value>
		UIElement IUILookupHost.Control
		{
			get
			{
				return _userControl;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance is show.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is show; otherwise, <c>false</c>.
		/// </value>
		bool IUILookupHost.IsShow
		{
			get
			{
				return IsOpen;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LookupPopup"/> class.
		/// </summary>
		/// <param name="placementTarget">The placement target.</param>
		/// <param name="userControl">The user control.</param>
		public LookupPopup(UIElement placementTarget, UIElement userControl)
		{
			Placement = PlacementMode.Relative;
			PlacementTarget = placementTarget;
			// A click outside the popup closes it.
			StaysOpen = false;

			_userControl = userControl;

			// The constructor and the Opened handler read _lookup.ActualWidth, so placementTarget
			// must be a Lookup or they throw.
			_lookup = placementTarget as Lookup;

			this.Child = userControl;

			// Focus moves inside the list are then tracked apart from the owning window.
			FocusManager.SetIsFocusScope(this, true);

			// redefinition du state id de tous les controles pour partager le meme
			UIFormatStateManager.SetId(this, UIFormatStateManager.GetId(this._userControl));
			
			// rendre Lookup mesurable via la propriete ActualWidth
			this.MinWidth = _lookup.ActualWidth;

			// fix l'affichage de la lookup
			var scaleX = new ScaleTransform();
			// One binding on IsOpen drives both scale axes, so X and Y always change together.
			var binding = new Binding("IsOpen") { Source = this, Converter = new ScaleConverter() };
			BindingOperations.SetBinding(scaleX, ScaleTransform.ScaleXProperty, binding);
			BindingOperations.SetBinding(scaleX, ScaleTransform.ScaleYProperty, binding);

			this.LayoutTransform = scaleX;

			Closed += LookupPopup_Closed;
			Opened += LookupPopup_Opened;
			PreviewMouseDown += LookupPopup_PreviewMouseDown;
			PreviewMouseUp += LookupPopup_PreviewMouseUp;
		}

		private void LookupPopup_PreviewMouseUp(object sender, MouseButtonEventArgs e)
		{
			ClosePopupContainer(e);
		}

		private void LookupPopup_PreviewMouseDown(object sender, MouseButtonEventArgs e)
		{
			Lookup lookup = this.PlacementTarget as Lookup;
			if (e.MouseDevice.DirectlyOver != null && lookup != null)
			{
				ExtendedButton eb = ExtendedVisualTreeHelper.GetParentByType(typeof(ExtendedButton), e.MouseDevice.DirectlyOver as FrameworkElement) as ExtendedButton;
				// A press on the lookup's own show button injects a second press dated later than
				// the double-click time. With a 500 ms double-click time and a press at t, the
				// injected one is at t+501, so WPF does not pair them into a double click.
				if (eb == lookup.ShowButton && eb != null)
				{
					// On contred la simulation du double clic pour casser le popup
					var press = new MouseButtonEventArgs(Mouse.PrimaryDevice, e.Timestamp + MouseHelper.DoubleClickTime + 1, MouseButton.Left);
					press.RoutedEvent = Mouse.PreviewMouseDownEvent;
					InputManager.Current.ProcessInput(press);

					// supprime l'open du lookup avec le double clic systematique (on s'appui sur le comportement par defaut)
					e.Handled = false;
				}

				// un double clic dans le lookup text ferme le popup.(on supprime l open/close quasiment instantanee du popup lors du double clic sur le bouton affichant la lookup pour vous ouvrir).
				DelayPopupClosure(e);
			}
		}

		/// <summary>
		/// This is not awaited. After 500 ms it closes only if the popup is still open and the
		/// press was inside the item list.
		/// </summary>
		private async Task DelayPopupClosure(MouseButtonEventArgs e)
		{
			// The continuation resumes on the UI thread through the captured dispatcher context.
			await Task.Delay(500);
			ClosePopupContainer(e);
		}

		// factoriser la fermeture lors du double clic dans la lkp et lors du up de la souris sur un element d'une liste multiselection
		/// <summary>
		/// Closes the popup container.
		/// </summary>
		/// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
		private void ClosePopupContainer(MouseButtonEventArgs e)
		{
			// This makes a late or repeated close a no-op, for example the delayed close after
			// another path has already closed the popup.
			if (!IsOpen)
			{
				return;
			}

			UILookupContainer container = this._userControl as UILookupContainer;
			if (container != null)
			{
				DependencyObject src = e.OriginalSource as DependencyObject;
				if (src != null)
				{
					// Only clicks within the items' scroll presenter close the list. Scrollbars
					// lie outside it and keep the popup open.
					ScrollContentPresenter scrollContentPresenter = src.GetParentByType<ScrollContentPresenter>();
					if (scrollContentPresenter != null)
					{
						container.Close();
					}
				}
			}
		}

		/// <summary>
		/// Handles the Opened event of the LookupPopup control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void LookupPopup_Opened(object sender, EventArgs e)
		{
			// Width is refreshed at every opening because the lookup may have been resized, so the
			// popup is at least as wide as the lookup.
			MinWidth = _lookup.ActualWidth;
			((FrameworkElement)this._userControl).MinWidth = MinWidth;

			// Subscribed on open and removed on close, so keys are forwarded only while open and
			// the handler is never attached twice.
			_lookup.PreviewKeyDown += LookupPopup_PreviewKeyDown;
		}

		/// <summary>
		/// Handles the Closed event of the LookupPopup control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void LookupPopup_Closed(object sender, EventArgs e)
		{
			_lookup.PreviewKeyDown -= LookupPopup_PreviewKeyDown;
		}

		/// <summary>
		/// Handles the PreviewKeyDown event of the LookupPopup control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Windows.Input.KeyEventArgs"/> instance containing the event data.</param>
		private void LookupPopup_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			// The same event args are re-raised on the list, so Handled set there is also seen by
			// the lookup.
			_userControl.RaiseEvent(e);
		}

		protected override void OnOpened(EventArgs e)
		{
			// Error tooltips stay off while the popup is open and are turned back on in OnClosed.
			ErrorToolTip.DisableToolTip();

			base.OnOpened(e);
		}

		protected override void OnClosed(EventArgs e)
		{
			// The base runs first, so the Closed handler removes the key forwarding before the
			// close command executes.
			base.OnClosed(e);
			Lookup.CloseLookupCommand.Execute(_userControl);
			// Ne pas utiliser ErrorToolTip.HideToolTip() ici.
			// En effet, si la lookup est proche du texbox celui-ci sera perturbé (l'erreur ne sera pas visible tant qu'on n'a pas bougé la souris)
			ErrorToolTip.EnableToolTip();
		}

		/// <summary>
		/// Closes this instance.
		/// </summary>
		void IUILookupHost.Close()
		{
			this.IsOpen = false;
		}

		/// <summary>
		/// Shows this instance.
		/// </summary>
		/// <returns></returns>
		DialogResult IUILookupHost.Show()
		{   
			AutomationHelper.ClearAutomationEvents();
			this.IsOpen = true;
			// Showing is non-modal and returns None at once. The outcome comes through the close
			// command.
			return DialogResult.None;
		}
	}
}
