using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Data;
using Lanlavik.Windows.Media;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Themes;




namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Contrôle du bouton du Menu principal
    /// </summary>
    public class MainMenuButton : ToggleButton
    {
        static MainMenuButton()
        {
            // Makes the theme look up the default style keyed by this type rather than the
            // ToggleButton style.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(MainMenuButton), new FrameworkPropertyMetadata(typeof(MainMenuButton)));
        }

        private Popup _popup;

        #region Propriétés et Propriétés de Dépendance

        /// <summary>
        /// Dependency property qui a pour but d'afficher l'entête
        /// </summary>
        public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register("Header", typeof(object), typeof(MainMenuButton), new UIPropertyMetadata(null));
        public object Header
        {
            get => GetValue(HeaderProperty);
            set => SetValue(HeaderProperty, value);
        }

        /// <summary>
        /// Resource key of the image used when Icon is set to null.
        /// </summary>
        private const string _defaultIconName = "IconeLancementOutils";

        /// <summary>
        /// Dependency property qui a pour but d'afficher l'image du bouton de menu
        /// </summary>
        public static readonly DependencyProperty IconProperty = DependencyProperty.Register("Icon", typeof(ImageSource), typeof(MainMenuButton), new UIPropertyMetadata(null, null, IconPropertyCoerce));
        public ImageSource Icon
        {
            get => (ImageSource)GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }

        /// <summary>
        /// Dependency property indiquant la présence d'éléments
        /// </summary>
        public static readonly DependencyProperty HasItemsProperty = DependencyProperty.Register("HasItems", typeof(bool), typeof(MainMenuButton), new UIPropertyMetadata(false));

        /// <summary>
        /// Command executée à la fermeture du popup
        /// </summary>
        private DelegateCommand _closePopupCommand;

        /// <summary>
        /// The command is created on first read, and later reads get the same instance.
        /// </summary>
        public DelegateCommand ClosePopupCommand => _closePopupCommand ?? (_closePopupCommand = new DelegateCommand("ClosePopupCommand", typeof(MainMenuButton), ClosePopupCommand_Execute));

        /// <summary>
        /// Controle le converteur de l'icone par défaut
        /// </summary>
        private static object IconPropertyCoerce(DependencyObject o, object value)
        {
            // Coercion replaces a null icon with the themed resource, but only when it exists and
            // is a DrawingImage. Otherwise null is kept.
            if (value == null)
            {
                if (ThemeHelper.FindResource(_defaultIconName) is DrawingImage defaultIcon)
                {
                    return defaultIcon;
                }
            }
            return value;
        }

        /// <summary>
        /// Controle le converteur de la propriété HasItems
        /// </summary>
        protected override void OnContentChanged(object oldContent, object newContent)
        {
            base.OnContentChanged(oldContent, newContent);

            // HasItems is bound one way to the ActionControl's own HasItems. Content of any other
            // type leaves any earlier binding in place.
            if (newContent is ActionControl actioncontrol)
            {
                Binding binding = new Binding("HasItems")
                {
                    Source = actioncontrol,
                    Mode = BindingMode.OneWay
                };
                SetBinding(HasItemsProperty, binding);
            }
        }

        /// <summary>
        /// Dependency property qui a pour but de get si le 1er noeud possède des éléments
        /// </summary>
        public bool HasItems => (bool)GetValue(HasItemsProperty);

        #endregion

        /// <summary>
        /// Constructeur
        /// </summary>
        public MainMenuButton()
        {
        }

        #region Overrides

        /// <summary>
        /// Ouvre ou ferme le popup selon l'état du bouton
        /// </summary>
        protected override void OnClick()
        {
            base.OnClick();
            // This runs after base.OnClick has toggled IsChecked, so the popup takes the new
            // checked state.
            if (_popup != null)
            {
                _popup.IsOpen = IsChecked.Value;
            }
        }


        /// <summary>
        /// Override de la méthode appliquer le template
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            Border border;
            Image image;
            // All template parts are optional. Without PART_Popup no handler is attached and
            // clicks only toggle the button.
            _popup = Template.FindName("PART_Popup", this) as Popup;
            if (_popup != null)
            {
                border = Template.FindName("PART_PopupBorder", this) as Border;
                if (border != null)
                {
                    border.MouseDown += new MouseButtonEventHandler(border_MouseDown);
                }
                image = Template.FindName("PART_PopupImage", this) as Image;
                if (image != null)
                {
                    // A click on any of the three popup images unchecks the button.
                    image.MouseDown += new MouseButtonEventHandler(image_MouseDown);
                }
                image = Template.FindName("PART_PopupBackgroundImage", this) as Image;
                if (image != null)
                {
                    image.MouseDown += new MouseButtonEventHandler(image_MouseDown);
                }
                image = Template.FindName("PART_PopupApplicationImage", this) as Image;
                if (image != null)
                {
                    image.MouseDown += new MouseButtonEventHandler(image_MouseDown);
                }
                // Opened makes the button focusable and resets the menu. Closed makes the button
                // non-focusable again.
                _popup.Opened += new EventHandler(_popup_Opened);
                _popup.Closed += new EventHandler(_popup_Closed);
                _popup.PreviewMouseLeftButtonUp += new MouseButtonEventHandler(_popup_PreviewMouseLeftButtonUp);
                _popup.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(_popup_PreviewMouseLeftButtonDown);
            }
        }

        #endregion

        #region Private Handlers


        /// <summary>
        /// Handler de fermeture du popup
        /// </summary>
        void _popup_Closed(object sender, EventArgs e)
        {
            // The button is focusable only while the popup is open.
            this.Focusable = false;
        }

        /// <summary>
        /// Gère le cas ou l'utilisateur choisi un élément sans sous menu : on ferme le popup après la sélection d'un élément qui n'a pas d'enfant
        /// </summary>
        void _popup_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Only a leaf entry unchecks the button. Releasing the mouse on a node with children
            // leaves the popup up so the branch can be browsed.
            if (e.OriginalSource is DependencyObject dependencyObject)
            {
                if (ExtendedVisualTreeHelper.GetParentByType(typeof(TreeViewItem), dependencyObject) is TreeViewItem treeViewItem)
                {
                    if (!treeViewItem.HasItems)
                    {
                        this.IsChecked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Gère le cas ou l'utilisateur choisi un élément sans sous menu : on ferme le tooltip en naviguant dans le multiview
        /// </summary>
        void _popup_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // This acts on mouse down, before the up handler runs, so the highlight tooltip of a
            // leaf is closed first.
            if (e.OriginalSource is DependencyObject dependencyObject)
            {
                if (ExtendedVisualTreeHelper.GetParentByType(typeof(TreeViewItem), dependencyObject) is TreeViewItem treeViewItem)
                {
                    if (!treeViewItem.HasItems)
                    {
                        TreeviewHighlightTooltip.CloseToolTip();
                    }
                }
            }
        }

        /// <summary>
        /// Handler envoyé à l'ouverture du popup
        /// </summary>
        void _popup_Opened(object sender, EventArgs e)
        {
            // If no element named MainMenuActionControl is found, the focus still moves but the
            // search and tree are not reset.
            ActionControl search = FindName("MainMenuActionControl") as ActionControl;
            // Focusable must be true before Focus() is called, otherwise the focus request is
            // refused.
            this.Focusable = true;
            this.Focus();
            if (search != null)
            {
                // Clearing the text means each opening starts with the unfiltered menu.
                search.SearchText = string.Empty; // on vide le texte dans le champ de recherche

                // Every branch is collapsed so that the menu reopens at its top level.
                if (search.Template.FindName("PART_MainContainer", search) is TreeView container)
                {
                    CloseTreeNode(container);
                }
            }
        }

        /// <summary>
        /// refermer les branches
        /// </summary>
        /// <param name="itemControl">parent</param>
        private void CloseTreeNode(ItemsControl itemControl)
        {
            // Every item must be an Input.Action, or the foreach cast throws. Items with no
            // generated container (null from ContainerFromItem) are skipped, along with their
            // children.
            foreach (Input.Action item in itemControl.Items)
            {
                if (itemControl.ItemContainerGenerator.ContainerFromItem(item) is TreeViewItem child)
                {
                    child.IsExpanded = false;
                    if (child.HasItems)
                    {
                        CloseTreeNode(child);
                    }
                }
            }
        }

        /// <summary>
        /// Handler de l'image du popup
        /// </summary>
        void image_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.IsChecked = false;
        }

        /// <summary>
        /// Handler de la bordure du popup
        /// </summary>
        void border_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Marking the event handled stops a mouse down inside the border from bubbling past
            // it.
            e.Handled = true;
        }

        /// <summary>
        /// Handler du canvas du popup
        /// </summary>
        void canvas_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Execution de la commande de fermeture du popup
        /// </summary>
        private void ClosePopupCommand_Execute(object parameter)
        {
            // Closing is done only by unchecking the button.
            IsChecked = false;
        }

        #endregion
    }
}
