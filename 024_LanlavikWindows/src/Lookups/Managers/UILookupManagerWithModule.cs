using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Data.Query;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Lookups.Internal.Containers;
using Lanlavik.Windows.Lookups.Internal.Events;
using Lanlavik.Windows.Lookups.Internal.Events.Providers;

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Data.Internal;
using KellermanSoftware.CompareNetObjects;

namespace Lanlavik.Windows.Lookups.Managers
{
    /// <summary>
    /// <para xml:lang="fr">Class abstraite parent des manageurs de lookup.</para>
    /// <para xml:lang="en">Abstract class that serve as base class for all the lookup manager classs.</para>
    /// </summary>
    public abstract class UILookupManagerWithModule<TModule> : LookupManagerWithModule<TModule>, IDisplayableLookupManager where TModule : class, IUILookupModule
    {
        IUILookupHost _host;
        bool _showing;
        IList _items;
        /// <summary>
        /// <para xml:lang="fr">Articles du lookup.</para>
        /// <para xml:lang="en">Lookup items</para>
        /// </summary>
        public override IList Items
        {
            get
            {
                // Reload happens only on first access or after params expire, and never while the
                // module is already loading, which avoids re-entrant loads.
                if (_items == null || ParamsIsExpired)
                {
                    if (!Module.IsLoading)
                    {
                        QueryParams = null;
                        CallInitialize(InitializeTrigger.LoadEntities);
                        // Items are reloaded only when none exist yet or the initialize step
                        // produced params different from those used for the last load.
                        if (_items == null || !CompareParams(Params, ParamUsedForLastLoadItems))
                            Module.LoadItems(false);
                        // Cleared even when the load was skipped, so unchanged params do not
                        // trigger another initialize on the next read.
                        ParamsIsExpired = false;
                    }
                }
                return _items;
            }
            set
            {
                _items = value;
            }
        }

        /// <summary>
        /// Compared by value across the object graph, so freshly built but equal param objects do
        /// not force a reload.
        /// </summary>
        private static bool CompareParams(object p1, object p2)
        {
            var comparisonObjects = new CompareLogic();
            return comparisonObjects.Compare(p1, p2).AreEqual;
        }

        /// <summary>
        /// Creates the host that displays the lookup.
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        protected abstract IUILookupHost CreateContainer(UIElement control);



        /// <summary>
        /// Conteneur du lookup lorsqu'affiché en form.
        /// </summary>
        protected virtual IUILookupHost Host
        {
            get { return _host; }
            set
            {
                _host = value;
            }
        }

        /// <summary>
        /// Conteneur du lookup lors de son affichage.
        /// </summary>
        internal protected override IUILookupContainer Container{get;set;}

        /// <summary>
        /// <para xml:lang="fr">Permet de savoir si le lookup est ouvert.</para>
        /// <para xml:lang="en">Indicate if the lookup is opened.</para>
        /// </summary>
        internal protected override bool IsOpened
        {
            get
            {
                return Host != null && Host.IsShow;
            }
        }

        /// <summary>
        /// Attaches the container to the manager.
        /// </summary>
        /// <param name="control"></param>
        protected virtual void AttachContainer(UIElement control)
        {
            UILookupContainer uiHostContainer = control as UILookupContainer;
            if (uiHostContainer != null)
                uiHostContainer.Manager = this;
        }

        /// <summary>
        /// Ferme le lookup. Si il est affiché sur un rappel asynchrone à partir d'un autre thread de la fenêtre
        /// la fermeture sera faite pour le prochain rappel synchrone..
        /// </summary>
        protected virtual void Close()
        {
            // A second close with no host is a no-op.
            if (Host == null)
                return;
            Host.Close();
                // A close caused by the drop-down button is remembered so the button's following
                // Show command is swallowed instead of reopening the lookup.
                Lookup lkp = Control as Lookup;
                if(lkp != null)
                {
                    if (lkp.HadClickedOnButton)
                        WasClosedByButton = true;
                    lkp.HadClickedOnButton = false;
                }
            if (Host.Control is UILookupContainer)
                (Host.Control as UILookupContainer).OnClose();
            DetachContainer(Host.Control);
            // Captured before teardown because Module is reset to null at the end of this method.
            var moduleType = Module.GetType();
            Module.OnClosed();
            var ev = ((ILookupEventsProvider)this).GetEvents(moduleType);
            if (ev != null)
                ev.OnClose(this);
            ILookupEventsProvider p = SelectionProperty;
            //Envoi des events de fermeture sur la propriété.
            if (p != null)
            {
                ev = p.GetEvents(moduleType);
                if (ev != null)
                    ev.OnClose(this);
            }
            // Clearing Module makes the next access resolve a fresh module from Kind, so each
            // opening starts with new module state.
            Container = null;
            Host = null;
            Module = null;
        }

        /// <summary>
        /// Detaches the container from the manager.
        /// </summary>
        /// <param name="control"></param>
        protected virtual void DetachContainer(UIElement control)
        {
            UILookupContainer uiHostContainer = control as UILookupContainer;
            if (uiHostContainer != null)
                uiHostContainer.Manager = null;
            control.CommandBindings.Clear();
            // Unregisters the same control that Show registered: the host itself when it is a
            // UserControl, otherwise the host's control.
            if (Module is IUIModuleInternal)
            {
                if (Host is UserControl)
                    (Module as IUIModuleInternal).UnregisterUserInterface(Host as UserControl);
                else
                    (Module as IUIModuleInternal).UnregisterUserInterface(Host.Control as UserControl);
            }
            else if (Host.Control is FrameworkElement)
                (Host.Control as FrameworkElement).DataContext = null;
        }

        /// <summary>
        /// <para xml:lang="fr">Détermine si on peut fermer le lookup.</para>
        /// <para xml:lang="en">Determine if we can close the lookup.</para>
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        protected override bool OnCloseCanExecute(object parameter)
        {
            // Blocked during the nested call from OnCloseExecuted so closing cannot re-enter.
            if (Host == null || (_closing))
                return false;
            // A popup cannot be closed while Show is still running.
            if (Host is LookupPopup)
                return !_showing;
            else
            {
                Lookup lk = Control as Lookup;
                bool b = lk != null && lk.DisplayMode == LookupDisplayMode.InForm;
                // Outside Show, a non-popup host can be closed only when the lookup is displayed
                // in a form.
                if (!_showing)
                    return b;
                else
                    return true;
            }
        }

        bool _closing = false;
        /// <summary>
        /// <para xml:lang="fr">Méthode virtuelle appellée lors de la fermeture.</para>
        /// <para xml:lang="en">Virtual method that is called when the form is closing.</para>
        /// </summary>
        /// <param name="parameter"></param>
        protected override void OnCloseExecuted(object parameter)
        {
            try
            {
                // Exceptions from Close are swallowed, and the flag is always reset so later close
                // commands are not blocked forever.
                _closing = true;
                Close();
            }
            catch
            {
            }
            finally
            {
                _closing = false;
            }
        }

        /// <summary>
        /// <para xml:lang="fr">Méthode virtuelle appellée lors de la modification du "Mode" du lookup.</para>
        /// <para xml:lang="en">Virtual method that is called when the "Mode" property is changed</para>
        /// </summary>
        protected override void OnKindChanged()
        {
            // An open lookup is closed first so its host and module are torn down with the old
            // kind before the references are dropped.
            if (Host != null && IsOpened)
                Lookup.CloseLookupCommand.Execute(Host.Control as ILookupManagerProvider);
            Module = null;
            Host = null;
            Container = null;
            base.OnKindChanged();
        }

        /// <summary>
        /// <para xml:lang="fr">Détermine si on peut afficher le lookup.</para>
        /// <para xml:lang="en">Determine if we can open the lookup.</para>
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        protected override bool OnShowCanExecute(object parameter)
        {
            Lookup lk = Control as Lookup;
            if (lk != null)
            {
                // Form display mode opens even when read-only; other modes need
                // CanOpenWhenReadOnly or a writable control.
                if (lk.DisplayMode == LookupDisplayMode.InForm)
                    return true;
                else
                    return (lk.CanOpenWhenReadOnly || !lk.IsReadOnly);
            }
            return true;
        }

        /// <summary>
        /// Executed when the show command was executed
        /// </summary>
        /// <param name="parameter"></param>
        protected override void OnShowExecuted(object parameter)
        {
            Lookup lk = Control as Lookup;
            if (lk != null && lk.IsReadOnly && lk.Kind != null && lk.Kind.UIMode != LookupUIMode.Form)
                return;
            // Consumes the flag set by Close so a click that closed the popup does not immediately
            // reopen it.
            if (WasClosedByButton)
            {
                WasClosedByButton = false;
            }
            else
                if (!IsOpened)
                    Show();
        }

        /// <summary>
        /// <para xml:lang="fr">Affiche le lookup.</para>
        /// <para xml:lang="en">Show the lookup.</para>
        /// </summary>
        internal virtual DialogResult Show()
        {
            // Clearing the items forces a reload through Items on the next read.
            Items = null;
            Host = CreateContainer(Control as UIElement);
            Lookup lkp = Control as Lookup;
            if (lkp != null)
                lkp.HadClickedOnButton = false;
            if (Module is IUIModuleInternal)
            {
                if (Host is UserControl)
                    (Module as IUIModuleInternal).RegisterUserInterface(Host as UserControl);
                else
                    (Module as IUIModuleInternal).RegisterUserInterface(Host.Control as UserControl);

            }
            else if (Host.Control is FrameworkElement)
                (Host.Control as FrameworkElement).DataContext = Module;
            try
            {
                // Set for the whole Show call, which for a form host may block until the form
                // closes, and reset even if Show throws.
                _showing = true;
                if (Host.Control is UILookupContainer)
                    (Host.Control as UILookupContainer).OnShow();
                if (Module.Items != null)
                {
                    // Initial selection is queued on the dispatcher so it runs after the host has
                    // displayed its items.
                    FrameworkElement fe = lkp ?? Container as FrameworkElement;
                    if (fe != null)
                        fe.Dispatcher.BeginInvoke(
						 (Action)delegate 
					 { SetInitialLookupSelection();}, System.Windows.Threading.DispatcherPriority.Normal);
                }

                return Host.Show();
            }
            finally
            {
                _showing = false;
            }
        }

        /// <summary>
        /// <para xml:lang="fr">Défini la sélection initiale d'un lookup.</para>
        /// <para xml:lang="en">Defines the initial selection of a lookup.</para>
        /// </summary>
        internal protected override void SetInitialLookupSelection()
        {
            var lkph = Control as LookupHelperControl;
            // The default view is the one shared with the displayed items, so moving its current
            // item changes the visible selection.
            var view = System.Windows.Data.CollectionViewSource.GetDefaultView(Module.Items);
            if (view != null)
            {
                bool selNull = Module.SelectedKeys.Count == 0;
                // Nested when this lookup's first selected key differs from the parent helper's
                // first selected key, or the parent has an empty key list.
                bool isNested = lkph != null && !selNull && lkph.Parent.SelectedKeys != null && (lkph.Parent.SelectedKeys.Count != 0 ? !Module.SelectedKeys[0].Equals(lkph.Parent.SelectedKeys[0]) : true);
                // With no selection, or a single-selection nested lookup, the cursor goes to the
                // first row unless a plugin just set the uncommitted keys.
                if (!UncommitedSelectedKeySetByPlugin && (selNull || (!IsMultiSelection && isNested)))
                    view.MoveCurrentToPosition(0);
                else
                {
                    object item = null;
                    // Stops at the first selected key that resolves to an item; if none resolves,
                    // the view falls back to its first item.
                    foreach (var k in Module.SelectedKeys)
                    {
                        item = Module.KeyToItem(k);
                        if (item != null)
                            break;
                    }
                    if (item == null)
                        view.MoveCurrentToFirst();
                    else
                        view.MoveCurrentTo(item);
                }
                // Plugin-set keys are honoured for one positioning only.
                UncommitedSelectedKeySetByPlugin = false;
            }
        }

        /// <summary>
        /// Throw a "businessresult" to the lookup.
        /// </summary>
        /// <param name="br"></param>
        /// <returns></returns>
        internal protected override bool ThrowBusinessResult(BusinessResult br)
        {
            // Inside a form the result is not pushed to bound data; only the threshold flag is
            // refreshed and false reports it as unassigned.
            if (Host is LookupForm)
            {
                CheckThreshold();
                return false;
            }
            else
                return base.ThrowBusinessResult(br);
        }

        protected override object CreateInitializeParams()
        {
           return base.CreateInitializeParams();
            
        }

        DialogResult IDisplayableLookupManager.Show()
        {
            return Show();
        }

        void IDisplayableLookupManager.Close()
        {
            Close();
        }
        protected void CheckThreshold()
        {
            UIFormLookupContainer fcont = (Host.Control as UIFormLookupContainer);
            if (fcont != null)
            {
                UIFormLookupControl uc = fcont.Content as UIFormLookupControl;
                if (uc != null)
                    uc.IsThresholdHit = (ItemsStatus & LookupLoadedItemsStatus.Error_HasTooManyItems) == LookupLoadedItemsStatus.Error_HasTooManyItems;
            }
        }
    }
}
