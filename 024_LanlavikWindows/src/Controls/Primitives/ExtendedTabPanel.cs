using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Media;

namespace Lanlavik.Windows.Controls.Primitives
{
    /// <summary>
    /// Extension de TabPanel qui sera utilisé dans ExtendedTabControl
    /// </summary>
    public class ExtendedTabPanel : TabPanel
    {
        #region Members
        #region DirectionProperty
        /// <summary>
        /// Sens d'empilement des headers
        /// </summary>
        public static readonly DependencyProperty DirectionProperty = DependencyProperty.Register("Direction", typeof(Direction), typeof(ExtendedTabPanel), new UIPropertyMetadata(Direction.ToTheRight));
        public Direction Direction
        {
            get => (Direction)GetValue(DirectionProperty);
            set => SetValue(DirectionProperty, value);
        }
        #endregion
        #endregion

        /// <summary>
        /// The selected tab's container always gets ZIndex 1 and every other tab gets 0 or less.
        /// With ToTheRight and 4 tabs the values are 0, -1, -2, -3, so earlier tabs overlap later
        /// ones. With the other direction they are -3, -2, -1, 0.
        /// </summary>
        protected void SetItemsZIndex()
        {
            // Nothing is changed until the panel is templated inside an ExtendedTabControl.
            if (TemplatedParent is ExtendedTabControl tabControl)
            {
                foreach (UIElement item in InternalChildren)
                {
                    if (tabControl.ItemContainerGenerator.ContainerFromItem(tabControl.SelectedItem) != item)
                    {
                        int i;
                        if (Direction == Direction.ToTheRight)
                        {
                            i = -Children.IndexOf(item);
                        }
                        else
                        {
                            i = Children.IndexOf(item) - (Children.Count - 1);
                        }
                        Panel.SetZIndex(item, i);
                    }
                    else
                    {
                        Panel.SetZIndex(item, 1);
                    }
                }
            }
        }


        #region Override
        /// <summary>
        /// Starts at -1 so the first arrange with a selected tab differs from it and triggers an
        /// update.
        /// </summary>
        int _oldSelectedIndex = -1;
        Size _arrangeSize = new Size(0, 0);
        /// <summary>
        /// Guards UpdateVisibleHeaders against re-entry from the Measure call it makes and from the
        /// ArrangeSize setter.
        /// </summary>
        bool _isUpdating;
        delegate void UpdateVisibleHeadersDelegate();

        /// <summary>
        /// Calcul final des positions des éléments enfant
        /// </summary>
        /// <param name="arrangeSize">espace disponible</param>
        /// <returns>Taille de l'espace effectivement utilisé</returns>
        protected override Size ArrangeOverride(Size arrangeSize)
        {
            // Setting ArrangeSize runs UpdateVisibleHeaders synchronously when the width changed,
            // before the base arrange.
            ArrangeSize = arrangeSize;
            Size result = base.ArrangeOverride(arrangeSize);
            SetItemsZIndex();

            ExtendedTabControl tabControl = TemplatedParent as ExtendedTabControl;
            if (tabControl != null) // Au premier arrange, tabControl est null car la propriété TemplatedParent n'est pas encore affectée
            {
                // On met à jour la visibilité des headers si la sélection est modifiée
                if (tabControl.SelectedIndex != _oldSelectedIndex)
                {
                    UpdateVisibleHeadersDelegate invoke = UpdateVisibleHeaders;
                    // The update is queued at Background priority so it runs after the current
                    // layout pass instead of inside ArrangeOverride. The index is recorded at
                    // once, so one update is queued per selection change.
                    Dispatcher.BeginInvoke(invoke, DispatcherPriority.Background);
                    _oldSelectedIndex = tabControl.SelectedIndex;
                }
            }
            // On calcule la propriété CanScroll :
            // - si le ExtendedTabControl a ses headers à gauche
            // - ou si tous les headers sont affichés
            // => les ScrollButtons ne sont pas affichés
            CoerceValue(CanScrollProperty);
            return result;
        }

        /// <summary>
        /// Calcul de la taille désirée
        /// </summary>
        /// <param name="constraint">Contraintes de mesurage</param>
        /// <returns>Taille "idéale"</returns>
        protected override Size MeasureOverride(Size constraint)
        {
            // Z-order is also set before measuring, so newly added children are ordered before
            // their first arrange.
            SetItemsZIndex();
            return base.MeasureOverride(constraint);
        }
        #endregion

        #region First & Last Visible
        /// <summary>
        /// Dépendency property qui a pour but de gérer l'index du premier header visible
        /// </summary>
        public static readonly DependencyProperty FirstVisibleHeaderIndexProperty = DependencyProperty.Register("FirstVisibleHeaderIndex", typeof(int), typeof(ExtendedTabPanel), new UIPropertyMetadata(0, FirstVisibleHeaderIndexPropertyChanged));
        public int FirstVisibleHeaderIndex
        {
            get => (int)GetValue(FirstVisibleHeaderIndexProperty);
            set => SetValue(FirstVisibleHeaderIndexProperty, value);
        }
        /// <summary>
        /// CallBack à la modification de la propriété FirstVisibleHeaderIndex
        /// </summary>
        private static void FirstVisibleHeaderIndexPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Changing the first index recomputes the last one, whose callback in turn recomputes
            // the first. The chain stops when a value no longer changes. With Dock.Left no
            // recomputation happens.
            ExtendedTabPanel panel = d as ExtendedTabPanel;
            if (panel != null)
            {
                ExtendedTabControl tab = panel.TemplatedParent as ExtendedTabControl;
                if (tab == null || tab.TabStripPlacement != Dock.Left)
                {
                    panel.LastVisibleHeaderIndex = panel.CalculateLastVisibleHeader((int)e.NewValue);
                }
                // When the selection falls before the first visible header, it is moved onto that
                // header so the selected tab stays in view.
                if (tab != null && panel.FirstVisibleHeaderIndex > tab.SelectedIndex)
                {
                    tab.SelectedIndex = panel.FirstVisibleHeaderIndex;
                }
                panel.CheckLastVisible();
            }
        }

        /// <summary>
        /// Calcul du premier header visible
        /// </summary>
        /// <param name="last">index du dernier header visible</param>
        /// <returns>index du premier header visible</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId="element")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId="savedVisibility")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId="maxWidth")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId="currentWidth")]
        private int CalculateFirstVisibleHeader(int last)
        {
            // This walks backwards from last and adds header widths until one no longer fits. For
            // example, with a width of 300 and headers of 100 each, last = 4 gives 4 and 3 (200),
            // then 2 fails because 300 < 300 is false, so the result is 3.
            double width = 0.0;
            double totalarrangewidth = ArrangeSize.Width;

            int fvi = last;
            // last is clamped to the last child. When last is -1 (the default of
            // LastVisibleHeaderIndex) or there are no children, fvi stays -1 and 0 is returned.
            if (last >= InternalChildren.Count)
            {
                fvi = InternalChildren.Count - 1;
            }

            if (fvi != -1)
            {
                int first = fvi;

                // On n'effectue pas le calcul si la taille n'est pas encore connue
                if (ArrangeSize.Width == 0 && ArrangeSize.Height == 0)
                {
                    first = FirstVisibleHeaderIndex;
                }

                else if (InternalChildren.Count > 0)
                {
                    ExtendedTabControl tabControl = TemplatedParent as ExtendedTabControl;
                    if (tabControl != null)
                    {
                        // On initialise la width calculée
                        bool isWidthExceeded = false;

                        for (int i = InternalChildren.Count - 1; i >= 0; i--)
                        {
                            UIElement element = InternalChildren[i];
                            ExtendedTabItem tabItem = element as ExtendedTabItem;

                            // L'élément n'est pas un ExtendedTabItem : il faut récupérer le container
                            if (tabItem == null)
                            {
                                tabItem = tabControl.ItemContainerGenerator.ContainerFromItem(element) as ExtendedTabItem;
                            }

                            if (tabItem != null)
                            {
                                try
                                {
                                    // IsUpdating is set only while the visibility is changed, and
                                    // the finally block resets it even if Measure throws.
                                    tabItem.IsUpdating = true;
                                    // A header collapsed by an earlier pass is made visible first
                                    // so it can be measured again.
                                    tabItem.VisibilityCore = Visibility.Visible; // on rend visible l'item que l'on veut calculer
                                    if (i > fvi)
                                    {
                                        // Items au-delà du dernier header visible
                                        tabItem.VisibilityCore = Visibility.Collapsed;
                                    }
                                    else
                                    {
                                        // on s'assure que l'item a été mesuré
                                        if (element.DesiredSize.Width == 0)
                                        {
                                            element.Measure(ArrangeSize);
                                        }
                                        // The test is strict, so a header that would fill the
                                        // width exactly does not count. Once one header fails,
                                        // every further header is collapsed even if it is
                                        // narrower.
                                        if (!isWidthExceeded && width + GetDesiredSizeWithoutMargin(element).Width < totalarrangewidth)
                                        {
                                            width += GetDesiredSizeWithoutMargin(element).Width;
                                            first = i;
                                        }
                                        else // plus de place disponible : les headers restants sont masqués
                                        {
                                            isWidthExceeded = true;
                                            // A single child is never collapsed, even when it is
                                            // wider than the panel.
                                            if (InternalChildren.Count != 1)
                                            {
                                                tabItem.VisibilityCore = Visibility.Collapsed;
                                            }
                                        }
                                    }
                                }
                                finally
                                {
                                    tabItem.IsUpdating = false;
                                }
                            }
                        }
                    }

                    // The result is clamped to the range 0 to fvi.
                    if (first > fvi)
                    {
                        first = fvi;
                    }

                    if (first < 0)
                    {
                        first = 0;
                    }
                }

                return first;
            }
            return 0;
        }
        /// <summary>
        /// Dépendency property qui a pour but de gérer l'index du dernier header visible
        /// </summary>
        public static readonly DependencyProperty LastVisibleHeaderIndexProperty = DependencyProperty.Register("LastVisibleHeaderIndex", typeof(int), typeof(ExtendedTabPanel), new UIPropertyMetadata(-1, LastVisibleHeaderIndexPropertyChanged));
        public int LastVisibleHeaderIndex
        {
            get => (int)GetValue(LastVisibleHeaderIndexProperty);
            set => SetValue(LastVisibleHeaderIndexProperty, value);
        }
        /// <summary>
        /// CallBack à la modification de la propriété LastVisibleHeaderIndex
        /// </summary>
        private static void LastVisibleHeaderIndexPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ExtendedTabPanel panel = d as ExtendedTabPanel;
            if (panel != null)
            {
                ExtendedTabControl tab = panel.TemplatedParent as ExtendedTabControl;
                if (tab == null || tab.TabStripPlacement != Dock.Left)
                {
                    // Changing the last index recomputes the first one. The selection is then
                    // pulled back onto the last visible header when it lies beyond it.
                    panel.FirstVisibleHeaderIndex = panel.CalculateFirstVisibleHeader((int)e.NewValue);
                }
                if (tab != null && panel.LastVisibleHeaderIndex < tab.SelectedIndex)
                {
                    tab.SelectedIndex = panel.LastVisibleHeaderIndex;
                }
                panel.CheckLastVisible();
            }
        }
        /// <summary>
        /// Calcul du dernier header visible
        /// </summary>
        /// <param name="first">index du premier header visible</param>
        /// <returns>index du dernier header visible</returns>
        private int CalculateLastVisibleHeader(int first)
        {
            double width = 0.0;
            int lvi = 0;
            double totalarrangewidth = ArrangeSize.Width;

            // On n'effectue pas le calcul si la taille n'est pas encore connue
            if (ArrangeSize.Height == 0 && ArrangeSize.Width == 0)
            {
                // Before any arrange the current index is kept.
                lvi = LastVisibleHeaderIndex;
            }
            else if (TemplatedParent is ExtendedTabControl tabControl) // TemplatedParent peut être null au premier arrange
            {
                bool isWidthExceeded = false;
                for (int i = 0; i < InternalChildren.Count; i++)
                {
                    UIElement element = InternalChildren[i];
                    ExtendedTabItem tabItem = element as ExtendedTabItem;
                    if (tabItem == null) // l'élément n'est pas un ExtendedTabItem : il faut récupérer le container
                    {
                        tabItem = tabControl.ItemContainerGenerator.ContainerFromItem(element) as ExtendedTabItem;
                    }

                    if (tabItem != null)
                    {
                        try
                        {
                            tabItem.IsUpdating = true;
                            tabItem.VisibilityCore = Visibility.Visible; // on rend visible l'item que l'on veut calculer
                            // Headers before the first visible one are always collapsed.
                            if (i < first)
                            {
                                tabItem.VisibilityCore = Visibility.Collapsed;
                            }
                            else
                            {
                                // on s'assure que l'item a été mesuré
                                if (element.DesiredSize.Width == 0)
                                {
                                    element.Measure(ArrangeSize);
                                }
                                if (!isWidthExceeded && width + GetDesiredSizeWithoutMargin(element).Width < totalarrangewidth)
                                {
                                    width += GetDesiredSizeWithoutMargin(element).Width;
                                    lvi = i;
                                }
                                else // plus de place disponible : les headers restants sont masqués
                                {
                                    isWidthExceeded = true;
                                    if (InternalChildren.Count != 1)
                                    {
                                        tabItem.VisibilityCore = Visibility.Collapsed;
                                    }
                                }
                            }
                        }
                        finally
                        {
                            tabItem.IsUpdating = false;
                        }
                    }
                }

                if (lvi > InternalChildren.Count - 1)
                {
                    lvi = InternalChildren.Count - 1;
                }

                // If not even the first header fits, the result is first itself, so last is never
                // below first.
                if (lvi < first)
                {
                    lvi = first;
                }
            }

            return lvi;
        }
        #endregion First & Last Visible
        /// <summary>
        /// Taille d'arrangement courante
        /// </summary>
        public Size ArrangeSize
        {
            get => _arrangeSize;
            set
            {
                Size old = _arrangeSize;
                _arrangeSize = value;
                // Only width changes matter, because fitting compares widths only. Height changes
                // are ignored.
                if (_arrangeSize.Width != old.Width)
                {
                    UpdateVisibleHeaders();
                }
            }
        }

        /// <summary>
        /// Mise à jour des headers visibles
        /// </summary>
        public void UpdateVisibleHeaders()
        {
            if (!_isUpdating)
            {
                try
                {
                    _isUpdating = true;
                    // With Dock.Left the headers are never hidden, so no index is recomputed.
                    if (TemplatedParent is ExtendedTabControl tabControl && tabControl.TabStripPlacement != Dock.Left)
                    {
                        int firstIndex = FirstVisibleHeaderIndex;
                        int lastIndex = LastVisibleHeaderIndex;
                        // Si l'élément sélectionné est le dernier visible, on calcule d'abord le premier de façon à le garder visible
                        if (tabControl.SelectedIndex == LastVisibleHeaderIndex && LastVisibleHeaderIndex != FirstVisibleHeaderIndex)
                        {
                            // Each assignment also runs the property callback, which recomputes
                            // the other index. The _isUpdating guard does not block those
                            // callbacks.
                            FirstVisibleHeaderIndex = CalculateFirstVisibleHeader(LastVisibleHeaderIndex);
                            LastVisibleHeaderIndex = CalculateLastVisibleHeader(FirstVisibleHeaderIndex);
                        }
                        else
                        {
                            LastVisibleHeaderIndex = CalculateLastVisibleHeader(FirstVisibleHeaderIndex);
                            FirstVisibleHeaderIndex = CalculateFirstVisibleHeader(LastVisibleHeaderIndex);
                        }

                        // Si il n'y a qu'un seul header visible, on le restaure pour le rendre visible
                        // Doit être appelé après le FirstVisibleHeaderIndex et LastVisibleHeaderIndex
                        CheckLastVisible();

                        // A new measure is requested only when the number of visible headers
                        // changed. A range moving from 0–3 to 2–5 does not trigger one.
                        if (((lastIndex - firstIndex) != (LastVisibleHeaderIndex - FirstVisibleHeaderIndex)))
                        {
                            Measure(ArrangeSize);
                        }
                    }
                }
                finally
                {
                    _isUpdating = false;
                }
            }
        }

        /// <summary>
        /// Garantit la visibilité du header lorsqu'un seul header est visible
        /// </summary>
        private void CheckLastVisible()
        {
            // The default last index is -1, so this applies only after both indexes have been
            // computed.
            if (FirstVisibleHeaderIndex != -1 && FirstVisibleHeaderIndex == LastVisibleHeaderIndex && InternalChildren != null && InternalChildren.Count != 0)
            {
                if (InternalChildren[FirstVisibleHeaderIndex] is ExtendedTabItem extendedTabItem)
                {
                    extendedTabItem.VisibilityCore = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Renvoie la taille désirée de l'élément sans ses marges
        /// </summary>
        private Size GetDesiredSizeWithoutMargin(UIElement element)
        {
            // An element that is not a FrameworkElement reads the default Thickness of 0. For
            // example, a desired width of 80 with margins of 5 and 5 gives 70. Results are clamped
            // at 0.
            Thickness thickness = (Thickness)element.GetValue(FrameworkElement.MarginProperty);
            Size result = new Size();
            result.Height = System.Math.Max(0.0, element.DesiredSize.Height - thickness.Top - thickness.Bottom);
            result.Width = System.Math.Max(0.0, element.DesiredSize.Width - thickness.Left - thickness.Right);
            return result;
        }

        #region CanScrollProperty
        public static readonly DependencyProperty CanScrollProperty = DependencyProperty.Register("CanScroll", typeof(bool), typeof(ExtendedTabPanel), new UIPropertyMetadata(false, null, CanScrollPropertyCoerceValue));

        public bool CanScroll
        {
            get => (bool)GetValue(CanScrollProperty);
            set => SetValue(CanScrollProperty, value);
        }

        private static object CanScrollPropertyCoerceValue(DependencyObject d, object baseValue)
        {
            ExtendedTabPanel panel = d as ExtendedTabPanel;
            ExtendedTabControl tab = panel.TemplatedParent as ExtendedTabControl;
            // A tab strip docked on the left never scrolls.
            if (tab != null && tab.TabStripPlacement == Dock.Left)
            {
                return false;
            }

            if (panel != null && panel.InternalChildren.Count != 0)
            {
                // Scrolling is offered when a header is hidden at either end. With no children the
                // result is false.
                return (panel.FirstVisibleHeaderIndex != 0 || panel.LastVisibleHeaderIndex != panel.InternalChildren.Count - 1);
            }

            return false;
        }
        #endregion

        protected override void OnChildDesiredSizeChanged(UIElement child)
        {
            base.OnChildDesiredSizeChanged(child);
            ExtendedTabItem item = child as ExtendedTabItem;
            if (item != null)
            {
                item.SizeChanged += new SizeChangedEventHandler(item_SizeChanged);
            }
        }

        void item_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // A size change of any tab item invalidates this panel's measure.
            InvalidateMeasure();
        }
    }
}
