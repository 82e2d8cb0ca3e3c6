using System;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Thirds.Lookups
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

        public ThirdFarmAIView()
        {
        }

        /// <summary>
        /// Nom du tiers
        /// </summary>
        /// <remarks>Le nom du tiers est une propriété en lecture seule. Il ne faut pas utiliser SetValue sur cette propriété.</remarks>
        [Lanlavik.Data.DependOnAttribute("ThirdId")]
        public string ThirdName
        {
            get
            {
                var third = Module.InstanceFor<ThirdDataProvider>().KeyToEntity(this.ThirdId);
                if (third != null)
                {
                    return third.Name;
                }
                return string.Empty;
            }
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
