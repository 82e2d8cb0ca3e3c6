/*
 * Keeps a per-control list of child format states on a content control, so formats can be captured
 * from its children and pushed back down to them. Reading the state merges the children's current
 * formats into the stored list and returns a copy inside a ContentControlFormatState. Applying a
 * state merges its child list into the stored list, then walks the control's children and hands
 * each matching entry, found by Name, to the behaviour factory. Children that are not yet loaded
 * get the list parked on them and receive it in their Loaded handler. The extended subclass
 * captures formats just before a template is replaced and reapplies them once the new template is
 * in place.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Data.FormatState;


namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Classe gérant le FormatState d'un objet dont le type dérive de <see cref="ContentControl"/>
    /// </summary>
    public class ContentControlFormatStateBehavior : TabbedControlFormatStateBehavior
    {
        /// <summary>
        /// <see cref="DependencyProperty"/> <see cref="StoredFormatStateProperty"/>.
        /// </summary>
        public static readonly DependencyProperty StoredFormatStateProperty = DependencyProperty.Register("StoredFormatState", typeof(List<FormatStateElementBase>), typeof(ContentControlFormatStateBehavior));

        /// <summary>
        /// Retourne la liste des FormatState associée au composant
        /// </summary>
        /// <param name="component"></param>
        /// <returns></returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public static List<FormatStateElementBase> GetStoredFormatState(DependencyObject component)
        {
            if (component == null) throw new ArgumentNullException("component");

            return (List<FormatStateElementBase>)component.GetValue(StoredFormatStateProperty);
        }

        /// <summary>
        /// Définit les formats à associer au composant
        /// </summary>
        /// <param name="component"></param>
        /// <param name="formats"></param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public static void SetStoredFormatState(DependencyObject component, List<FormatStateElementBase> formats)
        {
            if (component == null) throw new ArgumentNullException("component");

            component.SetValue(StoredFormatStateProperty, formats);
        }

        internal static readonly DependencyProperty FormatsToApplyProperty = 
            DependencyProperty.RegisterAttached("FormatsToApply", typeof(List<FormatStateElementBase>), typeof(UserControlFormatStateBehavior));

        internal static void SetFormatsToApply(DependencyObject component, List<FormatStateElementBase> formats)
        {
            if (component == null) throw new ArgumentNullException("component");

            component.SetValue(FormatsToApplyProperty, formats);
        }

        internal static List<FormatStateElementBase> GetFormatsToApply(DependencyObject component)
        {
            if (component == null) throw new ArgumentNullException("component");

            return (List<FormatStateElementBase>)component.GetValue(FormatsToApplyProperty);
        }

        /// <summary>
        /// Recherche le format associé aux enfants du composant et le fusionne avec la liste en paramètre
        /// </summary>
        /// <param name="component"></param>
        /// <param name="formats"></param>
        /// <returns></returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        protected static List<FormatStateElementBase> MergeFormatsFromComponent(DependencyObject component, List<FormatStateElementBase> formats)
        {
            List<FormatStateElementBase> childrenFormatState;

            // Reads the state the component's children hold right now. Callers then read the
            // merged result back from formats; the returned list is this fresh read, not the
            // merged one.
            childrenFormatState = UIFormatStateManager.ReadFormatState(component);
            UIFormatStateManager.MergeFormats(formats, childrenFormatState);

            return childrenFormatState;
        }

        internal static void ApplyFormatState(DependencyObject control, List<FormatStateElementBase> formats)
        {
            if (control != null && formats != null)
            {
                // Before a template has produced any visual children, the visual tree is empty, so
                // the loop falls back to the logical children.
                IEnumerable<DependencyObject> children = Media.ExtendedVisualTreeHelper.GetChildren(control);

                System.Collections.IEnumerable tree;
                if (children.Count() == 0) tree = LogicalTreeHelper.GetChildren(control);
                else tree = children;

                foreach (object obj in tree)
                {
                    FrameworkElement fe = obj as FrameworkElement;

                    if (fe != null)
                    {
                        IEnumerable<DependencyObject> properties = UIFormatStateManager.GetChildren(fe);

                        foreach (DependencyObject dep in properties)
                        {
                            FrameworkElement component = dep as FrameworkElement;

                            // Only elements in NotInheriting mode receive an individual entry
                            // here.
                            if (component != null 
                                && UIFormatStateManager.GetFormatStateMode(component) == FormatStateMode.NotInheriting)
                            {
                            // A loaded, named element can be matched immediately; otherwise the
                            // match waits until the element loads.
                            if (component.IsLoaded && component.Name != null)
                            {
                                ApplyFirstFormat(component, formats);
                            }
                            else
                            {
                                DeferFormatApplication(component, formats);
                            }
                        }
                    }
                }
            }
        }
        }

        private static void DeferFormatApplication(FrameworkElement element, List<FormatStateElementBase> formats)
        {
            // A loaded element reaches here only if it has no name, and it then gets nothing,
            // since a name is needed for matching.
            if (!element.IsLoaded)
            {
                // The list is stored on the element itself, so the single static Loaded handler
                // can find the right list for whichever element raised the event.
                SetFormatsToApply(element, formats);
                element.Loaded += new RoutedEventHandler(FrameworkElement_Loaded);
            }
        }

        internal static void FrameworkElement_Loaded(object sender, RoutedEventArgs e)
        {
            FrameworkElement element = (FrameworkElement)sender;

            if (element.Name != null)
            {
                List<FormatStateElementBase> formats = GetFormatsToApply(element);
                if (formats != null)
                {
                    // Cleared before applying, so a later Loaded on the same element, for example
                    // after it re-enters the tree, does not apply the same list again.
                    SetFormatsToApply(element, null);
                    ApplyFirstFormat(element, formats);
                }
            }

            // Unsubscribed whether or not a name was present, so the handler runs once per
            // deferral. A new delegate to the same static method compares equal, so the removal
            // succeeds.
            element.Loaded -= new RoutedEventHandler(FrameworkElement_Loaded);
        }

        private static void ApplyFirstFormat(FrameworkElement element, List<FormatStateElementBase> formats)
        {
            // Matching is by Name and only the first hit counts. With two entries both named
            // "grid1", the second one is ignored.
            FormatStateElementBase format = formats.FirstOrDefault(f => f.Name == element.Name);
            if (format != null)
            {
                Lanlavik.Windows.Controls.Internal.FormatStateBehaviorFactory.SetFormatStateBehavior(element, format);
            }
        }

        /// <summary>
        /// Méthode qui gère l'affection du format au composant <see cref="ContentControl"/>
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="format"></param>
        protected override void SetFormatStateOverride(DependencyObject obj, FormatStateElementBase format)
        {
            ContentControl container = obj as ContentControl;

            ContentControlFormatState containerFormatState = format as ContentControlFormatState;

            List<FormatStateElementBase> childrenFormatState = null;
            if (container != null)
            {
                // The list is created lazily and stored on the container, so later merges
                // accumulate in the same instance.
                childrenFormatState = GetStoredFormatState(container);
                if (childrenFormatState == null)
                {
                    childrenFormatState = new List<FormatStateElementBase>();
                    SetStoredFormatState(container, childrenFormatState);
                }

                // Incoming child formats are merged into the stored list, and the combined list is
                // what gets pushed down to the children.
                UIFormatStateManager.MergeFormats(childrenFormatState, containerFormatState.ChildrenFormatState);
                ApplyFormatState(container, childrenFormatState);
            }
        }

        /// <summary>
        /// Méthode qui gère la récupération du format au composant <see cref="ContentControl"/>
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        protected override FormatStateElementBase GetFormatStateOverride(DependencyObject obj)
        {
            ContentControl container = obj as ContentControl;

            // A new result object with its own list is built each time. The AddRange below copies
            // the entries, so later changes to the stored list do not alter a returned state.
            ContentControlFormatState containerFormatState = new ContentControlFormatState();
            containerFormatState.Name = container.Name;

            containerFormatState.ChildrenFormatState = new List<FormatStateElementBase>();

            if (container != null)
            {
                List<FormatStateElementBase> properties = GetStoredFormatState(container);

                if (properties == null)
                {
                    properties = new List<FormatStateElementBase>();
                    SetStoredFormatState(container, properties);
                }

                // Refreshes the stored list with what the children currently show, before it is
                // copied into the result.
                MergeFormatsFromComponent(container, properties);

                containerFormatState.ChildrenFormatState.AddRange(properties);
            }

            return containerFormatState;
        }

        /// <summary>
        /// Retourne le type compatible de <see cref="FormatStatePropertyBase"/> avec ce Behavior
        /// </summary>
        /// <returns></returns>
        protected override Type InternalGetType()
        {
            return typeof(ContentControl);
        }
    }

    /// <summary>
    /// <see cref="FormatStateBehaviorBase"/> associé au composant <see cref="ExtendedContentControl"/>.
    /// </summary>
    public class ExtendedContentControlFormatStateBehavior : ContentControlFormatStateBehavior
    {
        /// <summary>
        /// Retourne le type de composant associé.
        /// </summary>
        /// <returns></returns>
        protected override Type InternalGetType()
        {
            return typeof(ExtendedContentControl);
        }

        /// <summary>
        /// Méthode appelée lors de l'association du Behavior au composant.
        /// </summary>
        /// <param name="frameworkElement"></param>
        protected override void OnElementAttached(FrameworkElement frameworkElement)
        {
            // The base call subscribes to Loaded, so the tab-control hookup still happens for this
            // subclass.
            base.OnElementAttached(frameworkElement);

            ExtendedContentControl c = frameworkElement as ExtendedContentControl;
            if (c != null)
            {
                // Both template events are needed: one captures state before the old template's
                // elements are discarded, the other reapplies it to the new ones.
                c.TemplateApplied += OnTemplateApplied;
                c.TemplateApplying += OnTemplateApplying;
            }
        }

        private void OnTemplateApplying(object sender, EventArgs e)
        {
            ExtendedContentControl control = sender as ExtendedContentControl;
            if (control != null)
            {
                List<FormatStateElementBase> childrenFormats = GetStoredFormatState(control);
                if (childrenFormats == null)
                {
                    childrenFormats = new List<FormatStateElementBase>();
                    SetStoredFormatState(control, childrenFormats);
                }

                // Runs from the Template coercion, while the old visual tree still exists, so the
                // children's current formats are saved before they are lost.
                MergeFormatsFromComponent(control, childrenFormats);
            }
        }

        private void OnTemplateApplied(object sender, EventArgs e)
        {
            ExtendedContentControl control = sender as ExtendedContentControl;
            if (control != null)
            {
                // If no list was ever stored, this passes null, and ApplyFormatState does nothing.
                ApplyFormatState(control, GetStoredFormatState(control));
            }
        }
    }
}
