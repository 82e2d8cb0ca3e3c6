using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Thirds.Lookups;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.CodeDom.Compiler;
using System.Windows.Controls;
namespace Lanlavik.Porc.Core.Thirds.InputThird
{
    public class ThirdFarmAIView : EntityViewBase<ThirdFarmAI>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<ThirdFarmAI, ThirdFarmAIView> ThirdFarmAIViewInstance = new EntityInstanceProperty<ThirdFarmAI, ThirdFarmAIView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ThirdFarmAI, ThirdFarmAIView, Guid> IdProperty = new EntityValueProperty<ThirdFarmAI, ThirdFarmAIView, Guid>("Id");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ThirdFarmAI, ThirdFarmAIView, string> SiteNumberProperty = new EntityValueProperty<ThirdFarmAI, ThirdFarmAIView, string>("SiteNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ThirdFarmAI, ThirdFarmAIView, string> NameProperty = new EntityValueProperty<ThirdFarmAI, ThirdFarmAIView, string>("Name");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ThirdFarmAI, ThirdFarmAIView, Guid> ThirdIdProperty = new EntityValueProperty<ThirdFarmAI, ThirdFarmAIView, Guid>("ThirdId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ThirdFarmAI, ThirdFarmAIView, bool?> IsUsedProperty = new EntityValueProperty<ThirdFarmAI, ThirdFarmAIView, bool?>("IsUsed");

        /// <summary>
        /// Instancie la classe <see cref="ThirdFarmAIView"/>
        /// </summary>
        public ThirdFarmAIView()
        {
        }

        static ThirdFarmAIView()
        {
            POValuePropertyDescriptorHelper.SetInputProperty(NameProperty, POPropertyType.Name);
            ThirdFarmAIViewInstance.SetDefaultValues += ThirdFarmAIViewInstance_SetDefaultValues;
            ThirdFarmAIViewInstance.PreviewDelete += ThirdFarmAIViewInstance_PreviewDelete;
            SiteNumberProperty.CharacterCasing = CharacterCasing.Upper;

        }

        static void ThirdFarmAIViewInstance_PreviewDelete(object sender, EntityInstancePropertyBaseEventArgs<ThirdFarmAI, ThirdFarmAIView> e)
        {
            if (e.EntityView.IsUsed == true)
            {
                e.EntityView.CheckBusinessError(BusinessErrorKindsCore.FarmAIUsed, "Core.Thirds.Errors.FarmAIUsed");
                e.Handled = true;
            }
        }

        static void ThirdFarmAIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<ThirdFarmAI, ThirdFarmAIView> e)
        {
            e.NewEntity.Id = Guid.NewGuid();
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid Id
        {
            get { return GetValue<Guid>(IdProperty); }
            set { SetValue<Guid>(IdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string SiteNumber
        {
            get { return GetValue<string>(SiteNumberProperty); }
            set { SetValue<string>(SiteNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Name
        {
            get { return GetValue<string>(NameProperty); }
            set { SetValue<string>(NameProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid ThirdId
        {
            get { return GetValue<Guid>(ThirdIdProperty); }
            set { SetValue<Guid>(ThirdIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsUsed
        {
            get { return GetValue<bool?>(IsUsedProperty); }
            set { SetValue<bool?>(IsUsedProperty, value); }
        }
    }
}
