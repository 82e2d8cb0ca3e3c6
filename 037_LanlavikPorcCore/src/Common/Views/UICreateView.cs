using System;
using System.CodeDom.Compiler;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Rights;
using Namespacescope = Lanlavik.Porc.Core.Common.Views;
using Lanlavik.Porc.Core.Administration;

namespace Lanlavik.Porc.Core.Common.Views
{
    public class UICreateView : EntityViewBase<UICreate>
    {
        /// <summary>
        /// Valeur booléenne identifiant si c'est une vue commune
        /// </summary>
        public static readonly ViewValueProperty<UICreateView, bool> CommonProperty = new ViewValueProperty<UICreateView, bool>("Common");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<UICreate, UICreateView> UICreateViewInstance = new EntityInstanceProperty<UICreate, UICreateView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UICreate, UICreateView, Guid> IdProperty = new EntityValueProperty<UICreate, UICreateView, Guid>("Id");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UICreate, UICreateView, string> NameProperty = new EntityValueProperty<UICreate, UICreateView, string>("Name");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UICreate, UICreateView, ViewKind> KindProperty = new EntityValueProperty<UICreate, UICreateView, ViewKind>("Kind");

        /// <summary>
        /// Initialiser la description de propriétés
        /// </summary>
        static UICreateView()
        {
            POValuePropertyDescriptorHelper.SetInputProperty<UICreate, UICreateView, string>(NameProperty, POPropertyType.Name);
            UICreateViewInstance.Initialized += UICreateViewInstance_Initialized;
            //On valorise le Kind en fonction si la nouvelle vue est commune ou non
            ((UpdatablePropertyDescriptor<UICreate, UICreateView, bool>)CommonProperty).Changed += CommonProperty_Changed;
        }
        private static void CommonProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<UICreate, UICreateView, bool> e)
        {
            if (e.CurrentValue)
                e.EntityView.Kind = GuidHelper.IsNullOrEmpty(UserContext.Current.UserFarmGroupId) ? ViewKind.Common : ViewKind.Company;
            else
                e.EntityView.Kind = Namespacescope.ViewKind.Personal;
        }
        private static void UICreateViewInstance_Initialized(object sender, EntityInstancePropertyBaseEventArgs<UICreate, UICreateView> e)
        {
            e.EntityView.Common = e.EntityView.Kind != ViewKind.Personal;
        }

        /// <summary>
        /// Valeur booléenne identifiant si c'est une vue commune
        /// </summary>
        public bool Common
        {
            get { return GetValue(CommonProperty); }
            set { SetValue(CommonProperty, value); }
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
    }
}
