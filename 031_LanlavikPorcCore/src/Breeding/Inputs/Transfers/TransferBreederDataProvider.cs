namespace Lanlavik.Porc.Core.Breeding.Inputs.Transfers
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.ServiceModel;

    /// <summary>
    /// Fournisseurs de données du reproducteur pour le transfert
    /// </summary>
    public class TransferBreederDataProvider : BusinessDataProviderBase
    {
        /// <summary>
        /// Description du fournisseur de données liées aux reproducteurs de type transfert
        /// </summary>
        public static readonly BusinessDataProviderDescription<TransferBreederDataProvider> Description = new BusinessDataProviderDescription<TransferBreederDataProvider>(Lanlavik.ComponentModel.ObjectScope.Application);

        /// <summary>
        /// Cache des reproduteurs de transfert.
        /// <para>
        /// Ce cache est ACTIF POUR LA SESSION GLOBALE (SCOPE GLOBAL)
        /// </para>
        /// </summary>
        private static readonly CacheDescription<Guid, TransferBreeder> _breederCacheDescription = new CacheDescription<Guid, TransferBreeder>(Lanlavik.ComponentModel.ObjectScope.Application);

        /// <summary>
        /// ProductionUnit en cours
        /// </summary>
        private Guid _productionUnit = Guid.Empty;

        /// <summary>
        /// Cache des reproduceurs de type transfert
        /// </summary>
        private Cache<Guid, TransferBreeder> BreederCache
        {
            // Global scope: one cache instance for every caller of this provider.
            get { return InstanceFor(_breederCacheDescription); }
        }

        /// <summary>
        /// Ajoute le reproducteur en cache
        /// </summary>
        /// <param name="productionUnitId">identité du lot de production</param>
        /// <param name="breeder">reproducteur à ajouter au cache</param>
        public void AddToCache(Guid productionUnitId, TransferBreeder breeder)
        {
            // A null breeder or one without an id is silently skipped instead of raising an error.
            if (breeder != null && !GuidHelper.IsNullOrEmpty(breeder.Id))
            {
                if (!GuidHelper.IsEqual(productionUnitId, _productionUnit))
                {
                    this.BreederCache.Clear();
                }

                if (this.BreederCache.ContainsByTechnicalKey(breeder.Id))
                {
                    this.BreederCache.RemoveByTechnicalKey(breeder.Id);
                }

                this.BreederCache.Add(breeder.Id, breeder);

                this._productionUnit = productionUnitId;
            }
        }

        /// <summary>
        /// Charge le reproducteur de type transfert correspondant à un identifiant
        /// </summary>
        /// <para>
        /// Recherche d'abord le reproducteur de type transfert souhaitée dans le cache, si elle n'y pas trouvée, elle y est ajoutée.
        /// </para>
        /// <param name="productionUnitId">identité du lot de production</param>
        /// <param name="breederId">Identifiant du reproducteur de type transfert</param>
        /// <returns>Le reproducteur de type transfert correspondant à l'identifiant ou null si inexistante</returns>        
        public TransferBreeder LoadBreeder(Guid productionUnitId, Guid breederId)
        {
            TransferBreeder value = null;

            // A hit is returned whatever productionUnitId is passed; the unit is only checked when
            // adding.
            if (this.BreederCache.ContainsByTechnicalKey(breederId))
            {
                value = this.BreederCache.GetByTechnicalKey(breederId);
            }
            else
            {
                this.LoadBreeders(productionUnitId, new List<Guid>() { breederId });
 
                if (this.BreederCache.ContainsByTechnicalKey(breederId))
                {
                    value = this.BreederCache.GetByTechnicalKey(breederId);
                }
            }

            return value;
        }

        /// <summary>
        /// Renvoi une liste de reproducteurs depuis un lot de production et une liste d'identifiants (Id).
        /// SI certains reproducteurs appartiennent au cache local, les objets ne dont pas remontés depuis le serveur.
        /// Le résultat est enrichi en cache.
        /// </summary>
        /// <param name="productionUnitId">Identifiant du lot de production</param>
        /// <param name="breederIds">Identifiants des reproducteurs de type transfert à remonter</param>
        /// <returns>liste avec le reproducteur</returns>
        public BusinessResult<List<TransferBreeder>> LoadBreeders(Guid productionUnitId, List<Guid> breederIds)
        {
            var businessValue = new BusinessResult<List<TransferBreeder>>();

            // Keeps the cached breeders whose id is in the request. Example: 3 ids asked, 2
            // cached, so the count check below goes to the server.
            businessValue.Value = this.BreederCache.Values.Where(item => breederIds.Exists(breederId => GuidHelper.IsEqual(breederId, item.Id))).ToList();

            // The server is called for the whole id list, not only the missing ones; duplicated
            // ids in the request make the count check always fail and always reach the server.
            if (businessValue.Value.IsNullOrEmpty() || businessValue.Value.Count < breederIds.Count)
            {
                // The server result replaces the partial cached list, so on failure the cached
                // breeders found above are not returned.
                businessValue = ServiceProviderHelper<IBreedingTransferService>.Instance.LoadTransferBreeders(productionUnitId, breederIds);

                if (businessValue.IsSuccess && businessValue.Value != null)
                {
                    foreach (var sow in businessValue.Value)
                    {
                        this.AddToCache(productionUnitId, sow);
                    }
                }
            }

            return businessValue;
        }

        /// <summary>
        /// Renvoi une liste de reproducteurs depuis un texte.
        /// <para>Résultat recherché avec un maximum de 'nb' de résutlat, pour les propriété commençants 
        /// par les charactères contenus dans 'text'</para>
        /// <para>Tri des résultats sur les identifiants innaccessibles par l'utilisateur en dernier</para>
        /// </summary>
        /// <param name="specificationId">Identifiant de l'espèce à laquelle appartiennent les reproducteurs à chercher</param>
        /// <param name="productionUnitId">Identifiant du lot de production</param>
        /// <param name="text">Texte à rechercher sur le N° de boucles ou puce du reproducteur</param>
        /// <param name="nb">Limitation du nombre de résultat souhaité</param>
        /// <returns>liste de reproducteurs de type transfert</returns>
        public BusinessResult<List<TransferBreeder>> LoadBreeders(int specificationId, Guid productionUnitId, string text, int nb)
        {
            var result = ServiceProviderHelper<IBreedingTransferService>.Instance.LoadTransferBreeders(specificationId, productionUnitId, text, nb);

            if (result.IsSuccess && result.Value != null)
            {
                foreach (var sow in result.Value)
                {
                    this.AddToCache(productionUnitId, sow);
                }
            }

            return result;
        }

        /// <summary>
        /// Renvoi une liste de truies
        /// </summary>
        /// <param name="farmId">Identifiant de la ferme</param>
        /// <param name="productionUnitId">Identifiant du lot de production</param>
        /// <param name="filter">filtre de de recherche des truies</param>
        /// <returns>liste de truies de type transfert</returns>
        public BusinessResult<List<TransferBreeder>> LoadSows(Guid farmId, Guid productionUnitId, SowFilter filter)
        {
            // The cache is emptied before the call, so a failed load leaves it empty while
            // _productionUnit keeps its old value.
            this.BreederCache.Clear();
            var result = ServiceProviderHelper<IBreedingTransferService>.Instance.LoadTransferSows(farmId, productionUnitId, filter, DateTime.Today);

            if (result.IsSuccess)
            {
                // Ajoute les truies en cache
                foreach (var item in result.Value)
                {
                    // Added directly, bypassing AddToCache; _productionUnit is set after the loop.
                    this.BreederCache.Add(item.Id, item);
                }

                this._productionUnit = productionUnitId;
            }

            return result;
        }

        /// <summary>
        /// Charge les truies de  chargées de la ferme pour l'utilisateur et la période en cours depuis le cache.        
        /// </summary>
        /// <returns>Liste de truie transfert, si une erreur survient une exception est levée</returns>
        public IEnumerable<TransferBreeder> LoadSowsFromCache()
        {
            // The cache can also hold male breeders added by the other loads; only females are
            // returned here.
            return this.BreederCache.Values.Where(item => item.Sex == Sex.Female);
        }
    }
}
