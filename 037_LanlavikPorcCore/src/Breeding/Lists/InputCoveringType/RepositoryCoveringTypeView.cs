using System.CodeDom.Compiler;
using System.Collections.Generic;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Lists.InputCoveringType
{
    public class RepositoryCoveringTypeView : EntityViewBase<RepositoryCoveringType>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<RepositoryCoveringType, RepositoryCoveringTypeView> RepositoryCoveringTypeViewInstance = new EntityInstanceProperty<RepositoryCoveringType, RepositoryCoveringTypeView>();
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryCoveringType, RepositoryCoveringTypeView, RepositoryConceptEntityKey> KeyProperty = new EntityValueProperty<RepositoryCoveringType, RepositoryCoveringTypeView, RepositoryConceptEntityKey>("Key");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryCoveringType, RepositoryCoveringTypeView, string> CodeProperty = new EntityValueProperty<RepositoryCoveringType, RepositoryCoveringTypeView, string>("Code");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryCoveringType, RepositoryCoveringTypeView, string> NameProperty = new EntityValueProperty<RepositoryCoveringType, RepositoryCoveringTypeView, string>("Name");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryCoveringType, RepositoryCoveringTypeView, CoveringTypeBoarOrigin> BoarOriginProperty = new EntityValueProperty<RepositoryCoveringType, RepositoryCoveringTypeView, CoveringTypeBoarOrigin>("BoarOrigin");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryCoveringType, RepositoryCoveringTypeView, List<RepositoryConceptEntityKey>> InnerLinksProperty = new EntityValueProperty<RepositoryCoveringType, RepositoryCoveringTypeView, List<RepositoryConceptEntityKey>>("InnerLinks");

        public string BoarOriginLabel { 
            get
            {
                return Lanlavik.Data.EnumHelper.GetResourceString<CoveringTypeBoarOrigin>(this.BoarOrigin);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public RepositoryConceptEntityKey Key
        {
            get { return GetValue<RepositoryConceptEntityKey>(KeyProperty); }
            set { SetValue<RepositoryConceptEntityKey>(KeyProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Code
        {
            get { return GetValue<string>(CodeProperty); }
            set { SetValue<string>(CodeProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Name
        {
            get { return GetValue<string>(NameProperty); }
            set { SetValue<string>(NameProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public CoveringTypeBoarOrigin BoarOrigin
        {
            get { return GetValue<CoveringTypeBoarOrigin>(BoarOriginProperty); }
            set { SetValue<CoveringTypeBoarOrigin>(BoarOriginProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public List<RepositoryConceptEntityKey> InnerLinks
        {
            get { return GetValue<List<RepositoryConceptEntityKey>>(InnerLinksProperty); }
            set { SetValue<List<RepositoryConceptEntityKey>>(InnerLinksProperty, value); }
        }
    }
}
