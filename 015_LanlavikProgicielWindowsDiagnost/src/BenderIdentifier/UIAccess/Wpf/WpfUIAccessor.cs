namespace Lanlavik.Progiciel.Windows.Diagnostics.BenderIdentifier.UIAccess.Wpf
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;
	using System.Windows.Media;
	using Lanlavik.Progiciel.Windows.Diagnostics.BenderIdentifier.Entities;
	using Lanlavik.Progiciel.Windows.Diagnostics.BenderIdentifier.UI;
	using Lanlavik.Windows;
	using Lanlavik.Windows.Controls;
	using Lanlavik.Windows.Media;

	/// <summary>
	/// Gestionnaire de l'interface utilisateur pour wpf
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "WPFUI")]
	public class WpfUIAccessor : IUIAccessor
	{
		/// <summary>
		/// Initialize an instance of WpfUIAccessor.
		/// </summary>
		public WpfUIAccessor()
		{
			// The Uid entry is the default, so the list must never be empty and its order decides
			// the default.
			this.SearchProperty = SearchPropertyList[0];
		}

		/// <summary>
		/// Occurs when on control targeted.
		/// </summary>
		public event ControlTargetedEventHandler OnControlTargeted;

		/// <summary>
		/// Occurs when on save control.
		/// </summary>
		public event SaveControlEventHandler OnSaveControl;

		/// <summary>
		/// Occurs when on get orphans.
		/// </summary>
		public event GetOrphansEventHandler OnGetOrphans;

		/// <summary>
		/// Occurs when on remap control.
		/// </summary>
		public event RemapControlEventHandler OnRemapControl;

		#region private members

		/// <summary>
		/// The initializer runs before the constructor body, so the list is already filled when
		/// SearchProperty is set from index 0.
		/// </summary>
		private readonly Collection<SearchProperty> _searchPropertyList =
			new Collection<SearchProperty>()
				{
					new SearchProperty{Name="Uid", SearchPropertyValue=UIElement.UidProperty},
					new SearchProperty{Name="Name", SearchPropertyValue=FrameworkElement.NameProperty}
				};

		/// <summary>
		/// Stops the same element from being reported again while the modifiers stay held down.
		/// </summary>
		private UIElement _previousDirectlyOver;
		private TooltipWindow _currentToolTip;

		/// <summary>
		/// The control that currently carries the colour adorner; it is passed on as the previous
		/// target and is cleared on deactivation.
		/// </summary>
		private UIItem _currentComponentAdorner;

		#endregion private members

		/// <summary>
		/// Get all the search properties
		/// </summary>
		/// <value>
		/// The search property list.
		/// </value>
		public Collection<SearchProperty> SearchPropertyList
		{
			get { return _searchPropertyList; }
		}

		/// <summary>
		/// Gets or sets the search property.
		/// </summary>
		/// <value>
		/// The search property.
		/// </value>
		public SearchProperty SearchProperty { get; set; }

		/// <summary>
		/// Activates the targeter.
		/// </summary>
		public void ActivateTargeter()
		{
			// PreProcessInput sees every input event on the WPF dispatcher, which lets the pointer
			// target be tracked on any element.
			InputManager.Current.PreProcessInput += new PreProcessInputEventHandler(Current_PreProcessInput);
			// Unhooks the input handler when the main window closes, in case the targeter is still
			// active then.
			Application.Current.MainWindow.Closing += MainWindow_Closing;

			ShowHelp();
		}

		/// <summary>
		/// Deactivates this instance.
		/// </summary>
		public void DeactivateTargeter()
		{
			// Removing a new delegate built on the same method and target removes the handler
			// added in ActivateTargeter.
			InputManager.Current.PreProcessInput -= new PreProcessInputEventHandler(Current_PreProcessInput);
			Application.Current.MainWindow.Closing -= MainWindow_Closing;
			CleanControlVisual(_currentComponentAdorner);
			DeactivateToolTip();

			var bender = Lanlavik.FrameworkResources.Instance.GetString(@"//DiagnosticFeatureResources.Common.BenderIdentifierHeader");
			MessageBox.Show(bender + " a été désactivé");
		}

		private static void ShowHelp()
		{
			var bender = Lanlavik.FrameworkResources.Instance.GetString(@"//DiagnosticFeatureResources.Common.BenderIdentifierHeader");
			MessageBox.Show(bender + " a été activé, appuyer simultanément sur les touches MAJ+CTRL en ciblant un composant de l'application pour afficher l'info-bulle d'information du composant ciblé");
		}

		/// <summary>
		/// Cleans the control visual.
		/// </summary>
		/// <param name="control">The control.</param>
		public void CleanControlVisual(UIItem control)
		{
			if (control == null)
			{
				return;
			}

			WpfControlDecorationHelper.CleanResultByAdorner(control.VisualObject);
		}

		/// <summary>
		/// Cleans the control visual.
		/// </summary>
		public void CleanControlVisual()
		{
			if (_currentComponentAdorner == null)
			{
				return;
			}

			CleanControlVisual(_currentComponentAdorner);
		}

		private void DeactivateToolTip()
		{
			if (this._currentToolTip == null)
			{
				return;
			}

			// The closed window stays referenced until ShowToolTip replaces it.
			_currentToolTip.Close();
		}

		private void MainWindow_Closing(object sender, EventArgs e)
		{
			InputManager.Current.PreProcessInput -= new PreProcessInputEventHandler(Current_PreProcessInput);
			CleanControlVisual(_currentComponentAdorner);
			DeactivateToolTip();
		}

		private void Current_PreProcessInput(object sender, PreProcessInputEventArgs e)
		{
			ModifierKeys modifier = InputManager.Current.PrimaryKeyboardDevice.Modifiers;

			// Both Control and Shift must be held down; either one alone leaves the input
			// untouched.
			if (((modifier & ModifierKeys.Control) == 0) || ((modifier & ModifierKeys.Shift) == 0))
			{
				return;
			}

			// DirectlyOver can be a non-UIElement such as a content element; the cast then gives
			// null and the event is ignored.
			var directlyOver = Mouse.PrimaryDevice.DirectlyOver as UIElement;

			if (directlyOver == null || _previousDirectlyOver == directlyOver)
			{
				return;
			}

			_previousDirectlyOver = directlyOver;

			// Raised without a null check, so OnControlTargeted must have a subscriber before the
			// targeter is activated.
			OnControlTargeted(this, new ControlTargetedEventArgs() { TargetedControl = this.MakeUIItem(directlyOver), PreviousTargetedControl = this._currentComponentAdorner });
		}

		/// <summary>
		/// Shows the tool tip.
		/// </summary>
		/// <param name="controlInformation">The control information.</param>
		[SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.Windows.Controls.TextBlock.set_Text(System.String)")]
		public void ShowToolTip(Collection<UIControlInformation> controlInformation)
		{
			// Only one tooltip window is open at a time; the previous one is closed first.
			this.DeactivateToolTip();

			this._currentToolTip = new TooltipWindow();

			var pos = Mouse.GetPosition(Application.Current.MainWindow);
			var posScreen = Application.Current.MainWindow.PointToScreen(pos);

			// A 10 pixel offset from the pointer on screen, e.g. a pointer at (200, 150) puts the
			// window at (210, 160).
			this._currentToolTip.Top = posScreen.Y + 10;
			this._currentToolTip.Left = posScreen.X + 10;

			var viewModelControlInformation = new ViewModelControlInformation(this, controlInformation);

			this._currentToolTip.DataContext = viewModelControlInformation;

			this._currentToolTip.Show();
		}

		private void RefreshSelectedControl(UIControlInformation controlInformation)
		{
			// Redraws only when a control has been selected through SetSelectedControl.
			if (_currentComponentAdorner != null)
			{
				DecorateMappableControl(controlInformation, false);
			}
		}

		/// <summary>
		/// Decorates the mappable control.
		/// </summary>
		/// <param name="visualControlInformation">The visual control information.</param>
		/// <param name="isDuplicate">if set to <c>true</c> [is duplicate].</param>
		public void DecorateMappableControl(UIControlInformation visualControlInformation, bool isDuplicate = false)
		{
			if (visualControlInformation == null || visualControlInformation.ControlInformation == null)
			{
				return;
			}

			Color colorResult;

			// The blue duplicate colour takes precedence over any map state.
			if (isDuplicate)
			{
				colorResult = Colors.Blue;
			}
			else
			{
				switch (visualControlInformation.ControlInformation.MapState)
				{
					case MapState.CanBeMapped:
						colorResult = Colors.Orange;
						break;

					case MapState.IsMapped:
						colorResult = Colors.Green;
						break;

					case MapState.MapError:
						colorResult = Colors.Red;
						break;

					default:
						// NotMappable and any other state leave the control without decoration.
						return;
				}
			}

			// VisualElement must be set whenever ControlInformation is, because it is dereferenced
			// here without a check.
			WpfControlDecorationHelper.ShowResultByAdorner(visualControlInformation.VisualElement.VisualObject, colorResult);
		}

		/// <summary>
		/// Sets the selected control.
		/// </summary>
		/// <param name="control">The control.</param>
		public void SetSelectedControl(UIItem control)
		{
			this._currentComponentAdorner = control;
		}

		/// <summary>
		/// Saves the control.
		/// </summary>
		/// <param name="uIControlInformation">The UI control information.</param>
		public void SaveControl(UIControlInformation uIControlInformation)
		{
			if (uIControlInformation == null)
			{
				return;
			}

			// The save handler runs before the redraw, so the colour shows the map state it leaves
			// behind.
			OnSaveControl(this, new SaveControlEventArgs() { ControlInformation = uIControlInformation });
			RefreshSelectedControl(uIControlInformation);

			// ControlInformation must be set; only the UIControlInformation wrapper is checked for
			// null.
			SetToClipBoard(uIControlInformation.ControlInformation.Name);
		}

		/// <summary>
		/// Searches the orphans.
		/// </summary>
		/// <param name="rootElement">The root element.</param>
		/// <returns>Collection of orphans found</returns>
		public OrphansCollection SearchOrphans(UIItem rootElement)
		{
			var eventArgs = new GetOrphansEventArgs() { RootItem = rootElement };

			// The handler must fill OrphansCollection; otherwise null is returned.
			OnGetOrphans(this, eventArgs);

			return eventArgs.OrphansCollection;
		}

		/// <summary>
		/// Remaps the control.
		/// </summary>
		/// <param name="controlInformation">The control information.</param>
		/// <param name="selectedOrphan">The selected orphan.</param>
		public void RemapControl(UIControlInformation controlInformation, ControlInformation selectedOrphan)
		{
			var eventArgs = new RemapEventArgs() { ControlInformation = controlInformation, SelectedOrphan = selectedOrphan };

			OnRemapControl(this, eventArgs);

			RefreshSelectedControl(eventArgs.ControlInformation);
		}

		/// <summary>
		/// Makes the UI item.
		/// </summary>
		/// <param name="uIObject">The UI object.</param>
		/// <returns>Make a UIItem</returns>
		public UIItem MakeUIItem(object uIObject)
		{
			// Anything that is not a UIElement becomes an item with a null VisualObject, and its
			// IsUIElement is false.
			return new WpfUIItem() { VisualObject = uIObject as UIElement };
		}

		/// <summary>
		/// Makes the UI object.
		/// </summary>
		/// <param name="uIObject">The UI object.</param>
		/// <returns>Make a UIObject from <paramref name="uIObject"/></returns>
		public UIObject MakeUIObject(object uIObject)
		{
			return new UIObject() { VisualObject = uIObject as DependencyObject };
		}

		/// <summary>
		/// Gets the ascending UI control.
		/// </summary>
		/// <param name="component">The component.</param>
		/// <returns>UIControl parent of component</returns>
		public UIItem GetAscendingVisualUIControl(UIItem component)
		{
			if (component == null || component.VisualObject == null)
			{
				return null;
			}

			// Walks up the visual tree until the first UIControl, returning the start item when it
			// is one; reaching the root gives null.
			if (component.IsUIControl)
			{
				return component;
			}

			DependencyObject parentObject = VisualTreeHelper.GetParent(component.VisualObject);

			return this.GetAscendingVisualUIControl(this.MakeUIItem(parentObject));
		}

		/// <summary>
		/// Shows the confirmation.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <returns>
		/// True if dialog accepted else not.
		/// </returns>
		public bool ShowConfirmation(string message)
		{
			return DialogBox.Confirm(message) == MessageBoxResult.OK;
		}

		/// <summary>
		/// Determines whether [is composite control] [the specified UI item].
		/// </summary>
		/// <param name="uIItem">The UI item.</param>
		/// <param name="searchProperty">The search property.</param>
		/// <returns>True if it is composite control, else not</returns>
		public bool IsCompositeControl(UIItem uIItem, SearchProperty searchProperty)
		{
			if (uIItem == null)
			{
				// A null item or a null visual is treated as composite.
				return true;
			}

			UIElement visualControl = uIItem.VisualObject;

			if (visualControl == null)
			{
				return true;
			}

			// Only Name-based searches check for template parts; a Uid search never marks a
			// control as composite.
			if (searchProperty != null && searchProperty.SearchPropertyValue == FrameworkElement.NameProperty)
			{
				var nameValue = visualControl.GetValue(FrameworkElement.NameProperty) as string;
				// A control with no Name gives a null nameValue here.
				if (nameValue.Contains("PART_") || nameValue.Contains("Internal"))
				{
					// A template-part button inside a form or UIControl still counts as its own
					// control.
					if (visualControl is Button)
					{
						var parent = VisualTreeHelper.GetParent(visualControl);

						while (parent != null)
						{
							if (parent is UIFormBase || parent is UIControl)
							{
								return false;
							}

							parent = VisualTreeHelper.GetParent(parent);
						}
					}

					if (visualControl is DisplayDataItemsControl)
					{
						return false;
					}

					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Gets the UI parent.
		/// </summary>
		/// <param name="item">The item.</param>
		/// <returns>Parent of <paramref name="item"/></returns>
		public UIItem GetUIParent(UIItem item)
		{
			if (item == null)
			{
				return null;
			}

			DependencyObject parentObject = VisualTreeHelper.GetParent(item.VisualObject);

			// The loop condition stops at the first UIElement; the step casts with as UIElement,
			// so a parent that is not one ends the walk as null.
			while (parentObject != null && !(parentObject is UIElement))
			{
				parentObject = VisualTreeHelper.GetParent(parentObject) as UIElement;
			}

			if (parentObject == null)
			{
				return null;
			}

			return this.MakeUIItem(parentObject);
		}

		/// <summary>
		/// Gets the ascending visual form.
		/// </summary>
		/// <param name="component">The component.</param>
		/// <returns>Form of <paramref name="component"/></returns>
		public UIItem GetAscendingVisualForm(UIItem component)
		{
			if (component == null)
			{
				return null;
			}

			UIElement parentObject = component.VisualObject;

			// Looks for the nearest UIFormBase, including the component itself.
			while (parentObject != null && !(parentObject is UIFormBase))
			{
				parentObject = VisualTreeHelper.GetParent(parentObject) as UIElement;
			}

			if (parentObject == null)
			{
				return null;
			}

			// A TaskBarManagerForm above the form replaces it, so the outermost host window
			// identifies the form.
			UIElement currentObject = VisualTreeHelper.GetParent(parentObject) as UIElement;
			while (currentObject != null)
			{
				var taskBarManagerForm = currentObject as Lanlavik.Progiciel.Windows.Host.TaskBarManagerForm;

				if (taskBarManagerForm != null)
				{
					/* C'est une fenêtre TaskBarManagerForm 
					 * C'est à dire un UIForm WPF avec UIFormControl
					 */
					parentObject = currentObject;
					break;
				}

				currentObject = VisualTreeHelper.GetParent(currentObject) as UIElement;
			}

			return this.MakeUIItem(parentObject);
		}

		/// <summary>
		/// Sets to clip board.
		/// </summary>
		/// <param name="str">The string.</param>
		[SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "Lanlavik.Progiciel.Windows.Diagnostics.BenderIdentifier.UIAccess.Wpf.WpfUIAccessor.ShowMessage(System.String)")]
		public void SetToClipBoard(string str)
		{
			if (string.IsNullOrEmpty(str))
			{
				return;
			}

			try
			{
				System.Windows.Forms.Clipboard.SetText(str);
			}
			catch (Exception ex)
			{
				this.ShowMessage(string.Format(System.Globalization.CultureInfo.CurrentCulture, "Une erreur est survenue à la copie de nom du composant dans le presse papier : {0}.\nVous pouvez récupérer le nom du composant en éditant le nom", ex.Message));
				// The error is shown to the user and then rethrown, so callers such as SaveControl
				// still see it.
				throw;
			}
		}

		/// <summary>
		/// Shows the message.
		/// </summary>
		/// <param name="message">The message.</param>
		[SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.Windows.MessageBox.Show(System.String,System.String,System.Windows.MessageBoxButton,System.Windows.MessageBoxImage)")]
		public void ShowMessage(string message)
		{
			MessageBox.Show(message, "Bender Identifier", MessageBoxButton.OK, MessageBoxImage.Asterisk);
		}

		/// <summary>
		/// Gets the children.
		/// </summary>
		/// <param name="uIItem">The UI item.</param>
		/// <returns>
		/// Collection of children of <paramref name="uIItem"/>
		/// </returns>
		public IEnumerable<UIObject> GetChildren(UIObject uIItem)
		{
			if (uIItem == null || uIItem.VisualObject == null)
			{
				// Returns null and not an empty list for a missing item.
				return null;
			}

			var children = new List<UIObject>();
			foreach (var dependencyObject in ExtendedVisualTreeHelper.GetChildren(uIItem.VisualObject))
			{
				children.Add(this.MakeUIObject(dependencyObject));
			}

			return children;
		}
	}
}
