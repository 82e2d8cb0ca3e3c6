namespace Lanlavik.Windows.Lookups.Managers
{
    using System;
    using Lanlavik.Windows.Lookups.Internal;
    using Lanlavik.Windows.Lookups.Internal.Events;
    using Lanlavik.Windows.Lookups.Internal.Events.Providers;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Data.PropertyDescription;


    /// <summary>
    /// Defines a custom lookup manager.
    /// </summary>
    public abstract class CustomLookupManagerBase<TManager, TParams> : LookupManagerBase, Internal.Events.ILookupEventOwner
        where TManager : CustomLookupManagerBase<TManager, TParams>
        where TParams : class, new()
    {
        /// <summary>
        /// One params instance per manager, created through the new() constraint; its members
        /// describe the filters available for the lookup.
        /// </summary>
        readonly TParams _params = new TParams();

        /// <summary>
        /// Gets the type of the params.
        /// </summary>
        /// <value>The type of the params.</value>
        public static Type ParamsType { get { return typeof(TParams); } }

        /// <summary>
        /// Gets the params, dynamically created by lookup module. The attributes of a params class represent the filters available for the lookup.
        /// </summary>
        protected internal virtual TParams Params { get { return _params; } }

        /// <summary>
        /// Called on command CommitSelection can execute.
        /// </summary>
        protected override bool OnCommitSelectionCanExecute(object parameter)
        {
            // Selection can always be committed by default, whatever the parameter.
            return true;
        }

        #region ItemToText/ItemToLongText/ItemToKey/TextToKey/TextToItem/KeyToItem/KeyToText

        /// <summary>
        /// Converts an item to texts.
        /// </summary>
        /// <param name="item">The item to convert.</param>
        public override string ItemToText(object item)
        {
            // The default conversions treat item, key and text as the same value, so a key
            // round-trips through text only when it is a string; derived managers with distinct
            // keys override these.
            return Convert.ToString(item, System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Converts an item to long texts.
        /// </summary>
        /// <param name="item">The item to convert.</param>
        public override string ItemToLongText(object item)
        {
            return ItemToText(item);
        }

        /// <summary>
        /// Converts an item to key.
        /// </summary>
        /// <param name="item">The item to convert.</param>
        public override object ItemToKey(object item)
        {
            return item;
        }

        /// <summary>
        /// Converts texts to keys.
        /// </summary>
        /// <param name="text">The text to convert.</param>
        public override object TextToKey(string text)
        {
            return text;
        }

        /// <summary>
        /// Converts texts to items.
        /// </summary>
        /// <param name="text">The text to convert.</param>
        public override object TextToItem(string text)
        {
            return text;
        }


        /// <summary>
        /// Converts keys to items.
        /// </summary>
        /// <param name="key">The key to convert.</param>
        public override object KeyToItem(object key)
        {
            return key;
        }

        /// <summary>
        /// Converts keys to texts.
        /// </summary>
        /// <param name="key">The key to convert.</param>
        public override string KeyToText(object key)
        {
            return Convert.ToString(key, System.Globalization.CultureInfo.CurrentCulture);
        }

        #endregion

        #region Events

        /// <summary>
        /// Static per closed generic type, so each concrete TManager has its own LookupEvents
        /// shared by all its instances.
        /// </summary>
        static readonly LookupEvents<TManager, TParams> _lookupEvents = new LookupEvents<TManager, TParams>();
        /// <summary>
        /// Gets all lookup events.
        /// </summary>
        public static LookupEvents<TManager, TParams> LookupEvents { get { return _lookupEvents; } }
        protected internal override void Initialize(IInputPropertyDescriptor propertyToInitialize)
        {
            // Module-level handlers run first, then handlers attached to the initialized property,
            // so property handlers can override module settings.
            ILookupEventsManager events = ((ILookupEventsProvider)this).GetEvents(GetType());
            if (events != null)
            {
                events.OnInitialize(this);
            }
            if (propertyToInitialize != null)
            {
                // The property must implement ILookupEventsProvider; otherwise the as-cast yields
                // null and this line throws.
                events = (propertyToInitialize as Internal.Events.Providers.ILookupEventsProvider).GetEvents(GetType());
                if (events != null)
                {
                    events.OnInitialize(this);
                }
            }
        }

        #endregion
    }
}
