/*
 * Drop-down container for the color lookup, holding predefined swatches plus buttons for a custom
 * color and for no color. It caches the ColorValueLookupModule from its DataContext and treats
 * incoming keyboard focus as the selection gesture. When focus lands inside a swatch or on one of
 * the buttons, it selects the matching color in the module, then commits and closes the lookup. A
 * custom color is picked in a Windows Forms color dialog and stored in the module's custom slot.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Data;
using Lanlavik.Security;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using System.Windows.Forms;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Logique d'interaction pour ColorPickerLookupContainer.xaml
    /// </summary>
    public partial class ColorPickerLookupContainer
    {
        /// <summary>
        /// Set only from DataContextChanged, and null whenever the DataContext is not a
        /// ColorValueLookupModule.
        /// </summary>
        ColorValueLookupModule _module;
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="ColorPickerLookupContainer"/>
        /// </summary>
        public ColorPickerLookupContainer()
        {
            InitializeComponent();          
            this.Loaded += new RoutedEventHandler(ColorPickerUserControl_Loaded);
            this.DataContextChanged += new DependencyPropertyChangedEventHandler(ColorPickerLookupContainer_DataContextChanged);
        }

        private void ColorPickerLookupContainer_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            _module = DataContext as ColorValueLookupModule;
        }

        void ColorPickerUserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // A Tag of exactly "HideNoColor" on the Lookup element hides the no-color button. Any
            // other tag, or none, keeps the button visible.
            if ((string)((FrameworkElement)Lookup).Tag == "HideNoColor")
            {
                xNoColorButton.Visibility = Visibility.Collapsed;
            }
        }

        #region ======================================= LookupContainer ==================================


        /// <summary>
        /// The drop-down is always presented as a combo box.
        /// </summary>
        protected internal override LookupUIMode Mode
        {
            get { return LookupUIMode.ComboBox; }
        }

        public ColorValueLookupModule Module
        {
            get { return _module; }
        }

      

        #endregion


        protected override void OnPreviewGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            // Focus changes are examined before the base class sees them. The base handling runs
            // only when focus did not come from a swatch or from one of the two buttons.
            if (!CommitNewSelectedColor(e))
            {
                // En ce qui concerne les couleurs prédéfinies c'est identique.
                base.OnPreviewGotKeyboardFocus(e);
            }

            // Asks WPF to re-evaluate command CanExecute states, since the selection and the open
            // state of the lookup may just have changed.
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Returns true when the focus source was handled as a color choice. Only the swatch path
        /// marks the event handled; the two button paths return true without doing so.
        /// </summary>
        private bool CommitNewSelectedColor(InputEventArgs e)
        {
            EntityViewBase<ValueEntity<Color>> view = FindColorView(e.OriginalSource);

            if (view != null)
            {
                // C'est bien une couleur prédéfinie, elle devient sélectionnée.
                view.IsSelected = true;

                // On clôt la lookup et on la valide
                CloseAndCommitLookup(true);

                e.Handled = true;

                // C'est bien une couleur prédéfinie, c'est fini.
                return true;
            }
            else if (e.OriginalSource == xOtherColorButton)
            {
                // Manager is read before the modal dialog opens, and that same reference is used
                // to commit and close afterwards. Commit is requested even when the dialog was
                // cancelled, leaving the earlier selection in place.
                LookupManagerBase lookupManager = this.Manager;
                ChooseOtherColor();
                
                if (lookupManager != null)
                {
                    lookupManager.OnCommitSelectionExecutedInternal(this);
                    // The lookup is closed only when the manager's close command allows it.
                    if (lookupManager.CloseLookupCommand_CanExecute(this))
                    {
                        lookupManager.OnCloseExecutedInternal(this);
                    }
                }

                return true;
            }
            else if (e.OriginalSource == xNoColorButton)
            {
                this.Module.SelectTransparentColor();
                CloseAndCommitLookup(true);

                return true;
            }

            return false;

        }

        /// <summary>
        /// Walks up the visual tree from the focused element until an element's DataContext is a
        /// color entity view. This lets focus on any inner part of a swatch template resolve to
        /// that swatch. Returns null if the root is reached or the source is not a
        /// FrameworkElement.
        /// </summary>
        private static EntityViewBase<ValueEntity<Color>> FindColorView(object source)
        {
            FrameworkElement visualSource = source as FrameworkElement;
            EntityViewBase<ValueEntity<Color>> view = visualSource != null ? visualSource.DataContext as EntityViewBase<ValueEntity<Color>> : null;

            while (visualSource != null && view == null)
            {
                visualSource = VisualTreeHelper.GetParent(visualSource) as FrameworkElement;

                if (visualSource != null)
                {
                    view = visualSource.DataContext as EntityViewBase<ValueEntity<Color>>;
                }
            }

            return view;
        }

        /// <summary>
        /// Opens the full color dialog preset to the module's current selection. Only on OK is the
        /// chosen color converted channel by channel, alpha included, into a WPF Color and put into
        /// the module's custom slot, which also selects it.
        /// </summary>
        public void ChooseOtherColor()
        {

            ColorValueLookupModule module = Module;

            // La couleur demandée n'est pas dans les prédéfinies --> On ouvre la fenêtre d'édition
            var colorDialog = new System.Windows.Forms.ColorDialog()
            {
                AllowFullOpen = true,
                FullOpen = true
            };

            if (module != null)
            {
                colorDialog.Color = System.Drawing.Color.FromArgb(module.SelectedColor.A, module.SelectedColor.R, module.SelectedColor.G, module.SelectedColor.B);
            }

            System.Windows.Media.Color newColor;

            if (colorDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // On sélectionne la couleur "indéfinie" de la liste des couleurs prédéfinies
                // avec la couleur sélectionnée par l'utilisateur.
                // Elle demeure dans la liste tant qu'elle n'est pas remplacée
                // par une nouvelle couleur indéfinie.
                newColor = System.Windows.Media.Color.FromArgb(colorDialog.Color.A, colorDialog.Color.R, colorDialog.Color.G, colorDialog.Color.B);
                if (module != null)
                {
                    module.SetAndSelectCustomColor(newColor);
                }
            }
        }
    }
}
