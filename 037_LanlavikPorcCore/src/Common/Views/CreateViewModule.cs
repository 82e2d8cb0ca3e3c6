/*
 * Backs the modal dialog that names and classifies a new view. Initialize stores the creation
 * parameters in _params, works out the right for common views, then asks the manager to add one
 * entity and gives it a fresh Guid. The static constructor hooks the default-value and validation
 * events of the shared UICreateView instance, and each handler forwards to the module that owns
 * the raised view. Both instance handlers read _params, so Initialize must run before the dialog
 * fills defaults or validates. Validation loads every stored view of the same form and version and
 * checks the chosen name against them.
 */
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Lanlavik.Porc.Core.Common.Views
{
    public class CreateViewModule : POItemModule<UICreate, UICreateView>
    {
        #region Properties


        /// <summary>
        /// Identifie la propriete CommonRightType.
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<UICreate>>.ViewValueProperty<CreateViewModule, RightType> CommonRightTypeProperty = new ViewBase<ItemOfEntity<UICreate>>.ViewValueProperty<CreateViewModule, RightType>("CommonRightType");
        /// <summary>
        /// Recupere ou definit les droits en cas de creation d'une vue commune.
        /// </summary>
        public RightType CommonRightType
        {
            // The value lives in the module's view-property store under CommonRightTypeProperty
            // rather than in a field, so get and set go through GetValue/SetValue.
            get { return GetValue<RightType>(CommonRightTypeProperty); }
            set { SetValue<RightType>(CommonRightTypeProperty, value); }
        }// CommonRightType

        /// <summary>
        /// Shared by Initialize and both event handlers, and null until Initialize has run; the
        /// handlers dereference it without a check.
        /// </summary>
        private UICreateParams _params;
        #endregion Properties

        #region Constructors

        /// <summary>
        /// Attaches the handlers of the shared instance once; each call works on the module of the
        /// view that raised it.
        /// </summary>
        static CreateViewModule()
        {
            UICreateView.UICreateViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<UICreate, UICreateView>>(OnUICreateViewInstance_SetDefaultValues);
            UICreateView.UICreateViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<UICreate, UICreateView>>(OnUICreateViewInstance_Validating);
        }

        /// <summary>
        /// Créé une instance de la classe <see cref="CreateViewModule"/>
        /// </summary>      
        public CreateViewModule()
            : base(UIModuleBaseOptions.NotNotifyEditing, UIModuleBaseOptions.ReadOnly)
        {
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Initialise le module avec les parametres passés en paramètre.
        /// </summary>
        /// <param name="param">Parametres</param>
        public void Initialize(UICreateParams param)
        {
            // _params is assigned before Manager.Add because the default-value handler reads
            // ViewName and ManageUserView from it.
            _params = param;
            // Write only when both flags are true and the view-management function has Write. For
            // example, ManageCommonView = true and ManageUserView = true with a Read right gives
            // None, and a null param also gives None.
            CommonRightType = param != null && param.ManageCommonView && param.ManageUserView && POFunctionHelper.ViewManageFunction.RightType == RightType.Write ? RightType.Write : RightType.None;
            Manager.Add();

            // The Id is overwritten after Add, and this Guid is the Id that ListViewManager later
            // gives the new View built from the returned UICreate.
            CurrentItem.Id = Guid.NewGuid();
        }// Initialize(UICreateParams)

        #region Events
        private static void OnUICreateViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<UICreate, UICreateView> e)
        {
            // The cast yields null when the raising view belongs to another kind of module, and
            // the event is then ignored.
            CreateViewModule module = e.EntityView.Module as CreateViewModule;
            if (module != null)
                module.UICreateViewInstance_SetDefaultValues(sender, e);
        }

        private static void OnUICreateViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<UICreate, UICreateView> e)
        {
            CreateViewModule module = e.EntityView.Module as CreateViewModule;
            if (module != null)
                module.UICreateViewInstance_Validating(sender, e);
        }

        /// <summary>
        /// Passe les valeurs par defaut.
        /// </summary>
        private void UICreateViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<UICreate, UICreateView> e)
        {
            // The proposed name comes from the caller; SaveView passes the current view's name,
            // while CreateView sets none.
            e.NewEntity.Name = _params.ViewName;
            // Managing user views forces UserView. Otherwise a user with no farm group gets
            // CommonView and a user with one gets FarmGroupView.
            if (_params.ManageUserView)
                e.NewEntity.Kind = ViewKind.UserView;
            else
                e.NewEntity.Kind = UserContext.Current.UserFarmGroupId.IsNullOrEmpty() ? ViewKind.CommonView : ViewKind.FarmGroupView;
        }

        /// <summary>
        /// Valide la validite de la vue.
        /// </summary>
        private void UICreateViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<UICreate, UICreateView> e)
        {
            // Reloaded on every validation, so the name check always runs against the views
            // currently stored for this form id and version.
            List<View> views = InstanceFor<ViewDataProvider>(ViewDataProvider.Description).LoadViews(_params.FormId, _params.FormVersion);

            // Violations from ViewRule.CheckName are attached to the Name property through
            // MergeViolationsOnProperty before CheckBusinessResult reports them on the view.
            e.EntityView.CheckBusinessResult(POBusinessResultHelper.MergeViolationsOnProperty(() => e.EntityView.Name, ViewRule.CheckName(e.EntityView.Id, e.EntityView.Name, e.EntityView.Kind, views)));
        }// UICreateViewInstance_Validating()
        #endregion Events

        #endregion Methods
    }
}
