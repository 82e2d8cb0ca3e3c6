using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using Lanlavik.Progiciel.Windows.Diagnostics.BenderIdentifier.Entities;
using System.Windows.Controls;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Progiciel.Windows.Diagnostics.BenderIdentifier.UIAccess
{
    /// <summary>
    /// Event handler for the targeting of a control.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1003:UseGenericEventHandlerInstances")]
    public delegate void ControlTargetedEventHandler(object sender, ControlTargetedEventArgs e);
    
    /// <summary>
    /// Event handler to save control informations.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1003:UseGenericEventHandlerInstances")]
    public delegate void SaveControlEventHandler(object sender, SaveControlEventArgs e);

    /// <summary>
    /// Event handler to remap control.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1003:UseGenericEventHandlerInstances")]
    public delegate void RemapControlEventHandler(object sender, RemapEventArgs e);

    /// <summary>
    /// Event handler for the analysis of orphans.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1003:UseGenericEventHandlerInstances")]
    public delegate void GetOrphansEventHandler(object sender, GetOrphansEventArgs e);


    /// <summary>
    /// Sends the information about a dedicated control.
    /// </summary>
    public interface IUIAccessor
    {
        /// <summary>
        /// Event when a visual control is targeted
        /// </summary>
        event ControlTargetedEventHandler OnControlTargeted;

        /// <summary>
        /// Event when a visual control is saved
        /// </summary>
        event SaveControlEventHandler OnSaveControl;

        /// <summary>
        /// Event when orphans are analyzed
        /// </summary>
        event GetOrphansEventHandler OnGetOrphans;

        /// <summary>
        /// Event when the mapping is asked.
        /// </summary>
        event RemapControlEventHandler OnRemapControl;


        /// <summary>
        /// Get the list of available properties is the scenario of research and mapping.
        /// </summary>
        Collection<SearchProperty> SearchPropertyList { get; }

        /// <summary>
        /// Set the choice of the user on what property to use in the scenario of research and mapping. 
        /// </summary>
        SearchProperty SearchProperty { get; set; }

        /// <summary>
        /// Activate the capturing of the Visual control under the mouse.
        /// </summary>
        void ActivateTargeter();

        /// <summary>
        /// Desactivate the capturing of the Visual control under the mouse.
        /// </summary>
        void DeactivateTargeter();


        /// <summary>
        /// Clean the visual as a control
        /// </summary>
        void CleanControlVisual(UIItem control);

        /// <summary>
        /// Clean the visual as a control
        /// </summary>
        void CleanControlVisual();

        /// <summary>
        /// Show the visual ToolTip derived of the collect of informations of control
        /// </summary>
        void ShowToolTip(Collection<UIControlInformation> controlInformation);

        /// <summary>
        /// Decoration of a controls
        /// </summary>
        void DecorateMappableControl(UIControlInformation visualControlInformation, bool isDuplicate = false);

        /// <summary>
        /// Initialize the selection of the intended control from the choice of the equivalent Visual control
        /// </summary>
        void SetSelectedControl(UIItem control);

        /// <summary>
        /// Save the control in the local context
        /// </summary>
        void SaveControl(UIControlInformation uIControlInformation);


        /// <summary>
        /// Search the orphans for a desired control.
        /// </summary>
        OrphansCollection SearchOrphans(UIItem rootElement);

        /// <summary>
        /// Remap a Orphan control to a selected control.
        /// </summary>
        void RemapControl(UIControlInformation controlInformation, ControlInformation selectedOrphan);

        /// <summary>
        /// Generates a UIItem from an object.
        /// </summary>
        /// <param name="uIObject">Object.</param>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "object")]
        UIItem MakeUIItem(Object uIObject);

        /// <summary>
        /// Generates a UIObject from an object.
        /// </summary>
        /// <param name="uIObject">Object.</param>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "object")]
        UIObject MakeUIObject(Object uIObject);

        /// <summary>
        /// Counterpart of GetAscendingVisualForm that looks for a control rather than a form. Which
        /// ancestor is returned, and what happens when component is already a control, is up to
        /// each implementation.
        /// </summary>
        UIItem GetAscendingVisualUIControl(UIItem component);

        /// <summary>
        /// Show a confirmation dialog
        /// </summary>
        /// <param name="message">message that the dialog contains</param>
        /// <returns>user choice (Yes or No)</returns>
        bool ShowConfirmation(string message);

        /// <summary>
        /// Indicates if the given item is a composite control.
        /// </summary>
        bool IsCompositeControl(UIItem uIItem, SearchProperty searchProperty);

        /// <summary>
        /// Gets the UIItem paretn of UIItem.
        /// </summary>
        UIItem GetUIParent(UIItem item);

        /// <summary>
        /// Get the ascending visual UI Form. If the given component is already a UI Form, the return is this component. 
        /// </summary>
        /// <param name="component">Item to explore.</param>
        /// <returns>The parent of the item.</returns>
        UIItem GetAscendingVisualForm(UIItem component);

        /// <summary>
        /// Set the text in the clipboard.
        /// </summary>
        void SetToClipBoard(string str);

        /// <summary>
        /// Show a message on screen
        /// </summary>
        /// <param name="message">message to show on screen</param>
        void ShowMessage(string message);

        /// <summary>
        /// Gets a collection with all the childs of the item
        /// </summary>
        /// <param name="uIItem">parent to navigate between his childs</param>
        /// <returns>The childs of the item.</returns>
        IEnumerable<UIObject> GetChildren(UIObject uIItem);
    }
}
