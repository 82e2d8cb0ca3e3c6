/*
 * Defines a lookup kind whose module type is assigned from outside and whose display style follows
 * its control descriptor. DefaultDisplayMode and CustomTemplate are dependency properties whose
 * changes go through LookupKindBase.ValueOnChanged. The ColumnName attached property has no change
 * callback. Assigning a different ModuleType discards the module already built, so the base class
 * builds a new one from the type that GetModuleType returns. GetManagerType ties the kind to
 * UILookupManager, which reads ControlDescriptor when it builds the popup or form.
 */
using System;
using System.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Lookups.Descriptor;
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.Windows.Lookups
{
    /// <summary>
    /// Lookup kind shown by a UI lookup module: a combo box, or a form when its control descriptor is a
    /// <see cref="FormDescriptor"/>.
    /// </summary>
    public class UILookupKind : LookupKindWithModule<UILookupKind>
    {
        /// <summary>
        /// Defaults to LookupDisplayMode.Default; each change is routed to
        /// LookupKindBase.ValueOnChanged.
        /// </summary>
        public static readonly DependencyProperty DefaultDisplayModeProperty = DependencyProperty.Register("DefaultDisplayMode", typeof(LookupDisplayMode),
            typeof(UILookupKind), new UIPropertyMetadata(LookupDisplayMode.Default, LookupKindBase.ValueOnChanged));

        /// <summary>
        /// Null by default; changes go through the same ValueOnChanged callback as
        /// DefaultDisplayMode.
        /// </summary>
        public static readonly DependencyProperty CustomTemplateProperty = DependencyProperty.Register("CustomTemplate", typeof(DataTemplate),
            typeof(UILookupKind), new UIPropertyMetadata(null, LookupKindBase.ValueOnChanged));

        /// <summary>
        /// Name given to the display column built from a descriptor column.
        /// </summary>
        public static readonly DependencyProperty ColumnNameProperty = DependencyProperty.RegisterAttached("ColumnName", typeof(string),
            typeof(UILookupKind), new UIPropertyMetadata(null));

        private Type _moduleType;
        private ControlDescriptor _controlDescriptor;

        public LookupDisplayMode DefaultDisplayMode
        {
            get { return (LookupDisplayMode)GetValue(DefaultDisplayModeProperty); }
            set { SetValue(DefaultDisplayModeProperty, value); }
        }

        public DataTemplate CustomTemplate
        {
            get { return (DataTemplate)GetValue(CustomTemplateProperty); }
            set { SetValue(CustomTemplateProperty, value); }
        }

        /// <summary>
        /// A plain field with no change notification. When it is null, UILookupManager picks a form
        /// or a combo box from the selection mode.
        /// </summary>
        public ControlDescriptor ControlDescriptor
        {
            get { return _controlDescriptor; }
            set { _controlDescriptor = value; }
        }

        public Type ModuleType
        {
            get { return _moduleType; }
            set
            {
                // Assigning the same type again keeps the module already built.
                if (_moduleType == value)
                {
                    return;
                }

                // A new module type drops the module built for the old one.
                InternalModule = null;
                _moduleType = value;
            }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override LookupUIMode UIMode
        {
            // Only a FormDescriptor reports Form; a ComboBoxDescriptor, any other descriptor or
            // null reports ComboBox.
            get { return _controlDescriptor is FormDescriptor ? LookupUIMode.Form : LookupUIMode.ComboBox; }
        }

        protected override Type GetManagerType()
        {
            return typeof(UILookupManager);
        }

        protected override Type GetModuleType()
        {
            return ModuleType;
        }
    }
}
