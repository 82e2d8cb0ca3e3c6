using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Data.FormatState;
using Lanlavik.Windows.Media;
using Lanlavik.Windows.Controls;

namespace Lanlavik.Windows
{
    /// <summary>
    /// Associe un <see cref="FormatStateBehaviorBase"/> à des contenus de tabs, afin de prendre en compte les invisibilités non liées aux écrans 
    /// (Tabs non sélectionnés d'un <see cref="ExtendedTabControl"/> ou tabs affichés dans des sous-fenêtres)
    /// </summary>
    public abstract class TabbedControlFormatStateBehavior : FormatStateBehaviorBase
    {
        /// <summary>
        /// <see cref="DependencyProperty"/> <see cref="SavedFormatStateProperty"/>.
        /// </summary>
        public static readonly DependencyProperty SavedFormatStateProperty =
            DependencyProperty.RegisterAttached("SavedFormatState", typeof(FormatStateElementBase), typeof(TabbedControlFormatStateBehavior), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Détermine si le composant <see cref="ExtendedTabControl"/> a déjà été initialisé avec un <see cref="FormatStateBehaviorBase"/>.
        /// </summary>
        /// <remarks>
        /// Pour garantir que les composants <see cref="ExtendedTabControl"/> ne soient pas initialisés plusieurs fois, 
        /// le <see cref="WeakReference"/> est utilisé afin de garantir le respect de la libération des ressources .
        /// </remarks>
        private static readonly ICollection<WeakReference> _registeredComponents = new List<WeakReference>();


        #region Methods from FormatStateBehaviorBase

        /// <summary>
        /// Effectue les traitements lors de l'association du comportement au composant spécifié par <see cref="FormatStateBehaviorBase.Element"/>
        /// </summary>
        /// <param name="frameworkElement"><see cref="FrameworkElement"/> concerné</param>
        protected override void OnElementAttached(FrameworkElement frameworkElement)
        {
            // Subscribed on each attach and never removed here.
            base.OnElementAttached(frameworkElement);

            //Il faut attendre le Loaded parce qu'on a besoin de récupérer un parent et de l'attacher à un événement,
            //ce qui altère les propriétés de l'objet via un Notify.
            //Une exception sera lancée si on le fait avant le loaded.
            frameworkElement.Loaded += frameworkElement_Loaded;
        }

        /// <summary>
        /// Événement surchargé <see cref="FrameworkElement.Loaded"/>, recherche du composant <see cref="ExtendedTabControl"/> le plus proche
        /// avec le comportement associé pour l'utiliser et le lier à l'événement <see cref="ExtendedTabControl.SelectionChanging"/>.
        /// </summary>
        /// <param name="sender">Object appelant l'événement</param>
        /// <param name="e">Arguments de l'événement</param>
        private void frameworkElement_Loaded(object sender, RoutedEventArgs e)
        {
            OnElementLoaded(e.Source as FrameworkElement);
        }

        /// <summary>
        /// Traitements à effectuer lors de l'événements <see cref="FrameworkElement.Loaded"/>, 
        /// lie l'événement <see cref="ExtendedTabControl.SelectionChanging"/> au composant <see cref="ExtendedTabControl"/> 
        /// le plus proche du composant appelant.
        /// </summary>
        /// <param name="source"></param>
        protected virtual void OnElementLoaded(FrameworkElement source)
        {
            // Walks logical parents up to the nearest ExtendedTabControl, and stops at a
            // UIFormBase or an element that has its own behavior.
            FrameworkElement parent = source.Parent as FrameworkElement;

            ExtendedTabControl tabControl = null;

            while (parent != null && tabControl == null)
            {
                tabControl = parent as ExtendedTabControl;

                if (tabControl != null || parent is UIFormBase || GetFormatStateBehavior(parent) != null) break;

                parent = parent.Parent as FrameworkElement;
            }

            // Each tab control is subscribed once across all behaviors, tracked by weak
            // references; dead entries are never removed from the list.
            if (tabControl != null && UIFormatStateManager.GetFormatStateMode(tabControl) != FormatStateMode.NotShared
                && !_registeredComponents.Any(c => c.IsAlive && c.Target == tabControl))
            {
                _registeredComponents.Add(new WeakReference(tabControl));

                tabControl.SelectionChanging += tabControl_SelectionChanging;
            }
        }

        /// <summary>
        /// Retourne le format associé à l'état de ce composant. <br/>
        /// Boucle sur les composants associés à un format, et recherche pour chacun d'eux le format associé.
        /// </summary>
        /// <param name="obj">Composant à traiter</param>
        /// <returns>Format associé à l'état du composant</returns>
        public sealed override FormatStateElementBase GetFormatState(DependencyObject obj)
        {
            FormatStateElementBase format = null;

            // Hidden elements cannot be read reliably, so the state saved on the last tab switch
            // is used unless the element is in a form not shown as a dialog.
            if (((UIElement)obj).IsVisible)
            {
                format = GetFormatStateOverride(obj);
            }
            else
            {
                format = GetFormatStateForNonVisibleObject(obj);
            }

            return format;
        }

        private FormatStateElementBase GetFormatStateForNonVisibleObject(DependencyObject obj)
        {
            FormatStateElementBase format;
            if (IsInExternalTabItem(obj))
            {
                format = GetFormatStateOverride(obj);
            }
            else
            {
                // on récupère l'état sauvegardé quand l'onglet a changé de sélection
                format = GetSavedFormatState(obj);
            }
            return format;
        }

        private bool IsInExternalTabItem(DependencyObject obj)
        {
            // l'élément est contenu soit dans un UIFormBase contenant un ExtendedTabControl
            // soit dans un ExtendedTabControl contenu dans un UIFormBase non dialog
            bool isExternal = false;
            // Walks visual parents; the first UIFormBase or ExtendedTabControl reached decides the
            // result, so a tab control nearer than the form gives false.
            UIFormBase uiFormBase = GetParentUiFormBaseOrExtendedTabControl(obj) as UIFormBase;

            if (uiFormBase != null && !uiFormBase.IsDialogShowing)
            {
                isExternal = true;
            }
            return isExternal;
        }

        /// <summary>
        /// Retourne le format associé à l'état de ce composant. <br/>
        /// Boucle sur les composants associés à un format, et applique pour chacun d'eux le format recherché.
        /// </summary>
        /// <param name="obj">Composant à traiter</param>
        /// <param name="format">Format à appliquer sur le contrôle</param>
        public sealed override void SetFormatState(DependencyObject obj, FormatStateElementBase format)
        {
            SetFormatStateOverride(obj, format);
        }


        /// <summary>
        /// Méthode appelée <see cref="ExtendedTabControl.SelectionChanging"/>,
        /// retourne l'ensemble des <see cref="FrameworkElement"/> associés à un <see cref="TabbedControlFormatStateBehavior"/> en relation avec
        /// le <see cref="ExtendedTabControl.CurrentTabItem"/> et en fonction du <see cref="ExtendedTabControl.Mode"/>.
        /// </summary>
        /// <param name="sender"><see cref="ExtendedTabControl"/> associé au composant</param>
        /// <param name="e">Contient les <see cref="ExtendedTabControl"/> en relation avec le onglet</param>
        private void tabControl_SelectionChanging(object sender, SelectionChangingEventArgs e)
        {
            // Runs before the tab switch, while the outgoing tab's content is still visible and
            // readable.
            if (e.CurrentTabItem != null)
            {
                //on teste la nullité de fe
                //Le fe peut être null si rien n'est affecté a Content du TabItem
                //(ca arrive a priori lorsqu'une customisation existe pour un écran mais pas par exemple pour de l'adaptatif...)
                FrameworkElement fe = e.CurrentTabItem.Content as FrameworkElement;
                FormatStateElementBase savedFormatState = null;
                // Content may be null or not a FrameworkElement; in that case nothing is saved.
                if (fe != null)
                {
                    foreach (FrameworkElement child in GetChildren(fe))
                    {
                        savedFormatState = Lanlavik.Windows.Controls.Internal.FormatStateBehaviorFactory.GetFormatStateBehavior(child);

                        if (savedFormatState != null)
                        {
                            SetSavedFormatState(child, savedFormatState);
                        }
                    }
                }
            }
        }

        private IEnumerable<FrameworkElement> GetChildren(FrameworkElement element)
        {
            FrameworkElement fe = null;
            List<FrameworkElement> children = new List<FrameworkElement>();

            foreach (FrameworkElement child in UIFormatStateManager.GetChildren(element))
            {
                //pour les ContentControl, on ne veut pas prendre en compte
                //le FormatState du ContentControl mais l'ensemble du FormatState de ses enfants
                //il faut donc descendre plus profondément dans l'arbre...
                FormatStateBehaviorBase behavior = GetFormatStateBehavior(child);
                // A ContentControl with no behavior of its own is skipped and its visual children
                // are searched recursively for elements to record.
                if (child is ContentControl && behavior == null)
                {
                    foreach (DependencyObject obj in new VisualTreeChildren(child))
                    {
                        fe = obj as FrameworkElement;

                        if (fe != null)
                        {
                            children.AddRange(GetChildren(fe));
                        }
                    }
                }
                else
                {
                    children.Add(child);
                }
            }

            return children;
        }

        #endregion

        private object GetParentUiFormBaseOrExtendedTabControl(DependencyObject f)
        {
            object parent = f;

            if (f != null && !(f is UIFormBase) && !(f is ExtendedTabControl))
            {
                // Recursion ends at the root, where GetParent returns null and null is returned.
                parent = GetParentUiFormBaseOrExtendedTabControl(System.Windows.Media.VisualTreeHelper.GetParent(f));
            }

            return parent;
        }

        #region Methods

        /// <summary>
        /// Retourne le format associé à l'état de ce composant. <br/>
        /// Boucle sur les composants associés à un format, et applique pour chacun d'eux le format recherché.
        /// </summary>
        /// <param name="obj">Composant associé au format</param>
        /// <param name="format">Format à affecter</param>
        protected abstract void SetFormatStateOverride(DependencyObject obj, FormatStateElementBase format);

        /// <summary>
        /// Retourne le format associé au composant.
        /// Boucle sur les composants associés à un format, et recherche pour chacun d'eux le format associé.
        /// </summary>
        /// <param name="obj">Composant associé au format</param>
        /// <returns>Format associé au composant</returns>
        protected abstract FormatStateElementBase GetFormatStateOverride(DependencyObject obj);

        #endregion


        /// <summary>
        /// Retourne le format sauvegardé de l'objet
        /// </summary>
        /// <param name="component"></param>
        /// <returns></returns>
        public static FormatStateElementBase GetSavedFormatState(DependencyObject component)
        {
            // Throws a NullReferenceException when component is null.
            return (FormatStateElementBase)component.GetValue(SavedFormatStateProperty);
        }

        /// <summary>
        /// Définit le format à sauvegarder pour l'objet
        /// </summary>
        /// <param name="component"></param>
        /// <param name="formatState"></param>
        public static void SetSavedFormatState(DependencyObject component, FormatStateElementBase formatState)
        {
            component.SetValue(SavedFormatStateProperty, formatState);
        }
    }
}
