using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.Query;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Lookups.Internal.Events.Providers;

namespace Lanlavik.Windows.Lookups.Managers
{
    /// <summary>
    /// <para xml:lang="fr">Class abstraite parent des manageurs de lookup.</para>
    /// <para xml:lang="en">Abstract class that serve as base class for all the lookup manager classs.</para>
    /// </summary>
    public abstract class LookupManagerWithModule<TModule> : LookupManagerBase, IInternalLookupManagerWithModule
        where TModule : class, ILookupModule
    {
        /// <summary>
        /// Lazily resolved from Kind on first read; cleared to null by Close and OnKindChanged so
        /// the next read resolves a fresh module for the current Kind.
        /// </summary>
        TModule _module;
        /// <summary>
        /// <para xml:lang="fr">Module associé.</para>
        /// <para xml:lang="en">Associated module.</para>
        /// </summary>
        protected internal virtual TModule Module
        {
            get
            {
                // While Kind is null no module is created and the getter returns null, so members
                // that dereference Module directly throw in that state.
                if (_module == null && Kind != null)
                    _module = (TModule)LookupManagerHelper.GetModule(Kind, this);
                // Every read re-points the module at this manager, so a module shared between
                // managers always reports the one that touched it last.
                if (_module != null)
                    _module.CurrentManager = this;
                return _module;
            }
            set
            {
                _module = value;
            }

        }

        /// <summary>
        /// Returns null when the module does not implement IUIInternalLookupModule, rather than
        /// throwing a cast exception.
        /// </summary>
        Internal.IUIInternalLookupModule IInternalLookupManagerWithModule.Module
        {
            get
            {
                return Module as Internal.IUIInternalLookupModule;
            }
        }

        /// <summary>
        /// <para xml:lang="fr">Type de lookup associé au manageur.</para>
        /// <para xml:lang="en">Kind of lookup associated with current manager.</para>
        /// </summary>
        public new Internal.ILookupKindWithModule Kind
        {
            get { return base.Kind as ILookupKindWithModule; }
            // Direct cast: assigning a kind that is not a LookupKindBase throws
            // InvalidCastException, while null passes through.
            set { base.Kind = (LookupKindBase)value; }
        }

        /// <summary>
        /// <para xml:lang="fr">Clé "par défaut" de l'élement sélectionné.</para>
        /// <para xml:lang="en">Default key for the selected item.</para>
        /// </summary>
        internal protected override object DefaultKey
        {
            get { return Module.DefaultKey; }
        }

        /// <summary>
        /// <para xml:lang="fr">Le type de l'élément.</para>
        /// <para  xml:lang="en">Type of item.</para>
        /// </summary>
        protected override Type ItemType
        {
            get
            {
                if (Module != null)
                    return Module.ItemType;
                else
                    return base.ItemType;
            }
        }

        /// <summary>
        /// <para xml:lang="fr">Le type de clé.</para>
        /// <para xml:lang="en">Type of key.</para>
        /// </summary>
        protected override Type KeyType
        {
            get
            {
                if (Module != null)
                    return Module.KeyType;
                else
                    return base.KeyType;
            }
        }

        /// <summary>
        /// Returns false when there is no module or the module declares no empty entity; comparison
        /// uses the empty entity's Equals, so a null entity never matches.
        /// </summary>
        internal protected override bool CheckIsEmptyEntity(object entity)
        {
            var mod = Module as ILookupModule;
            return mod != null && mod.EmptyEntity != null && mod.EmptyEntity.Equals(entity);
        }

        /// <summary>
        /// Properties raised when dependency property "SelectionProperty" change .
        /// </summary>
        /// <param name="selectionProperty"></param>
        internal protected override void OnSelectionPropertyChanged(Data.PropertyDescription.InputPropertyDescriptor selectionProperty)
        {
            base.OnSelectionPropertyChanged(selectionProperty);
        }

        /// <summary>
        /// <para xml:lang="fr">Envoi la sélection sur le(s) donnée(s) liée(s) au lookup.</para>
        /// <para xml:lang="en">Sends current selection to bound property.</para>
        /// </summary>
        internal override void SynchronizeSelection()
        {
            base.SynchronizeSelection();
            Module.SynchronizeSelection();
        }

        /// <summary>
        /// <para xml:lang="fr">Sauvegarde un nouvel item.</para>
        /// <para xml:lang="en">Saves a new item</para>
        /// </summary>
        /// <param name="item"></param>
        internal protected override void SaveNewItem(object item)
        {
            Module.SaveNewItem(item);
        }

        /// <summary>
        /// <para xml:lang="fr">Gère la saisie manuelle d'une valeur qui ne correspond pas à un élément du lookup.</para>
        /// <para xml:lang="en">Manage the entering of a manual value that does not match a lookup item.</para>
        /// </summary>
        /// <param name="text"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        internal protected override object UnknownValueToNewItem(string text, UnknownValueToNewItemArgs e)
        {
            return Module.UnknownValueToNewItem(text, e);
        }

        /// <summary>
        ///Constructor
        /// </summary>
        public LookupManagerWithModule()
        {


            Commiting += (sender, e) =>
            {
                // Starts at int.MaxValue so that without a Lookup control the post-commit
                // comparison can never cancel the commit.
                int initialViolationsCount = int.MaxValue;
                var lkp = Control as Lookup;
                if (lkp != null)
                {
                    initialViolationsCount = lkp.GetViolationsCount(BusinessViolationLevel.Error);
                }
                // The module may add validation errors here; only the growth in error count is
                // used to decide cancellation.
                Module.OnCommiting();//no protected invocation, can be overridden!
                 if (lkp != null)
                {
                    int postCommitViolationsCount = lkp.GetViolationsCount(BusinessViolationLevel.Error);
                    // Cancels only when the module added Error-level violations, e.g. 2 before and
                    // 3 after cancels, while 2 before and 2 after lets the commit proceed.
                    if(postCommitViolationsCount > initialViolationsCount)
                        e.Cancel = true;
                }              
            };

            

            Commited += (sender, e) => { Module.OnCommited(); };

        }

        /// <summary>
        /// Executed when the show command was executed
        /// </summary>
        /// <param name="parameter"></param>
        protected override void OnShowExecuted(object parameter)
        {
        }

        /// <summary>
        /// Called when the lookup is showing, not intended to be called by user code !
        /// </summary>
        internal override void OnShowingInternal(object sender, CancelEventArgs e)
        {
                // A UI module takes precedence; an external module is consulted only when the
                // module is not a UI module, and any other module leaves the event untouched.
                if (Module != null)
                {
                    var uiModule = Module as IUILookupModule;
                    if (uiModule != null)
                    {
                        uiModule.OnShowing(e);
                        return;
                    }
                    var extModule = Module as IExternalLookupModule;
                    if (extModule != null)
                    {
                        extModule.OnShowing(e);
                        return;
                    }
                }       
        }

        /// <summary>
        /// Initialize
        /// </summary>
        /// <param name="propertyToInitialize"></param>
        internal protected override void Initialize(Lanlavik.Data.PropertyDescription.IInputPropertyDescriptor propertyToInitialize)
        {

            // Kind-level events run before property-level events, both keyed by the concrete
            // module type; throws if Module is null.
            var moduleType = Module.GetType();
            var ev = ((ILookupEventsProvider)this).GetEvents(moduleType);
            if (ev != null)
                ev.OnInitialize(this);


            if (propertyToInitialize != null)
            {
                // Uses "as" followed by a call, so a property descriptor that does not implement
                // ILookupEventsProvider throws NullReferenceException.
                ev = (propertyToInitialize as ILookupEventsProvider).GetEvents(moduleType);
                if (ev != null)
                    ev.OnInitialize(this);
            }
        }

        /// <summary>
        /// Virtual method to do specific initialize.
        /// </summary>
        /// <param name="trigger"></param>
        /// <param name="param"></param>
        protected override void OnInitialize(InitializeTrigger trigger, ref object param)
        {
            Module.OnInitialize(trigger, ref param);
        }

        /// <summary>
        /// Initialize the selection of the lookup.
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        internal protected override IList InitializeSelection(System.Collections.IEnumerable values)
        {
            return Module.InitializeSelection(values);
        }

        /// <summary>
        /// Initialize on start the uncommited selection of the lookup.
        /// </summary>
        /// <returns></returns>
        internal protected override IList InitializeUncommitedSelection()
        {
            return Module.InitializeUncommitedSelection();
        }

        /// <summary>
        /// Gets the text sent to the formatter from the item.
        /// </summary>
        /// <param name="item">The item source.</param>
        /// <returns>The item formatted text associated to the item.</returns>
        public override string ItemToText(object item)
        {
            return Module.ItemToText(item);
        }

        /// <summary>
        /// Gets the long text sent to the formatter from the item.
        /// </summary>
        /// <param name="item">The item source.</param>
        /// <returns>The item long formatted text associated to the item.</returns>
        public override string ItemToLongText(object item)
        {
            return Module.ItemToLongText(item);
        }

        /// <summary>
        /// Gets the item key associated with the item.
        /// </summary>
        /// <param name="item">Item</param>
        /// <returns></returns>
        public override object ItemToKey(object item)
        {
            return Module.ItemToKey(item);
        }

        /// <summary>
        /// Gets the item key associated with the text.
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public override object TextToKey(string text)
        {
            // Round-trips through the item, so a text that maps to no item yields whatever key the
            // module gives for a null item.
            return ItemToKey(TextToItem(text));
        }

        /// <summary>
        /// Converts the text to the lookup item.
        /// </summary>
        /// <param name="text">The searched text</param>
        /// <returns>The item associated to the text</returns>
        public override object TextToItem(string text)
        {
            return Module.TextToItem(text);
        }

        /// <summary>
        /// Converts the item key to the lookup item.
        /// </summary>
        /// <param name="key">The searched key</param>
        /// <returns>The item associated</returns>
        public override object KeyToItem(object key)
        {
            // When caching is on, each key is asked of the module once; a null result is cached
            // too, so later lookups of that key never reach the module again.
            if (KeyToItemInCache)
            {
                object res = null;
                // A null key makes Dictionary.ContainsKey throw ArgumentNullException on this
                // cached path.
                if (KeyToItemDictionary.ContainsKey(key))
                    res = KeyToItemDictionary[key];
                else
                {
                    res = Module.KeyToItem(key);
                    KeyToItemDictionary.Add(key, res);
                }
                return res;
            }
            else
                return Module.KeyToItem(key);
        }

        /// <summary>
        /// Converts the item key to a string
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public override string KeyToText(object key)
        {
            return ItemToText(KeyToItem(key));
        }

        /// <summary>
        /// Initialize the params of the lookup.
        /// </summary>
        /// <returns></returns>
        protected override object CreateInitializeParams()
        {
            // Returns null params while no module can be resolved, e.g. before Kind is set.
            if (Module == null)
                return null;
            Lanlavik.Windows.Controls.Lookups.Internal.TraceLookup.CreateParams(this);
            return Module.CreateParams();
        }

        /// <summary>
        /// Raise an event thar the parameters have changed.
        /// </summary>
        protected override void RaiseParamsChanged()
        {
            if (Module == null)
                return;
            Module.RaiseParamsChanged();
        }

        /// <summary>
        /// Manages text filtering for an autocomplete (exemple: Combo).
        /// </summary>
        /// <param name="param">Data used to filter (such as inputed text).</param>
        /// <param name="options">Additional filtering options.</param>
        /// <param name="autocompletion">Reference to a text that is set when autocompletion is possible.</param>
        /// <returns>IEnumerable containing only the filtered elements for display</returns>
        protected override IEnumerable Filter(QueryFilterParams param, QueryFilterOptions options, out string autocompletion)
        {
            return Module.Filter(param, options, out autocompletion);
        }

        /// <summary>
        /// Manages text searching (exemple: Lookup browse).
        /// </summary>
        /// <param name="param">Data used to perform the search (such as inputed text).</param>
        /// <param name="options">Additional and complementary search data.</param>
        /// <param name="autocompletion">Reference to a text that is set when autocompletion is possible.</param>
        /// <returns>The result of the search.</returns>
        protected override object Search(QuerySearchParams param, QuerySearchOptions options, out string autocompletion)
        {
            return Module.Search(param, options, out autocompletion);
        }

        /// <summary>
        /// Throws business rules or violations to the lookup.
        /// </summary>
        /// <param name="br">The business result</param>
        /// <returns>True if the result has been assigned to a control else false</returns>
        internal protected override bool ThrowBusinessResult(BusinessResult br)
        {
            // Without an editable view found from the control, nothing is reported and the result
            // is not consumed.
            var vie = LookupManagerHelper.GetEditableModule(Control as System.Windows.FrameworkElement) as Data.Internal.IViewBaseInternal;
            if (vie == null)
                return false;
            // When a selection property is bound, every violation is re-targeted onto that
            // property of the bound entity so the error shows on the lookup's field.
            if (SelectionPropertySource != null && SelectionProperty != null && br != null && br.AllViolations() != null && br.AllViolations().Count > 0)
            {
                BusinessResult br2 = new BusinessResult();
                object lookupEntity = SelectionPropertySource;
                var lookupVieInterne = lookupEntity as Data.Internal.IViewBaseInternal;
                // Unwraps a dynamic cell to its referenced view so the violations land on the
                // underlying entity rather than on the wrapper.
                if(lookupVieInterne == null)
                {
                    var lookupDyn = lookupEntity as Data.Internal.IDynamicCellBase;
                    if (lookupDyn != null)
                        lookupVieInterne = lookupDyn.ReferenceObject as Data.Internal.IViewBaseInternal;

                }
                if (lookupVieInterne != null)
                {
                    lookupEntity = lookupVieInterne.Entity;
                }
                BusinessViolationCollection viocol = br2.EntitiesRef[lookupEntity].PropertiesRef[SelectionProperty.Name].Violations;
                // Copies kind, level, message and parameters of each violation; the original
                // entity and property targets are dropped.
                foreach (Lanlavik.Data.BusinessViolation vio in br.AllViolations())
                {
                    viocol.Add(vio.ErrorKind, vio.Level, vio.Message, vio.Parameters);
                }
                br = br2;
                // Thrown on the bound entity's own view when one was resolved, otherwise on the
                // editable view found above.
                (lookupVieInterne ?? vie).ThrowBusinessResultInternal(br); 
            }
            else
                vie.ThrowBusinessResultInternal(br); 
            return true;
        }
    }
}
