/*
 * Button-based header for a tree row. It turns mouse, keyboard, focus and drag events into
 * selection, expansion and drag-and-drop on the enclosing ExtendedTreeViewItem, which is looked up
 * in the visual tree on first use and then cached. A left press first asks the parent tree whether
 * the selection may move; if the tree refuses, the button never handles the press. Before a right
 * press can select the row, the pending edit of the focused element is pushed to its source. Click
 * starts a drag that carries a weak reference to the data context, and the preview drag overrides
 * keep IsDragOver in step with the pointer.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Media;

namespace Lanlavik.Windows.Controls
{
    public class ExtendedTreeViewItemHeaderPresenter : Button, IInformationComponentProvider, IMenuItemCommandParameterProvider
    {
        public ExtendedTreeViewItemHeaderPresenter()
        {
            Click += ExtendedTreeViewItemHeaderPresenter_Click;
            MouseDoubleClick += ExtendedTreeViewItemHeaderPresenter_MouseDoubleClick;
            KeyDown += ExtendedTreeViewItemHeaderPresenter_KeyDown;
            GotFocus += ExtendedTreeViewItemHeaderPresenter_GotFocus;

            // Pour forcer le focus sur l'élement courant une validation du libellé en cours
            // doit être effective que l'on fasse un click droit sur la ligne courante
            // ou un autre élement
            PreviewMouseRightButtonDown += ExtendedTreeViewItemHeaderPresenter_PreviewMouseRightButtonDown;
            MouseRightButtonDown += ExtendedTreeViewItemHeaderPresenter_MouseRightButtonDown;
        }

        /// <summary>
        /// Gives the tree a chance to veto the selection change before Button processes the press.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            Requires.NotNull(e, "e");
            if (!e.Handled && (ExtendedTreeViewItem != null))
            {
#pragma warning disable 612,618
                // Warnings 612 and 618 are the obsolete-member warnings; they are silenced only
                // around this ParentTreeView read.
                var tree = ExtendedTreeViewItem.ParentTreeView;
#pragma warning restore 612,618
                // The tree is only asked when this row is not already selected. If
                // OnSelectedItemChanging returns false, the event is marked handled, so base is
                // skipped and the press produces neither Click nor a drag.
                if (tree.SelectedItem != ExtendedTreeViewItem.DataContext)
                {
                    e.Handled = !tree.OnSelectedItemChanging(ExtendedTreeViewItem.DataContext);
                }
            }

            if (!e.Handled)
            {
                base.OnMouseLeftButtonDown(e);
            }
        }

        private void ExtendedTreeViewItemHeaderPresenter_GotFocus(object sender, RoutedEventArgs e)
        {
            // Focus that comes from an ExtendedCheckBox in the header selects the row only when
            // IsSelectableByCheck is true (the default). Turning that property off lets a box be
            // toggled without moving the selection.
            if (!(e.OriginalSource is ExtendedCheckBox) || IsSelectableByCheck)
            {
                // Force la selection de l'objet associé
                if (ExtendedTreeViewItem != null)
                {
                    ExtendedTreeViewItem.IsSelected = true;
                }
            }
        }

        /// <summary>
        /// If the focused element's pending value cannot be written back, the preview event is
        /// marked handled. The bubbling MouseRightButtonDown handler below then never runs, so the
        /// selection stays on the row being edited.
        /// </summary>
        private void ExtendedTreeViewItemHeaderPresenter_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Try to update source
            if (!BindingHelper.UpdateSourceFromFocusedElement())
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Selects the row on a right press, with the same check-box rule as the focus handler.
        /// </summary>
        private void ExtendedTreeViewItemHeaderPresenter_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!(e.OriginalSource is ExtendedCheckBox) || IsSelectableByCheck)
            {
                ExtendedTreeViewItem.IsSelected = true;
            }
        }

        /// <summary>
        /// True from a preview drag enter until the matching leave or drop; only the drag overrides
        /// below set it.
        /// </summary>
        public static readonly DependencyProperty IsDragOverProperty = DependencyProperty.Register(
             "IsDragOver", typeof(bool), typeof(ExtendedTreeViewItemHeaderPresenter), new UIPropertyMetadata(false));

        public bool IsDragOver
        {
            get { return (bool)GetValue(IsDragOverProperty); }
            set { SetValue(IsDragOverProperty, value); }
        }


        /// <summary>
        /// The base handler runs before the flag is set, in each of the three drag overrides.
        /// </summary>
        protected override void OnPreviewDragEnter(DragEventArgs e)
        {
            base.OnPreviewDragEnter(e);
            IsDragOver = true;
        }

        protected override void OnPreviewDragLeave(DragEventArgs e)
        {
            base.OnPreviewDragLeave(e);
            IsDragOver = false;
        }

        protected override void OnPreviewDrop(DragEventArgs e)
        {
            base.OnPreviewDrop(e);
            IsDragOver = false;
        }

        /// <summary>
        /// Right expands the row and Left collapses it. Enter selects it and Escape deselects it.
        /// Other keys pass through untouched, and none of these keys mark the event handled.
        /// </summary>
        private void ExtendedTreeViewItemHeaderPresenter_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Right:
                    ExtendedTreeViewItem.IsExpanded = true;
                    break;

                case Key.Left:
                    ExtendedTreeViewItem.IsExpanded = false;
                    break;

                case Key.Enter:
                    // Force la selection de l'objet associé
                    ExtendedTreeViewItem.IsSelected = true;
                    break;

                case Key.Escape:
                    // Il faut deselectionner le dataGridRow en cours d'édition pour qu'il repasse en mode non edition
                    // Si on ne le fait pas, la ligne reste bien deselectionnee, mais avec les cases qui sont a l'etat edition !!
                    ExtendedTreeViewItem.IsSelected = false;
                    break;
            }
        }

        /// <summary>
        /// A double click toggles expansion, whatever the current state.
        /// </summary>
        private void ExtendedTreeViewItemHeaderPresenter_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ExtendedTreeViewItem.IsExpanded = !ExtendedTreeViewItem.IsExpanded;
        }

        /// <summary>
        /// With no DataContext there is nothing to drag. The payload is a WeakReference rather than
        /// the object itself, so drop targets must read its Target, which can be null if the object
        /// has been collected. DoDragDrop blocks until the drag ends and offers only Move or Link.
        /// </summary>
        private void ExtendedTreeViewItemHeaderPresenter_Click(object sender, RoutedEventArgs e)
        {
            if (DataContext == null)
            {
                return;
            }
            var effet = new DataObject(new WeakReference(DataContext));
            DragDrop.DoDragDrop(this, effet, DragDropEffects.Move | DragDropEffects.Link);
        }

        /// <summary>
        /// Defaults to true through its metadata.
        /// </summary>
        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register(
            "IsReadOnly", typeof(bool), typeof(ExtendedTreeViewItemHeaderPresenter), new FrameworkPropertyMetadata(true));

        /// <summary>
        /// Defaults to false. Nothing in this class writes it; the row's selection is driven
        /// through ExtendedTreeViewItem.IsSelected.
        /// </summary>
        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }

        public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register(
            "IsSelected", typeof(bool), typeof(ExtendedTreeViewItemHeaderPresenter), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Defaults to true, which lets check-box focus and right presses on a check box select the
        /// row.
        /// </summary>
        public bool IsSelectableByCheck
        {
            get { return (bool)GetValue(IsSelectableByCheckProperty); }
            set { SetValue(IsSelectableByCheckProperty, value); }
        }

        public static readonly DependencyProperty IsSelectableByCheckProperty = DependencyProperty.Register(
            "IsSelectableByCheck", typeof(bool), typeof(ExtendedTreeViewItemHeaderPresenter), new UIPropertyMetadata(true));

        /// <summary>
        /// The first ExtendedTreeViewItem ancestor, found through
        /// ExtendedVisualTreeHelper.GetParentByType. A null result is not cached, so a header that
        /// is not yet inside a row looks again on every access.
        /// </summary>
        internal ExtendedTreeViewItem ExtendedTreeViewItem
        {
            get
            {
                if (_extendedTreeViewItem == null)
                {
                    _extendedTreeViewItem = ExtendedVisualTreeHelper.GetParentByType(typeof(ExtendedTreeViewItem), this) as ExtendedTreeViewItem;
                }

                return _extendedTreeViewItem;
            }
        }

        /// <summary>
        /// The focusedElement argument is ignored; the row is returned in every case.
        /// </summary>
        FrameworkElement IInformationComponentProvider.GetRealFocusedElement(FrameworkElement focusedElement)
        {
            // On retourne l'ExtendedTreeViewItem et non cet objet
            // Sinon le controller recupere les controllers parents et non les controllers enfants.
            return ExtendedTreeViewItem;
        }

        /// <summary>
        /// Gives the parent tree as the menu command parameter, or null when the header has no
        /// enclosing row.
        /// </summary>
        public UIElement ProvideCommandParameter()
        {
            if (ExtendedTreeViewItem != null)
            {
                return ExtendedTreeViewItem.ParentTreeView;
            }
            return null;
        }

        /// <summary>
        /// Cache backing the ExtendedTreeViewItem property; it is never reset once set.
        /// </summary>
        private ExtendedTreeViewItem _extendedTreeViewItem;
    }
}
