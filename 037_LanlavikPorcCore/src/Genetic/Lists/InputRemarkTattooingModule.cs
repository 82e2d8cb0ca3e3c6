/*
 * Decides whether the tattoo-remark grid needs a repository column. It loads the tattooing
 * repositories, then fetches each repository's remarks in turn and reports true once any remark
 * has the module's ConceptKind. The getter queries the data providers again on every read, so
 * ConceptKind must be set before it is read.
 */
using System.Linq;

using Lanlavik.Porc.Core.Common.Remarks;

namespace Lanlavik.Porc.Core.Genetic.Lists
{
    /// <summary>
    /// Module de saisie des remarques de tatouage.
    /// </summary>
    public class InputRemarkTattooingModule : InputRemarkModule
    {
        /// <summary>
        /// Get : Retourne une valeur valorisant si les référentiels existent (si une colonne Repository doit apparaitre dans la grille.
        /// </summary>
        /// <value>ExistRepository</value>
        /// <returns>bool</returns>
        public override bool ExistRepository
        {
            get
            {
                // Stays false when the repositories fail to load, the list is null or empty, or no
                // remark matches.
                bool existRepository = false;
                Data.BusinessResult<System.Collections.Generic.List<Common.Repositories.Repository>> repositories = InstanceFor<Common.Repositories.RepositoryDataProvider>().LoadRepositories(Common.Repositories.RepositoryKind.Tatooing);
                if (CheckBusinessResult(repositories))
                {
                    if (!Data.EnumerableHelper.IsNullOrEmpty(repositories.Value))
                    {
                        foreach (Common.Repositories.Repository repository in repositories.Value)
                        {
                            Data.BusinessResult<System.Collections.Generic.IEnumerable<RepositoryRemark>> remarks = InstanceFor<RepositoryRemarkDataProvider>().GetEntities(new RepositoryRemarkParams() { RepositoryId = repository.Id });
                            if (!CheckBusinessResult(remarks))
                            {
                                // A failed remark load stops the scan and leaves the result false,
                                // even if a later repository would match.
                                break;
                            }
                            // Example: with two repositories where only the second has a matching
                            // remark, the loop runs twice and returns true.
                            if (!Data.EnumerableHelper.IsNullOrEmpty(remarks.Value) && remarks.Value.Any(item => item.ConceptKind == ConceptKind))
                            {
                                existRepository = true;
                                break;
                            }
                        }
                    }
                }
                return existRepository;
            }
        }
    }
}
