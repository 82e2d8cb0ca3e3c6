using System.Collections.Generic;
using System.CodeDom.Compiler;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResult
{
    /// <summary>
    /// Implémentation C# de la vue d'entité SowFilterCollectivePeriodResultView
    /// </summary>
    public class SowFilterCollectivePeriodResultView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults.SowFilterCollectivePeriodResult>
    {
        /// <summary>
        /// Vrai si tous les champs du filtre pour le résultat SOW sont vides
        /// </summary>
        public bool IsEmpty()
        {
            return Lanlavik.Data.EnumerableHelper.IsNullOrEmpty(this.RepositoryBreedIds);
        }

        #region Generated Properties
        /// <summary>
        /// Id des référentiels reproducteurs
        /// </summary>
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public List<Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptEntityKey> RepositoryBreedIds
        {
            get
            {
                return GetValue(RepositoryBreedIdsProperty);
            }
            set
            {
                SetValue(RepositoryBreedIdsProperty, value);
            }
        }
        #endregion Generated Properties
        /// <summary>
        /// Constructeur de l'entité SowFilterCollectivePeriodResultView
        /// </summary>
        public SowFilterCollectivePeriodResultView()
            :base()
        {
        }

        #region Generated Fields

        /// <summary>
        /// Fields definition SowFilterCollectivePeriodResultViewInstance
        /// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults.SowFilterCollectivePeriodResult, SowFilterCollectivePeriodResultView> SowFilterCollectivePeriodResultViewInstance = new EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults.SowFilterCollectivePeriodResult, SowFilterCollectivePeriodResultView>();

        /// <summary>
        /// Fields definition RepositoryBreedIdsProperty
        /// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults.SowFilterCollectivePeriodResult, SowFilterCollectivePeriodResultView, List<RepositoryConceptEntityKey>> RepositoryBreedIdsProperty = new EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults.SowFilterCollectivePeriodResult, SowFilterCollectivePeriodResultView, List<RepositoryConceptEntityKey>>("RepositoryBreedIds");

        #endregion Generated Fields
    }
}
