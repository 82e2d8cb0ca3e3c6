#region namespace

using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;

using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.ServiceModel;

using InputBreed = Lanlavik.Porc.Core.Breeding.Lists.InputBreed;

#endregion

namespace Lanlavik.Porc.Core.Breeding.Lists.InputBreed
{
    /// <summary>
    /// Critères de sélection des reproducteurs à sortir.
    /// </summary>
    public class RepositoryBreedsParamsView : EntityViewBase<RepositoryBreedsParams>
    {
        #region RepositoryBreedsParamsViewInstance

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<RepositoryBreedsParams, RepositoryBreedsParamsView> RepositoryBreedsParamsViewInstance = new EntityInstanceProperty<RepositoryBreedsParams, RepositoryBreedsParamsView>();

        #endregion

        #region RepositoryId

        /// <summary>
        /// Obtient ou définit la Clé de la dernière requête choisie pour la sortie des porcs à réformés
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid RepositoryId
        {
            get { return this.GetValue<Guid>(RepositoryIdProperty); }
            set { SetValue<Guid>(RepositoryIdProperty, value); }
        }

        /// <summary>
        /// Fournit un descripteur de la propriété <see cref="RepositoryBreedsParams.RepositoryId"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryBreedsParams, RepositoryBreedsParamsView, Guid> RepositoryIdProperty =
            new EntityValueProperty<RepositoryBreedsParams, RepositoryBreedsParamsView, Guid>("RepositoryId");

        #endregion

        #region Code

        /// <summary>
        /// Obtient ou définit le code de la requête sélectionnée pour la sortie des porcs à réformer.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Code
        {
            get { return this.GetValue<string>(CodeProperty); }
            set { SetValue<string>(CodeProperty, value); }
        }

        /// <summary>
        /// Fournit un descripteur de la propriété <see cref="RepositoryBreedsParams.Code"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryBreedsParams, RepositoryBreedsParamsView, string> CodeProperty =
            new EntityValueProperty<RepositoryBreedsParams, RepositoryBreedsParamsView, string>("Code");

        #endregion

        #region Name

        /// <summary>
        /// Obtient ou définit le nom de la requête sélectionnée pour la sortie des porcs à réformer.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Name
        {
            get { return this.GetValue<string>(NameProperty); }
            set { SetValue<string>(NameProperty, value); }
        }

        /// <summary>
        /// Fournit un descripteur de la propriété <see cref="RepositoryBreedsParams.Name"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryBreedsParams, RepositoryBreedsParamsView, string> NameProperty =
            new EntityValueProperty<RepositoryBreedsParams, RepositoryBreedsParamsView, string>("Name");

        #endregion

        #region Utilization

        /// <summary>
        /// Obtient ou définit l'utilisation du porc.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Breeding.Utilization Utilization
        {
            get { return this.GetValue<Lanlavik.Porc.Core.Breeding.Utilization>(UtilizationProperty); }
            set { SetValue<Lanlavik.Porc.Core.Breeding.Utilization>(UtilizationProperty, value); }
        }

        /// <summary>
        /// Fournit un descripteur de la propriété <see cref="RepositoryBreedsParams.Utilization"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryBreedsParams, RepositoryBreedsParamsView, Lanlavik.Porc.Core.Breeding.Utilization> UtilizationProperty =
            new EntityValueProperty<RepositoryBreedsParams, RepositoryBreedsParamsView, Lanlavik.Porc.Core.Breeding.Utilization>("Utilization");

        #endregion

        #region Availability

        /// <summary>
        /// Obtient ou définit la disponibilité des porcs (soit pour la vente,
        /// soit pour la réforme).
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Breeding.Availability? Availability
        {
            get { return this.GetValue<Lanlavik.Porc.Core.Breeding.Availability?>(AvailabilityProperty); }
            set { SetValue<Lanlavik.Porc.Core.Breeding.Availability?>(AvailabilityProperty, value); }
        }

        /// <summary>
        /// Fournit un descripteur de la propriété <see cref="RepositoryBreedsParams.Availability"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryBreedsParams, RepositoryBreedsParamsView, Lanlavik.Porc.Core.Breeding.Availability?> AvailabilityProperty =
            new EntityValueProperty<RepositoryBreedsParams, RepositoryBreedsParamsView, Lanlavik.Porc.Core.Breeding.Availability?>("Availability");

        #endregion

        #region PigBreedingOrganization

        /// <summary>
        /// Obtient ou définit l'Organisation des porcs de la requête sélectionnée pour la sortie des porcs à réformer.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public RepositoryConceptEntityKey? PigBreedingOrganization
        {
            get { return this.GetValue<RepositoryConceptEntityKey?>(PigBreedingOrganizationProperty); }
            set { SetValue<RepositoryConceptEntityKey?>(PigBreedingOrganizationProperty, value); }
        }

        /// <summary>
        /// Fournit un descripteur de la propriété <see cref="RepositoryBreedsParams.PigBreedingOrganization"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryBreedsParams, RepositoryBreedsParamsView, RepositoryConceptEntityKey?> PigBreedingOrganizationProperty =
            new EntityValueProperty<RepositoryBreedsParams, RepositoryBreedsParamsView, RepositoryConceptEntityKey?>("PigBreedingOrganization");

        static RepositoryBreedsParamsView()
        {
            RepositoryIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<RepositoryBreedsParams, RepositoryBreedsParamsView, Guid>>(KeyProperty_Changed);
        }

        public RepositoryBreedsParamsView()
        {
            LookupRepositoryPigBreedingOrganizationModule.LookupEvents[PigBreedingOrganizationProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<RepositoryPigBreedingOrganizationParams>>(LookupRepositoryPigBreedingOrganization_Initialize);
        }

        private static void KeyProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<RepositoryBreedsParams, RepositoryBreedsParamsView, Guid> e)
        {
            e.EntityView.PigBreedingOrganization = null;
            Guid farmId = e.EntityView.Module.InstanceFor<NavigationDataProvider>().CurrentNavigationContext.FarmId ?? Guid.Empty;
            BusinessResult result = ServiceProviderHelper<IRepositoryService>.Instance.SaveLastRepository(farmId, e.CurrentValue, RepositoryKind.PigParameters);
            e.EntityView.CheckBusinessResult(result);
        }

        private void LookupRepositoryPigBreedingOrganization_Initialize(object sender, InitializeLookupModuleEventArgs<RepositoryPigBreedingOrganizationParams> e)
        {
            e.Params.RepositoryId = RepositoryId;
        }

        #endregion

        #region ElementsToHide

        /// <summary>
        /// Obtient ou définit les éléments à masquer
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public List<RepositoryConceptEntityKey> ElementsToHide
        {
            get { return this.GetValue<List<RepositoryConceptEntityKey>>(Lanlavik.Porc.Core.Breeding.Lists.InputBreed.RepositoryBreedsParamsView.ElementsToHideProperty); }
            set { SetValue<List<RepositoryConceptEntityKey>>(Lanlavik.Porc.Core.Breeding.Lists.InputBreed.RepositoryBreedsParamsView.ElementsToHideProperty, value); }
        }

        /// <summary>
        /// Fournit un descripteur de la propriété <see cref="RepositoryBreedsParams.ElementsToHide"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryBreedsParams, RepositoryBreedsParamsView, List<RepositoryConceptEntityKey>> ElementsToHideProperty =
            new EntityValueProperty<RepositoryBreedsParams, RepositoryBreedsParamsView, List<RepositoryConceptEntityKey>>("ElementsToHide");

        #endregion

        #region ElementsToShow

        /// <summary>
        /// Obtient ou définit les éléments à afficher
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public List<RepositoryConceptEntityKey> ElementsToShow
        {
            get { return this.GetValue<List<RepositoryConceptEntityKey>>(Lanlavik.Porc.Core.Breeding.Lists.InputBreed.RepositoryBreedsParamsView.ElementsToShowProperty); }
            set { SetValue<List<RepositoryConceptEntityKey>>(Lanlavik.Porc.Core.Breeding.Lists.InputBreed.RepositoryBreedsParamsView.ElementsToShowProperty, value); }
        }

        /// <summary>
        /// Fournit un descripteur de la propriété <see cref="RepositoryBreedsParams.ElementsToShow"/>.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<RepositoryBreedsParams, RepositoryBreedsParamsView, List<RepositoryConceptEntityKey>> ElementsToShowProperty =
            new EntityValueProperty<RepositoryBreedsParams, RepositoryBreedsParamsView, List<RepositoryConceptEntityKey>>("ElementsToShow");

        #endregion
    }
}
