/*
 * Drop-down content for picking a line style. It keeps the lookup module it receives as data
 * context and reports combo-box mode to the base lookup container. It commits a choice as soon as
 * keyboard focus is about to move into an item. When the focus target, or one of its visual
 * ancestors, has an EnumView of LineStyle as data context, that item is marked selected, the
 * lookup is committed and closed, and the focus event is marked handled so the base class never
 * sees it. Any other focus change passes through unchanged.
 */
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Media;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
namespace Lanlavik.Windows.Controls.LineStylePicker
{
    public partial class LineStylePickerLookupContainer : UILookupContainer
    {
        #region fields
        /// <summary>
        /// Set only from the DataContextChanged handler; null until a data context arrives or when
        /// it is not a LineStylePickerLookupModule.
        /// </summary>
        private LineStylePickerLookupModule _module;
        #endregion

        #region constructors
        public LineStylePickerLookupContainer()
        {
            this.InitializeComponent();
            // The base constructor has already subscribed its own DataContextChanged handler, so
            // both handlers run on each change.
            DataContextChanged += LineStylePickerLookupContainer_DataContextChanged;
        }
        #endregion

        #region events handlers
        private void LineStylePickerLookupContainer_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            _module = this.DataContext as LineStylePickerLookupModule;
        }              
        #endregion

        #region overrides
        protected internal override LookupUIMode Mode
        {
            get 
            {
                return LookupUIMode.ComboBox;
            }
        }
        #endregion

        #region properties
        public LineStylePickerLookupModule Module
        {
            get
            {
                return _module;
            }
        }
        #endregion

        #region methods
        protected override void OnPreviewGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            // The base focus handling is skipped only when the focus change landed on a line item
            // and was turned into a commit.
            if (CommitNewSelectedLine(e) == false)
            {
                base.OnPreviewGotKeyboardFocus(e);
            }
        }

        private bool CommitNewSelectedLine(InputEventArgs e)
        {
            EnumView<LineStyle> enumView = FindLineView(e.OriginalSource);
            if (enumView != null)
            {
                // The item is selected before CloseAndCommitLookup runs, so the commit happens
                // with this item selected; e.Handled then stops further focus processing.
                enumView.IsSelected = true;
                this.CloseAndCommitLookup();
                e.Handled = true;
                return true;
            }

            return false;
        }

        private static EnumView<LineStyle> FindLineView(object source)
        {
            FrameworkElement fe = source as FrameworkElement;
            EnumView<LineStyle> result = fe != null ? fe.DataContext as EnumView<LineStyle> : null;
            // Walks up the visual tree until a matching data context is found, the root is passed,
            // or a parent is not a FrameworkElement; a source that is not a FrameworkElement gives
            // null at once.
            while (fe != null && result == null)
            {
                fe = VisualTreeHelper.GetParent(fe) as FrameworkElement;
                if (fe != null)
                    result = fe.DataContext as EnumView<LineStyle>;
            }
            return result;
        }
        #endregion        
    }
}
