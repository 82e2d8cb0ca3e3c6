using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

using Lanlavik.Data;
using Lanlavik.Progiciel.Windows.Diagnostics.BenderIdentifier.Entities;
using Lanlavik.Progiciel.Windows.Diagnostics.BenderIdentifier.UIAccess;
using Lanlavik.Progiciel.Windows.Diagnostics.BenderIdentifier.DataAccess;
#pragma warning disable 1634, 1691
using System;
using System.Collections.ObjectModel;
#pragma warning restore 1634, 1691

namespace Lanlavik.Progiciel.Windows.Diagnostics.BenderIdentifier
{
    /// <summary>
    /// Analyser propre à une technique d'accès.
    /// </summary>
    public class VisualTreeAnalyzer
    {
        /// <summary>
        /// Constructeur du VisualTreeAnalyzer.
        /// </summary>
        /// <param name="uIAccessor">Point d'accès à l'ui en fonction de la techno.</param>
        /// <param name="debugMode">True si mode debug.</param>
        public VisualTreeAnalyzer(IUIAccessor uIAccessor, bool debugMode = false)
        {
            _uIAccessor = uIAccessor;
            // The field is static, so the value passed by the most recently built analyzer applies
            // to every instance and to the static ApplicationVersion property.
            _debugMode = debugMode;
            _uIAccessor.OnControlTargeted += _uIAccessor_OnControlTargeted;
            _uIAccessor.OnSaveControl += _uIAccessor_OnSaveControl;
            _uIAccessor.OnGetOrphans += _uIAccessor_OnGetOrphans;
            _uIAccessor.OnRemapControl += _uIAccessor_OnRemapControl;
        }

        #region Ui events management

        /// <summary>
        /// Forcage d'un orphelin sur element parent.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event's arguments.</param>
        private void _uIAccessor_OnRemapControl(object sender, RemapEventArgs e)
        {
            var remapedControl = RemapControl(e.ControlInformation, e.SelectedOrphan);

            // A remap is saved with isRemap set to true, so the name-already-used check is
            // skipped.
            SaveMapping(remapedControl, true);
        }

        /// <summary>
        /// Récupération des orphelins pour la fenêtre cible.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event's arguments.</param>
        private void _uIAccessor_OnGetOrphans(object sender, GetOrphansEventArgs e)
        {
            e.OrphansCollection = SearchOrphans(e.RootItem);
        }

        /// <summary>
        /// Sauvegarde du mapping choisit.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event's arguments.</param>
        private void _uIAccessor_OnSaveControl(object sender, SaveControlEventArgs e)
        {
            if (e.ControlInformation == null)
            {
                return;
            }

            SaveMapping(e.ControlInformation);
        }

        /// <summary>
        /// Event du viseur handler.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event argument.</param>
        private void _uIAccessor_OnControlTargeted(object sender, ControlTargetedEventArgs e)
        {
            UIItem visualElement = GetMappableControlFrom(e.TargetedControl, GetBlackListedControls());

            // Nothing is redrawn while the cursor stays over the same mappable element, and
            // nothing happens when no mappable ancestor exists.
            if (visualElement == null || visualElement == e.PreviousTargetedControl)
            {
                return;
            }

            _uIAccessor.CleanControlVisual();

            _uIAccessor.SetSelectedControl(visualElement);
            var uIControlInformation = new UIControlInformation { ControlInformation = GetControl(visualElement, GetBlackListedControls()), VisualElement = visualElement };

            // For controls that can be mapped, the name is copied to the clipboard. Before the
            // control is named, its raw identification value is copied instead.
            if (uIControlInformation.ControlInformation.MapState != MapState.NotMappable)
            {
                _uIAccessor.DecorateMappableControl(uIControlInformation);
                _uIAccessor.ShowToolTip(SearchDuplicatesControl(uIControlInformation));
                if (uIControlInformation.ControlInformation.Name != null)
                {
                    _uIAccessor.SetToClipBoard(uIControlInformation.ControlInformation.Name);
                }
                else
                {
                    _uIAccessor.SetToClipBoard(uIControlInformation.VisualElement.IdentificationPropertyValue);
                }
            }
        }

        #endregion Ui events management

        #region Public methods

        /// <summary>
        /// Surbrillance sur le root.
        /// </summary>
        /// <param name="rootControl">Element central pour le traitement.</param>
        public void ShowAllMappableChildren(UIItem rootControl)
        {
            IEnumerable<UIControlInformation> mappableChildren = SearchForMappableChildren(rootControl, new Collection<UIControlInformation>());

            foreach (var item in mappableChildren)
            {
                _uIAccessor.DecorateMappableControl(item);
            }
        }

        /// <summary>
        /// Suppression des effets d'IHM.
        /// </summary>
        /// <param name="rootControl">Element central pour le traitement.</param>
        public void CleanAllMappableChildren(UIItem rootControl)
        {
            IEnumerable<UIControlInformation> mappableChildren = SearchForMappableChildren(rootControl, new Collection<UIControlInformation>());

            foreach (var item in mappableChildren)
            {
                _uIAccessor.CleanControlVisual(item.VisualElement);
            }
        }

        /// <summary>
        /// Activation du viseur.
        /// </summary>
        public void ActivateTargeter()
        {
            _uIAccessor.ActivateTargeter();
        }

        /// <summary>
        /// Arrêt du viseur.
        /// </summary>
        public void DeactivateTargeter()
        {
            _uIAccessor.DeactivateTargeter();
        }

        #endregion Public methods

        #region Private methods

        /// <summary>
        /// Recherche de composants pouvant etre mappé en filles de <paramref name="currentObject"/> enfants inclus.
        /// </summary>
        /// <param name="currentObject">Elément courant pour lequel on recherche l'ensemble des composants pouvant etre mappé.</param>
        /// <param name="controlsList">Liste contenant les composants mappable.</param>
        /// <returns>Liste des composants pouvant être mappés.</returns>
        internal IEnumerable<UIControlInformation> SearchForMappableChildren(UIItem currentObject, Collection<UIControlInformation> controlsList)
        {
            if (controlsList == null)
            {
                controlsList = new Collection<UIControlInformation>();
            }

            if (currentObject == null)
            {
                return controlsList;
            }

            if (currentObject != null && currentObject.IsUIElement)
            {
                ControlInformation currentControl = GetControl(currentObject, GetBlackListedControls());

                if (currentControl.MapState != MapState.NotMappable && currentControl.MapState != MapState.MapError)
                {
                    controlsList.Add(new UIControlInformation { ControlInformation = currentControl, VisualElement = currentObject });
                }
            }

            foreach (var item in _uIAccessor.GetChildren(_uIAccessor.MakeUIObject(currentObject.VisualObject)))
            {
                if (item.IsUIElement)
                {
                    // UI elements go through the item overload, which checks mappability before
                    // going on to the children. Other nodes are only walked through.
                    SearchForMappableChildren(_uIAccessor.MakeUIItem(item.VisualObject), controlsList);
                }
                else
                {
                    SearchForMappableChildren(item, controlsList);
                }
            }

            return controlsList;
        }

        /// <summary>
        /// Recherche de composants pouvant etre mappé en filles de <paramref name="currentObject"/> enfants inclus.
        /// </summary>
        /// <param name="currentObject">Elément courant pour lequel on recherche l'ensemble des composants pouvant etre mappé.</param>
        /// <param name="controlsList">Liste contenant les composants mappable.</param>
        /// <returns>Liste des composants pouvant être mappés.</returns>
        internal IEnumerable<UIControlInformation> SearchForMappableChildren(UIObject currentObject, Collection<UIControlInformation> controlsList)
        {
            foreach (var item in _uIAccessor.GetChildren(currentObject))
            {
                if (item.IsUIElement)
                {
                    SearchForMappableChildren(_uIAccessor.MakeUIItem(item.VisualObject), controlsList);
                }
                else
                {
                    SearchForMappableChildren(item, controlsList);
                }
            }

            return controlsList;
        }

        /// <summary>
        /// Nom de l'application.
        /// </summary>
        internal static string ApplicationName
        {
            get
            {
                return Application.Current.RadicalApplication.ToString();
            }
        }

        /// <summary>
        /// Version de l'application.
        /// </summary>
        internal static string ApplicationVersion
        {
            get
            {
                // In debug mode the version is fixed at "1.0", so no application object or
                // repository lookup is needed.
                if (_debugMode)
                {
                    return "1.0";
                }

                // Only major and minor make up the version key, so 3.2.7 and 3.2.9 share the
                // mapping for "3.2".
                string applicationVersion = string.Format(CultureInfo.CurrentCulture, "{0}.{1}", ((Lanlavik.Windows.ApplicationBase)Application.Current).ApplicationVersion.Major, ((Lanlavik.Windows.ApplicationBase)Application.Current).ApplicationVersion.Minor);

                // The repository can redirect a version to another stored mapping name. When it
                // returns a non-empty name, that name replaces the computed "major.minor" one.
                string otherVersionName = MappingRepositoryAccessor.GetApplicationVersionMappingName(ApplicationName, applicationVersion);

                if (!EnumerableHelper.IsEmpty(otherVersionName))
                {
                    applicationVersion = otherVersionName;
                }

                return applicationVersion;
            }
        }

        /// <summary>
        /// Récupération d'une liste de composants n'ayant pas été cartographié pour l'application.
        /// </summary>
        /// <param name="rootElement">Element graphique central.</param>
        /// <returns>Liste des composants orphelins.</returns>
        public OrphansCollection SearchOrphans(UIItem rootElement)
        {
            Collection<UIControlInformation> allMappedControls = new Collection<UIControlInformation>();
            UIItem currentForm;

            SearchForMappableChildren(rootElement, allMappedControls);
            currentForm = _uIAccessor.GetAscendingVisualForm(rootElement);
            if (currentForm == null)
            {
                return null;
            }

            // Orphans are stored controls of the current form whose identifiers match no mappable
            // control now under the root. There is no result when the form itself was never
            // stored.
            ControlInformation formCtrl = MappingRepositoryAccessor.GetUIForm(ApplicationName, ApplicationVersion, currentForm.IdentificationPropertyValue);
            if (formCtrl == null)
            {
                return null;
            }

            IEnumerable<ControlInformation> allUIControlsForForm = MappingRepositoryAccessor.GetAllControls(formCtrl.Id);

            OrphansCollection orphansCollection = new OrphansCollection();
            foreach (var control in allUIControlsForForm)
            {
                if (EnumerableHelper.IsEmpty(allMappedControls.Where((UIControlInformation vc) => { return control.HasSameIdentifiers(vc.ControlInformation); })))
                {
                    orphansCollection.Add(control);
                }
            }

            return orphansCollection;
        }

        /// <summary>
        /// Obtient la liste des controles blacklistés.
        /// </summary>
        /// <returns></returns>
        private IEnumerable<string> GetBlackListedControls()
        {
            // The list is built once and cached. An empty or missing setting returns null without
            // caching, so the configuration is read again on every call until a non-empty value
            // appears. Callers treat null as "nothing blacklisted".
            if (_blackListedControls == null)
            {
                string blackListedControlsSetting = null;
                System.Configuration.Configuration configuration = ConfigurationManager.OpenExeConfiguration(Assembly.GetExecutingAssembly().Location);
                if (configuration != null && configuration.HasFile)
                {
                    // When the executable's own config file exists, its "BlackListedControls" key
                    // is used. The default parameters are read only when there is no such file.
                    var blackListedControlsElement = configuration.AppSettings.Settings["BlackListedControls"];
                    blackListedControlsSetting = blackListedControlsElement == null ? null : blackListedControlsElement.Value;
                }
                else
                {
                    blackListedControlsSetting = BenderIdentifierParameters.Default.VisualTreeAnalyzer.BlackListedControls;
                }

                if (string.IsNullOrEmpty(blackListedControlsSetting))
                {
                    return null;
                }

                _blackListedControls = new List<string>();
                foreach (var regEx in blackListedControlsSetting.Split(';'))
                {
                    // Each setting entry is a wildcard, turned into a regex by making "*" mean any
                    // run of characters. Other regex characters in an entry keep their regex
                    // meaning.
                    _blackListedControls.Add(regEx.Replace("*", ".*"));
                }
            }

            return _blackListedControls;
        }

        /// <summary>
        /// Récupération du parent où identificateur unique de l'objet dupliqué.
        /// </summary>
        /// <param name="duplicatedControl">Composant dupliqué.</param>
        /// <returns>Parent maitre du composant.</returns>
        private UIControlInformation GetUniqueParent(UIControlInformation duplicatedControl)
        {
            UIItem parentElement = GetMappableParentFrom(duplicatedControl.VisualElement, GetBlackListedControls());

            // The walk climbs one mappable ancestor at a time. It stops at the first ancestor
            // under which the reference identifiers match at most one control, since that ancestor
            // alone tells the copies apart.
            var duplicatesList = SearchForControlDuplicates(parentElement, duplicatedControl);

            // If the search climbs past the top mappable ancestor, parentElement becomes null and
            // the method returns null, meaning no distinguishing parent exists.
            while (parentElement != null && duplicatesList.Count() > 1)
            {
                parentElement = GetMappableParentFrom(parentElement, GetBlackListedControls());
                if (parentElement != null)
                {
                    duplicatesList = SearchForControlDuplicates(parentElement, duplicatedControl);
                }
            }

            if (parentElement == null)
            {
                return null;
            }

            // Returns the parent's stored information if it is already mapped. Otherwise it
            // returns a new unsaved description, which SetParent then stores.
            var controlInformation = new UIControlInformation { ControlInformation = GetControlInformationFromUIElement(parentElement), VisualElement = parentElement };

            return controlInformation;
        }

        /// <summary>
        /// Gestion des duplicats.
        /// </summary>
        /// <param name="currentControl">Composant courant.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "Lanlavik.Progiciel.Windows.Diagnostics.BenderIdentifier.UIAccess.IUIAccessor.ShowConfirmation(System.String)")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "Lanlavik.Progiciel.Windows.Diagnostics.BenderIdentifier.UIAccess.IUIAccessor.ShowMessage(System.String)")]
        internal DuplicatesManagementResult ManageDuplicates(UIControlInformation currentControl)
        {
            UIItem uiControl = _uIAccessor.GetAscendingVisualForm(currentControl.VisualElement);
            if (uiControl == null)
            {
                return DuplicatesManagementResult.NoDuplicates;
            }

            // The search runs over the whole enclosing form, so the list always includes the
            // control itself when it is visible and mappable.
            var duplicatesList = SearchForControlDuplicates(uiControl, currentControl);

            //if only one duplicate, it is just current element of ui tree, nothing to do
            if (duplicatesList.Count() == 1)
            {
                return DuplicatesManagementResult.NoDuplicates;
            }

            // An empty list, when the control itself is not found under the form, skips every
            // branch and still yields Resolved.
            if (duplicatesList.Count() > 1)
            {
                // Resolution changes stored parents, so it runs only after the user confirms.
                // Declining leaves the repository untouched and aborts the save.
                if (!_uIAccessor.ShowConfirmation("Un ou plusieurs composants ayant les mêmes identifiants techniques ont été détectés dans cette saisie. Cela peut induire des erreurs aussi bien dans l'utilisation de cet outil, que dans le fonctionnement de l'automate à l'exécution du test. Résoudre maintenant?"))
                {
                    return DuplicatesManagementResult.Unresolved;
                }
                UIControlInformation parentControl = GetUniqueParent(currentControl);
                if (parentControl == null)
                {
                    // With no distinguishing parent, every copy is outlined using the accessor's
                    // alternate decoration, so the user can see which controls share the
                    // identifiers.
                    foreach (var duplicatedControl in duplicatesList)
                    {
                        _uIAccessor.DecorateMappableControl(duplicatedControl, true);
                    }

                    _uIAccessor.ShowMessage("D'autres composants ayant les mêmes identifiants ont été détectés dans cette saisie. L'outil n'a pas été capable de trouver un parent différenciant. Il faut contacter le dev pour modifier l'UID d'un des composants encadrés en bleu");
                    return DuplicatesManagementResult.Unresolved;
                }

                // The current control is attached to its distinguishing parent and added as a new
                // record. The new id is what excludes it from the loop below.
                currentControl.ControlInformation = SetParent(currentControl.ControlInformation, parentControl.ControlInformation);
                currentControl.ControlInformation.Id = MappingRepositoryAccessor.AddControl(currentControl.ControlInformation);
            
                foreach (var duplicatedControl in duplicatesList)
                {
                    // Only the other copies already stored with IsMapped are re-parented. Copies
                    // that were never saved need no repository update.
                    if (duplicatedControl.ControlInformation.Id != currentControl.ControlInformation.Id
                        && duplicatedControl.ControlInformation.MapState == MapState.IsMapped)
                    {
                        parentControl = GetUniqueParent(duplicatedControl);
                        if (parentControl == null)
                        {
                            // A copy that cannot be re-parented is reported and skipped, and the
                            // result is still Resolved.
                            _uIAccessor.ShowMessage("Le recâblage du composant " + duplicatedControl.ControlInformation.Name + " a échoué. Contactez l'équipe dev/tests");
                        }
                        else
                        {
                            duplicatedControl.ControlInformation = SetParent(duplicatedControl.ControlInformation, parentControl.ControlInformation);
                            MappingRepositoryAccessor.UpdateControl(duplicatedControl.ControlInformation);
                        }
                    }
                }
            }

            return DuplicatesManagementResult.Resolved;
        }

        /// <summary>
        /// Recherche d'enfant correspondant à un parent et la lui assigner.
        /// </summary>
        /// <param name="control">Element qui devient enfant.</param>
        /// <param name="parentControl">Futur parent.</param>
        /// <returns>Control information passé en paramètre.</returns>
        /// <remarks>
        /// On récupère l'ID du parent ajouté dans la base de données pour le sauvegarder dans la base de données.
        /// </remarks>
        private static ControlInformation SetParent(ControlInformation control, ControlInformation parentControl)
        {
            int parentControlID = -1;
            // Only a parent not yet stored (CanBeMapped) is added here, named after its first
            // identifying property value. A parent that already exists keeps its id.
            if (parentControl.MapState == MapState.CanBeMapped)
            {
                // Properties must hold at least one entry, otherwise First throws.
                parentControl.Name = parentControl.GetPropertyValue(parentControl.Properties.Keys.First());
                parentControlID = MappingRepositoryAccessor.AddControl(parentControl);
                parentControl.Id = parentControlID;
            }

            control.ParentControl = parentControl;

            return control;
        }

        /// <summary>
        /// Recherche de duplicats dont les uid techniques correspondent à <paramref name="referenceControlInformation"/>.
        /// </summary>
        /// <param name="searchRoot">Element graphique racine pour la recherche.</param>
        /// <param name="referenceControlInformation">Control info de référence pour la comparaison.</param>
        /// <returns>Liste de tous les controles qui ont les mêmes uids.</returns>
        private IEnumerable<UIControlInformation> SearchForControlDuplicates(UIItem searchRoot, UIControlInformation referenceControlInformation)
        {
            var controlsList = SearchForMappableChildren(searchRoot, new Collection<UIControlInformation>());

            return controlsList.Where((UIControlInformation control) =>
            {
                return referenceControlInformation.ControlInformation.HasSameIdentifiers(control.ControlInformation);
            });
        }

        /// <summary>
        /// Recherche de duplicats par rapport aux autres fenêtres déjà mappées.
        /// </summary>
        /// <param name="referenceControlInformation">Control info de référence pour la comparaison.</param>
        /// <returns>Liste de controles dont la propriété visualElement a été rempli lors du premier mapping de ce controle.</returns>
        private static Collection<UIControlInformation> SearchDuplicatesControl(UIControlInformation referenceControlInformation)
        {
            var control = referenceControlInformation.ControlInformation;
            Collection<UIControlInformation> duplicatesList = new Collection<UIControlInformation>();
            // A form-level identifier is passed only when the control belongs to a form. A null
            // value lets the repository look up the hierarchy without form context.
            var formControlPropertiesValue = control.FormControl == null ? null : control.FormControl.PropertiesValue;
            var controlHierarchyList = MappingRepositoryAccessor.GetControlsHierarchy(control.Application, control.ApplicationVersion, formControlPropertiesValue, control.PropertiesName, control.PropertiesValue);

            if (controlHierarchyList != null)
            {
                foreach (ControlInformation item in controlHierarchyList)
                {
                    // Every stored match is paired with the targeted visual element, because the
                    // other copies have no on-screen element here.
                    duplicatesList.Add(new UIControlInformation { ControlInformation = item, VisualElement = referenceControlInformation.VisualElement });
                }
            }
            else
            {
                // When the repository has no hierarchy, the tooltip shows just the targeted
                // control.
                duplicatesList.Add(referenceControlInformation);
            }

            return duplicatesList;
        }

        /// <summary>
        /// Récupération de l'élement mappable au plus proche du curseur.
        /// </summary>
        /// <param name="control">Element visé par le curseur.</param>
        /// <param name="blackListedControls">Liste des controles blacklisté.</param>
        /// <returns>Element graphique mappable au plus proche du curseur.</returns>
        private UIItem GetMappableControlFrom(UIItem control, IEnumerable<string> blackListedControls)
        {
            if (control == null || control.VisualObject == null)
            {
                return null;
            }

            if (blackListedControls == null)
            {
                blackListedControls = new List<string>();
            }

            var fromControl = GetControl(control, blackListedControls);

            // MapError and NotMappable both make the search climb to the visual parent. It ends on
            // the first mappable ancestor or returns null at the root.
            if (fromControl.MapState != MapState.MapError && fromControl.MapState != MapState.NotMappable)
            {
                return control;
            }
            else
            {
                UIItem newControl = _uIAccessor.GetUIParent(control);
                return GetMappableControlFrom(newControl, blackListedControls);
            }
        }

        /// <summary>
        /// Récupération du premier élément parent mappable à partir de <paramref name="control"/>.
        /// </summary>
        /// <param name="control">Element dont on recherche un parent.</param>
        /// <param name="blackListedControls">Liste des controles blacklistés.</param>
        /// <returns>Element mappable le plus proche dans l'arborescence des parents.</returns>
        internal UIItem GetMappableParentFrom(UIItem control, IEnumerable<string> blackListedControls)
        {
            if (control == null)
            {
                return null;
            }

            var parent = _uIAccessor.GetUIParent(control);

            if (parent == null)
            {
                return null;
            }

            UIItem mappableControl = null;
            mappableControl = GetMappableControlFrom(parent, blackListedControls);

            return mappableControl;
        }

        /// <summary>
        /// Récupération de tous les éléments parents mappable à partir de <paramref name="control"/>.
        /// </summary>
        /// <param name="control">Element dont on recherche les parents.</param>
        /// <param name="blackListedControls">Liste des controles blacklistés.</param>
        /// <returns>Liste des parents mappable.</returns>
        private IEnumerable<UIItem> GetAllMappableParentsFrom(UIItem control, IEnumerable<string> blackListedControls)
        {
            List<UIItem> uiControls = new List<UIItem>();
            if (control == null)
            {
                return null;
            }

            UIItem parent = _uIAccessor.GetUIParent(control);
            while (parent != null)
            {
                parent = GetMappableControlFrom(parent, blackListedControls);
                if (parent != null)
                {
                    uiControls.Add(parent);
                    parent = _uIAccessor.GetUIParent(parent);
                }
            }

            return uiControls;
        }

        /// <summary>
        /// Récupération des attributs de l'élément graphique.
        /// </summary>
        /// <param name="control">Element graphique.</param>
        /// <param name="blackListedControls">Liste des controles blacklistés.</param>
        /// <returns>Information sur l'élément graphique.</returns>
        private ControlInformation GetControl(UIItem control, IEnumerable<string> blackListedControls)
        {
            ControlInformation controlInformation = new ControlInformation();

            // Hidden elements and elements that are not UI elements are marked MapError, which
            // lets callers skip them and keep climbing.
            if (!control.IsUIElement || !control.IsVisible)
            {
                controlInformation.MapState = MapState.MapError;
                return controlInformation;
            }

            if (blackListedControls == null)
            {
                blackListedControls = new List<string>();
            }

            foreach (var regEx in blackListedControls)
            {
                var match = Regex.Match(control.VisualObject.GetType().Name, regEx);
                // A regex match alone also succeeds on a substring of the type name, so the match
                // length must equal the whole name. With this check a pattern acts as a full-name
                // match: "Text.*" excludes "TextBlock" but not "MyTextBlock".
                if (match.Success && match.Length == control.VisualObject.GetType().Name.Length)
                {
                    controlInformation.MapState = MapState.NotMappable;
                    return controlInformation;
                }
            }

            // An element with no search-property value is still kept when it is a UI control,
            // because such controls are identified by their own identification property later on.
            string value = control.VisualObject.GetValue(_uIAccessor.SearchProperty.SearchPropertyValue) as string;
            if (string.IsNullOrEmpty(value))
            {
                //Si le controle n'est pas mappable car visible et pas de valeur, alors on remonte directement
                //Si le controle n'est pas mappable car visible mais control type connu, alors on foire.
                if (!control.IsUIControl)
                {
                    controlInformation.MapState = MapState.MapError;
                    return controlInformation;
                }
            }

            // Composite controls are reported as NotMappable, so targeting moves past them to a
            // parent.
            if (_uIAccessor.IsCompositeControl(control, _uIAccessor.SearchProperty))
            {
                controlInformation.MapState = MapState.NotMappable;
                return controlInformation;
            }

            controlInformation = GetControlInformationFromUIElement(control);

            return controlInformation;
        }

        /// <summary>
        /// Récupération des informations d'un élément UI.
        /// </summary>
        /// <param name="control">Element graphique.</param>
        /// <returns>Information de l'élément graphique.</returns>
        private ControlInformation GetControlInformationFromUIElement(UIItem control)
        {
            if (control == null || control.VisualObject == null)
            {
                return null;
            }

            UIItem raiseInVisual = null;
            string propertyName;
            string propertyValue;
            string uidFormValue = null;
            ControlInformation controlInformation = null;

            // A form is looked up directly by its identifier. Other controls are looked up within
            // the enclosing form's hierarchy.
            if (control.IsForm)
            {
                propertyName = control.IdentificationPropertyName;
                propertyValue = control.IdentificationPropertyValue;
                controlInformation = MappingRepositoryAccessor.GetUIForm(ApplicationName, ApplicationVersion, propertyValue);
            }
            else
            {
                raiseInVisual = _uIAccessor.GetAscendingVisualForm(control);
                if (raiseInVisual != null)
                {
                    uidFormValue = raiseInVisual.IdentificationPropertyValue;
                }

                if (control.IsUIControl)
                {
                    propertyName = control.IdentificationPropertyName;
                    propertyValue = control.IdentificationPropertyValue;
                }
                else
                {
                    propertyName = _uIAccessor.SearchProperty.Name;
                    propertyValue = _uIAccessor.SearchProperty.GetPropertyValue(control.VisualObject);
                }

                var controlsList = MappingRepositoryAccessor.GetControlsHierarchy(ApplicationName, ApplicationVersion, uidFormValue, propertyName, propertyValue);
                if (controlsList != null)
                {
                    // Several stored records with these identifiers mean copies were told apart by
                    // parent, so the matching parent must be found.
                    if (controlsList.Count() > 1)
                    {
                        controlInformation = FindTheGoodDuplicate(control, controlsList);
                    }
                    else
                    {
                        controlInformation = controlsList.FirstOrDefault();
                        if (controlInformation != null)
                        {
                            // A single record whose parent is not the form was attached to a
                            // distinguishing parent. It is accepted only if this element really
                            // sits under that parent, otherwise the result can be null and the
                            // element is treated as new.
                            if (controlInformation.FormId != -1 && controlInformation.ParentId != controlInformation.FormId)
                            {
                                controlInformation = FindTheGoodDuplicate(control, controlsList);
                            }
                        }
                    }
                }
            }

            // Nothing stored matches, so a CanBeMapped description is built. Its parent and form
            // descriptions are built recursively the same way, without being saved.
            if (controlInformation == null)
            {
                UIItem uiControl = null;
                if (!control.IsUIControl)
                {
                    // Elements that are not UI controls take the nearest enclosing UI control as
                    // their parent. A UI control is its own parent reference here.
                    uiControl = _uIAccessor.GetAscendingVisualUIControl(control);
                }
                else
                {
                    uiControl = control;
                }

                string typeName = control.TypeName;

                controlInformation = new ControlInformation
                {
                    Application = ApplicationName,
                    ApplicationVersion = ApplicationVersion,
                    Kind = ControlKind.WPF,
                    MapState = MapState.CanBeMapped,
                    TypeName = typeName,
                    ParentControl = GetControlInformationFromUIElement(_uIAccessor.MakeUIItem(uiControl)),
                    FormControl = GetControlInformationFromUIElement(raiseInVisual),
                };
                controlInformation.AddProperty(propertyName, propertyValue);
                return controlInformation;
            }

            return controlInformation;
        }

        /// <summary>
        /// Récupération du conteneur correspondant.
        /// </summary>
        /// <param name="control">Element graphique.</param>
        /// <param name="controlsList">Liste des conteneurs.</param>
        /// <returns>Controleur correpsondant à <paramref name="control"/>.</returns>
        private ControlInformation FindTheGoodDuplicate(UIItem control, IEnumerable<ControlInformation> controlsList)
        {
            IEnumerable<UIItem> parents = GetAllMappableParentsFrom(control, GetBlackListedControls());

            // Ancestors are tried nearest first, so the closest stored parent wins when several
            // records could match.
            foreach (var parent in parents)
            {
                foreach (var maybe in controlsList)
                {
                    if (maybe.ParentControl != null && maybe.ParentControl.ArePropertiesEqual(parent))
                    {
                        return maybe;
                    }
                }
            }

            // If no ancestor matches, the record attached directly to the form is the default
            // copy. Null means no record fits this element.
            foreach (var maybe in controlsList)
            {
                if (maybe.ParentId == maybe.FormId)
                {
                    return maybe;
                }
            }

            return null;
        }

        /// <summary>
        /// Forcage d'un composant orphelin sur le composant parent souhaité.
        /// </summary>
        /// <param name="targetedControl">Element cible.</param>
        /// <param name="dbControl">Element d'information du composant.</param>
        /// <returns>Element graphique en information cartographié.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        internal UIControlInformation RemapControl(UIControlInformation targetedControl, ControlInformation dbControl)
        {
            if (targetedControl == null || dbControl == null)
            {
                return null;
            }

            // Only id, name and description come from the chosen stored control. The targeted
            // control keeps its current identifiers, and saving with the same id updates the
            // stored record in place.
            targetedControl.ControlInformation.Id = dbControl.Id;
            targetedControl.ControlInformation.Name = dbControl.Name;
            targetedControl.ControlInformation.Description = dbControl.Description;

            return targetedControl;
        }

        /// <summary>
        /// Sauvegarde en base du mapping en cours.
        /// </summary>
        /// <param name="visualControlInformation">Element graphique.</param>
        /// <param name="isRemap">Indique si les modifications en cours ont pour source une demande de recablage onéreux ou pas.</param>
        /// <remarks>
        /// Ce traitement utilise le retour des méthodes d'ajout de controle dans la base de données (si tout se passe bien, 
        /// on récupère l'id du control qu'on rajoute) afin de remplir les différents attributs.
        /// </remarks>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId = "System.String.Format(System.String,System.Object)")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "Lanlavik.Progiciel.Windows.Diagnostics.BenderIdentifier.UIAccess.IUIAccessor.ShowMessage(System.String)")]
        internal void SaveMapping(UIControlInformation visualControlInformation, bool isRemap = false)
        {
            if (visualControlInformation == null)
            {
                return;
            }

            // The name is cleaned before any save, and this method needs a non-null name.
            visualControlInformation.ControlInformation.Name = ReplaceBadCharacters(visualControlInformation.ControlInformation.Name);

            // si la fenetre n'est pas déclarée comme parente, on la créée ou la récupère
            if (visualControlInformation.ControlInformation.FormId < 1 && visualControlInformation.ControlInformation.FormControl != null)
            {
                visualControlInformation.ControlInformation.FormControl.Name = visualControlInformation.ControlInformation.FormControl.GetPropertyValue(visualControlInformation.ControlInformation.FormControl.Properties.Keys.First());
                int? id = MappingRepositoryAccessor.AddControl(visualControlInformation.ControlInformation.FormControl);
                if (id.HasValue)
                {
                    visualControlInformation.ControlInformation.FormControl.Id = id.Value;
                    visualControlInformation.ControlInformation.FormControl.FormControl = visualControlInformation.ControlInformation.FormControl;
                    visualControlInformation.ControlInformation.FormControl.ParentControl = null;
                    MappingRepositoryAccessor.UpdateControl(visualControlInformation.ControlInformation.FormControl);
                }
            }

            // si le controle n'a pas de parent on défini la fenetre actuelle comme parent
            if (visualControlInformation.ControlInformation.ParentId < 1 && visualControlInformation.ControlInformation.ParentControl != null)
            {
                visualControlInformation.ControlInformation.ParentControl.Name = visualControlInformation.ControlInformation.ParentControl.GetPropertyValue(visualControlInformation.ControlInformation.ParentControl.Properties.Keys.First());
                int? id = MappingRepositoryAccessor.AddControl(visualControlInformation.ControlInformation.ParentControl);
                if (id.HasValue)
                {
                    visualControlInformation.ControlInformation.ParentControl.Id = id.Value;
                    visualControlInformation.ControlInformation.ParentControl.FormControl = visualControlInformation.ControlInformation.FormControl;
                    visualControlInformation.ControlInformation.ParentControl.ParentControl = visualControlInformation.ControlInformation.FormControl;
                    MappingRepositoryAccessor.UpdateControl(visualControlInformation.ControlInformation.ParentControl);
                }
            }

            // Duplicate handling runs after the form and parent exist in the repository, because
            // resolving duplicates adds and re-parents records that refer to them.
            DuplicatesManagementResult resolution = ManageDuplicates(visualControlInformation);

            if (resolution == DuplicatesManagementResult.Unresolved)
            {
                _uIAccessor.ShowMessage("Interruption du processus de câblage");
                return;
            }

            // After a Resolved result the control has already been added while resolving
            // duplicates, so only the NoDuplicates path adds or updates it here.
            if (resolution == DuplicatesManagementResult.NoDuplicates)
            {
                // A remap deliberately reuses an existing name, so the name-conflict check applies
                // only to a normal save.
                if (!isRemap && MappingRepositoryAccessor.ControlNameExists(visualControlInformation.ControlInformation))
                {
                    _uIAccessor.ShowMessage(string.Format("Le nom du composant {0} est déjà utilisé.\nVeuillez en saisir un nouveau ou utiliser le recâblage", visualControlInformation.ControlInformation.Name));
                }
                else if (visualControlInformation.ControlInformation.Id > 0)
                {
                    // mise à jour du control
                    MappingRepositoryAccessor.UpdateControl(visualControlInformation.ControlInformation);
                }
                else
                {
                    // ajout du control
                    visualControlInformation.ControlInformation.Id = MappingRepositoryAccessor.AddControl(visualControlInformation.ControlInformation);
                    // A positive id means the add succeeded. Only then is the control marked as
                    // mapped.
                    if (visualControlInformation.ControlInformation.Id > 0)
                    {
                        visualControlInformation.ControlInformation.MapState = MapState.IsMapped;
                    }
                }
            }
        }

        /// <summary>
        /// Remplace les accents, espaces et autres caractères spéciaux.
        /// </summary>
        /// <param name="value">La chaine.</param>
        /// <returns>La chaine nettoyée.</returns>
        private static string ReplaceBadCharacters(string value)
        {
            // Both strings are read by position: the character at index i in the first becomes the
            // character at index i in the second. Any edit must keep them the same length and
            // aligned, or Substring on the second string goes out of range or maps to the wrong
            // character.
            string badChars = "ÀÁÂÃÄÅàáâãäåÒÓÔÕÖØòóôõöøÈÉÊËèéêëÌÍÎÏìíîïÙÚÛÜùúûüÿÑñÇç ?!,;'&--:/%.*$()[]<>+=\\";
            string goodChars = "AAAAAAaaaaaaOOOOOOooooooEEEEeeeeIIIIiiiiUUUUuuuuyNnCc________________________";
            int i;

            for (i = 0; i < badChars.Length; i++)
            {
                // Replacements run in order and work on the already-changed string. A character
                // produced by an earlier replacement is only replaced again if it also appears
                // later in the first string.
                bool contains = value.Contains(badChars.Substring(i, 1));
                if (contains)
                {
                    value = value.Replace(badChars.Substring(i, 1), goodChars.Substring(i, 1));
                }
            }

            return value;
        }
        #endregion Private methods

        #region Enum

        /// <summary>
        /// Résultat de la résolution des doublons.
        /// </summary>
        internal enum DuplicatesManagementResult
        {
            /// <summary>
            /// Aucun doublon.
            /// </summary>
            NoDuplicates,

            /// <summary>
            /// Doublons non résolus.
            /// </summary>
            Unresolved,

            /// <summary>
            /// Doublons résolus.
            /// </summary>
            Resolved
        }

        #endregion Enum

        #region Member fields

        /// <summary>
        /// Point d'accès à l'interface graphique.
        /// </summary>
        private IUIAccessor _uIAccessor;

        /// <summary>
        /// Mode debug ou non.
        /// </summary>
        /// <remarks>Le mode debug est défini lors de l'appel du constructeur, mais il reste actif pendant tout l'analyse du programme quoiqu'il arrive.</remarks>
        private static bool _debugMode;

        /// <summary>
        /// Liste des controles blacklistés.
        /// </summary>
        private List<string> _blackListedControls;

        #endregion Member fields
    }
}
