/*
 * Saves and restores an ExtendedExpander's expanded state. GetFormatStateOverride copies its Name
 * and IsExpanded into a new ExtendedExpanderFormatState, and SetFormatStateOverride writes
 * IsExpanded back.
 */
namespace Lanlavik.Windows.Controls
{
    using System;
    using System.Windows;

    using Lanlavik.Data.FormatState;

    /// <summary>
    /// Cette classe permet de sauvegarder et restaurer les états d'un ExtendedExpander.
    /// </summary>
    public class ExtendedExpanderFormatStateBehavior : TabbedControlFormatStateBehavior
    {
        /// <summary>
        /// Définit les formats.
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="format"></param>
        protected override void SetFormatStateOverride(DependencyObject obj, FormatStateElementBase format)
        {
            ExtendedExpander dataGrid = obj as ExtendedExpander;
            ExtendedExpanderFormatState dataGridFormatState = format as ExtendedExpanderFormatState;

            // A format of any other type is ignored, and the expander is left unchanged.
            if (dataGridFormatState != null)
            {
                dataGrid.IsExpanded = dataGridFormatState.IsExpanded;
            }
        }

        /// <summary>
        /// Récupère les formats.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        protected override FormatStateElementBase GetFormatStateOverride(DependencyObject obj)
        {
            // A new state is returned even when obj is not an ExtendedExpander; its Name and
            // IsExpanded then keep their default values.
            ExtendedExpanderFormatState dataGridFormatState = new ExtendedExpanderFormatState();
            ExtendedExpander dataGrid = obj as ExtendedExpander;

            if (dataGrid != null)
            {
                dataGridFormatState.Name = dataGrid.Name;
                dataGridFormatState.IsExpanded = dataGrid.IsExpanded;
            }

            return dataGridFormatState;
        }

        /// <summary>
        /// Binds this behavior to ExtendedExpander, the same type the binding behavior reports.
        /// </summary>
        protected override Type InternalGetType()
        {
            return typeof(ExtendedExpander);
        }
    }
}
