using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration.InputPortFolio;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Reporting.Rendering;
using Lanlavik.Security;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Controls.Internal;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.Porc.Core.Administration
{
    /// <summary>
    /// Module de gestion de l'entité UIPortFolio
    /// </summary>
    public class InputPortFolioModule : POInputListModule<UIPortFolio, UIPortFolioView>
    {
        /// <summary>
        /// Propriété de définition du lookup POUserLookup
        /// </summary>
        public static readonly ViewValueProperty<InputPortFolioModule, Guid> UserIdSelectProperty =
            new ViewValueProperty<InputPortFolioModule, Guid>(
                "UserIdSelect");

        /// <summary>
        /// Propriété de l'id de l'utilisateur selectionné
        /// </summary>
        public Guid UserIdSelect
        {
            get
            {
                return GetValue(UserIdSelectProperty);
            }
            set
            {
                SetValue(UserIdSelectProperty, value);
            }
        }
        
        /// <summary>
        /// Indiquer si on est que sur un Utilisateur
        /// </summary>
        public bool JusteOneUser { get; set; }

        /// <summary>
        /// Ensemble des boutons de navigation de l'ecran
        /// </summary>
        [DependOn("JusteOneUser")]
        public NavigatorButtons NavigatorButtons
        {
            get
            {
                // Single-user mode offers only Save and Exit, since there is no list to navigate.
                return JusteOneUser ? NavigatorButtons.Exit | NavigatorButtons.Save : NavigatorButtons.DefaultListButtons;
            }
        }

        /// <summary>
        /// Gestion de l'évènement du bouton d'ajout de sites
        /// </summary>
        public static readonly ViewCommandProperty<InputPortFolioModule> AddSitesCommandProperty =
            new ViewCommandProperty<InputPortFolioModule>(
                "AddSitesCommand",
                AddSitesCommandProperty_Execute);

        /// <summary>
        ///  associé au bouton d'ajout de sites
        /// </summary>
        public ViewCommand AddSitesCommand
        {
            get
            {
                return GetValue(AddSitesCommandProperty);
            }
        }

        /// <summary>
        /// Gérer l'évenement bouton "ajout de sites"
        /// </summary>
        /// <param name="sender">Applicatif.</param>
        /// <param name="e">affichage d'une liste déroulante des sites via un formulaire et màj de l'entité.</param>
        private static void AddSitesCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputPortFolioModule> e)
        {
#pragma warning disable 612,618
            // Collects only non-empty site ids so blank grid rows are not sent to the selection
            // form as preselected sites.
            List<Guid> productionUnitIds = e.EntityView.CurrentItems.CurrentItem.UpdatingEntity.ProductionUnitIds
                .Where(item => !item.ProductionUnitId.IsNullOrEmpty()).Select(item => item.ProductionUnitId).ToList();
#pragma warning restore 612,618

            // The form receives the sites currently assigned and returns the full chosen set, not
            // a delta; null or an empty list leaves the portfolio unchanged, so every site can
            // never be removed through this dialog.
            List<Guid> productionUnitChanged = UIFormProxy<SelectFilterProductionUnitFormProxy>.Instance.ShowModal(productionUnitIds, e.EntityView.UserIdSelect);

            if (productionUnitChanged != null && productionUnitChanged.Count > 0)
            {
                 new Lanlavik.Windows.Host.WaitService().ShowWaitStatus();//affichage du cercle d'attente
                //ajout de nouveau site
                foreach (Guid id in productionUnitChanged)
                {
                    // Adds only the sites not yet present, so returning an already assigned id
                    // never creates a duplicate row.
                    if (!e.EntityView.CurrentItems.CurrentItem.ProductionUnitIds.Any(item => item.ProductionUnitId.IsEqual(id)))
#pragma warning disable 612,618
                        e.EntityView.CurrentItems.CurrentItem.ProductionUnitIds.AddEntityWithoutMove(new UIProductionUnit() { ProductionUnitId = id });
#pragma warning restore 612,618 
                }
                //suppression des sites déjà associés
                for (int i = e.EntityView.CurrentItems.CurrentItem.ProductionUnitIds.Count - 1; i >= 0; i--)
                {
#pragma warning disable 612,618
                    // Walks backwards so RemoveAt does not shift the indexes still to visit; rows
                    // with an empty site id are kept, for example a blank row being typed in the
                    // grid.
                    if ((!e.EntityView.CurrentItems.CurrentItem.ProductionUnitIds[i].ProductionUnitId.IsNullOrEmpty())
                        && !productionUnitChanged.Contains(e.EntityView.CurrentItems.CurrentItem.ProductionUnitIds[i].ProductionUnitId))
                        e.EntityView.CurrentItems.CurrentItem.ProductionUnitIds.RemoveAt(i);
#pragma warning restore 612,618 
                }
            }
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        public InputPortFolioModule()
            : base(UIListModuleOptions.ItemSaveMode)
        {
            JusteOneUser = false;

            //Ajouter les évènements
            CurrentItemsProperty.CurrentItemChange += CurrentItemsProperty_CurrentItemChange;
            UserIdSelectProperty.Changed += UserIdSelectProperty_Changed;
            UIPortFolioView.ProductionUnitIdsProperty.DeleteRequestMessage += ProductionUnitIdsProperty_DeleteRequestMessage;
            LookupPOUserModule.LookupEvents[UserIdSelectProperty].Initialize += POUserLookup_Initialize;
        }

        private void POUserLookup_Initialize(object sender, InitializeLookupModuleEventArgs<POUserParams> e)
        {
            // Restricts the user lookup to members of the current farm group.
            e.Params.FarmGroupId = CurrentNavigationContext.FarmGroupId;
        }

        private void ProductionUnitIdsProperty_DeleteRequestMessage(object sender, DeleteRequestMessageEventArgs<InputPortFolio.UIProductionUnitView> e)
        {
            // A single deletion keeps the default message; only several rows get the counted
            // message.
            if (e.DeleteItems.Count > 1)
            {
                e.Message = ApplicationResources.Instance.GetString("Common.Messages.DeleteManyItems", e.DeleteItems.Count);
            }
        }

        /// <summary>
        /// Modifier l'id de l'utilisateur selectionné dans le lookup
        /// </summary>
        /// <param name="sender">Applicatif</param>
        /// <param name="e">Gestion du changement d'utilisateur dans l'unique propriété présente dans l'entité</param>
        private void CurrentItemsProperty_CurrentItemChange(object sender, CurrentItemChangeEventArgs<UIPortFolioView> e)
        {
            // Keeps the lookup in step with grid navigation; together with UserIdSelect changed
            // this forms a two-way link between the list and the lookup.
            UserIdSelect = CurrentItems.CurrentItem.PortFolio.UserProfile.UserId;
        }

        /// <summary>
        /// Changer l'utilisateur dans la liste à l'aide du lookup
        /// </summary>
        /// <param name="sender">du lookup</param>
        /// <param name="e">Changement de l'id de l'utilisateur du lookup</param>
        private void UserIdSelectProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ListOfEntities<UIPortFolio>, InputPortFolioModule, Guid> e)
        {
            // With no portfolio for the chosen user, currentItem is null and the move is given
            // null.
            var currentItem = CurrentItems.FirstOrDefault(uiPortFolio => uiPortFolio.PortFolio.UserProfile.UserId.IsEqual(e.CurrentValue));
            CurrentItems.MoveCurrentTo(currentItem);
        }

        /// <summary>
        /// Charger les porte-feuilles des utilisateurs du GVI
        /// </summary>
        /// <returns>une liste de porte-feuilles</returns>
        protected override BusinessResult<IList<UIPortFolio>> Load()
        {
            BusinessResult<IList<UIPortFolio>> ret = new BusinessResult<IList<UIPortFolio>>();
            List<UIPortFolio> uiportFolios = new List<UIPortFolio>();
            // Clears the provider first so the portfolios below are read again rather than served
            // from what an earlier load kept.
            InstanceFor<PortFolioDataProvider>(PortFolioDataProvider.Description).Clear();

            BusinessResult<List<PortFolio>> portFolios = InstanceFor<PortFolioDataProvider>(PortFolioDataProvider.Description).LoadPortFolios(CurrentNavigationContext.POContext);
            ret.Merge(portFolios);
            // On failure the returned value is an empty list while the errors stay merged into the
            // result.
            if (ret.IsSuccess)
            {
                foreach (PortFolio portFolio in portFolios.Value)
                {
                    UIPortFolio uiPortFolio = new UIPortFolio() { PortFolio = portFolio };
                    foreach (Guid productionUnitId in portFolio.ProductionUnitIds)
                    {
                        uiPortFolio.ProductionUnitIds.Add(new UIProductionUnit() { ProductionUnitId = productionUnitId });
                    }
                    // Trier les sites dans le sens alphanumérique
                    uiPortFolio.ProductionUnitIds = uiPortFolio.ProductionUnitIds.OrderBy(item => ProductionUnitSort(item.ProductionUnitId)).ToList();
                    uiportFolios.Add(uiPortFolio);
                }
            }

            // Users are ordered by lower-cased "last first" name; each comparison key costs one
            // user load, and a user that fails to load sorts first with an empty key.
            ret.Value = uiportFolios.OrderBy(item => UserSort(item.PortFolio.UserProfile.UserId)).ToList();

            //sélection de l'utilisateur
            UserIdSelect = ret.Value.IsNullOrEmpty() ? Guid.Empty : ret.Value[0].PortFolio.UserProfile.UserId;
            return ret;
        }

        /// <summary>
        /// Renvoie le trie sur l'utilisateur
        /// </summary>
        /// <param name="userId">Id de l'utilisateur</param>
        /// <returns>Les informations sur l'utilisateur</returns>
        private string UserSort(Guid userId)
        {
            BusinessResult<POUser> user = InstanceFor<POUserDataProvider>(POUserDataProvider.Description).LoadUser(CurrentNavigationContext.FarmGroupId, userId);
            if (CheckBusinessResult(user))
            {
                return user.Value.LastName.ToLower(CultureInfo.CurrentCulture)
                    + " "
                    + user.Value.FirstName.ToLower(CultureInfo.CurrentCulture);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Renvoie le tri sur le site
        /// </summary>
        /// <param name="productionUnitId">Id du site</param>
        /// <returns>Le numéro du site</returns>
        private string ProductionUnitSort(Guid productionUnitId)
        {
            BusinessResult<Porc.Core.Company.ProductionUnit> productionUnit = InstanceFor<Porc.Core.Company.FarmDataProvider>(Porc.Core.Company.FarmDataProvider.Description)
                .LoadProductionUnit(CurrentNavigationContext.POContext, productionUnitId);
            if (CheckBusinessResult(productionUnit))
            {
                return productionUnit.Value.SiteNumber.ToLower(CultureInfo.CurrentCulture);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Enregistrer le porte-feuille de l'utilisateur
        /// </summary>
        /// <param name="entity">le porte feuille pour l'utilisateur</param>
        /// <returns>le bilan de l'enregistrement</returns>
        protected override BusinessResult Update(UIPortFolio entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            BusinessResult ret = InstanceFor<PortFolioDataProvider>(PortFolioDataProvider.Description).UpdatePortFolio(CurrentNavigationContext.POContext, entity.PortFolio);

            //En cas d'enregistrement réussi, et que le GVI est restreint à un utilisateur, on met à jour le message manager avec l'information de retriction des sites (AccessAllProductionUnit)
            if (ret.IsSuccess && JusteOneUser)
            {
                InstanceFor<UINotifier<PortFolioChangedEventArgs>>(UINotifierDescriptions.PortFolioChangedUINotifierDescription).Notify(
                    new PortFolioChangedEventArgs()
                    {
                        AccessAllProdutionUnit = entity.PortFolio.UserProfile.AccessAllProductionUnit
                    });
            }

            return ret;
        }
    }
}
