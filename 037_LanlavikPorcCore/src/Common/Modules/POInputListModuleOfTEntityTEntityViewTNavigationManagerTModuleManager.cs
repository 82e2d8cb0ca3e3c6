using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Common.Controls;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Rights;

namespace Lanlavik.Porc.Core.Common.Modules
{
    /// <summary>
    /// Ajout des options pour le module
    /// </summary>
    public class POModuleOptions : UIModuleBaseOptions
    {
        /// <summary>
        /// Active la navigation
        /// </summary>
        public static readonly UIModuleOption EnableNavigation = new UIModuleOption("EnableNavigation", true);
        /// <summary>
        /// Ajout interdit
        /// </summary>
        public static readonly UIModuleOption CannotAdd = new UIModuleOption("CannotAdd", true);

        /// <summary>
        /// Ajout unique
        /// </summary>
        public static readonly UIModuleOption SingleAddMode = new UIModuleOption("SingleAddMode", true);

        /// <summary>
        /// Chargement automatique quand le filter est présent
        /// </summary>
        public static readonly UIModuleOption LoadWithFilter = new UIModuleOption("LoadWithFilter", false);
    }

    /// <summary>
    /// Module de saisie avec possibilité ou non de changer les filtres de rechercher
    /// </summary>
    /// <typeparam name="TEntity">Le type de l'entité source</typeparam>
    /// <typeparam name="TEntityView">Le type de l'entité à transformer pour l'affichage</typeparam>
    /// <typeparam name="TModuleManager">Le type du filter module manager</typeparam>
    /// <typeparam name="TNavigationManager">Le type du navigation manager associé</typeparam>
    [SuppressMessage("Microsoft.Design", "CA1005:AvoidExcessiveParametersOnGenericTypes", Justification = "Ancêtre module")]
    public class POInputListModule<TEntity, TEntityView, TNavigationManager, TModuleManager> : POListModule<TEntity, TEntityView, TModuleManager>
        where TEntity : class
        where TEntityView : ViewBase<TEntity>
        where TNavigationManager : NavigationManager, new()
        where TModuleManager : UIListModuleManager, new()
    {
        #region ProductionUnitChangedProperty

        /// <summary>
        /// Définition de la propriété ProductionUnitChanged  (passe à true à chaque changement de contexte de navigation)
        /// </summary>
        public static readonly ViewValueProperty<POInputListModule<TEntity, TEntityView, TNavigationManager, TModuleManager>, bool>
            ProductionUnitChangedProperty = new ViewValueProperty<POInputListModule<TEntity, TEntityView, TNavigationManager, TModuleManager>, bool>("ProductionUnitChanged");

        /// <summary>
        /// Passe à true à chaque changement de contexte de navigation
        /// </summary>
        public bool ProductionUnitChanged
        {
            get { return GetValue<bool>(ProductionUnitChangedProperty); }
            set { SetValue(ProductionUnitChangedProperty, value); }
        }

        #endregion ProductionUnitChangedProperty

        #region NavigationManagerProperty

        private TNavigationManager _navigationManager;

        /// <summary>
        /// Gestionnaire de navigation
        /// </summary>
        public TNavigationManager NavigationManager
        {
            get { return _navigationManager; }
            private set 
            { 
                _navigationManager = value; 
            }
        }

        /// <summary>
        /// The order matters here. The global context is updated before OnNavigationContextChanged
        /// and the reload, so both see the new production unit.
        /// </summary>
        private void NavigationManager_ChangeExecute(object sender, NavigationExecuteEventArgs e)
        {
            CurrentNavigationContext.ProductionUnitId = e.ProductionUnit;

            // On met à jour le navigation contexte global pour qu'il soit appliqué sur le header porc
            InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).UpdateGlobalNavigationContext(CurrentNavigationContext);

            OnNavigationContextChanged();

            // On met à jour la provenance de donnée du FilterModule
            Manager.LoadExecutedDefault(this);

            // On met à jour le flag
            ProductionUnitChanged = !ProductionUnitChanged;
        }

        /// <summary>
        /// Code à effectuer lors d'un changement de contexte
        /// </summary>
        protected virtual void OnNavigationContextChanged()
        {
        }

        /// <summary>
        /// Navigation is allowed only when SaveExecutedDefault returns true, which leaves the
        /// current data unchanged before the unit switches.
        /// </summary>
        private void NavigationManager_CanChangeExecute(object sender, NavigationCanExecuteEventArgs e)
        {
            // On autorise le changement de contexte si les données courantes n'ont pas été touchées
            e.CanExecute = Manager.SaveExecutedDefault(this);
        }

        #endregion NavigationManagerProperty

        #region FilterBlockSourceProperty

        /// <summary>
        /// Retourne le contexte de navigation courant
        /// </summary>
        public NavigationContext CurrentNavigationContext
        {
            get
            {
                return InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;
            }
        }

        #endregion FilterBlockSourceProperty

        #region Constructor

        /// <summary>
        /// Nouvelle instance d'un module de saisie
        /// </summary>
        public POInputListModule() : this(new UIModuleOption[] { UIModuleBaseOptions.ValidationScopeStable })
        { }

        /// <summary>
        /// Nouvelle instance d'un module de saisie
        /// </summary>
        /// <param name="moduleOptions">Options du module</param>
        public POInputListModule(params UIModuleOption[] moduleOptions)
            : base(AddDefaultOptions(moduleOptions))
        {
            // On initialise les options du module
            ViewManager.AllowSave = !IsSingleAddMode;
        }

        /// <summary>
        /// Ensures ValidationScopeStable is always present exactly once, even when callers pass
        /// their own options. The caller's array is copied, not modified.
        /// </summary>
        private static UIModuleOption[] AddDefaultOptions(UIModuleOption[] moduleOptions)
        {
            var options = new List<UIModuleOption>(moduleOptions);
            if (!options.Contains(UIModuleBaseOptions.ValidationScopeStable))
            {
                options.Add(UIModuleBaseOptions.ValidationScopeStable);
            }

            return options.ToArray();
        }

        /// <summary>
        /// The list events are static, so the handlers are attached once for the type, and each
        /// event goes to the module holding the list.
        /// </summary>
        static POInputListModule()
        {
            // Initialisation du message lors de la demande de suppression
            CurrentItemsProperty.DeleteRequestMessage += OnCurrentItemsProperty_DeleteRequestMessage;
            CurrentItemsProperty.CurrentItemChange += OnCurrentItemsProperty_CurrentItemChange;
        }

        #endregion Constructor

        #region OnInitialized

        /// <summary>
        /// Initialisation du module
        /// </summary>
        public override void OnInitialized()
        {
            base.OnInitialized();

            // Si présence de la navigation
            if (Options.Contains(POModuleOptions.EnableNavigation))
            {
                NavigationManager = new TNavigationManager();

                // Initialisation de l'unité de production du module avec le contexte courant
                NavigationManager.ProductionUnitId = CurrentNavigationContext.ProductionUnitId;

                // Initialisation des droits de la navigation
                NavigationManager.NavigationRightType = CurrentNavigationContext.HasManyBreedingProductionUnit && !Options.Contains(POModuleOptions.SingleAddMode) ? RightType.Management : RightType.ReadOnly;

                // On ajoute le test pour savoir s'il peut sortir
                NavigationManager.CanChangeExecute += NavigationManager_CanChangeExecute;

                // Click sur un changement de contexte de navigation
                NavigationManager.ChangeExecute += NavigationManager_ChangeExecute;
            }

            // Mode de sauvegarde
            if (Options.Contains(UIListModuleOptions.ItemSaveMode))
            {
                Manager.SaveExecuted += Manager_SaveExecutedItemMode;
            }
            else
            {
                Manager.SaveExecuted += Manager_SaveExecutedListMode;
                Manager.AfterSaveExecuted += Manager_AfterSaveExecuted;
            }

            // Mode d'ajout
            if (IsSingleAddMode)
            {
                // Ajout par défaut d'un élement
                if (!Options.Contains(POModuleOptions.CannotAdd))
                {
                    CurrentItems.AddDispatched();
                }

                // Gère le changement d'élément courant
                _handlesCurrentItemChange = true;
            }
            else
            {
                // chargement par défaut
                Manager.LoadExecutedDefault(this);
            }
        }

        /// <summary>
        /// Vrai une fois que le module gère le changement d'élément courant (mode d'ajout unique, après l'initialisation)
        /// </summary>
        private bool _handlesCurrentItemChange;

        private static void OnCurrentItemsProperty_CurrentItemChange(object sender, CurrentItemChangeEventArgs<TEntityView> e)
        {
            var module = e.ListView.Module as POInputListModule<TEntity, TEntityView, TNavigationManager, TModuleManager>;
            if (module != null && module._handlesCurrentItemChange)
            {
                module.CurrentItemsProperty_CurrentItemChange(sender, e);
            }
        }

        /// <summary>
        /// Changement d'élement du dataview
        /// </summary>
        /// <param name="sender">Objet ayant déclenché l'événement</param>
        /// <param name="e">Objet encapuslant les param. de l'événement</param>
        private void CurrentItemsProperty_CurrentItemChange(object sender, CurrentItemChangeEventArgs<TEntityView> e)
        {
            // S'il n'y a plus d'élément courant
            if (IsSingleAddMode && e.NewCurrentItem == null)
            {
                CurrentItems.AddDispatched();
            }
        }

        /// <summary>
        /// Retourne vrai si le mode d'ajout unique est configuré
        /// </summary>
        public bool IsSingleAddMode
        {
            get { return Options.Contains(POModuleOptions.SingleAddMode); }
        }

        /// <summary>
        /// Type des droits sur la saisie
        /// </summary>
        [DependOn("CurrentItems.CurrentPosition")]
        public RightType InputRightType
        {
            get
            {
                // Input is read-only whenever there is no current item. It is recomputed when
                // CurrentPosition changes, according to DependOn.
                return RightTypeHelper.ReadOnlyToRightType(this.CurrentItems == null || this.CurrentItems.CurrentItem == null);
            }
        }

        #endregion OnInitialized

        #region ManagerMethods

        /// <summary>
        /// Exécution au moment de load
        /// </summary>
        protected override void AfterLoad()
        {
            base.AfterLoad();

            // Permet de gérer le fait qu'il n'y a pas d'élément remonté par le manager
            if (CurrentEntities.Count == 0
                && !(Options.Contains(UIModuleBaseOptions.ReadOnly) || Options.Contains(POModuleOptions.CannotAdd)))
            {
                // on ajoute automatiquement un élements
                CurrentItems.AddDispatched();
            }
        }

        /// <summary>
        /// List save mode. In single add mode only one change is sent: an addition takes priority
        /// over a modification, and deletions are ignored. In multiple mode Save is called only
        /// when at least one of the three lists has content, so an untouched list gives an empty,
        /// successful result.
        /// </summary>
        private void Manager_SaveExecutedListMode(object sender, ExecutedEventArgs e)
        {
            // On vérifie le résultat de la méthode Save de l'ia
            BusinessResult br = new BusinessResult();

            // Si mode d'ajout unique
            if (IsSingleAddMode)
            {
                // Ajout d'un élément
                if (AddedEntities != null && AddedEntities.Count == 1)
                {
                    BusinessResult brAdded = Add(AddedEntities[0]);
                    br.Merge(brAdded);
                }
                // Modification d'un élément
                else if (ModifiedEntities != null && ModifiedEntities.Count == 1)
                {
                    BusinessResult brModified = Update(ModifiedEntities[0]);
                    br.Merge(brModified);
                }
            }
            // Mode multiple
            else if (!AddedEntities.IsNullOrEmpty() || !ModifiedEntities.IsNullOrEmpty() || !DeletedEntities.IsNullOrEmpty())
            {
                // Appel du Save
                BusinessResult<IList<TEntity>> brSave = Save(AddedEntities, ModifiedEntities, DeletedEntities);
                br.Merge(brSave);

                if (br.IsSuccess)
                {
                    // On conserve les entités non supprimées pour les réintégrer après la sauvegarde
                    _notDeletedEntities = brSave.Value;
                    if (brSave.Value != null)
                    {
                        ManageNotDeletedEntities(brSave.Value, br);
                    }
                }
                else
                {
                    // A failed save must not leave the previous save's leftovers pending, or
                    // Manager_AfterSaveExecuted would add them again.
                    _notDeletedEntities = null;
                }
            }

            // The outcome reaches the manager through e.Success, so a failed save reports failure
            // to the caller.
            CheckBusinessResult(br);
            e.Success = br.IsSuccess;
        }

        private IList<TEntity> _notDeletedEntities;

        /// <summary>
        /// Runs only in list save mode, after the manager has applied the save. It re-adds the
        /// entities the save reported as not deleted, so they reappear in the list instead of
        /// vanishing from the screen. The field is cleared afterwards so a later save cannot re-add
        /// them twice.
        /// </summary>
        private void Manager_AfterSaveExecuted(object sender, ExecutedEventArgs e)
        {
            if (!_notDeletedEntities.IsNullOrEmpty())
            {
                CurrentEntities.AddRange(_notDeletedEntities);
                CurrentItems.Refresh();
                _notDeletedEntities = null;
            }
        }

        /// <summary>
        /// Sauvegarde en mode liste des entités du module
        /// </summary>
        /// <param name="addedEntities"></param>
        /// <param name="updatedEntities"></param>
        /// <param name="deletedEntities"></param>
        /// <returns></returns>
        protected virtual BusinessResult<IList<TEntity>> Save(IList<TEntity> addedEntities, IList<TEntity> updatedEntities, IList<TEntity> deletedEntities)
        {
            return new BusinessResult<IList<TEntity>>();
        }

        /// <summary>
        /// Item save mode runs in a fixed order: deletions, then additions one by one, then
        /// modifications one by one. Each stage runs only if the previous one succeeded, and the
        /// first failing Add or Update stops the loop. Its result replaces br, so warnings gathered
        /// during deletion are lost once an addition or update runs.
        /// </summary>
        private void Manager_SaveExecutedItemMode(object sender, ExecutedEventArgs e)
        {
            // On vérifie le résultat de la méthode Save de l'ia
            BusinessResult br = new BusinessResult();

            // SUPPRESSION
            if (DeletedEntities != null && DeletedEntities.Count > 0)
            {
                BusinessResult<IList<TEntity>> brDelete = Delete(DeletedEntities);

                br.Merge(brDelete);

                if (br.IsSuccess)
                {
                    if (brDelete.Value != null)
                    {
                        ManageNotDeletedEntities(brDelete.Value, br);
                        foreach (TEntity deleted in brDelete.Value)
                        {
                            // Entities that could not be deleted are taken out of the
                            // removed-items tracking, so they are no longer treated as pending
                            // deletions.
                            CurrentItemsProperty.GetRemovedItems(this.CurrentItems).Remove(deleted);
                        }
                    }
                }
            }

            // AJOUT
            if (br.IsSuccess)
            {
                // This enumerates AddedEntities without a null check, unlike DeletedEntities
                // above.
                foreach (TEntity entity in AddedEntities)
                {
                    br = Add(entity);
                    if (!br.IsSuccess)
                    {
                        break;
                    }
                }
            }

            // MODIFICATION
            if (br.IsSuccess)
            {
                foreach (TEntity entity in ModifiedEntities)
                {
                    br = Update(entity);
                    if (!br.IsSuccess)
                    {
                        break;
                    }
                }
            }

            CheckBusinessResult(br);
            e.Success = br.IsSuccess;
        }

        /// <summary>
        /// Ajoute une entité
        /// </summary>
        /// <param name="entity">Entité à modifier</param>
        /// <returns>Résultat de l'ajout</returns>
        protected virtual BusinessResult Add(TEntity entity)
        {
            return new BusinessResult();
        }

        /// <summary>
        /// Met à jour une entité
        /// </summary>
        /// <param name="entity">Entité à modifier</param>
        /// <returns>Résultat de la mise à jour</returns>
        protected virtual BusinessResult Update(TEntity entity)
        {
            return new BusinessResult();
        }

        /// <summary>
        /// Supprime des entités
        /// </summary>
        /// <param name="entities">Entités à supprimer</param>
        /// <returns></returns>
        protected virtual BusinessResult<IList<TEntity>> Delete(IList<TEntity> entities)
        {
            return new BusinessResult<IList<TEntity>>();
        }

        /// <summary>
        /// Gère les éléments qui n'ont pas pu être supprimés
        /// </summary>
        /// <param name="notDeletedEntities">Entités n'ayant pas put être supprimées</param>
        /// <param name="br">Résultat métier</param>
        private void ManageNotDeletedEntities(IList<TEntity> notDeletedEntities, BusinessResult br)
        {
            if (notDeletedEntities == null || notDeletedEntities.Count <= 0)
            {
                return;
            }

            string warningMessage = string.Empty;
            if (notDeletedEntities.Count == 1)
            {
                warningMessage = ApplicationResources.Instance.GetString(
                    GetNotDeleteOneMessageResourceId,
                    this.EntityToText(notDeletedEntities[0]));
            }
            else if (notDeletedEntities.Count <= 5)
            {
                warningMessage = ApplicationResources.Instance.GetString(GetNotDeleteLimited1MessageResourceId) + "\r\n";
                foreach(TEntity deleted in notDeletedEntities)
                {
                    warningMessage = string.Concat(warningMessage, "\t- ", this.EntityToText(deleted), "\r\n");
                }

                warningMessage += ApplicationResources.Instance.GetString(GetNotDeleteLimited2MessageResourceId);
            }
            else
            {
                warningMessage = ApplicationResources.Instance.GetString(GetNotDeleteMoreMessageResourceId, notDeletedEntities.Count);
            }

            br.AddWarning(BusinessErrorKindsCommon.NotDeleted, warningMessage);
        }

        /// <summary>
        /// Cherche le bon message d'alerte pour quand il n'y a qu'une seule entité qui n'a pas été supprimée
        /// </summary>
        protected virtual string GetNotDeleteOneMessageResourceId
        {
            get { return "Common.Messages.NotDeletedOne"; }
        }

        /// <summary>
        /// Cherche le bon message d'alerte pour quand il y a 1 à 5 entités qui n'ont pas été supprimées
        /// </summary>
        protected virtual string GetNotDeleteLimited1MessageResourceId
        {
            get { return "Common.Messages.NotDeletedLimited1"; }
        }

        /// <summary>
        /// Cherche le bon message d'alerte pour quand il y a 1 à 5 entités qui n'ont pas été supprimées
        /// </summary>
        protected virtual string GetNotDeleteLimited2MessageResourceId
        {
            get { return "Common.Messages.NotDeletedLimited2"; }
        }

        /// <summary>
        /// Cherche le bon message d'alerte pour quand il y a plus de 5 entités qui n'ont pas été supprimées
        /// </summary>
        protected virtual string GetNotDeleteMoreMessageResourceId
        {
            get { return "Common.Messages.NotDeletedMore"; }
        }

        private static void OnCurrentItemsProperty_DeleteRequestMessage(object sender, DeleteRequestMessageEventArgs<TEntityView> e)
        {
            var module = e.ListView.Module as POInputListModule<TEntity, TEntityView, TNavigationManager, TModuleManager>;
            if (module != null)
            {
                module.CurrentItemsProperty_DeleteRequestMessage(sender, e);
            }
        }

        /// <summary>
        /// Only replaces the default confirmation text when a resource id gives a non-empty
        /// message. For a multi-row delete without a specific message, the generic text is filled
        /// with the number of selected items. That number comes from CurrentItems.SelectedItems,
        /// which may differ from e.DeleteItems.Count.
        /// </summary>
        private void CurrentItemsProperty_DeleteRequestMessage(object sender, DeleteRequestMessageEventArgs<TEntityView> e)
        {
            // Si on supprime plusieurs lignes
            if (e.DeleteItems.Count > 1)
            {
                string message = ApplicationResources.Instance.GetString(GetDeleteManyItemsRequestMessageResourceId(e.DeleteItems));
                if (!message.IsNullOrEmpty())
                {
                    e.Message = message;
                }
                else
                {
                    e.Message = ApplicationResources.Instance.GetString("Common.Messages.DeleteManyItems", CurrentItems.SelectedItems.Count);
                }
            }
            else
            {
                // This branch assumes DeleteItems holds at least one item, since it reads index 0.
                string message = ApplicationResources.Instance.GetString(GetDeleteRequestMessageResourceId(e.DeleteItems[0]));
                if (!message.IsNullOrEmpty())
                {
                    e.Message = message;
                }
            }
        }

        /// <summary>
        /// Message d'affichage pour la demande de suppression de plusieurs éléments
        /// </summary>
        /// <param name="e">Les éléments à supprimer</param>
        /// <returns>Le message</returns>
        protected virtual string GetDeleteManyItemsRequestMessageResourceId(IEnumerable<TEntityView> e)
        {
            return string.Empty;
        }

        /// <summary>
        /// Message d'affichage pour la demande de suppression d'un élément
        /// </summary>
        /// <param name="e">L'élément à supprimer</param>
        /// <returns>Le message</returns>
        protected virtual string GetDeleteRequestMessageResourceId(TEntityView e)
        {
            return string.Empty;
        }

        /// <summary>
        /// Permet d'obtenir le libéllé d'une entité pour l'affichage dans les warnings
        /// </summary>
        /// <param name="entity">L'entité en question</param>
        /// <returns>Le libéllé de l'entité</returns>
        protected virtual string EntityToText(TEntity entity)
        {
            return string.Empty;
        }

        #endregion ManagerMethods
    }
}
