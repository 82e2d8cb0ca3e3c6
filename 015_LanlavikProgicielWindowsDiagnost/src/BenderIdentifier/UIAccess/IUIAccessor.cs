namespace Lanlavik.Progiciel.Windows.Diagnostics.BenderIdentifier.UIAccess
{
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using Lanlavik.Progiciel.Windows.Diagnostics.BenderIdentifier.Entities;

	/// <summary>
	/// Delegete for ControlTargeted event
	/// </summary>
	/// <param name="sender">Sender of the event.</param>
	/// <param name="e">Information about control targeted.</param>
	public delegate void ControlTargetedEventHandler(object sender, ControlTargetedEventArgs e);

	/// <summary>
	/// Delegate for SaveControl event
	/// </summary>
	/// <param name="sender">Sender of the event.</param>
	/// <param name="e">Information about control to save.</param>
	public delegate void SaveControlEventHandler(object sender, SaveControlEventArgs e);

	/// <summary>
	/// Delegate for GetOrphans event
	/// </summary>
	/// <param name="sender">Sender of the event.</param>
	/// <param name="e">Information for get orphans.</param>
	public delegate void GetOrphansEventHandler(object sender, GetOrphansEventArgs e);

	/// <summary>
	/// Delegate for RemapControl event
	/// </summary>
	/// <param name="sender">Sender of the event.</param>
	/// <param name="e">Infomration for remap control.</param>
	public delegate void RemapControlEventHandler(object sender, RemapEventArgs e);

	/// <summary>
	/// Accessor for UI, manage all access to UI
	/// </summary>
	public interface IUIAccessor
	{
		/// <summary>
		/// Gets the search property.
		/// </summary>
		/// <value>
		/// The search property list.
		/// </value>
		Collection<SearchProperty> SearchPropertyList
		{
			// The accessor owns this list; one of its entries is the active SearchProperty.
			get;
		}

		/// <summary>
		/// Gets or sets the search property.
		/// </summary>
		/// <value>
		/// The search property.
		/// </value>
		SearchProperty SearchProperty
		{
			get;
			set;
		}

		/// <summary>
		/// Occurs when [on control targeted] event.
		/// </summary>
		event ControlTargetedEventHandler OnControlTargeted;

		/// <summary>
		/// Occurs when [on save control] event.
		/// </summary>
		event SaveControlEventHandler OnSaveControl;

		/// <summary>
		/// Occurs when [on get orphans] event.
		/// </summary>
		event GetOrphansEventHandler OnGetOrphans;

		/// <summary>
		/// Raised by RemapControl; the handler does the remap and may swap the ControlInformation
		/// in the args before the control is redrawn.
		/// </summary>
		event RemapControlEventHandler OnRemapControl;

		/// <summary>
		/// Activates the targeter.
		/// </summary>
		void ActivateTargeter();

		/// <summary>
		/// Deactivates this instance.
		/// </summary>
		void DeactivateTargeter();

		/// <summary>
		/// Shows the tool tip.
		/// </summary>
		/// <param name="controlInformation">Information for control to show.</param>
		void ShowToolTip(Collection<UIControlInformation> controlInformation);

		/// <summary>
		/// Decorates the mappable control.
		/// </summary>
		/// <param name="visualControlInformation">The visual control information.</param>
		/// <param name="isDuplicate">if set to <c>true</c> [is duplicate].</param>
		void DecorateMappableControl(UIControlInformation visualControlInformation, bool isDuplicate = false);

		/// <summary>
		/// Sets the selected control.
		/// </summary>
		/// <param name="control">The control.</param>
		void SetSelectedControl(UIItem control);

		/// <summary>
		/// Saves the control.
		/// </summary>
		/// <param name="uiControlInformation">The visual control information.</param>
		void SaveControl(UIControlInformation uiControlInformation);

		/// <summary>
		/// Searches the orphans.
		/// </summary>
		/// <param name="rootElement">The root element.</param>
		/// <returns>Collection of orphans found</returns>
		OrphansCollection SearchOrphans(UIItem rootElement);

		/// <summary>
		/// Remaps the control.
		/// </summary>
		/// <param name="controlInformation">The visual control information.</param>
		/// <param name="selectedOrphan">The selected orphan.</param>
		void RemapControl(UIControlInformation controlInformation, ControlInformation selectedOrphan);

		/// <summary>
		/// Makes the UI item.
		/// </summary>
		/// <param name="uIObject">The visual object.</param>
		/// <returns>New UIItem</returns>
		UIItem MakeUIItem(object uIObject);

		/// <summary>
		/// Makes the UI object.
		/// </summary>
		/// <param name="uIObject">The UI object.</param>
		/// <returns>New UI Object</returns>
		UIObject MakeUIObject(object uIObject);

		/// <summary>
		/// Gets the ascending UI control.
		/// </summary>
		/// <param name="component">The component.</param>
		/// <returns>UI Parent if it's Ui Control</returns>
		UIItem GetAscendingVisualUIControl(UIItem component);

		/// <summary>
		/// Determines whether [is composite control] [the specified UI item].
		/// </summary>
		/// <param name="uIItem">The UI item.</param>
		/// <param name="searchProperty">The search property.</param>
		/// <returns>
		///   <c>true</c> if [is composite control] [the specified UI item]; otherwise, <c>false</c>.
		/// </returns>
		bool IsCompositeControl(UIItem uIItem, SearchProperty searchProperty);

		/// <summary>
		/// Gets the UI parent.
		/// </summary>
		/// <param name="item">The UI item.</param>
		/// <returns>Pure parent for Visual UI object (not included non UI elements like binding)</returns>
		UIItem GetUIParent(UIItem item);

		/// <summary>
		/// Gets the ascending visual form.
		/// </summary>
		/// <param name="component">The component.</param>
		/// <returns>Form parent of UI Item</returns>
		UIItem GetAscendingVisualForm(UIItem component);

		/// <summary>
		/// Sets to clip board.
		/// </summary>
		/// <param name="str">The string.</param>
		void SetToClipBoard(string str);

		/// <summary>
		/// Shows the message.
		/// </summary>
		/// <param name="message">The message.</param>
		void ShowMessage(string message);

		/// <summary>
		/// Gets the children of <paramref name="uIItem"/>.
		/// </summary>
		/// <param name="uIItem">The UI item.</param>
		/// <returns>Children list of uiItem</returns>
		IEnumerable<UIObject> GetChildren(UIObject uIItem);
	}
}
