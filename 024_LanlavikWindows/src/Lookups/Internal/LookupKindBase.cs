/*
 * Provides the base for lookup kinds: dependency properties holding defaults for a lookup control,
 * a lazily built plugin list, and the abstract item, key, UI mode and manager types each kind
 * supplies. A property registered with ValueOnChanged is recorded once as assigned when its value
 * changes. That record is what the generic layer copies, either into a kind whose BasedOn points
 * at this one or into a new TKind made by Clone. The module layer adds an ILookupModule created by
 * reflection from GetModuleType and answers key and item types from it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Markup;
using Lanlavik.Data;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Controls.Internal;

namespace Lanlavik.Windows.Lookups.Internal
{
	/// <summary>
	/// Id serves as the implicit key when kinds are placed in a XAML resource dictionary, and text
	/// values convert to kinds through LookupKindConverter.
	/// </summary>
	[DictionaryKeyProperty("Id")]	
    [TypeConverter(typeof(LookupKinds.LookupKindConverter))]
	public abstract class LookupKindBase : DependencyObject, ICloneable
	{
		#region Member

        #region DependencyProperty

		/// <summary>
		/// Default 0. Each registration passing ValueOnChanged is what makes a value eligible for
		/// copying by BasedOn and Clone.
		/// </summary>
		public static readonly DependencyProperty DefaultMaxLengthProperty = DependencyProperty.Register("DefaultMaxLength", typeof (int), typeof (LookupKindBase), new UIPropertyMetadata(0,ValueOnChanged));
		/// <summary>
		/// Id is tracked like the others, but BasedOnChanged skips it, so a derived kind keeps its
		/// own key.
		/// </summary>
		public static readonly DependencyProperty IdProperty = DependencyProperty.Register("Id", typeof (string), typeof (LookupKindBase), new UIPropertyMetadata("", ValueOnChanged));

        [EditorBrowsable(EditorBrowsableState.Never)]
		public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register("Description", typeof(string), typeof(LookupKindBase), new UIPropertyMetadata("", ValueOnChanged));

        public static readonly DependencyProperty DefaultCharacterCasingProperty = DependencyProperty.Register("DefaultCharacterCasing", typeof (CharacterCasing), typeof (LookupKindBase), new UIPropertyMetadata(CharacterCasing.Normal,ValueOnChanged));
		public static readonly DependencyProperty DefaultInputProperty = DependencyProperty.Register("DefaultInputMode", typeof (LookupInputMode), typeof (LookupKindBase), new UIPropertyMetadata(LookupInputMode.Auto,ValueOnChanged));
		public static readonly DependencyProperty DefaultFilterCharModeProperty = DependencyProperty.Register("DefaultFilterCharMode", typeof (FilterCharMode), typeof (LookupKindBase), new UIPropertyMetadata(FilterCharMode.Authorized,ValueOnChanged));
		public static readonly DependencyProperty DefaultFilterCharProperty = DependencyProperty.Register("DefaultFilterChar", typeof (string), typeof (LookupKindBase), new UIPropertyMetadata(string.Empty,ValueOnChanged));
        public static readonly DependencyProperty DefaultIsVirtualizingProperty = DependencyProperty.Register("DefaultIsVirtualizing", typeof(bool), typeof(LookupKindBase), new UIPropertyMetadata(true,ValueOnChanged));
        public static readonly DependencyProperty NoSearchResultTimoutProperty = DependencyProperty.Register("NoSearchResultTimout", typeof(Int32), typeof(LookupKindBase), new UIPropertyMetadata(System.Convert.ToInt32(3000),ValueOnChanged));
        /// <summary>
        /// Registered without ValueOnChanged, so it is never recorded as assigned and neither
        /// BasedOn nor Clone copies it.
        /// </summary>
        public static readonly DependencyProperty DefaultInformationProperty = DependencyProperty.Register("DefaultInformation", typeof(string), typeof(LookupKindBase), new PropertyMetadata(string.Empty));

        #endregion DependencyProperty

        private string _assemblyName;
        private List<IQueryPlugin> _plugins;
	
		#endregion Member

        #region Abstract DependencyProperty

        [EditorBrowsable(EditorBrowsableState.Never)]
        public abstract Type ItemType
        {
            get;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public abstract Type KeyType
        {
            get;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public abstract LookupUIMode UIMode
        {
            get;
        }

        #endregion Abstract DependencyProperty

        #region Abstract Method

        protected abstract Type GetManagerType();

        #endregion Abstract Method

        #region Properties

        internal string AssemblyName
        {
            get
            { return _assemblyName; }
            set
            { _assemblyName = value; }
        }

        /// <summary>
        /// Returns a snapshot array, so callers can set values elsewhere while looping without
        /// touching the live list.
        /// </summary>
        protected DependencyProperty[] AssignedProperties
        {
            get
            { return _assignedProperties.ToArray(); }
        }

        /// <summary>
        /// Created on first read, so a kind never exposes null. BasedOn and Clone add the same
        /// plugin instances rather than copies.
        /// </summary>
        public List<IQueryPlugin> Plugins
        {
            get
            {
                if (_plugins == null)
                {
                    _plugins = new List<IQueryPlugin>();
                }

                return _plugins;
            }
        }



        /// <summary>
        /// Taille maximale du champs de saisie associé à la lookup quand on permet la saisie libre
        /// </summary>
        public Int32 DefaultMaxLength
        {
            get { return (int)GetValue(DefaultMaxLengthProperty); }
            set { SetValue(DefaultMaxLengthProperty, value); }
        }

        public string Id
		{
			get
			{
				return (string)GetValue(IdProperty);
			}
			set
			{
				SetValue(IdProperty, value);
			}
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
        public string Description
        {
            get { return (string)GetValue(DescriptionProperty); }
            set { SetValue(DescriptionProperty, value); }
        }
		public CharacterCasing DefaultCharacterCasing
		{
			get
			{
				return (CharacterCasing)GetValue(DefaultCharacterCasingProperty);
			}
			set
			{
				SetValue(DefaultCharacterCasingProperty, value);
			}
		}

		public LookupInputMode DefaultInputMode
		{
			get
			{
				return (LookupInputMode)GetValue(DefaultInputProperty);
			}
			set
			{
				SetValue(DefaultInputProperty, value);
			}
		}

		public FilterCharMode DefaultFilterCharMode
		{
			get
			{
				return (FilterCharMode)GetValue(DefaultFilterCharModeProperty);
			}
			set
			{
				SetValue(DefaultFilterCharModeProperty, value);
			}
		}

		public string DefaultFilterChar
		{
			get
			{
				return (string)GetValue(DefaultFilterCharProperty);
			}
			set
			{
				SetValue(DefaultFilterCharProperty, value);
			}
		}

        /// <summary>
        /// Indique si la liste de résultat associée par défaut à la lookup utilise la virtualisation ou non
        /// </summary>
        public Boolean DefaultIsVirtualizing
        {
            get { return (Boolean)GetValue(DefaultIsVirtualizingProperty); }
            set { SetValue(DefaultIsVirtualizingProperty, value);}
        }

        /// <summary>
        /// Durée de maintien du tooltip "pas de résultat" après une recherche libre
        /// 0 = permanent
        /// </summary>
        public Int32 NoSearchResultTimout
        {
            get { return (Int32)GetValue(NoSearchResultTimoutProperty); }
            set { SetValue(NoSearchResultTimoutProperty, value); }
        }

        public string DefaultInformation
        {
            get { return (string)GetValue(DefaultInformationProperty); }
            set { SetValue(DefaultInformationProperty, value); }
        }

        #endregion Properties

        #region Method

        /// <summary>
        /// Static callback shared by the registrations above. It forwards to the instance overload
        /// and ignores senders that are not lookup kinds.
        /// </summary>
        protected static void ValueOnChanged(Object sender, DependencyPropertyChangedEventArgs e)
        {
            LookupKindBase kind = sender as LookupKindBase;
            if (kind != null)
            {
                kind.ValueOnChanged(e);
            }
        }

        /// <summary>
        /// Records each property once, in the order it first changed, however often it changes
        /// later. WPF raises the callback only when the effective value differs, so setting
        /// DefaultMaxLength = 0 on a fresh kind leaves it unrecorded.
        /// </summary>
        protected virtual void ValueOnChanged(DependencyPropertyChangedEventArgs e)
        {
            if (!_assignedProperties.Contains(e.Property))
            {
                _assignedProperties.Add(e.Property);
            }
        }

        public LookupKindBase Clone()
        {
            throw new InvalidOperationException();
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        #endregion method

        #region Internal

        /// <summary>
        /// Initialized before any constructor body runs, so it exists before a property callback
        /// can reach ValueOnChanged.
        /// </summary>
        private List<DependencyProperty> _assignedProperties = new List<DependencyProperty>();

        /// <summary>
        /// Calls GetManagerType on each read; no value is cached.
        /// </summary>
        internal Type ManagerType
        {
            get { return GetManagerType(); }
        }

        #endregion Internal
    }

	/// <summary>
	/// Adds BasedOn, typed as the concrete kind, and a Clone that rebuilds a TKind. TKind needs a
	/// parameterless constructor because Clone creates it with new TKind().
	/// </summary>
	public abstract class LookupKindBase<TKind> : LookupKindBase
		where TKind : LookupKindBase, new()
	{
		#region Member

		public static readonly DependencyProperty BasedOnProperty = DependencyProperty.Register("BasedOn", typeof (TKind), typeof(LookupKindBase<TKind>), new UIPropertyMetadata(null, BasedOnChanged));

		private bool _basedOnApplying;

		#endregion Member

		#region Properties

		public TKind BasedOn
		{
			get
			{
				return (TKind)GetValue(BasedOnProperty);
			}
			set
			{
				SetValue(BasedOnProperty, value);
			}
		}

		#endregion Properties

		#region Method

		protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
		{
			// Cas particulier qui permet de modifier des propriétés spécifique à un enfant
			// Sans être écrasé par le basedOn
			if (_basedOnApplying)
			{
				// Skipping the base call also skips the property-changed callbacks, so values
				// copied from BasedOn are not recorded as assigned. If A sets X, then B based on A
				// receives X unrecorded, and C based on B does not receive X.
				return;
			}
			base.OnPropertyChanged(e);
		}
        private static void BasedOnChanged(Object sender, DependencyPropertyChangedEventArgs e)
        {

            // Clearing BasedOn returns here and leaves the values and plugins already copied from
            // an earlier base in place.
            LookupKindBase<TKind> basedOn = e.NewValue as LookupKindBase<TKind>;
            if (basedOn == null)
            {
                return;
            }

            LookupKindBase<TKind> kind = sender as LookupKindBase<TKind>;
            if (kind == null)
            {
                return;
            }

            try
            {
                // The flag is raised before copying and reset in the finally block, so even a
                // throwing SetValue leaves the kind recording its own later changes.
                kind._basedOnApplying = true;
                // Only assigned properties are copied. A value the base merely defaults is not,
                // and a later change on the base does not reach this kind.
                foreach (DependencyProperty property in basedOn.AssignedProperties)
                {
                    if (property == IdProperty)
                    {
                        continue;
                    }

                    // A local value set on this kind before BasedOn is replaced. One set
                    // afterwards stays, because later changes are not pulled from the base.
                    kind.SetValue(property, basedOn.GetValue(property));
                }

                foreach (IQueryPlugin plugin in basedOn.Plugins)
                {
                    // Appended after any plugins already present, such as one added by a
                    // constructor; the instances are shared with the base.
                    kind.Plugins.Add(plugin);
                }
            }
            finally
            {
                kind._basedOnApplying = false;
            }
        }
		
        protected virtual TKind Clone()
		{
			// Copies the assigned properties, Id included unlike BasedOn, then the plugin
			// instances into a fresh TKind. The clone's own callbacks run, so its assigned list is
			// rebuilt as values that differ from its defaults land.
			TKind clone = new TKind();

            DependencyProperty[] properties = this.AssignedProperties;
			foreach (DependencyProperty property in properties)
			{
				clone.SetValue(property, GetValue(property));
			}

			foreach (IQueryPlugin plugin in Plugins)
			{
				clone.Plugins.Add(plugin);
			}
			
			return clone;
		}

		#endregion Method
	}

	/// <summary>
	/// Ties a kind to a module type that supplies its key and item types, and exposes that type and
	/// a fresh module through ILookupKindWithModule.
	/// </summary>
	public abstract class LookupKindWithModule<TKind> : LookupKindBase<TKind>, ILookupKindWithModule
		where TKind : LookupKindWithModule<TKind>, new()
	{
		#region Member

		private ILookupModule _internalModule;
		
		#endregion Member

		#region Abstract Method

		protected abstract Type GetModuleType();

		#endregion Abstract Method

		#region Property

        protected ILookupModule InternalModule
        {
            get
            {
                // The module is built once on first read and cached. Assigning null through the
                // setter makes the next read build a new one.
                if (_internalModule == null)
                {
                    _internalModule = CreateModule();
                }
                return _internalModule;
            }
            set
            {
                _internalModule = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override Type KeyType
		{
			get
			{
                return InternalModule.KeyType;
			}
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override Type ItemType
		{
			get
			{
                return InternalModule.ItemType;
			}
		}

        protected internal virtual ILookupModule CreateModule()
        {
            // Creates a new instance on every call through the type's parameterless constructor.
            // The as cast yields null when the type does not implement ILookupModule.
            return Activator.CreateInstance(GetModuleType()) as ILookupModule;
        }

        Type ILookupKindWithModule.ModuleType
		{
			get { return GetModuleType(); }
		}

        ILookupModule ILookupKindWithModule.CreateModule()
        {
            // Unlike InternalModule, the interface hands out a fresh module on each call and
            // leaves the cached one untouched.
            return CreateModule();
        }

		#endregion Property
	}
}
