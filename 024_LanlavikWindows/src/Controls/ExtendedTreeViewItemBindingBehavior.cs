namespace Lanlavik.Windows.Controls
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Représente un comportement de binding pour le ExtendedTreeViewItem.
    /// </summary>
    public class ExtendedTreeViewItemBindingBehavior : ControlBindingBehavior
    {
        /// <summary>
        /// Gets les propriétés de dépendance à utiliser pour enregistrer les propriétés d'état de l'instance.
        /// </summary>
        protected override DependencyProperty[] MainBindingProperties
        {
            get
            {
                // IsExpanded is the only state property recorded for the item. A new array is
                // built on each read.
                return new DependencyProperty[]
                {
                    TreeViewItem.IsExpandedProperty
                };
            }
        }

        /// <summary>
        /// Retourne le type de Control pris en charge.
        /// </summary>
        /// <returns>Le type de Control pris en charge.</returns>
        protected override Type InternalGetType()
        {
            // The control type this behavior declares it supports.
            return typeof(ExtendedTreeViewItem);
        }

        /// <summary>
        /// Appelée lorsque le comportement a été lié à l'instance attendue.
        /// </summary>
        /// <param name="frameworkElement">Element utilisé pour l'instanciation du comportement.</param>
        protected override void OnAttach(FrameworkElement frameworkElement)
        {
            base.OnAttach(frameworkElement);
        }

        /// <summary>
        /// Appelée lorsque le comportement a été délié de l'instance attendue.
        /// </summary>
        /// <param name="frameworkElement">Element utilisé pour l'instanciation du comportement.</param>
        protected override void OnDetach(FrameworkElement frameworkElement)
        {
            base.OnDetach(frameworkElement);
        }
    }
}
