/*
 * Lists the saved views of one form as editable rows. Edits to name, kind and printer orientation
 * are written back through the view data provider, and deleted rows remove the stored views by id.
 * Initialize stores the parameters that Load and the name check both read, sets the common-view
 * right, and then asks the manager to load. Load returns an empty list until those parameters
 * exist. A static handler on the UIManageView instance property sends each validation to the
 * module that owns the view, and a preview hook on the manager controls whether delete is
 * available.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Rights;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Company.Navigations;

namespace Lanlavik.Porc.Core.Common.Views
{
    /// <summary>
    /// Module pour gérer les vues
    /// </summary>
    public class ManageViewModule : POInputListModule<UIManage, UIManageView>
    {
        /// <summary>
        /// Paramètres d'initialisation du module
        /// </summary>
        private UIManageParams _params;

        /// <summary>
        /// Indique si l'utilisateur dispose du droit de création/modification/suppression de vues communes
        /// </summary>
        public RightType CommonRightType
        {
            get { return GetValue(CommonRightTypeProperty); }
            set { SetValue(CommonRightTypeProperty, value); }
        }
        /// <summary>
        /// Backing descriptor for CommonRightType, registered under the name "CommonRightType" and
        /// read and written through GetValue/SetValue.
        /// </summary>
        public static readonly ViewBase<ListOfEntities<UIManage>>.ViewValueProperty<ManageViewModule, RightType> CommonRightTypeProperty = new ViewValueProperty<ManageViewModule, RightType>("CommonRightType");

        /// <summary>
        /// The instance property is static, so its handler is attached once for the type and runs
        /// on the module of the view being validated.
        /// </summary>
        static ManageViewModule()
        {
            UIManageView.UIManageViewInstance.Validating += OnUIManageViewInstance_Validating;
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        public ManageViewModule()
            : base(UIListModuleOptions.ItemSaveMode, POModuleOptions.CannotAdd)
        {
        }

        /// <summary>
        /// Initialiser le module, au chargement du formulaire
        /// </summary>
        public override void OnInitialized()
        {
            base.OnInitialized();
            // Subscribed after base initialization, once per module instance, so the delete
            // command's state is decided by Manager_PreviewCommandCanExecute.
            Manager.PreviewCommandCanExecute += Manager_PreviewCommandCanExecute;
        }
        public void Initialize(UIManageParams param)
        {
            _params = param;
            // Gives ReadWrite only when param is non-null, ManageCommonView and ManageUserView are
            // both true, and the view-management right is ReadWrite; for example ManageCommonView
            // true with ManageUserView false gives ReadOnly.
            CommonRightType = param != null && param.ManageCommonView && param.ManageUserView && POFunctionHelper.ViewManageFunction.RightType == RightType.ReadWrite ? RightType.ReadWrite : RightType.ReadOnly;
            // Runs after _params is set, so the load it starts sees the form id and version
            // instead of producing an empty list.
            Manager.LoadExecutedDefault(this);
        }

        /// <summary>
        /// Permet de gérer l'état actif/inactif des commandes
        /// </summary>
        void Manager_PreviewCommandCanExecute(object sender, PreviewCommandEventArgs e)
        {
            // Only the delete command is changed; it is enabled when there is a current item and
            // that item is not read-only, and other commands keep the state the event carries.
            if (e.Command.Equals(UIModuleManager.DeleteCommand))
                e.CanExecute = CurrentItems.CurrentItem != null && !CurrentItems.CurrentItem.IsReadOnly;
        }

        #region Gestion de la vue

        private static void OnUIManageViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<UIManage, UIManageView> e)
        {
            // The handler is shared by every view of the type, so views whose module is not a
            // ManageViewModule are skipped and receive no name check.
            var module = e.EntityView.Module as ManageViewModule;
            if (module != null)
            {
                module.UIManageViewInstance_Validating(sender, e);
            }
        }

        /// <summary>
        /// Faire les contrôles sur la vue à la validation
        /// </summary>
        void UIManageViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<UIManage, UIManageView> e)
        {
            // Stored views are reloaded on each validation, and CheckName compares the edited
            // view's id, name and kind against them; any violations are attached to the Name
            // property.
            var lViews = InstanceFor<ViewDataProvider>(ViewDataProvider.Description).LoadViews(_params.FormId, _params.FormVersion);
            e.EntityView.CheckBusinessResult(POBusinessResultHelper.MergeViolationsOnProperty(() => e.EntityView.Name,
                ViewRule.CheckName(e.EntityView.Id, e.EntityView.Name, e.EntityView.Kind, lViews)));
        }
        #endregion

        #region Accesseurs externes
        protected override BusinessResult<IList<UIManage>> Load()
        {
            // Starts from an empty list, so a module without parameters shows zero rows rather
            // than a null value.
            var lResult = new BusinessResult<IList<UIManage>>();
            lResult.Value = new List<UIManage>();
            if (_params != null)
            {
                var lViews = InstanceFor<ViewDataProvider>(ViewDataProvider.Description).LoadViews(_params.FormId, _params.FormVersion);
                // Each stored view is copied into a row carrying only Id, Name, Kind and
                // PrinterOrientation.
                foreach (var lView in lViews)
                    lResult.Value.Add(new UIManage { Id= lView.Id, Name = lView.Name, Kind = lView.Kind, PrinterOrientation = lView.PrinterOrientation });
            }
            return lResult;
        }
        protected override BusinessResult Update(UIManage entity)
        {
            if (entity == null) throw new ArgumentNullException("entity");

            // The stored view is reloaded by id and only the three editable fields are
            // overwritten, so the rest of the loaded object is saved back unchanged; if no view
            // has that id, nothing is saved but base.Update still runs.
            var lView = InstanceFor<ViewDataProvider>(ViewDataProvider.Description).LoadView(entity.Id);
            if (lView != null)
            {
                lView.Name = entity.Name;
                lView.Kind = entity.Kind;
                lView.PrinterOrientation = entity.PrinterOrientation;
                // Saved under the current user id and the farm group of the current navigation
                // context.
                InstanceFor<ViewDataProvider>(ViewDataProvider.Description).SaveView(UserContext.Current.Id, CurrentNavigationContext.FarmGroupId, lView);
            }
            return base.Update(entity);
        }

        protected override BusinessResult<IList<UIManage>> Delete(IList<UIManage> entities)
        {
            if (entities != null)
            {
                foreach (var lDeletedEntity in entities)
                {
                    // Views are deleted one at a time by id; a null list deletes nothing.
                    InstanceFor<ViewDataProvider>(ViewDataProvider.Description).DeleteView(lDeletedEntity.Id);                    
                }
            }
            // An empty list is returned whatever was deleted.
            return new BusinessResult<IList<UIManage>>() { Value = new List<UIManage>() };
        }

        protected override string EntityToText(UIManage entity)
        {
            // A null entity gives empty text.
            return entity != null ? entity.Name : string.Empty;
        }
        #endregion
    }
}
