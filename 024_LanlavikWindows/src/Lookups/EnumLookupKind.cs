/*
 * Lookup kind whose module and manager types are built by reflection from the enum type it is
 * given. ModuleType closes EnumLookupModule over EnumType and caches the result. GetManagerType
 * and GetModuleType both go through ModuleType, so the manager becomes EnumLookupManager over that
 * module type. The UI mode depends on whether the assigned control descriptor is a form
 * descriptor.
 */
using System;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Lookups.Descriptor;
using System.Windows;

namespace Lanlavik.Windows.Lookups
{
    /// <summary>
    /// Defines a lookup kind which provides the values of an enumeration.
    /// </summary>
    public class EnumLookupKind : LookupKindWithModule<EnumLookupKind>
    {
        #region UIMode

        /// <summary>
        /// Gets the <see cref="LookupUIMode"/> associated to the lookup.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public override LookupUIMode UIMode
        {
            get
            {
                // A FormDescriptor selects the form UI; any other descriptor, including none,
                // falls back to a combo box.
                if (_controlDescriptor is FormDescriptor)
                    return LookupUIMode.Form;
                return LookupUIMode.ComboBox;
            }
        }
        #endregion

        #region EnumType

        /// <summary>
        /// Changes go through LookupKindBase.ValueOnChanged, as with IsNullable; Title and
        /// ResizeMode register no change callback.
        /// </summary>
        public static readonly DependencyProperty EnumTypeProperty = DependencyProperty.Register("EnumType", typeof(Type),
            typeof(EnumLookupKind), new UIPropertyMetadata(null, LookupKindBase.ValueOnChanged));

        public Type EnumType
        {
            get { Type t = (Type)GetValue(EnumTypeProperty); return t; }
            set { SetValue(EnumTypeProperty, value); }
        }

        #endregion EnumType

        #region IsNullable

        public static readonly DependencyProperty IsNullableProperty = DependencyProperty.Register("IsNullable", typeof(Boolean),
            typeof(EnumLookupKind), new UIPropertyMetadata(false, LookupKindBase.ValueOnChanged));

        public bool IsNullable
        {
            get { return (bool)this.GetValue(IsNullableProperty); }
            set { this.SetValue(IsNullableProperty, value); }
        }

        #endregion IsNullable

        #region Title

        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string),
            typeof(EnumLookupKind), new UIPropertyMetadata(string.Empty));

        public string Title
        {
            get { return (string)this.GetValue(TitleProperty); }
            set { this.SetValue(TitleProperty, value); }
        }

        #endregion Title

        #region ResizeMode

        public static readonly DependencyProperty ResizeModeProperty = DependencyProperty.Register("ResizeMode", typeof(ResizeMode),
            typeof(EnumLookupKind), new UIPropertyMetadata(ResizeMode.NoResize));

        public ResizeMode ResizeMode
        {
            get { return (ResizeMode)GetValue(ResizeModeProperty); }
            set { SetValue(ResizeModeProperty, value); }
        }
        #endregion


        /// <summary>
        /// Internal access to the descriptor that decides UIMode.
        /// </summary>
        internal Descriptor.ControlDescriptor ControlDescriptor
        {
            get { return _controlDescriptor; }
            set { _controlDescriptor = value; }
        }
        /// <summary>
        /// The control descriptor of the enum lookup kind.
        /// </summary>
        Lanlavik.Windows.Lookups.Descriptor.ControlDescriptor _controlDescriptor;

        /// <summary>
        /// Define the Type of the LookupModule in EnumLookupKind.
        /// </summary>
        Type _moduleType;
        /// <summary>
        /// Gets the type of the manager.
        /// </summary>
        protected override Type GetManagerType()
        {
            // Reading ModuleType here may build it. Example: EnumType DayOfWeek gives
            // EnumLookupManager<EnumLookupModule<DayOfWeek>>.
            return typeof(EnumLookupManager<>).MakeGenericType(new Type[] { ModuleType });
        }
        /// <summary>
        /// Gets the type of the module.
        /// </summary>
        public Type ModuleType
        {
            get
            {
                // Built on first read and then kept: a later change of EnumType does not rebuild
                // it unless the setter assigns a new type. If EnumType is still null,
                // MakeGenericType throws ArgumentNullException.
                if (_moduleType == null)
                {
                    _moduleType = typeof(EnumLookupModule<>).MakeGenericType(new Type[] { EnumType });
                }
                return _moduleType;
            }
            set
            {
                // Assigning the current type keeps the existing InternalModule; any other type
                // clears it before the new type is stored.
                if (_moduleType == value) { return; }
                InternalModule = null;
                _moduleType = value;
            }
        }

        protected override Type GetModuleType()
        {
            return ModuleType;
        }
    }
}
