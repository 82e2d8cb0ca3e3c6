/*
 * A login form whose behaviour comes from the AuthenticationModule it keeps in InternalModule. The
 * constructor that takes parameters builds that module. It binds the restore-domain and
 * create-domain actions to Restart, which sets a ForcingMode on the module and closes the form,
 * and it appends the module's custom actions to the context menu; Unloaded removes them again. On
 * Loaded, the module's flags set which rows are shown, Ctrl+Return may be bound on the password
 * box, and focus goes to the first field that still needs input. Each update of the domain
 * lookup's target can reveal the dataset label column.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Diagnostics;
using Lanlavik.Windows;
using Lanlavik.Windows.Rights;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.Windows.Controls;
using System.Windows.Controls;
using Lanlavik.Windows.Lookups;
using Lanlavik.Data;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Lanlavik.ComponentModel;
using Lanlavik.Progiciel.Startup;
using Action = Lanlavik.Windows.Input.Action;

namespace Lanlavik.Progiciel.Windows.Startup.UI.Authentication
{
    /// <summary>
    /// Form implementing gestion auth.
    /// </summary>
    public partial class AuthenticationForm : UIFormBase
    {
        #region fields
        /// <summary>
        /// Stays null until SlCommand is first read, which happens only when the limited-access
        /// shortcut is bound in the Loaded handler.
        /// </summary>
        private DelegateCommand _slCommand = null;
     
        #endregion

        #region ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="AuthenticationForm"/> class.
        /// </summary>
        public AuthenticationForm()
        {
            // Must run before the handlers below, because it assigns xDomainsLookup and the other
            // named elements through Connect; before that call those fields are still null.
            this.InitializeComponent();
            Loaded += new System.Windows.RoutedEventHandler(AuthenticationForm_Loaded);
            Unloaded += new System.Windows.RoutedEventHandler(AuthenticationForm_Unloaded);
            xDomainsLookup.TargetUpdated += new EventHandler<DataTransferEventArgs>(xDomainsLookup_SourceUpdated);
        }

        /// <summary>
        /// Handles event raised each time a modification is applied to the xLookup source and thus to the underlying observable collection
        /// </summary>
        /// <param name="sender">xDomainsLookup</param>
        /// <param name="e">DataTransferEventArgs containing the source with modifications</param>
        private void xDomainsLookup_SourceUpdated(object sender, DataTransferEventArgs e)
        {
            if (e.Source != null)
            {
                // The query is deferred and casts each source item to
                // EntityViewBase<UIDomainLocation>, so an item of any other type throws when Count
                // runs.
                IEnumerable<EntityViewBase<UIDomainLocation>> niceDomains = (from EntityViewBase<UIDomainLocation> domain 
                                            in (IEnumerable)e.Source 
                                                        where !String.IsNullOrEmpty(domain.Entity.DataSetLabel) select domain );
                // For example, a source whose labels are "" and "A" gives one match, so the column
                // is shown. This handler only ever sets the column to Visible; a later source with
                // no labels leaves the column as it was.
                if (niceDomains.Count() != 0)
                {
                    xColDataSetLabel.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AuthenticationForm"/> class
        /// with the provided authentication parameter.
        /// </summary>
        /// <param name="authenticationParam">The authentication param.</param>
        public AuthenticationForm(AuthenticationParam authenticationParam)
            : this()
        {
            // Must come before the custom actions below, since Module only casts InternalModule
            // and CustomActionsList is read through it.
            this.InternalModule = new AuthenticationModule(authenticationParam);
            // The domain actions of the context menu end the login with a restart of the start sequence in their mode.
            RestoreDomainItemAction.Command = new DelegateCommand(parameter => Restart(ForcingMode.DomainRestoration));
            CreateDomainItemAction.Command = new DelegateCommand(parameter => Restart(ForcingMode.DomainCreation));

            //Gestion actions utilisateurs
            if (Module.CustomActionsList != null && Module.CustomActionsList.Count() != 0)
            {
                // The separator is added only when there is at least one custom action, and it
                // keeps them apart from the built-in entries.
                this.ContextMenu.Items.Add(new System.Windows.Controls.Separator());
                foreach (Action customAction in Module.CustomActionsList)
                {
                    // The same Action instances are added to the menu, and Unloaded later looks
                    // them up by identity to remove them.
                    this.ContextMenu.Items.Add(customAction);
                }
            }
        } 

        void AuthenticationForm_Unloaded(object sender, System.Windows.RoutedEventArgs e)
        {
            //Nettoyage des actions utilisateurs
            if (Module.CustomActionsList != null && Module.CustomActionsList.Count() != 0)
            {
                foreach (Action customAction in Module.CustomActionsList)
                {
                    // IndexOf returns -1 for an action that is no longer in the menu, so the check
                    // below skips it.
                    int index = this.ContextMenu.Items.IndexOf(customAction);
                    if (index >= 0)
                    {
                        this.ContextMenu.Items.RemoveAt(index);
                    }
                }
            }
        }
        #endregion

        private DelegateCommand SlCommand
        {
            get
            {
                // The command is created once and reused by any later key binding.
                if (_slCommand == null)
                {
                    _slCommand = new DelegateCommand(OnSlCommandExecute);
                }
                return _slCommand;
            }
        }

        private void OnSlCommandExecute(object parameter)
        {
            // The code entered by the user is stored on the module before Validate runs, so
            // validation sees it. Validate is given the current culture.
            Module.CheckedAccess = SavCodeForm.AskSavCode();
            Module.Validate(System.Globalization.CultureInfo.CurrentCulture);
        }

        void AuthenticationForm_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            if (Application.Current.IsDebugMode)
            {
                // In debug mode the domain id column is forced visible.
                FunctionManager.SetOverrideVisibility(xColDomainId, Visibility.Visible);
            }

            //Affectattion listener du raccourci de l'accès limité
            if (Module.IsHostedApp == false)
            {
                if (Application.Current.SupportUserAccessWithLimitedAuthentication())
                {
                    // The shortcut is Ctrl+Return with the display string "SL". It is added only
                    // to the password box's input bindings, so it fires only while that box has
                    // focus.
                    KeyGesture slshortcut = new KeyGesture(Key.Return, ModifierKeys.Control, "SL");
                    KeyBinding slKeyBinding = new KeyBinding(SlCommand, slshortcut);
                    xPasswordTextBox.InputBindings.Add(slKeyBinding);
                }
            }

            //Gestion de l'affichage ou non des éléments du formulaire.

            FunctionManager.SetOverrideVisibility(xIdClientRow, Module.IsHostedApp == true 
                                                    ? Visibility.Visible 
                                                    : Visibility.Collapsed);

            // These rows use Hidden rather than Collapsed, so they keep their layout space; the
            // client id row above collapses instead.
            FunctionManager.SetOverrideVisibility(xUserLoginRow, Module.ShowLoginPasswordFields == true 
                                                    ? Visibility.Visible 
                                                    : Visibility.Hidden);
            
            FunctionManager.SetOverrideVisibility(xPasswordRow, Module.ShowLoginPasswordFields == true 
                                                    ? Visibility.Visible 
                                                    : Visibility.Hidden);

            FunctionManager.SetOverrideVisibility(xLostPasswordRow, Module.ShowLoginPasswordFields == true 
                                                    ? Visibility.Visible 
                                                    : Visibility.Hidden);

            //Pas d'affichage du code client pour le lancement standard de l'ERP
            {
                // Lancement en standalone
                if (((Visibility) FunctionManager.GetOverrideVisibility(xIdClientRow)) == Visibility.Visible 
                    && string.IsNullOrEmpty(Module.ClientId))
                {
                    // Focus goes to the first field that applies, and each return stops the checks
                    // after it. For example, with ClientId "X", the domains row visible, a key
                    // with Id 5 and login "bob", focus goes to the password box.
                    xClientIdTextBox.Focus();
                    return;
                }
            }

            //affichage f1
            if (((Visibility) FunctionManager.GetOverrideVisibility(xDomainsRow)) == Visibility.Visible)
            { 
                // An Id of -1 counts as no domain chosen, the same as a null key. The cast
                // requires the "Id" entry to be a boxed int.
                if (Module.DomainEntityKey == null || (int) Module.DomainEntityKey["Id"] == -1)
                {
                    xDomainsLookup.Focus();
                    return;
                }
            }

            if (String.IsNullOrEmpty(Module.UserLogin))
            {
                xUserTextBox.Focus();
                return;
            }
            else
            {
                xPasswordTextBox.Focus();
            }
        }
      
        private void Restart(ForcingMode forcingMode)
        {
            // The mode is set before Close, so code that reads the module after the form has
            // closed sees the restart mode.
            Module.ForcingMode = forcingMode;
            Close();
        }

        public AuthenticationModule Module
        {
            get
            {
                // Throws InvalidCastException if InternalModule holds another type.
                return (AuthenticationModule)this.InternalModule;
            }
        }

        public override bool DialogHostWithBorder
        {
            // The base class reads this override; this form answers false.
            get { return false; }
        }

    }
}
