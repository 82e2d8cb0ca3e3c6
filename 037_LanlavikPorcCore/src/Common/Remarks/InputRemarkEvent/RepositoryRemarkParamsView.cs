using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Common.Repositories;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.ComponentModel;

namespace Lanlavik.Porc.Core.Common.Remarks.InputRemarkEvent
{
    /// <summary>
    /// Représente une vue de donnée du paramètre "RepositoryRemark".
    /// </summary>
    /// <remarks>
    /// Module Métier métier (PO.Core.Common.Remarks.InputRemarkEvents)
    /// <br/>
    /// Description de l'écran : Permet d'enregistrer des remarques sur des essais.
    /// </remarks>
    /// <Created>25/02/2014</Created>
    public class RepositoryRemarkParamsView : EntityViewBase<RepositoryRemarkParams>
    {
        /// <summary>
        /// Abonne une seule fois les évènements statiques ; chacun agit sur la vue qui le lève.
        /// </summary>
        static RepositoryRemarkParamsView()
        {
            LookupRepositoryModule.LookupEvents[RepositoryIdProperty].Initialize += OnLookupRepositoryModule_Initialize;
            RepositoryIdProperty.Changed += OnRepositoryIdProperty_Changed;
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="RepositoryRemarkParamsView"/>.
        /// </summary>
        public RepositoryRemarkParamsView()
        {
        }

        private static void OnLookupRepositoryModule_Initialize(object sender, InitializeLookupModuleEventArgs<RepositoryParams> e)
        {
            var view = sender as RepositoryRemarkParamsView;
            if (view != null)
            {
                view.LookupRepositoryModule_Initialize(sender, e);
            }
        }

        private static void OnRepositoryIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<RepositoryRemarkParams, RepositoryRemarkParamsView, Guid> e)
        {
            e.EntityView.RepositoryIdProperty_Changed(sender, e);
        }

        /// <summary>
        /// Gérer l'initialisation de le Lookup de la propriété "RepositoryId".
        /// </summary>
        /// <param name="sender">Objet qui envoie l'évènement "Initialize" de la propriété "RepositoryId".</param>
        /// <param name="e">Argument de l'évènement "Initialize" de la propriété "RepositoryId".</param>
        /// <Created>05/03/2014</Created>
        private void LookupRepositoryModule_Initialize(object sender, InitializeLookupModuleEventArgs<RepositoryParams> e)
        {
            e.Params.Kind = RepositoryKind.Tests;

            e.Params.RepositoryIds = new List<Guid>();

            BusinessResult businessResult = new BusinessResult();
            RepositoryRemarkParams repositoryParams = new RepositoryRemarkParams { ConceptKind = UpdatingEntity.ConceptKind, SubConceptKind = UpdatingEntity.SubConceptKind };

            BusinessResult<List<Repository>> repositories = Module.InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.Tests, null, null, null);

            if (repositories.IsSuccess && repositories.Value.IsNotNullOrEmpty())
            {
                foreach (Repository repository in repositories.Value)
                {
                    repositoryParams.RepositoryId = repository.Id;

                    IEnumerable<RepositoryRemark> remarks = Module.InstanceFor<RepositoryRemarkDataProvider>(RepositoryRemarkDataProvider.Description).GetEntities(repositoryParams, out businessResult);

                    repositories.Merge(businessResult);

                    if (businessResult.IsSuccess)
                    {
                        if (remarks.Where(item => item.ConceptKind == repositoryParams.ConceptKind && (repositoryParams.SubConceptKind == RemarkSubConceptKind.None || item.SubConceptKind == repositoryParams.SubConceptKind)).IsNotNullOrEmpty())
                        {
                            e.Params.RepositoryIds.Add(repository.Id);
                        }
                    }
                }
            }

            CheckBusinessResult(repositories);
        }

        /// <summary>
        /// Réactions à la modification de la valeur de la propriété : "RepositoryId".
        /// </summary>
        /// <param name="sender">Objet sender qui envoie l'évènement.</param>
        /// <param name="e">Argument de l'évènement de la propriété.</param>
        /// <Created>05/03/2014</Created>
        private void RepositoryIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<RepositoryRemarkParams, RepositoryRemarkParamsView, Guid> e)
        {
            Guid farmId = e.EntityView.Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmId.GetValueOrDefault();

            e.EntityView.CheckBusinessResult(ServiceProviderHelper<IRemarkService>.Instance.SaveLastRepository(farmId, e.CurrentValue, this.UpdatingEntity.ConceptKind));
        }
        #region INFOS GENERATED PART - DO NOT TOUCH

        #region Properties

        /// <summary>
        /// La propriété principale du paramètre représentant l'identifiant de l'essai.
        /// </summary>
        /// <Created>25/02/2014</Created>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid RepositoryId
        {
            get { return GetValue(RepositoryIdProperty); }
            set { SetValue(RepositoryIdProperty, value); }
        }

        /// <summary>
        /// Code Catégorie de remarque.
        /// </summary>
        /// <Created>02/26/2014</Created>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Code
        {
            get { return GetValue(CodeProperty); }
            set { SetValue(CodeProperty, value); }
        }

        /// <summary>
        /// Désignation
        /// </summary>
        /// <Created>12/03/2014</Created>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Name
        {
            get { return GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }

        /// <summary>
        /// Clé entité concept catégorie de remarque associée aux remarques.
        /// </summary>
        /// <Created>02/26/2014</Created>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public RepositoryConceptEntityKey? RepositoryRemarksCategoryKey
        {
            get { return GetValue(RepositoryRemarksCategoryKeyProperty); }
            set { SetValue(RepositoryRemarksCategoryKeyProperty, value); }
        }

        /// <summary>
        /// Utilisation.
        /// </summary>
        /// <Created>12/03/2014</Created>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Utilization Utilization
        {
            get { return GetValue(UtilizationProperty); }
            set { SetValue(UtilizationProperty, value); }
        }

        /// <summary>
        /// Natures de remarques.
        /// </summary>
        /// <Created>12/03/2014</Created>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public RemarkConceptKind ConceptKind
        {
            get { return GetValue(ConceptKindProperty); }
            set { SetValue(ConceptKindProperty, value); }
        }

        /// <summary>
        /// Nature de remarque.
        /// </summary>
        /// <Created>03/20/2014</Created>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public RemarkSubConceptKind SubConceptKind
        {
            get { return GetValue(SubConceptKindProperty); }
            set { SetValue(SubConceptKindProperty, value); }
        }

        /// <summary>
        /// Uniquement la nature de remarque renseignée.
        /// </summary>
        /// <Created>12/03/2014</Created>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? OnlySubConceptKind
        {
            get { return GetValue(OnlySubConceptKindProperty); }
            set { SetValue(OnlySubConceptKindProperty, value); }
        }

        /// <summary>
        /// Type Remarque.
        /// </summary>
        /// <Created>12/03/2014</Created>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public RemarkKind? Kind
        {
            get { return GetValue(KindProperty); }
            set { SetValue(KindProperty, value); }
        }

        /// <summary>
        /// Remarque Format.
        /// </summary>
        /// <Created>12/03/2014</Created>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string FormatText
        {
            get { return GetValue(FormatTextProperty); }
            set { SetValue(FormatTextProperty, value); }
        }

        /// <summary>
        /// Valeur de la liste de valeurs.
        /// </summary>
        /// <Created>02/26/2014</Created>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<RepositoryRemarkListValueView> RemarkListValues
        {
            get { return GetValue(RemarkListValuesProperty); }
        }

        /// <summary>
        /// Liste des items à ne pas afficher.
        /// </summary>
        /// <Created>03/12/2014</Created>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public List<RepositoryConceptEntityKey> ElementsToHide
        {
            get { return GetValue(ElementsToHideProperty); }
            set { SetValue(ElementsToHideProperty, value); }
        }

        /// <summary>
        /// Liste des items à afficher.
        /// </summary>
        /// <Created>07/03/2014</Created>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public List<RepositoryConceptEntityKey> ElementsToShow
        {
            get { return GetValue(ElementsToShowProperty); }
            set { SetValue(ElementsToShowProperty, value); }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Identifie la propriété "RepositoryRemarkParamsViewInstance" in the <see cref="RepositoryRemarkParamsView"/> type.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<RepositoryRemarkParams, RepositoryRemarkParamsView> RepositoryRemarkParamsViewInstance = new EntityInstanceProperty<RepositoryRemarkParams, RepositoryRemarkParamsView>();

        /// <summary>
        /// Identifie la propriété "RepositoryIdProperty" in the <see cref="RepositoryRemarkParamsView"/> type.
        /// </summary>
        /// <Created>25/02/2014</Created>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryRemarkParams, RepositoryRemarkParamsView, Guid> RepositoryIdProperty = new EntityValueProperty<RepositoryRemarkParams, RepositoryRemarkParamsView, Guid>("RepositoryId");

        /// <summary>
        /// Identifie la propriété "CodeProperty" in the <see cref="RepositoryRemarkParamsView"/> type.
        /// </summary>
        /// <Created>02/26/2014</Created>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryRemarkParams, RepositoryRemarkParamsView, string> CodeProperty = new EntityValueProperty<RepositoryRemarkParams, RepositoryRemarkParamsView, string>("Code");

        /// <summary>
        /// Identifie la propriété "NameProperty" in the <see cref="RepositoryRemarkParamsView"/> type.
        /// </summary>
        /// <Created>12/03/2014</Created>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryRemarkParams, RepositoryRemarkParamsView, string> NameProperty = new EntityValueProperty<RepositoryRemarkParams, RepositoryRemarkParamsView, string>("Name");

        /// <summary>
        /// Identifie la propriété "RepositoryRemarksCategoryKeyProperty" in the <see cref="RepositoryRemarkParamsView"/> type.
        /// </summary>
        /// <Created>02/26/2014</Created>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryRemarkParams, RepositoryRemarkParamsView, RepositoryConceptEntityKey?> RepositoryRemarksCategoryKeyProperty = new EntityValueProperty<RepositoryRemarkParams, RepositoryRemarkParamsView, RepositoryConceptEntityKey?>("RepositoryRemarksCategoryKey");

        /// <summary>
        /// Identifie la propriété "UtilizationProperty" in the <see cref="RepositoryRemarkParamsView"/> type.
        /// </summary>
        /// <Created>12/03/2014</Created>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryRemarkParams, RepositoryRemarkParamsView, Utilization> UtilizationProperty = new EntityValueProperty<RepositoryRemarkParams, RepositoryRemarkParamsView, Utilization>("Utilization");

        /// <summary>
        /// Identifie la propriété "ConceptKindProperty" in the <see cref="RepositoryRemarkParamsView"/> type.
        /// </summary>
        /// <Created>12/03/2014</Created>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryRemarkParams, RepositoryRemarkParamsView, RemarkConceptKind> ConceptKindProperty = new EntityValueProperty<RepositoryRemarkParams, RepositoryRemarkParamsView, RemarkConceptKind>("ConceptKind");

        /// <summary>
        /// Identifie la propriété "SubConceptKindProperty" in the <see cref="RepositoryRemarkParamsView"/> type.
        /// </summary>
        /// <Created>03/20/2014</Created>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryRemarkParams, RepositoryRemarkParamsView, RemarkSubConceptKind> SubConceptKindProperty = new EntityValueProperty<RepositoryRemarkParams, RepositoryRemarkParamsView, RemarkSubConceptKind>("SubConceptKind");

        /// <summary>
        /// Identifie la propriété "OnlySubConceptKindProperty" in the <see cref="RepositoryRemarkParamsView"/> type.
        /// </summary>
        /// <Created>12/03/2014</Created>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryRemarkParams, RepositoryRemarkParamsView, bool?> OnlySubConceptKindProperty = new EntityValueProperty<RepositoryRemarkParams, RepositoryRemarkParamsView, bool?>("OnlySubConceptKind");

        /// <summary>
        /// Identifie la propriété "KindProperty" in the <see cref="RepositoryRemarkParamsView"/> type.
        /// </summary>
        /// <Created>12/03/2014</Created>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryRemarkParams, RepositoryRemarkParamsView, RemarkKind?> KindProperty = new EntityValueProperty<RepositoryRemarkParams, RepositoryRemarkParamsView, RemarkKind?>("Kind");

        /// <summary>
        /// Identifie la propriété "FormatTextProperty" in the <see cref="RepositoryRemarkParamsView"/> type.
        /// </summary>
        /// <Created>12/03/2014</Created>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryRemarkParams, RepositoryRemarkParamsView, string> FormatTextProperty = new EntityValueProperty<RepositoryRemarkParams, RepositoryRemarkParamsView, string>("FormatText");

        /// <summary>
        /// Identifie la propriété "RemarkListValuesProperty" in the <see cref="RepositoryRemarkParamsView"/> type.
        /// </summary>
        /// <Created>02/26/2014</Created>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<RepositoryRemarkParams, RepositoryRemarkParamsView, RepositoryRemarkListValue, RepositoryRemarkListValueView> RemarkListValuesProperty = new EntityListProperty<RepositoryRemarkParams, RepositoryRemarkParamsView, RepositoryRemarkListValue, RepositoryRemarkListValueView>("RemarkListValues");

        /// <summary>
        /// Identifie la propriété "ElementsToHideProperty" in the <see cref="RepositoryRemarkParamsView"/> type.
        /// </summary>
        /// <Created>12/03/2014</Created>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryRemarkParams, RepositoryRemarkParamsView, List<RepositoryConceptEntityKey>> ElementsToHideProperty = new EntityValueProperty<RepositoryRemarkParams, RepositoryRemarkParamsView, List<RepositoryConceptEntityKey>>("ElementsToHide");

        /// <summary>
        /// Identifie la propriété "ElementsToShowProperty" in the <see cref="RepositoryRemarkParamsView"/> type.
        /// </summary>
        /// <Created>07/03/2014</Created>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryRemarkParams, RepositoryRemarkParamsView, List<RepositoryConceptEntityKey>> ElementsToShowProperty = new EntityValueProperty<RepositoryRemarkParams, RepositoryRemarkParamsView, List<RepositoryConceptEntityKey>>("ElementsToShow");
        #endregion

        #endregion
    }
}
