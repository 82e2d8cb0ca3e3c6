/*
 * Walks the keyboard tab order from a root element and overlays that order on screen through
 * adorners. Update starts at the root, follows KeyboardNavigationHelper.GetNextTabLikeKeyTab
 * element by element, and records each element reached in _elements. It then puts a red dot and
 * the element's index over each one. When the root is a ContentControl whose content is a
 * UIElement and at least two elements were found, it also adds a KeyboardNavigationMap canvas with
 * one animated dashed curve per consecutive pair. IsVisible switches the overlay on and off, and
 * LastSelectedControl opens an info popup for a selected control.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using Lanlavik.Windows.Controls;
using System.Globalization;

namespace Lanlavik.Progiciel.Windows.Diagnostics.NavigationAudit
{
    /// <summary>
    /// Analyseur des ressources élémentaires accessibles à partir du clavier. 
    /// </summary>
    public class KeyboardNavigationAnalyzer
    {
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="KeyboardNavigationAnalyzer"/>.
        /// </summary>
        /// <param name="root">
        /// Élément visuel de début de l’analyse.
        /// Ce sera typiquement une fenêtre.
        /// </param>
        internal KeyboardNavigationAnalyzer(UIElement root)
        {
            _root = root;
            // Attaches this analyzer to the root through the helper's attached property;
            // TabInfos_Show later looks up an analyzer on its target through
            // KeyboardNavigationHelper.GetAnalyzer.
            _root.SetValue(KeyboardNavigationHelper.KeyboardNavigationAnalyzerProperty, this);
        }

        private UIElement _root;

        private Popup _tabInfosPopup;
        /// <summary>
        /// True only while the TabInfosPopup setter is closing the old popup and opening the new
        /// one; Update returns at once during that window, so the overlay is not rebuilt then.
        /// </summary>
        private bool _inTabInfosPopupSetter;

        private bool _isVisible;

        private Visual _lastSelectedControl;

        /// <summary>
        /// Links an element, or the root content, to the AdornerContainer placed over it, so that
        /// AdornerClearContent and Clear can find that container and remove it later.
        /// </summary>
        private static readonly DependencyProperty AdornerProperty = DependencyProperty.RegisterAttached("Adorner", typeof(AdornerContainer), typeof(KeyboardNavigationHelper), new UIPropertyMetadata(null));
        private static AdornerContainer GetAdorner(DependencyObject obj) { return (AdornerContainer)obj.GetValue(AdornerProperty); }
        private static void SetAdorner(DependencyObject obj, AdornerContainer value) { obj.SetValue(AdornerProperty, value); }

        /// <summary>
        /// Elements in the order the walk reached them; an element's position here is the number
        /// shown on its marker, and Contains uses the list to stop the walk when the tab order
        /// comes back to an element already seen.
        /// </summary>
        private List<UIElement> _elements = new List<UIElement>();

        #region Elements list

        private void Add(UIElement next)
        {
            _elements.Add(next);
        }

        /// <summary>
        /// Teste si l’élément spécifié est accessible par la touche tab.
        /// </summary>
        /// <param name="next">Élément testé.</param>
        /// <returns>
        /// <see langword="true"/>Si l’élément spécifié est accessible par la touche tab.
        /// <see langword="false"/>Dans le cas contraire.
        /// </returns>
        internal bool Contains(UIElement next)
        {
            return _elements.Contains(next);
        }

        #endregion

        #region Adorner

        /// <summary>
        /// Builds a red-bordered two-column grid, a 7x7 dot on the right of column 0 and the index
        /// on the left of column 1, and adds it as an adorner over the element. Returns the layer,
        /// or null for a null element; when the element has no adorner layer, nothing is added and
        /// null is returned.
        /// </summary>
        private AdornerLayer AdornerSetContent(UIElement element)
        {
            if (element != null)
            {
                AdornerLayer adornerlayer = AdornerLayer.GetAdornerLayer(element);
                if (adornerlayer != null)
                {
                    Border border = new Border();
                    border.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                    border.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    border.BorderBrush = new SolidColorBrush(Color.FromArgb(200, 255, 0, 0));
                    border.BorderThickness = new Thickness(1);

                    Grid grid = new Grid();
                    grid.ColumnDefinitions.Add(new ColumnDefinition());
                    grid.ColumnDefinitions.Add(new ColumnDefinition());

                    Ellipse ellipse = new Ellipse();
                    Grid.SetColumn(ellipse, 0);
                    ellipse.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                    ellipse.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    ellipse.Fill = new SolidColorBrush(Colors.Red);
                    ellipse.Width = 7;
                    ellipse.Height = 7;
                    grid.Children.Add(ellipse);

                    TextBlock textblock = new TextBlock();
                    int tabindex = KeyboardNavigation.GetTabIndex(element);
                    Grid.SetColumn(textblock, 1);
                    textblock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                    // Shows the element's zero-based position in _elements, so the third element
                    // walked shows "2"; an element not in the list would show -1.
                    textblock.Text = string.Format(CultureInfo.CurrentCulture, "{0}", _elements.IndexOf(element));
                    textblock.Foreground = border.BorderBrush;
                    grid.Children.Add(textblock);

                    border.Child = grid;
                    // Keeps the marker from taking mouse hits over the control it decorates.
                    border.IsHitTestVisible = false;

                    AdornerContainer adorn = new AdornerContainer(element);
                    // The dot is stored as the container's StartElement; Update reads it back so
                    // that each curve starts and ends on a marker's dot.
                    SetStartElement(adorn, ellipse);
                    SetAdorner(element, adorn);
                    adorn.Child = border;
                    adornerlayer.Add(adorn);
                }
                return adornerlayer;
            }
            return null;
        }

        /// <summary>
        /// Removes the container recorded on the element from its adorner layer and clears the
        /// record; does nothing when the element is null, has no adorner layer or carries no
        /// container.
        /// </summary>
        private static void AdornerClearContent(UIElement element)
        {
            if (element != null)
            {
                AdornerLayer adornerlayer = AdornerLayer.GetAdornerLayer(element);
                if (adornerlayer != null)
                {
                    AdornerContainer adorn = GetAdorner(element);
                    if (adorn != null)
                    {
                        adornerlayer.Remove(adorn);
                        adorn.Child = null;
                        SetAdorner(element, null);
                    }
                }
            }
        }

        #endregion

        #region TabInfos popup

        /// <summary>
        /// Assigning a different popup closes the current one and opens the new one; assigning null
        /// only closes, and assigning the same instance does nothing. The flag is reset in finally
        /// even if opening or closing throws.
        /// </summary>
        private Popup TabInfosPopup
        {
            get
            {
                return _tabInfosPopup;
            }
            set
            {
                if (_tabInfosPopup != value)
                {
                    _inTabInfosPopupSetter = true;
                    try
                    {
                        if (_tabInfosPopup != null)
                        {
                            _tabInfosPopup.IsOpen = false;
                        }
                        _tabInfosPopup = value;
                        if (_tabInfosPopup != null)
                        {
                            _tabInfosPopup.IsOpen = true;
                        }
                    }
                    finally
                    {
                        _inTabInfosPopupSetter = false;
                    }
                }
            }
        }

        /// <summary>
        /// Picks the control the popup is attached to: it climbs logical parents to the topmost
        /// FrameworkElement, moves to that element's templated parent when it has one, and moves
        /// once more when the result is a ContentPresenter. The popup is shown only if an analyzer
        /// is attached to that final target.
        /// </summary>
        private static void TabInfos_Show(Visual visual)
        {
            if (visual != null)
            {
                // HACK: Ajustement de la cible en fonction de la réservation du template.
                FrameworkElement targetElement = visual as FrameworkElement;
                while (LogicalTreeHelper.GetParent(targetElement) is FrameworkElement)
                { 
                    targetElement = LogicalTreeHelper.GetParent(targetElement) as FrameworkElement;
                }
                if (targetElement.TemplatedParent is FrameworkElement)
                {
                    targetElement = targetElement.TemplatedParent as FrameworkElement;
                }
                if (targetElement is ContentPresenter)
                {
                    targetElement = targetElement.TemplatedParent as FrameworkElement;
                }

                if (targetElement != null)
                {
                    // Ouverture de la fenêtre
                    Popup popup = new Popup();
                    popup.AllowsTransparency = true;
                    popup.PlacementTarget = targetElement;

                    // The popup is opened through the analyzer found on the target, so the static
                    // method reaches the instance state of that analyzer.
                    KeyboardNavigationAnalyzer analyzer = KeyboardNavigationHelper.GetAnalyzer(targetElement);
                    if (analyzer != null)
                    {
                        KeyboardNavigationHelperInfosControl infosControl = new KeyboardNavigationHelperInfosControl(analyzer);
                        infosControl.AttachedControl = targetElement;
                        popup.Child = infosControl;

                        infosControl.Closing += new EventHandler(TabInfos_Closing);
                        popup.AllowsTransparency = false;
                        // Going through the property closes the popup previously held by this
                        // analyzer before this one opens.
                        analyzer.TabInfosPopup = popup;
                    }
                }
            }
        }

        /// <summary>
        /// Closes the popup that hosts the info control raising Closing; TabInfosPopup still
        /// references that popup until it is next assigned.
        /// </summary>
        private static void TabInfos_Closing(object sender, EventArgs e)
        {
            KeyboardNavigationHelperInfosControl control = sender as KeyboardNavigationHelperInfosControl;
            Popup popup = control.Parent as Popup;
            popup.IsOpen = false;
        }

        private void TabInfos_Hide()
        {
            TabInfosPopup = null;
        }

        #endregion

        /// <summary>
        /// Removes the marker of every element still listed and the curve overlay over the root
        /// content. It does not empty _elements, because the markers are found through that list.
        /// </summary>
        private void Clear()
        {
            foreach (UIElement element in _elements)
            {
                AdornerClearContent(element);
            }

            if (this.GetRootContent() != null)
            {
                AdornerLayer adornerlayer = AdornerLayer.GetAdornerLayer(this.GetRootContent());
                if (adornerlayer != null)
                {
                    AdornerContainer adorn = GetAdorner(this.GetRootContent());
                    if (adorn != null)
                    {
                        adornerlayer.Remove(adorn);
                        adorn.Child = null;
                        SetAdorner(this.GetRootContent(), null);
                    }
                }
            }
        }

        #region StartElement

        /// <summary>
        /// On a marker container this holds the marker's dot; on a curve it holds the dot of the
        /// element the curve leaves.
        /// </summary>
        private static readonly DependencyProperty StartElementProperty = DependencyProperty.RegisterAttached("StartElement", typeof(UIElement), typeof(KeyboardNavigationHelper), new UIPropertyMetadata(null, new PropertyChangedCallback(StartElementPropertyChanged)));
        internal static UIElement GetStartElement(DependencyObject obj) { return (UIElement)obj.GetValue(StartElementProperty); }
        private static void SetStartElement(DependencyObject obj, UIElement value) { obj.SetValue(StartElementProperty, value); }

        #endregion

        #region EndElement

        /// <summary>
        /// On a curve this holds the dot of the element the curve reaches; KeyboardNavigationMap
        /// reads both ends to place the curve.
        /// </summary>
        private static readonly DependencyProperty EndElementProperty = DependencyProperty.RegisterAttached("EndElement", typeof(UIElement), typeof(KeyboardNavigationHelper), new UIPropertyMetadata(null, new PropertyChangedCallback(EndElementPropertyChanged)));
        internal static UIElement GetEndElement(DependencyObject obj) { return (UIElement)obj.GetValue(EndElementProperty); }
        private static void SetEndElement(DependencyObject obj, UIElement value) { obj.SetValue(EndElementProperty, value); }
        private static void EndElementPropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        #endregion

        #region StartElement

        private static void StartElementPropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            
        }

        #endregion

        /// <summary>
        /// Rebuilds the whole overlay from scratch: old adorners out, new walk, new markers, then
        /// the curves.
        /// </summary>
        internal void Update()
        {
            if (_inTabInfosPopupSetter)
            {
                return;
            }

            // Clear must run before the list is emptied, since it finds the old adorners through
            // the elements still in _elements.
            Clear();
            _elements.Clear();
            DependencyObject previous = null;
            UIElement next;
            // The walk ends when no next element is returned, when the next element is already
            // listed (the tab order wrapped) or after the root itself is added. For example root,
            // A, B, A stops at the second A and leaves [A, B].
            while (previous != _root)
            {
                if (previous == null)
                {
                    previous = _root;
                }
                next = KeyboardNavigationHelper.GetNextTabLikeKeyTab(previous) as UIElement;
                if (next == null || Contains(next))
                {
                    break;
                }
                Add(next);
                previous = next;
            }

            foreach (UIElement element in _elements)
            {
                AdornerSetContent(element);
            }

            // Curves need the root content to host their canvas and at least two elements; n
            // elements give n - 1 curves, one per consecutive pair.
            if (this.GetRootContent() != null
                && _elements.Count >= 2)
            {
                KeyboardNavigationMap map = new KeyboardNavigationMap();
                AdornerLayer adornerlayer = AdornerLayer.GetAdornerLayer(this.GetRootContent());
                for (int index = 1; index < _elements.Count; index++)
                {
                    AdornerContainer start = GetAdorner(_elements[index - 1]);
                    AdornerContainer end = GetAdorner(_elements[index]);

                    Path line = new Path();
                    // Reads the dots back from the two marker containers, so each curve links the
                    // dot of element index - 1 to the dot of element index.
                    SetStartElement(line, GetStartElement(start));
                    SetEndElement(line, GetStartElement(end));
                    line.Stroke = new SolidColorBrush(Color.FromArgb(80, 255, 0, 0));
                    // Dash and gap lengths are in units of the stroke thickness; the ten values
                    // add up to 24, one full pattern length.
                    line.StrokeDashArray = new DoubleCollection();
                    line.StrokeDashArray.Add(1);
                    line.StrokeDashArray.Add(1);
                    line.StrokeDashArray.Add(2);
                    line.StrokeDashArray.Add(1);
                    line.StrokeDashArray.Add(3);
                    line.StrokeDashArray.Add(1);
                    line.StrokeDashArray.Add(5);
                    line.StrokeDashArray.Add(1);
                    line.StrokeDashArray.Add(8);
                    line.StrokeDashArray.Add(1);
                    line.StrokeDashCap = PenLineCap.Flat;
                    // The animation below moves this offset from 24 to 0, exactly one pattern
                    // length, so each 2-second cycle ends where the next one starts and the dashes
                    // seem to flow without a jump.
                    line.StrokeDashOffset = 0;
                    line.StrokeThickness = 5;

                    // Permet de nommer ce path, pour ensuite l'animer.
                    NameScope.SetNameScope(line, new NameScope());
                    // Storyboard.SetTargetName is resolved in the name scope of the element given
                    // to Begin, so the path needs its own scope holding its own name.
                    line.RegisterName("xLine", line);

                    // Construction de l'animation qui anime le path.
                    DoubleAnimation animation = new DoubleAnimation();
                    animation.From = 24;
                    animation.To = 0;
                    animation.Duration = TimeSpan.FromSeconds(2);
                    animation.RepeatBehavior = RepeatBehavior.Forever;
                    Storyboard.SetTargetName(animation, "xLine");
                    Storyboard.SetTargetProperty(animation, new PropertyPath(Path.StrokeDashOffsetProperty));
                    Storyboard storyboard = new Storyboard();
                    storyboard.Children.Add(animation);

                    // Mise en place de l'animation, une fois le path chargé.
                    // Impossible de l'appliquer depuis le path car il n'est pas encore créé.
                    line.Loaded += new RoutedEventHandler(delegate(object sender, RoutedEventArgs e)
                    {
                        // Begun as controllable, which Remove needs in order to stop the animation
                        // when the path is unloaded.
                        storyboard.Begin(line, true);
                    });
                    line.Unloaded += new RoutedEventHandler(delegate(object sender, RoutedEventArgs e)
                    {
                        storyboard.Remove(line);
                    });

                    map.Children.Add(line);
                }

                // The canvas is put over the root content and recorded on it, so that Clear can
                // remove it later.
                AdornerContainer adorn = new AdornerContainer(this.GetRootContent());
                adorn.Child = map;
                adornerlayer.Add(adorn);
                SetAdorner(this.GetRootContent(), adorn);

            }
        }

        /// <summary>
        /// Returns the root's content only when the root is a ContentControl and the content is a
        /// UIElement; otherwise null, and Update then draws no curves.
        /// </summary>
        private UIElement GetRootContent()
        {
            ContentControl uc = _root as ContentControl;
            if (uc == null)
            {
                return null;
            }
            else
            {
                return uc.Content as UIElement;
            }
        }

        #region Public members

        /// <summary>
        /// Obtient ou définit une valeur qui indique si l’analyseur de navigation clavier est affiché.
        /// </summary>
        public bool IsVisible
        {
            get
            {
                return _isVisible;
            }
            set
            {
                // Only a change acts: true rebuilds the overlay, false removes it and closes the
                // info popup. The field is set after the work, and Update itself does not check
                // it.
                if (value != _isVisible)
                {
                    if (value)
                    {
                        Update();
                    }
                    else
                    {
                        Clear();
                        TabInfosPopup = null;
                    }
                    _isVisible = value;
                }
            }
        }

        /// <summary>
        /// Obtient ou définit le dernier contrôle que l’utilisateur a sélectionné.
        /// </summary>
        public Visual LastSelectedControl
        {
            get
            {
                return _lastSelectedControl;
            }
            set
            {
                // The previous popup is hidden before the new control's popup is shown; setting
                // null only hides it.
                if (_lastSelectedControl != value)
                {
                    if (_lastSelectedControl != null)
                    {
                        TabInfos_Hide();
                    }

                    _lastSelectedControl = value;
                    if (_lastSelectedControl != null)
                    {
                        TabInfos_Show(_lastSelectedControl);
                    }
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// Canvas holding the curves; each Path child names its two dots through StartElement and
    /// EndElement, and its geometry is recomputed after each measure pass from where those dots
    /// sit.
    /// </summary>
    internal class KeyboardNavigationMap : Canvas
    {
        /// <summary>
        /// Set by each measure pass and cleared by the next ParentLayoutInvalidated, so the lines
        /// are recomputed once per measure and not on every invalidation.
        /// </summary>
        bool _needUpdateLinesInLayoutInvalidated;
        
        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);
        }

        protected override void ParentLayoutInvalidated(UIElement child)
        {
            base.ParentLayoutInvalidated(child);
            if (_needUpdateLinesInLayoutInvalidated)
            {
                _needUpdateLinesInLayoutInvalidated = false;
                UpdateLines();
            }
        }

        protected override Size MeasureOverride(Size constraint)
        {
            Size result = base.MeasureOverride(constraint);
            _needUpdateLinesInLayoutInvalidated = true;
            return result;
        }

        /// <summary>
        /// Center in the element's own coordinates, for example (3.5, 3.5) for a 7x7 dot;
        /// non-FrameworkElement elements give (0, 0).
        /// </summary>
        static Point CenterOf(UIElement element)
        {
            FrameworkElement fe = element as FrameworkElement;
            if (fe != null)
            {
                return new Point(fe.ActualWidth / 2, fe.ActualHeight / 2);
            }
            return new Point(0, 0);
        }

        /// <summary>
        /// Places each path at the start dot's center in canvas coordinates and draws a quadratic
        /// Bezier from there to the end dot, with a control point fixed at (-25, -5). For start
        /// (100, 50) and end (160, 90): Left 100, Top 50, curve from (0, 0) to (60, 40).
        /// </summary>
        private void UpdateLines()
        {
            foreach (object child in this.Children)
            {
                Path canvasLine = child as Path;
                if (canvasLine != null)
                {
                    UIElement start = KeyboardNavigationAnalyzer.GetStartElement(canvasLine);
                    UIElement end = KeyboardNavigationAnalyzer.GetEndElement(canvasLine);
                    Point first = start.TranslatePoint(CenterOf(start), this);
                    Point second = end.TranslatePoint(CenterOf(end), this);
                    Canvas.SetLeft(canvasLine, first.X);
                    Canvas.SetTop(canvasLine, first.Y);
                    // End point relative to the path's own origin, which Canvas.SetLeft and SetTop
                    // put at the start center.
                    Point firstPoint = new Point(second.X - first.X, second.Y - first.Y);
                    Point secondPoint = new Point(-25, -5);

                    PathGeometry path = new PathGeometry();
                    PathFigureCollection figures = new PathFigureCollection();
                    path.Figures = figures;
                    PathFigure figure = new PathFigure();
                    figures.Add(figure);
                    figure.StartPoint = new Point(0, 0);
                    figure.Segments.Add(new QuadraticBezierSegment(secondPoint, firstPoint, true));
                    canvasLine.Data = path;
                }
            }
        }
    }
}
