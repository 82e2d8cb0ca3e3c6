/*
 * Configures a lookup kind whose items are DynamicView rows keyed by Guid and shown as a combo
 * box, with a data provider chosen by type and scope. Setting DataProviderType registers that type
 * with both the context and application descriptions, and DataProviderDescription then resolves
 * the provider from the type and DataProviderScope on every read. The manager and module types it
 * reports feed the LookupKindWithModule machinery. The two subclasses only preload a filter or
 * search plugin into the inherited Plugins list.
 */
using System;
using System.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Controls.Internal;
using Lanlavik.Windows.Lookups.Descriptor;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Data;
using Lanlavik.Data;
using Lanlavik.ComponentModel;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Lanlavik.Windows.Lookups
{
	public class DynamicLookupKind : LookupKindWithModule<DynamicLookupKind>
	{
        public static readonly DependencyProperty DataProviderTypeProperty = DependencyProperty.Register("DataProviderType", typeof(Type), typeof(DynamicLookupKind), new UIPropertyMetadata(null, OnDataProviderTypePropertyChanged));

        /// <summary>
        /// Registers the new type under its full name in both descriptions. A null value, as when
        /// the property is cleared, returns early, and nothing here removes an earlier
        /// registration.
        /// </summary>
        private static void OnDataProviderTypePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            Type type = (Type)args.NewValue;
            if (type == null)
            {
                return;
            }
            DynamicLookupDataProviderBase.ContextDescription.RegisterType(type, type.FullName, false);
            DynamicLookupDataProviderBase.ApplicationDescription.RegisterType(type, type.FullName, false);
        }


        public Type DataProviderType
        {
            get { return (Type)GetValue(DataProviderTypeProperty); }
            set { SetValue(DataProviderTypeProperty, value); }
        }

        /// <summary>
        /// A plain field rather than a dependency property, so ValueOnChanged never records it:
        /// BasedOn and Clone do not copy it, and a copy keeps the Context default.
        /// </summary>
        private ObjectScope _dataProviderScope = ObjectScope.Context;
        public ObjectScope DataProviderScope
        {
            get { return _dataProviderScope; }
            set { _dataProviderScope = value; }
        }

        public virtual RefObjectDescription<DynamicLookupDataProviderBase> DataProviderDescription
        {
            // Computed on every read and never cached, so a change to DataProviderType or
            // DataProviderScope is seen on the next access.
            get { return DynamicLookupHelper.GetDataProviderDescription(DataProviderType, DataProviderScope); }
        }


        /// <summary>
        /// Registered with ValueOnChanged so that setting it marks it as assigned, which lets
        /// BasedOn and Clone carry it over.
        /// </summary>
        public static readonly DependencyProperty IsNullableProperty = DependencyProperty.Register("IsNullable", typeof(Boolean), typeof(DynamicLookupKind), new UIPropertyMetadata(false, ValueOnChanged));

        public Boolean IsNullable
        {
            get { return (Boolean)GetValue(IsNullableProperty); }
            set { SetValue(IsNullableProperty, value); }
        }

        /// <summary>
        /// Like DataProviderScope, this is a plain field that BasedOn and Clone leave at its empty
        /// default.
        /// </summary>
        private String _listId = "";
        public String ListId
        {
            get { return _listId; }
            set { _listId = value; }
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        public override Type KeyType
        {
            // Fixed to Guid and overriding the module-derived key type from LookupKindWithModule,
            // so reading it does not create the module.
            get { return typeof(Guid); }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override Type ItemType
        {
            get { return typeof(DynamicView); }
        }

        /// <summary>
        /// An explicitly set descriptor wins; while it is null, reads fall back to
        /// InternalControlDescriptor, which may itself be null.
        /// </summary>
        internal ControlDescriptor ControlDescriptor
        {
            get
            {
                if (_controlDescriptor != null)
                {
                    return _controlDescriptor;
                }
                return InternalControlDescriptor;
            }
            set
            {
                _controlDescriptor = value;
            }
        }
        private ControlDescriptor _controlDescriptor;

        internal ControlDescriptor InternalControlDescriptor
        {
            get { return _internalControlDescriptor; }
            set { _internalControlDescriptor = value; }
        }
        private ControlDescriptor _internalControlDescriptor;


        [EditorBrowsable(EditorBrowsableState.Never)]
        public override LookupUIMode UIMode
        {
            get { return LookupUIMode.ComboBox; }
        }

        protected override Type GetManagerType()
        {
            return typeof(DynamicLookupManager);
        }
        protected override Type GetModuleType()
        {
            return typeof(DynamicLookupModule);
        }
    }

    public class DynamicLookupKindWithFilterPlugin : DynamicLookupKind
    {
        public DynamicLookupKindWithFilterPlugin()
            : base()
        {
            // The plugin is in place as soon as the object exists. Because TKind here is
            // DynamicLookupKind, Clone yields a plain DynamicLookupKind that still carries this
            // plugin through the copied Plugins list.
            Plugins.Add(new FilterPlugin());
        }
    }

    public class DynamicLookupKindWithSearchPlugin : DynamicLookupKind
    {
        public DynamicLookupKindWithSearchPlugin()
            : base()
        {
            // Same pattern as the filter variant, but it preloads a search plugin instead.
            Plugins.Add(new SearchPlugin());
        }
    }
}
