/*
 * Dialog window that hosts a UILookupContainer and exposes it through IUILookupHost. The
 * constructor adds the container as its child, copies its format-state mode and id, ties the
 * window's minimum size to it and subscribes to the button and Closed events. Show marks the form
 * as shown and opens it with no dialog buttons. Close acts only while that mark is set, and the
 * Closed handler clears it. Yes or OK commits the lookup through the container, and No or Cancel
 * runs the cancel commands. Potential widths are forwarded from the container's content, or are
 * NaN.
 */
using System;
using System.Windows;
using System.Windows.Data;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Scaling;

namespace Lanlavik.Windows.Lookups.Internal.Containers {

    class LookupForm : UIFormBase, IUILookupHost, IUIModuleSource, IPotentialWidthContent {
        /// <summary>
        /// True from Show until the window's Closed event; lets Close ignore a form that was never
        /// shown or is already closed.
        /// </summary>
        bool _isShow;
        UILookupContainer _userControl;
        /// <summary>
        /// Guard for the No/Cancel branch: if the commands it runs lead back into this handler, the
        /// nested call does nothing.
        /// </summary>
        bool _isCancelingLookupForm;

        public override bool IsScrollableDefault {
            get {
                return false;
            }
        }

        public override bool DialogHostWithBorder {
            get {
                return false;
            }
        }

        #region IUILookupHost Membres

        UIElement IUILookupHost.Control {
            get {
                return _userControl;
            }
        }

        bool IUILookupHost.IsShow {
            get {
                return _isShow;
            }
        }
#pragma warning disable 1591
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        internal LookupForm(UILookupContainer userControl, ResizeMode resizeMode) {
            _userControl = userControl;
            AddChild(userControl);
            // Keeps any name already set and only supplies a default when it is null or empty.
            if ( String.IsNullOrEmpty(Name) ) {
                Name = "LookupForm";
            }
            // Gives the form the same format-state mode and id as its container, so both are
            // handled under one key.
            UIFormatStateManager.SetFormatStateMode(this, UIFormatStateManager.GetFormatStateMode(_userControl));
            UIFormatStateManager.SetId(this, UIFormatStateManager.GetId(_userControl));
            DialogButtonClick += LookupForm_DialogButtonClick;
            Closed += LookupForm_Closed;
            ResizeMode = resizeMode;
            // Bindings, not copies: later changes to the container's minimum size resize the
            // window's limits too.
            SetBinding(MinHeightProperty, new Binding("MinHeight") { Source = userControl });
            SetBinding(MinWidthProperty, new Binding("MinWidth") { Source = userControl });
        }
#pragma warning restore 1591
        void LookupForm_Closed(object sender, EventArgs e) {
            try {
                
            }
            finally {
                // In a finally block so the flag is cleared whatever the handler does.
                _isShow = false;
            }
        }

        void LookupForm_DialogButtonClick(object sender, DialogHostButtonClickEventArgs e) {
            if ( e.Action == DialogHostFlags.Yes || e.Action == DialogHostFlags.OK ) {
                _userControl.CloseAndCommitLookup(true);
            } else if ( e.Action == DialogHostFlags.No || e.Action == DialogHostFlags.Cancel ) {
                if ( !_isCancelingLookupForm ) {
                    _isCancelingLookupForm = true;
                    try {
                        // Runs in order: the general cancel command, then the lookup's selection
                        // cancel, then the lookup close.
                        UICommands.Cancel.Execute(null, this);
                        Lookup.CancelSelectionCommand.Execute(_userControl);
                        Lookup.CloseLookupCommand.Execute(_userControl);
                    }
                    finally {
                        // Cleared even when a command throws, so a later cancel is not blocked.
                        _isCancelingLookupForm = false;
                    }
                }
            }
        }

        DialogResult IUILookupHost.Show() {
            // Set before the dialog opens, so a Close request made while it is open takes effect.
            _isShow = true;
            return ShowDialog(false, DialogHostButton.None);
        }

        void IUILookupHost.Close() {
            if ( _isShow ) {
                Close();
            }
        }

        #endregion

        #region IUIModuleSource Membres

        Data.Internal.IUIModule IUIModuleSource.Module {
            get {
                // Null whenever the DataContext is not an IUIModule.
                return DataContext as Data.Internal.IUIModule;
            }
        }

        #endregion

        #region IPotentialWidthContent Members


        public double LeftPotentialWidth {
            get {
                // NaN signals that the content provides no potential widths.
                var uiControl = _userControl.Content as IPotentialWidthContent;
                if ( uiControl != null )
                    return uiControl.LeftPotentialWidth;
                return double.NaN;
            }
        }

        public double RightPotentialWidth {
            get {
                var uiControl = _userControl.Content as IPotentialWidthContent;
                if ( uiControl != null )
                    return uiControl.RightPotentialWidth;
                return double.NaN;
            }
        }

        #endregion
    }
}
