using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.CodeDom.Compiler;
#pragma warning disable 1591
// ReSharper disable InconsistentNaming
// ReSharper disable LocalizableElement
// ReSharper disable InheritdocConsiderUsage

namespace Lanlavik.Porc.Core.Common.Remarks.InputRemarksCategoryEvent
{
    using LocalEntity = Lanlavik.Porc.Core.Common.Remarks.RepositoryRemarksCategoryParams;
    using LocalView = Lanlavik.Porc.Core.Common.Remarks.InputRemarksCategoryEvent.RepositoryRemarksCategoryParamsView;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Porc.Core.Common.Repositories;

    /// <summary>
    /// Vue du domaine de définition "RepositoryRemarksCategoryParams".
    /// </summary>
    public class RepositoryRemarksCategoryParamsView : Lanlavik.Windows.Data.EntityViewBase<LocalEntity>
    {
        #region Constructeurs  
        
        /// <summary>
        /// Vue de l'entité métier "RepositoryRemarksCategoryParams" à partir de l'entité métier.
        /// </summary>
        public RepositoryRemarksCategoryParamsView()
        { }
        #endregion

        #region Propriétés

        #region Propriétés des l'entité RepositoryRemarksCategoryParams immédiate
                /// <summary>
        /// Description de la (propriété) : "RepositoryRemarksCategoryParams.RemarksCategoryKey.RepositoryId".
        /// Type : Guid.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid RepositoryId
        {
            get { return GetValue(RepositoryIdProperty); }
            set { SetValue(RepositoryIdProperty, value); }
        }

        /// <summary>
        /// Donnée associée à la propriété <see cref="LocalView.RepositoryId"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LocalEntity, LocalView, System.Guid> RepositoryIdProperty = new EntityValueProperty<LocalEntity, LocalView, System.Guid>("RepositoryId");

        /// <summary>
        /// Description de la (propriété) : "RepositoryRemarksCategoryParams.RemarksCategoryKey.Code".
        /// Type : String.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Code
        {
            get { return GetValue(CodeProperty); }
            set { SetValue(CodeProperty, value); }
        }

        /// <summary>
        /// Donnée associée à la propriété <see cref="LocalView.Code"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LocalEntity, LocalView, string> CodeProperty = new EntityValueProperty<LocalEntity, LocalView, string>("Code");

        /// <summary>
        /// Description de la (propriété) : "RepositoryRemarksCategoryParams.Name".
        /// Type : String.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Name
        {
            get { return GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }

        /// <summary>
        /// Donnée associée à la propriété <see cref="LocalView.Name"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LocalEntity, LocalView, string> NameProperty = new EntityValueProperty<LocalEntity, LocalView, string>("Name");

        /// <summary>
        /// Description de la (propriété) : "RepositoryRemarksCategoryParams.ConceptKind".
        /// Type : RemarkConceptKind.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public RemarkConceptKind ConceptKind
        {
            get { return GetValue(ConceptKindProperty); }
            set { SetValue(ConceptKindProperty, value); }
        }

        /// <summary>
        /// Donnée associée à la propriété <see cref="LocalView.ConceptKind"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LocalEntity, LocalView, RemarkConceptKind> ConceptKindProperty = new EntityValueProperty<LocalEntity, LocalView, RemarkConceptKind>("ConceptKind");

        /// <summary>
        /// Description de la (propriété) : "RepositoryRemarksCategoryParams.SubConceptKind".
        /// Type : RemarkSubConceptKind.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public RemarkSubConceptKind SubConceptKind
        {
            get { return GetValue(SubConceptKindProperty); }
            set { SetValue(SubConceptKindProperty, value); }
        }

        /// <summary>
        /// Donnée associée à la propriété <see cref="LocalView.SubConceptKind"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LocalEntity, LocalView, RemarkSubConceptKind> SubConceptKindProperty = new EntityValueProperty<LocalEntity, LocalView, RemarkSubConceptKind>("SubConceptKind");

        /// <summary>
        /// Description de la (propriété) : "RepositoryRemarksCategoryParams.ElementsToHide".
        /// Type : List[RepositoryConceptEntityKey].
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public List<RepositoryConceptEntityKey> ElementsToHide
        {
            get { return GetValue(ElementsToHideProperty); }
            set { SetValue(ElementsToHideProperty, value); }
        }

        /// <summary>
        /// Donnée associée à la propriété <see cref="LocalView.ElementsToHide"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LocalEntity, LocalView, List<RepositoryConceptEntityKey>> ElementsToHideProperty = new EntityValueProperty<LocalEntity, LocalView, List<RepositoryConceptEntityKey>>("ElementsToHide");

        /// <summary>
        /// Description de la (propriété) : "RepositoryRemarksCategoryParams.ElementsToShow".
        /// Type : List[RepositoryConceptEntityKey].
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public List<RepositoryConceptEntityKey> ElementsToShow
        {
            get { return GetValue(ElementsToShowProperty); }
            set { SetValue(ElementsToShowProperty, value); }
        }

        /// <summary>
        /// Donnée associée à la propriété <see cref="LocalView.ElementsToShow"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<LocalEntity, LocalView, List<RepositoryConceptEntityKey>> ElementsToShowProperty = new EntityValueProperty<LocalEntity, LocalView, List<RepositoryConceptEntityKey>>("ElementsToShow");

        /// <summary>
        /// Description : "RepositoryRemarksCategoryParams".
        /// Type : RepositoryRemarksCategoryParams.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<LocalEntity, LocalView> RepositoryRemarksCategoryParamsViewInstance = new EntityInstanceProperty<LocalEntity, LocalView>();

        #endregion
        #endregion
 
        // ReSharper restore InconsistentNaming
    }
}
