using System;
using System.CodeDom.Compiler;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Rights;
using Namespacescope = Lanlavik.Porc.Core.Common.Views;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;

namespace Lanlavik.Porc.Core.Common.Views
{
    public class UIManageView : EntityViewBase<UIManage>
    {
        /// <summary>
        /// Valeur booléenne identifiant si c'est une vue commune
        /// </summary>
        public static readonly ViewValueProperty<UIManageView, bool> CommonProperty = new ViewValueProperty<UIManageView, bool>("Common", ViewPropertyOptions.DoNotPersist);

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<UIManage, UIManageView> UIManageViewInstance = new EntityInstanceProperty<UIManage, UIManageView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UIManage, UIManageView, Guid> IdProperty = new EntityValueProperty<UIManage, UIManageView, Guid>("Id");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UIManage, UIManageView, string> NameProperty = new EntityValueProperty<UIManage, UIManageView, string>("Name");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UIManage, UIManageView, ViewKind> KindProperty = new EntityValueProperty<UIManage, UIManageView, ViewKind>("Kind");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UIManage, UIManageView, ReportSetting> PrinterOrientationProperty = new EntityValueProperty<UIManage, UIManageView, ReportSetting>("PrinterOrientation");

        /// <summary>
        /// Initialiser la description de propriétés
        /// </summary>
        static UIManageView()
        {
            POValuePropertyDescriptorHelper.SetInputProperty<UIManage, UIManageView, string>(NameProperty, POPropertyType.Name);
            UIManageViewInstance.Initialized += UIManageViewInstance_Initialized;
            //On valorise le Kind en fonction si la nouvelle vue est commune ou non
            ((UpdatablePropertyDescriptor<UIManage, UIManageView, bool>)CommonProperty).Changed += CommonProperty_Changed;
        }
        private static void UIManageViewInstance_Initialized(object sender, EntityInstancePropertyBaseEventArgs<UIManage, UIManageView> e)
        {
            e.EntityView.Common = e.EntityView.Kind != ViewKind.Personal;
        }

        private static void CommonProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<UIManage, UIManageView, bool> e)
        {
            if (e.CurrentValue)
                e.EntityView.Kind = GuidHelper.IsNullOrEmpty(UserContext.Current.UserFarmGroupId) ? ViewKind.Common : ViewKind.Company;
            else
                e.EntityView.Kind = Namespacescope.ViewKind.Personal;
        }

        /// <summary>
        /// Valeur booléenne identifiant si c'est une vue commune
        /// </summary>
        public bool Common
        {
            get { return GetValue(CommonProperty); }
            set { SetValue(CommonProperty, value); }
        }

        /// <summary>
        /// Surcharge du fonctionnement en lecture seule
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                if (base.IsReadOnly) return true;

                if (Kind == ViewKind.Protected)
                    return true;

                if (Kind == ViewKind.Common)
                {
                    return (POFunctionHelper.ViewManageFunction.RightType != RightType.ReadWrite) || !GuidHelper.IsNullOrEmpty(UserContext.Current.UserFarmGroupId);
                }

                if (Kind == ViewKind.Company)
                {
                    //Si l'utilisateur n'a pas les bons droits on met l'item en lecture seule
                    if (POFunctionHelper.ViewManageFunction.RightType != RightType.ReadWrite) return true;
                    if (!GuidHelper.IsNullOrEmpty(UserContext.Current.UserFarmGroupId)) return false;
                    //Si l'utilisateur possède le groupement des fermes spécifique, il ne peut pas modifier les vues communes du groupement des fermes
                    return NavigationDataProvider.GlobalNavigationContext.FarmGroupKind == FarmGroupType.Specific;
                }

                return false;
            }
            set { base.IsReadOnly = value; }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid Id
        {
            get { return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Name
        {
            get { return GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ViewKind Kind
        {
            get { return GetValue(KindProperty); }
            set { SetValue(KindProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ReportSetting PrinterOrientation
        {
            get { return GetValue(PrinterOrientationProperty); }
            set { SetValue(PrinterOrientationProperty, value); }
        }
    }
}
