/*
 * Keeps a single current view for a form module and ties it to the manager's format-state events.
 * On load, it takes the form id and version from the incoming state and fetches the default view,
 * or builds a blank personal one. It then substitutes that view's stored format state, optionally
 * passed through BeforeApplyFormatState, pushes its stored values through SetViewValues, and
 * raises ChangedView. On save, when AllowSave is set, a non-personal view is first replaced by a
 * new personal copy, and then the manager's state and the GetViewValues output are stored. Saving
 * needs a prior load, because without a current view nothing is written.
 */
using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data.FormatState;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Porc.Core.Common.Views
{
    /// <summary>
    /// Gestion d'une seule vue
    /// </summary>
    public class OneViewManager : IViewManager
    {
        /// <summary>
        /// Vue courante
        /// </summary>
        private View _currentView;

        /// <summary>
        /// Constructeur
        /// </summary>
        public OneViewManager(IUIModule module)
        {
            if (module == null) throw new ArgumentNullException("module");
            module.Manager.LoadFormatState += Manager_LoadFormatState;
            module.Manager.SaveFormatState += Manager_SaveFormatState;
        }

        /// <summary>
        /// Code catalogue du formulaire courant
        /// </summary>
        public string FormId { get; set; }

        /// <summary>
        /// Version du formulaire courant
        /// </summary>
        public Version FormVersion { get; set; }

        /// <summary>
        /// When false, the save event is ignored and nothing is persisted.
        /// </summary>
        public bool AllowSave { get; set; }

        /// <summary>
        /// Raised after every load with the view that became current.
        /// </summary>
        public event EventHandler<View> ChangedView;

        /// <summary>
        /// Optional; when set, its dictionary is stored in the view data on each save.
        /// </summary>
        public Func<Dictionary<string, string>> GetViewValues { get; set; }

        /// <summary>
        /// Optional; it receives the stored values on load, but only when the view has values.
        /// </summary>
        public Action<Dictionary<string, string>> SetViewValues { get; set; }

        /// <summary>
        /// Action exécutée avant l'application de l'état (Sera normalement utilisé pour un chargement par défaut de vues)
        /// </summary>
        public Func<MainFormatState, MainFormatState> BeforeApplyFormatState { get; set; }

        /// <summary>
        /// Accesseur à la vue courante
        /// </summary>
        public View CurrentView
        {
            get { return _currentView; }
        }
        /// <summary>
        /// Permet d'enregistrer la vue courante
        /// </summary>
        void Manager_SaveFormatState(object sender, FormatStateEventArgs e)
        {
            if (AllowSave)
            {
                // The data providers are resolved through a new ObjectContext built with null, not
                // through the module.
                IObjectProvider lContext = new ObjectContext(null);
                if (_currentView != null)
                {
                    // A view that is not personal is not saved over; a personal copy is made
                    // instead, with a new id and empty ViewData.
                    if (_currentView.Kind != ViewKind.Personal)
                    {
                        #region Création d'une nouvelle vuepersonnelle
                        var lView = new View();
                        lView.Id = Guid.NewGuid();
                        lView.FormId = _currentView.FormId;
                        lView.FormVersion = _currentView.FormVersion;
                        lView.Kind = ViewKind.Personal;
                        lView.Data = new ViewData();
                        // A protected view becomes the copy's factory view itself; other kinds
                        // pass on the factory id they already point to. For example, copying a
                        // company view whose FactoryViewId is P gives a copy with FactoryViewId P.
                        lView.FactoryViewId = _currentView.Kind == ViewKind.Protected ? _currentView.Id : _currentView.FactoryViewId;
                        lView.ReplaceFactoryView = true;
                        lView.PrinterOrientation = _currentView.PrinterOrientation;
                        // The copy becomes the current view, so later saves update it in place
                        // instead of copying again.
                        _currentView = lView;
                        #endregion
                    }
                    // The state supplied by the manager replaces the stored state as a whole.
                    _currentView.Data.FormatState = e.MainFormatState;
                    if (GetViewValues != null)
                    {
                        _currentView.Data.Values = GetViewValues();
                    }
                    // Saved under the current user id and the farm group of the navigation
                    // provider's current context.
                    lContext.InstanceFor<ViewDataProvider>(ViewDataProvider.Description).SaveView(UserContext.Current.Id, lContext.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmGroupId, _currentView);
                }
            }
        }
        /// <summary>
        /// Permet de récupérer la vue à appliquer
        /// </summary>
        void Manager_LoadFormatState(object sender, FormatStateEventArgs e)
        {
            IObjectProvider lContext = new ObjectContext(null);
            FormId = e.MainFormatState.IdForm;
            // The form version used for the lookup, and for any new view, comes from parsing the
            // TechnicalVersion text.
            FormVersion = VersionUtils.Parse(e.MainFormatState.TechnicalVersion);
            var lView = lContext.InstanceFor<ViewDataProvider>(ViewDataProvider.Description).LoadDefaultView(FormId, FormVersion);
            // When no default view is stored, a personal view is built with a fresh id, no printer
            // orientation and empty data; it is only persisted by a later save.
            if (lView == null)
            {
                lView = new View();
                lView.Id = Guid.NewGuid();
                lView.FormId = FormId;
                lView.FormVersion = FormVersion;
                lView.Kind = ViewKind.Personal;
                lView.PrinterOrientation = ReportSetting.None;
                lView.Data = new ViewData();
            }
            if (lView.Data != null)
            {
                // With no stored format state, the state the manager supplied is left as it is.
                if (lView.Data.FormatState != null)
                {
                    if (BeforeApplyFormatState == null)
                        e.MainFormatState = lView.Data.FormatState;
                    else
                        e.MainFormatState = BeforeApplyFormatState(lView.Data.FormatState);
                }
                if (lView.Data.Values != null && SetViewValues != null)
                {
                    SetViewValues(lView.Data.Values);
                }
            }
            // The blank view becomes current too, so a later save has a view to write.
            _currentView = lView;
            OnChangedView();
        }

        /// <summary>
        /// Lancer l'evenement de changement de vue
        /// </summary>
        private void OnChangedView()
        {
            if (ChangedView != null) ChangedView(this, _currentView);
        }
    }
}
