/*
 * Provides a designer view for an attribute holding one value of type TValue, keeping Value, the
 * Values list shown by a lookup, and the default-value state in step. A static constructor, run
 * once per closed generic type, subscribes shared static handlers to that type's property
 * descriptors and to the Initialize events of the typed lookup modules. When AutorizedValues is
 * non-empty the view is restricted: initialization or a new AutorizedValues copies Value into
 * Values, and a newly assigned Values list copies its first item back into Value or falls back to
 * DefaultValue. Each Value change recomputes IsDefaultValue and IsBinded and notifies the parent
 * of "Label"; the set-to-default command resets all of these together.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using IE = Lanlavik.Transformer.Paml.Designer.Model;
using LookupModules = Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Descriptor;
using Lanlavik.Windows.Controls.Internal;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using System.Windows.Data;
using System.Windows;
using Lanlavik.Data.Expressions;
using Lanlavik.Windows.Input;
using Lanlavik.Data.PropertyDescription;
using DC = System.ComponentModel.DesignerCategoryAttribute;
using DO = System.ComponentModel.DefaultValueAttribute;
using EB = System.ComponentModel.EditorBrowsableAttribute;
using EBS = System.ComponentModel.EditorBrowsableState;
using BR = System.ComponentModel.BrowsableAttribute;
using SB = System.Diagnostics.CodeAnalysis.SuppressMessageAttribute;
using Lanlavik.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    /// <summary>
    /// TEntity must be a SingleValueAttribute&lt;TValue&gt;, so entity and view agree on the value
    /// type; concrete subclasses such as IntAttributeView only fix the two type arguments.
    /// </summary>
    public class SingleValueAttributeView<TEntity, TValue> : AttributeBaseView<TEntity> 
        where TEntity: IE.SingleValueAttribute<TValue>
    {
        /// <summary>
        /// Static members of a generic class exist once per closed type, so IntAttributeView and
        /// LongAttributeView each get their own descriptors and subscriptions; this instance
        /// property's Initialized event triggers the first sync of Values in restricted mode.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        public static readonly EntityInstanceProperty<SingleValueAttributeView<TEntity, TValue>> SingleValueAttributeViewInstance = new EntityInstanceProperty<SingleValueAttributeView<TEntity, TValue>>();
        /// <summary>
        /// Descriptor for the "Value" property; its Changed event runs ValueProperty_Changed.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        public static readonly EntityValueProperty<
            SingleValueAttributeView<TEntity, TValue>, 
            TValue
        > ValueProperty 
            = new EntityValueProperty<SingleValueAttributeView<TEntity, TValue>, 
                TValue
            >("Value");
        /// <summary>
        /// Descriptor for the "Values" list, declared with ViewValueProperty where the others use
        /// EntityValueProperty; it is also the key under which each lookup module's Initialize
        /// event is subscribed.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        public static readonly ViewValueProperty<
                    SingleValueAttributeView<TEntity, TValue>, 
                    List<TValue>
        > ValuesProperty 
            = new ViewValueProperty<SingleValueAttributeView<TEntity, TValue>, 
                List<TValue>
            >("Values");
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        public static readonly EntityValueProperty<
            SingleValueAttributeView<TEntity, TValue>, 
            TValue
        > DefaultValueProperty 
            = new EntityValueProperty<SingleValueAttributeView<TEntity, TValue>, 
                TValue
            >("DefaultValue");
        /// <summary>
        /// A non-empty collection here puts the view in restricted mode, and each change re-syncs
        /// Values from Value.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        public static readonly EntityValueProperty<
                    SingleValueAttributeView<TEntity, TValue>, 
                    Collection<TValue>
        > AutorizedValuesProperty
            = new EntityValueProperty<SingleValueAttributeView<TEntity, TValue>, 
                Collection<TValue>
            >("AutorizedValues");
        /// <summary>
        /// Executing the command runs SetToDefaultValueCommandProperty_Execute with the view as
        /// sender.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes")]
        public static readonly ViewCommandProperty<SingleValueAttributeView<TEntity, TValue>> SetToDefaultValueCommandProperty
            = new ViewCommandProperty<SingleValueAttributeView<TEntity, TValue>>("SetToDefaultValueCommand", SetToDefaultValueCommandProperty_Execute);
        /// <summary>
        /// Created on the first read of DefaultValueWatermak and kept afterwards.
        /// </summary>
        private string _defaultValueWatermak;

        /// <summary>
        /// Subscriptions happen once per closed type, before any instance exists, so every handler
        /// below casts its sender and works on that instance rather than on static state.
        /// </summary>
        static SingleValueAttributeView()
        {
            // Twelve typed lookup modules get the same handler, keyed by this closed type's
            // ValuesProperty, so any of them hands this view's AutorizedValues to its parameters
            // when it initializes.
            StringAttributeGenericLookupModule.LookupEvents[(InputPropertyDescriptor)ValuesProperty].Initialize += LookupEventsManager_Initialize;
            DateTimeAttributeGenericLookupModule.LookupEvents[(InputPropertyDescriptor)ValuesProperty].Initialize += LookupEventsManager_Initialize;
            DoubleAttributeGenericLookupModule.LookupEvents[(InputPropertyDescriptor)ValuesProperty].Initialize += LookupEventsManager_Initialize;
            SByteAttributeGenericLookupModule.LookupEvents[(InputPropertyDescriptor)ValuesProperty].Initialize += LookupEventsManager_Initialize;
            UByteAttributeGenericLookupModule.LookupEvents[(InputPropertyDescriptor)ValuesProperty].Initialize += LookupEventsManager_Initialize;
            DecimalAttributeGenericLookupModule.LookupEvents[(InputPropertyDescriptor)ValuesProperty].Initialize += LookupEventsManager_Initialize;
            IntAttributeGenericLookupModule.LookupEvents[(InputPropertyDescriptor)ValuesProperty].Initialize += LookupEventsManager_Initialize;
            LongAttributeGenericLookupModule.LookupEvents[(InputPropertyDescriptor)ValuesProperty].Initialize += LookupEventsManager_Initialize;
            ShortAttributeGenericLookupModule.LookupEvents[(InputPropertyDescriptor)ValuesProperty].Initialize += LookupEventsManager_Initialize;
            ULongAttributeGenericLookupModule.LookupEvents[(InputPropertyDescriptor)ValuesProperty].Initialize += LookupEventsManager_Initialize;
            UIntAttributeGenericLookupModule.LookupEvents[(InputPropertyDescriptor)ValuesProperty].Initialize += LookupEventsManager_Initialize;
            UShortAttributeGenericLookupModule.LookupEvents[(InputPropertyDescriptor)ValuesProperty].Initialize += LookupEventsManager_Initialize;
            SingleValueAttributeViewInstance.Initialized += SingleValueAttributeViewInstance_Initialized;
            ValueProperty.Changed += ValueProperty_Changed;
            ValuesProperty.Changed += ValuesProperty_Changed;
            IsDefaultValueProperty.Changed += IsDefaultValueProperty_Changed;
            AutorizedValuesProperty.Changed += AutorizedValuesProperty_Changed;
        }

        /// <summary>
        /// Re-syncs only in restricted mode; when the collection becomes null or empty, Values is
        /// left as it was.
        /// </summary>
        private static void AutorizedValuesProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<TEntity, SingleValueAttributeView<TEntity, TValue>, Collection<TValue>> e)

        {
            SingleValueAttributeView<TEntity, TValue> ctrl = sender as SingleValueAttributeView<TEntity, TValue>;
            if (ctrl != null && ctrl.IsRestrictedValue)
            {
                ctrl.UpdateValuesFromValue();
            }
        }

        /// <summary>
        /// Seeds Values from the current Value once a restricted view is initialized, e.g. Value 5
        /// with AutorizedValues {5, 10} gives Values [5].
        /// </summary>
        static void SingleValueAttributeViewInstance_Initialized(object sender, EntityInstancePropertyBaseEventArgs<TEntity, SingleValueAttributeView<TEntity, TValue>> e)
        {
            SingleValueAttributeView<TEntity, TValue> ctrl = sender as SingleValueAttributeView<TEntity, TValue>;
            if (ctrl != null && ctrl.IsRestrictedValue)
            {
                ctrl.UpdateValuesFromValue();
            }
        }

        /// <summary>
        /// Re-evaluates the set-to-default command after each change of the default state.
        /// </summary>
        private static void IsDefaultValueProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<TEntity, AttributeBaseView<TEntity>, bool> e)
        {
           SingleValueAttributeView<TEntity, TValue> ctrl = sender as SingleValueAttributeView<TEntity, TValue>;
           ctrl.SetToDefaultValueCommand.Refresh();
        }

        /// <summary>
        /// Here only a null Value counts as default; for a non-nullable value type TValue the
        /// comparison with null is always false. StringAttributeView overrides this to accept an
        /// empty string too.
        /// </summary>
        protected virtual bool HasValueSetToDefault()
        {
            return Value == null;
        }

        /// <summary>
        /// Example: a string view whose Value becomes "" while IsBinded is true keeps
        /// IsDefaultValue false; Value "abc" sets IsDefaultValue false and drops the binding.
        /// </summary>
        private static void ValueProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<TEntity, SingleValueAttributeView<TEntity, TValue>, TValue> e)
        {
            SingleValueAttributeView<TEntity, TValue> ctrl = sender as SingleValueAttributeView<TEntity, TValue>;
            if (ctrl.HasValueSetToDefault())
            {
                ctrl.IsDefaultValue = !ctrl.IsBinded;
            }
            else
            {
                ctrl.IsDefaultValue = false;
                // Defaultvalue no longer binded
                ctrl.IsBinded = false;
            }
            // Notify parent of Label change
            if (ctrl.ParentView != null)
            {
                // Only parents deriving from BindableObjectBase are notified; any other parent is
                // skipped by the null-conditional call.
                BindableObjectBase parent = ctrl.ParentView as BindableObjectBase;
                parent?.RaisePropertyChanged("Label");
            }
        }

        /// <summary>
        /// List&lt;T&gt; raises no change notifications of its own, so only assigning a new list
        /// reaches this handler; in restricted mode that list then drives Value.
        /// </summary>
        private static void ValuesProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<TEntity, SingleValueAttributeView<TEntity, TValue>, List<TValue>> e)
        {
            SingleValueAttributeView<TEntity, TValue> ctrl = sender as SingleValueAttributeView<TEntity, TValue>;
            if (ctrl != null && ctrl.IsRestrictedValue)
            {
                ctrl.UpdateValueFromValues();
            }
        }

        /// <summary>
        /// Example: Values [7, 9] gives Value 7; a null or empty list sets Value to DefaultValue
        /// and marks it as default. BeginEdit runs before either assignment.
        /// </summary>
        protected virtual void UpdateValueFromValues()
        {
            //This is a restricted value control Value should take First template value
            BeginEdit();
            if (Values != null && Values.Any())
            {
                Value = Values[0];
            }
            else
            {
                // Of Value no longer in values list use default Value
                // or null if no default Value
                Value = DefaultValue;
                // Assigned after Value, so it stays true even when the Value change handler has
                // just set it to false.
                IsDefaultValue = true;
            }
        }

        /// <summary>
        /// Replaces the list with Value, so repeated calls leave one entry; a null Value empties
        /// the list.
        /// </summary>
        protected virtual void UpdateValuesFromValue()
        {
            // A missing list is created first so the Clear and Add calls below always have a
            // target.
            if (Values == null)
            {
                Values = new List<TValue>();
            }
            // For a non-nullable value type TValue this test is always true, so Values ends
            // holding exactly Value. Clear and Add edit the existing list in place without going
            // through the Values setter.
            if (Value != null)
            {
                Values.Clear();
                Values.Add(Value);
            }

            else
            {
                Values.Clear();
            }
        }

        /// <summary>
        /// A sender of another type leaves the lookup parameters unchanged.
        /// </summary>
        static void LookupEventsManager_Initialize(object sender, InitializeLookupModuleEventArgs<UIValueParam> e)
        {
            SingleValueAttributeView<TEntity, TValue> ctrl = sender as SingleValueAttributeView<TEntity, TValue>;

            if (ctrl != null)
            {
                e.Params.AutorizedValues = ctrl.AutorizedValues;
            }

        }

        /// <summary>
        /// Reads and writes go through ValueProperty, so assignments reach its Changed handler.
        /// </summary>
        [SuppressMessage("Microsoft.Naming","CA1721:PropertyNamesShouldNotMatchGetMethods")]
        public TValue Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public List<TValue> Values
        {
            get { return GetValue(ValuesProperty); }
            set { SetValue(ValuesProperty, value);  }
        }

        public TValue DefaultValue
        {
            get { return GetValue(DefaultValueProperty); }
            set { SetValue(DefaultValueProperty, value); }
        }

        /// <summary>
        /// Read-only here; the collection comes from AutorizedValuesProperty and decides
        /// IsRestrictedValue.
        /// </summary>
        public virtual Collection<TValue> AutorizedValues
        {
            get { return GetValue(AutorizedValuesProperty); }
        }

        public ViewCommand SetToDefaultValueCommand
        {
            get { return GetValue(SetToDefaultValueCommandProperty); }
        }

        

        /// <summary>
        /// Resets the view: Value takes DefaultValue, Values is emptied in place, IsDefaultValue is
        /// set, a bound value is unbound and cleaned on the parent by ValueId, and finally the
        /// module's current element is set current again.
        /// </summary>
        static void SetToDefaultValueCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SingleValueAttributeView<TEntity, TValue>> e)
        {
            SingleValueAttributeView<TEntity, TValue> ctrl = (SingleValueAttributeView<TEntity, TValue>)sender;
            ctrl.BeginEdit();
            ctrl.Value = ctrl.DefaultValue;
            if (ctrl.Values != null)
            {
                ctrl.Values.Clear();
            }
            // Set after Value because assigning Value runs ValueProperty_Changed, which can set
            // IsDefaultValue to false when DefaultValue does not pass HasValueSetToDefault.
            ctrl.IsDefaultValue = true;
            if (ctrl.IsBinded)
            {
                ctrl.IsBinded = false;
                // Only an IElementBaseView parent is asked to clean the value; other parents are
                // skipped.
                IElementBaseView parent = ctrl.ParentView as IElementBaseView;
                parent?.CleanValue(ctrl.ValueId);
            }
            // Runs last, after every piece of view state has been reset.
            PamlDesignerModule module = ctrl.Module as PamlDesignerModule;
            module.CurrentElement.SetCurrent();

        }

        /// <summary>
        /// Recomputed on every read: null or an empty collection gives false, {1} gives true.
        /// Virtual, so subclasses can redefine what counts as restricted.
        /// </summary>
        public virtual Boolean IsRestrictedValue
        {
            get { return AutorizedValues != null && AutorizedValues.Any(); }
        }

        /// <summary>
        /// The text is produced on first read and cached in _defaultValueWatermak.
        /// </summary>
        public string DefaultValueWatermak
        {
            get
            {
                if (_defaultValueWatermak == null)
                {
                    _defaultValueWatermak = "Valeur par défaut";
                }
                return _defaultValueWatermak;
            }
        }
        
        /// <summary>
        /// Visible only while the value is default and the property grid lacks focus; Hidden,
        /// unlike Collapsed, keeps the element's layout space. DependOn names the properties this
        /// result is derived from.
        /// </summary>
        [DependOn("IsDefaultValue")]
        [DependOn("HasPropertyGridFocus")]
        public Visibility DefaultValueWatermakVisibility
        {
            get
            {
                return IsDefaultValue && !HasPropertyGridFocus ? Visibility.Visible : Visibility.Hidden;
            }
        }

        private LookupModules.UILookupKind _lookupKind;

        /// <summary>
        /// Built on first read and cached, so IsRestrictedValue is sampled only once; later changes
        /// to AutorizedValues do not change the input mode. Restricted views use
        /// LookupInputMode.Default, the others may choose several values and edit text. For TValue
        /// int the Description reads "LookupKind for Value of type : Int32", and ModuleType is
        /// picked from typeof(TValue) by the helper.
        /// </summary>
        public LookupModules.UILookupKind LookupKind
        {
            get
            {
                if (_lookupKind == null)
                {
                    UILookupKind lookupKind = new UILookupKind()
                    {
                        DefaultIsVirtualizing = false
                        , DefaultInputMode = IsRestrictedValue ? LookupInputMode.Default : LookupInputMode.CanChooseMultiple | LookupInputMode.EditableText
                        , DefaultDisplayMode = LookupDisplayMode.Default
                        , DefaultFilterCharMode = FilterCharMode.Authorized
                        , Description = "LookupKind for Value of type : " + typeof(TValue).Name
                        , ModuleType = SingleValueAttributeGenericLookupModuleHelper.GetSingleValueAttributeGenericLookupModuleTypeForValueType(typeof(TValue))
                    };
                    // Reads the virtual LookupControlDescriptor, so an override supplies the
                    // descriptor used here.
                    lookupKind.ControlDescriptor = LookupControlDescriptor;
                    // Adds a filter that matches by Contains and offers autocompletion.
                    FilterPlugin queryPlugin = new FilterPlugin()
                    {
                        DefaultOperator = OperatorType.Contains,
                        AutoCompletion = true
                    };
                    lookupKind.Plugins.Add(queryPlugin);
                    _lookupKind = lookupKind;
                }
                return _lookupKind;
                
            }
        }

        /// <summary>
        /// Always Single in this class; virtual so subclasses can return another mode.
        /// </summary>
        public virtual LookupSelectionMode LookupSelectionMode
        {
            get
            {
                return LookupSelectionMode.Single;
            }
        }

        private ControlDescriptor _lookupControlDescriptor;

        /// <summary>
        /// Built on first read and cached: a combo box descriptor with one column showing each
        /// item's "Value" property, marked through QueryManager.SetIsFilter as a filter column.
        /// </summary>
        public virtual ControlDescriptor LookupControlDescriptor
        {
            get
            {
                if (_lookupControlDescriptor == null)
                {
                    ComboBoxDescriptor ctrlDes = new ComboBoxDescriptor();
                    DisplayDataTextColumn column = new DisplayDataTextColumn()
                    {
                        Header = "Values",
                        Binding = new Binding("Value")
                    };
                    QueryManager.SetIsFilter(column, true);
                    ctrlDes.Columns.Add(column);
                    _lookupControlDescriptor = ctrlDes;
                }
                return _lookupControlDescriptor;
            }
        }
        /// <summary>
        /// Example: Name "Width" and Value 12 give "Width=12"; a null Value gives "Width=".
        /// </summary>
        public override string ToString()
        {
            return Name + '=' + Value;
        }
    }
}
