namespace Lanlavik.Porc.Core.Health.Repositories
{
  using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.Linq;
  using Lanlavik.Data;
  using Lanlavik.Data.SqlClient;
  using Porc.Core.Common.Repositories.Imports;
  using Porc.Common;
  using Porc.Core.Health.Repositories.Imports;

  /// <summary>
  /// Classe d'import des resources veterinary products
  /// </summary>
  public class ImportRepositoryVeterinaryProductManager : IImportRepositoryResourceManager
  {
    #region Constant and readonly fields

    /// <summary>
    /// Current structural version
    /// </summary>
    private const short _currentStructuralVersion = 1;

    /// <summary>
    /// Minimal structural version
    /// </summary>
    private const short _minimalStructuralVersion = 1;
    
    #endregion

    #region Data members
    
    /// <summary>
    /// Veterinary product differences
    /// </summary>
    private ItemDifferences<ImportRepositoryVeterinaryProduct> _differenceVeterinaryProduct;

    /// <summary>
    /// Therapeutic class differences
    /// </summary>
    private ItemDifferences<ImportRepositoryTherapeuticClass> _differenceTherapeuticClass;

    /// <summary>
    /// Administration route differences
    /// </summary>
    private ItemDifferences<ImportRepositoryAdministrationRoute> _differenceAdministrationRoute;

    /// <summary>
    /// Health unit factor differences
    /// </summary>
    private ItemDifferences<ImportRepositoryHealthUnitFactor> _differenceHealthUnitFactor;
    
    #endregion

    #region Public Properties
    
    /// <summary>
    /// Gets current structural version
    /// </summary>
    public short CurrentStructuralVersion
    {
      // The current and minimal versions are both 1. Only repositories of structural version 1 are
      // accepted.
      get { return _currentStructuralVersion; }
    }

    /// <summary>
    /// Gets minimal structural version
    /// </summary>
    public short MinimalStructuralVersion
    {
      get { return _minimalStructuralVersion; }
    }
    
    #endregion

    #region Public methods

    /// <summary>
    /// Load repository content
    /// </summary>
    /// <param name="repositoryId">Repository identifier</param>
    /// <returns>Repository content</returns>
    public BusinessResult<ImportRepository> LoadRepositoryContent(Guid repositoryId)
    {
      BusinessResult<ImportRepository> result = new BusinessResult<ImportRepository>();
      var repository = new ImportRepositoryVeterinaryProductLoaded();
      result.Value = repository;

      using (var session = new PODataAccessSession(result))
      {
        // Veterinary products
        var repositoryVeterinaryProducts = ImportRepositoryVeterinaryProductDal.LoadRepositoryVeterinaryProducts(repositoryId);
        result.Merge(repositoryVeterinaryProducts);
        if (result.IsSuccess)
        {
          repository.VeterinaryProducts = repositoryVeterinaryProducts.Value;
        }

        // Administration routes
        if (result.IsSuccess)
        {
          var repositoryeAdministrationRoutes = ImportRepositoryVeterinaryProductDal.LoadRepositoryAdministrationRoutes(repositoryId);
          result.Merge(repositoryeAdministrationRoutes);
          if (result.IsSuccess)
          {
            repository.AdministrationRoutes = repositoryeAdministrationRoutes.Value;
          }
        }

        // Therapeutic classes
        if (result.IsSuccess)
        {
          var repositoryeTherapeuticClasses = ImportRepositoryVeterinaryProductDal.LoadRepositoryTherapeuticClasses(repositoryId);
          result.Merge(repositoryeTherapeuticClasses);
          if (result.IsSuccess)
          {
            repository.TherapeuticClasses = repositoryeTherapeuticClasses.Value;
          }
        }

        // Health unit factors
        if (result.IsSuccess)
        {
          var repositoryHealthUnitFactors = ImportRepositoryVeterinaryProductDal.LoadRepositoryHealthUnitFactors(repositoryId);
          result.Merge(repositoryHealthUnitFactors);
          if (result.IsSuccess)
          {
            repository.HealthUnitFactors = repositoryHealthUnitFactors.Value;
          }
        }

        // Repositories links
        if (result.IsSuccess)
        {
          var repositoryLinks = ImportRepositoryDal.LoadRepositoryLinks(repositoryId);
          result.Merge(repositoryLinks);
          if (result.IsSuccess)
          {
            repository.Links = repositoryLinks.Value;
          }
        }

        // Therapeutic class project links
        if (result.IsSuccess)
        {
          var therapeuticClassesProjectLinks = ImportRepositoryVeterinaryProductDal.LoadRepositoryTherapeuticClassLinks(repositoryId);
          result.Merge(therapeuticClassesProjectLinks);
          if (result.IsSuccess)
          {
            repository.TherapeuticClassLinks = therapeuticClassesProjectLinks.Value;
          }
        }

        // Administration route project links
        if (result.IsSuccess)
        {
          var administrationRouteProjectLinks = ImportRepositoryVeterinaryProductDal.LoadRepositoryAdministrationRouteLinks(repositoryId);
          result.Merge(administrationRouteProjectLinks);
          if (result.IsSuccess)
          {
            repository.AdministrationRouteLinks = administrationRouteProjectLinks.Value;
          }
        }

        // Health unit factor project links
        if (result.IsSuccess)
        {
          var healthUnitFactorProjectLinks = ImportRepositoryVeterinaryProductDal.LoadRepositoryHealthUnitFactorLinks(repositoryId);
          result.Merge(healthUnitFactorProjectLinks);
          if (result.IsSuccess)
          {
            repository.HealthUnitFactorLinks = healthUnitFactorProjectLinks.Value;
          }
        }

        // Resources
        if (result.IsSuccess)
        {
          // Name resource ids are gathered only from therapeutic classes, routes and unit factors.
          // Products contribute no resources here.
          List<string> resourceIds = new List<string>();

          // Therapeutic classes
          foreach (ImportRepositoryTherapeuticClass item in repository.TherapeuticClasses)
          {
            resourceIds.Add(item.NameResourceId);
          }

          // Administration routes
          foreach (ImportRepositoryAdministrationRoute item in repository.AdministrationRoutes)
          {
            resourceIds.Add(item.NameResourceId);
          }

          // Health unit factors
          foreach (ImportRepositoryHealthUnitFactor item in repository.HealthUnitFactors)
          {
            resourceIds.Add(item.NameResourceId);
          }

          // Resources load
          if (!resourceIds.IsNullOrEmpty())
          {
            var resources = ImportRepositoryDal.LoadResources(resourceIds);
            result.Merge(resources);
            if (result.IsSuccess)
            {
              repository.Resources = resources.Value;
            }
          }
        }

        // The session is completed even after a failed load, because this method only reads.
        session.Complete();
      }

      return result;
    }

    /// <summary>
    /// Computes the differences between this repository and a "new" one.
    /// </summary>
    /// <param name="newRepository">The new/last version of the repository</param>
    public void ComputeDifferences(ImportRepository currentRepository, ImportRepository newRepository)
    {
      // The `as` casts yield null for any other repository type. Only the loaded veterinary
      // product type is handled below.
      ImportRepositoryVeterinaryProductLoaded currentVeterinaryProducts = currentRepository as ImportRepositoryVeterinaryProductLoaded;
      ImportRepositoryVeterinaryProductLoaded newVeterinaryProducts = newRepository as ImportRepositoryVeterinaryProductLoaded;

      // With no current repository this is a first import. Every item in the new repository is
      // recorded as added, and nothing as updated or deleted.
      if (currentRepository == null)
      {
        _differenceVeterinaryProduct = new ItemDifferences<ImportRepositoryVeterinaryProduct>();
        _differenceVeterinaryProduct.AddedItems = newVeterinaryProducts.VeterinaryProducts;

        _differenceTherapeuticClass = new ItemDifferences<ImportRepositoryTherapeuticClass>();
        _differenceTherapeuticClass.AddedItems = newVeterinaryProducts.TherapeuticClasses;

        _differenceAdministrationRoute = new ItemDifferences<ImportRepositoryAdministrationRoute>();
        _differenceAdministrationRoute.AddedItems = newVeterinaryProducts.AdministrationRoutes;

        _differenceHealthUnitFactor = new ItemDifferences<ImportRepositoryHealthUnitFactor>();
        _differenceHealthUnitFactor.AddedItems = newVeterinaryProducts.HealthUnitFactors;
      }
      else
      {
        // Each kind of item is compared with its own comparer. The comparer decides which field
        // changes count as an update.
        _differenceVeterinaryProduct = DifferenceHelper.GetDifferences(currentVeterinaryProducts.VeterinaryProducts, newVeterinaryProducts.VeterinaryProducts, new ImportRepositoryVeterinaryProductComparer());
        _differenceTherapeuticClass = DifferenceHelper.GetDifferences(currentVeterinaryProducts.TherapeuticClasses, newVeterinaryProducts.TherapeuticClasses, new ImportRepositoryTherapeuticClassComparer());
        _differenceAdministrationRoute = DifferenceHelper.GetDifferences(currentVeterinaryProducts.AdministrationRoutes, newVeterinaryProducts.AdministrationRoutes, new ImportRepositoryAdministrationRouteComparer());
        _differenceHealthUnitFactor = DifferenceHelper.GetDifferences(currentVeterinaryProducts.HealthUnitFactors, newVeterinaryProducts.HealthUnitFactors, new ImportRepositoryHealthUnitFactorComparer());       
      }
    }

    /// <summary>
    /// Adds updated localized resources to update list.
    /// </summary>
    /// <param name="updatedResources">Localized resources updated</param>
    public void AddUpdatedLocalizedResources(ImportRepository importRepository, List<ImportLocalizedResource> updatedResources)
    {
      if (importRepository == null)
      {
        throw new ArgumentNullException("importRepository");
      }

      if (updatedResources == null)
      {
        throw new ArgumentNullException("updatedResources");
      }

      // This expects the repository to be an ImportRepositoryVeterinaryProductLoaded.
      // ComputeDifferences must have run first, because the _difference fields are read here.
      ImportRepositoryVeterinaryProductLoaded importVeterinaryProducts = importRepository as ImportRepositoryVeterinaryProductLoaded;

      foreach (var updatedResource in updatedResources)
      {
        bool find = false;

        // Therapeutic classes
        for (int i = 0; i < importVeterinaryProducts.TherapeuticClasses.Count && !find; i++)
        {
          // Resource ids are matched ignoring case. "ABC" and "abc" mark the same item as updated.
          if (importVeterinaryProducts.TherapeuticClasses[i].NameResourceId.Equals(updatedResource.Id, StringComparison.OrdinalIgnoreCase))
          {
            find = true;

            // This avoids adding the same item twice. The item may already be in UpdatedItems from
            // ComputeDifferences, or from an earlier resource in this loop. Ids are compared with
            // IsEqual, not by reference.
            if (!_differenceTherapeuticClass.UpdatedItems.Any(item => item.Id.IsEqual(importVeterinaryProducts.TherapeuticClasses[i].Id)))
            {
              _differenceTherapeuticClass.UpdatedItems.Add(importVeterinaryProducts.TherapeuticClasses[i]);
            }
          }
        }

        // Administration routes
        for (int i = 0; i < importVeterinaryProducts.AdministrationRoutes.Count && !find; i++)
        {
          if (importVeterinaryProducts.AdministrationRoutes[i].NameResourceId.Equals(updatedResource.Id, StringComparison.OrdinalIgnoreCase))
          {
            find = true;

            if (!_differenceAdministrationRoute.UpdatedItems.Any(item => item.Id.IsEqual(importVeterinaryProducts.AdministrationRoutes[i].Id)))
            {
              _differenceAdministrationRoute.UpdatedItems.Add(importVeterinaryProducts.AdministrationRoutes[i]);
            }
          }
        }

        // Health unit factors
        for (int i = 0; i < importVeterinaryProducts.HealthUnitFactors.Count && !find; i++)
        {
          if (importVeterinaryProducts.HealthUnitFactors[i].NameResourceId.Equals(updatedResource.Id, StringComparison.OrdinalIgnoreCase))
          {
            find = true;

            if (!_differenceHealthUnitFactor.UpdatedItems.Any(item => item.Id.IsEqual(importVeterinaryProducts.HealthUnitFactors[i].Id)))
            {
              _differenceHealthUnitFactor.UpdatedItems.Add(importVeterinaryProducts.HealthUnitFactors[i]);
            }
          }
        }
      }
    }

    /// <summary>
    /// Check if repository has differences
    /// </summary>
    /// <returns>True if repository has differences</returns>
    public bool HasDifference()
    {
      // The OR stops at the first kind of item that has differences. ComputeDifferences must have
      // set all four fields before this is called.
      return DifferenceHelper.HasDifferences(_differenceTherapeuticClass) ||
        DifferenceHelper.HasDifferences(_differenceAdministrationRoute) ||
        DifferenceHelper.HasDifferences(_differenceHealthUnitFactor) ||
        DifferenceHelper.HasDifferences(_differenceVeterinaryProduct);
    }

    /// <summary>
    /// Save final repository
    /// </summary>
    /// <param name="repository">Final repository</param>
    /// <returns>Business result</returns>
    public BusinessResult SaveRepository(ImportRepository repository)
    {
      if (repository == null)
      {
        throw new ArgumentNullException("repository");
      }

      BusinessResult result = new BusinessResult();

      ImportRepositoryVeterinaryProductLoaded repositoryVeterinaryProducts = repository as ImportRepositoryVeterinaryProductLoaded;

      using (var session = new PODataAccessSession(result))
      {
        // Therapeutic class - Add
        if (result.IsSuccess && !_differenceTherapeuticClass.AddedItems.IsNullOrEmpty())
        {
          result.Merge(ImportRepositoryVeterinaryProductDal.AddRepositoryTherapeuticClasses(repository.Id, _differenceTherapeuticClass.AddedItems));
        }

        // Administration route - Add
        if (result.IsSuccess && !_differenceAdministrationRoute.AddedItems.IsNullOrEmpty())
        {
          result.Merge(ImportRepositoryVeterinaryProductDal.AddRepositoryAdministrationRoutes(repository.Id, _differenceAdministrationRoute.AddedItems));
        }

        // Health unit factor - Add
        if (result.IsSuccess && !_differenceHealthUnitFactor.AddedItems.IsNullOrEmpty())
        {
          result.Merge(ImportRepositoryVeterinaryProductDal.AddRepositoryHealthUnitFactors(repository.Id, _differenceHealthUnitFactor.AddedItems));
        }

        // Veterinary product - Add
        if (result.IsSuccess && !_differenceVeterinaryProduct.AddedItems.IsNullOrEmpty())
        {
          result.Merge(ImportRepositoryVeterinaryProductDal.AddRepositoryVeterinaryProducts(repository.Id, _differenceVeterinaryProduct.AddedItems));
        }

        // Therapeutic class - Update
        if (result.IsSuccess && !_differenceTherapeuticClass.UpdatedItems.IsNullOrEmpty())
        {
          result.Merge(ImportRepositoryVeterinaryProductDal.UpdateRepositoryTherapeuticClasses(repository.Id, _differenceTherapeuticClass.UpdatedItems));
        }

        // Administration route - Update
        if (result.IsSuccess && !_differenceAdministrationRoute.UpdatedItems.IsNullOrEmpty())
        {
          result.Merge(ImportRepositoryVeterinaryProductDal.UpdateRepositoryAdministrationRoutes(repository.Id, _differenceAdministrationRoute.UpdatedItems));
        }

        // Health unit factor - Update
        if (result.IsSuccess && !_differenceHealthUnitFactor.UpdatedItems.IsNullOrEmpty())
        {
          result.Merge(ImportRepositoryVeterinaryProductDal.UpdateRepositoryHealthUnitFactors(repository.Id, _differenceHealthUnitFactor.UpdatedItems));
        }

        // Veterinary product - Update
        if (result.IsSuccess && !_differenceVeterinaryProduct.UpdatedItems.IsNullOrEmpty())
        {
          result.Merge(ImportRepositoryVeterinaryProductDal.UpdateRepositoryVeterinaryProducts(repository.Id, _differenceVeterinaryProduct.UpdatedItems));
        }

        // Veterinary product - Delete
        if (result.IsSuccess && !_differenceVeterinaryProduct.DeletedItems.IsNullOrEmpty())
        {
          result.Merge(ImportRepositoryVeterinaryProductDal.DeleteRepositoryVeterinaryProducts(repository.Id, _differenceVeterinaryProduct.DeletedItems.Select(item => item.Id)));
        }

        // Therapeutic class - Delete
        if (result.IsSuccess && !_differenceTherapeuticClass.DeletedItems.IsNullOrEmpty())
        {
          result.Merge(ImportRepositoryVeterinaryProductDal.DeleteRepositoryTherapeuticClasses(repository.Id, _differenceTherapeuticClass.DeletedItems.Select(item => item.Id)));
        }

        // Administration route - Delete
        if (result.IsSuccess && !_differenceAdministrationRoute.DeletedItems.IsNullOrEmpty())
        {
          // Children are deleted before the parents they point to. Products go first, then
          // therapeutic classes, administration routes and unit factors. In the Add phase the
          // order is reversed, and in the Update phase the parents also go first.
          result.Merge(ImportRepositoryVeterinaryProductDal.DeleteRepositoryAdministrationRoutes(repository.Id, _differenceAdministrationRoute.DeletedItems.Select(item => item.Id)));
        }

        // Health unit factor - Delete
        if (result.IsSuccess && !_differenceHealthUnitFactor.DeletedItems.IsNullOrEmpty())
        {
          result.Merge(ImportRepositoryVeterinaryProductDal.DeleteRepositoryHealthUnitFactors(repository.Id, _differenceHealthUnitFactor.DeletedItems.Select(item => item.Id)));
        }
         
        // Therapeutic classes/Administration routes - Delete links in repository
        // Delete all before because if we need to create a link in one of these tables, we need to be sure that there are no existing links in another table with
        // the same key
        if (result.IsSuccess)
        {
          // All concept links for this repository are removed before any are re-created. The
          // therapeutic class and administration route links share one table. A re-created link
          // can reuse a key that is still present under the other kind, so a partial delete could
          // collide.
          result.Merge(ImportRepositoryVeterinaryProductDal.DeleteRepositoryProjectConceptLinks(repository.Id));
        }
        
        // Health unit factors - Delete links in repository
        // Delete all before because if we need to create a link in one of these tables, we need to be sure that there are no existing links in another table with
        // the same key
        if (result.IsSuccess)
        {
          result.Merge(ImportRepositoryVeterinaryProductDal.DeleteRepositoryHealthUnitFactorLinks(repository.Id));
        }
        
        // Therapeutic classes - Create links in repository
        if (result.IsSuccess)
        {
          // The links come from the loaded repository, not from the difference sets. They are
          // therefore rewritten in full on every save, even when no item changed.
          result.Merge(ImportRepositoryVeterinaryProductDal.AddRepositoryProjectConceptLinks(repository.Id, repositoryVeterinaryProducts.TherapeuticClassLinks));
        }

        // Administration routes - Create links in repository
        if (result.IsSuccess)
        {
          result.Merge(ImportRepositoryVeterinaryProductDal.AddRepositoryProjectConceptLinks(repository.Id, repositoryVeterinaryProducts.AdministrationRouteLinks));
        }

        // Health unit factors - Create links in repository
        if (result.IsSuccess)
        {
          result.Merge(ImportRepositoryVeterinaryProductDal.AddRepositoryHealthUnitFactorLinks(repository.Id, repositoryVeterinaryProducts.HealthUnitFactorLinks));
        }

        // Delete resources
        if (result.IsSuccess)
        {
          // Union removes duplicate resource ids, so a text resource shared by several deleted
          // items is requested for deletion only once. The resources are deleted after the items
          // and links that refer to them.
          List<string> resourcesIds = _differenceTherapeuticClass.DeletedItems.Select(item => item.NameResourceId).
            Union(_differenceAdministrationRoute.DeletedItems.Select(item => item.NameResourceId)).
            Union(_differenceHealthUnitFactor.DeletedItems.Select(item => item.NameResourceId)).ToList();
          
          if (!resourcesIds.IsNullOrEmpty())
          {
            result.Merge(ResourcesAccessor.DeleteResources(new ReadOnlyCollection<string>(resourcesIds)));
          }
        }

        // The session is only completed when every step succeeded. A failure at any step leaves
        // the whole save uncommitted.
        if (result.IsSuccess)
        {
          session.Complete();
        }
      }

      return result;
    }

    /// <summary>
    /// Remove repository links where repository concept is unknown
    /// </summary>
    /// <param name="repositoryId">Repository identifier</param>
    /// <param name="links">Repository links</param>
    /// <returns>Repository links accepted, and business result with warning if some links has been rejected</returns>
    public BusinessResult<List<ImportRepositoryLink>> RemoveUnknownRepositoryLinks(Guid repositoryId, List<ImportRepositoryLink> links)
    {
      // The data layer decides which links refer to known repository concepts. Rejected links come
      // back as a warning on the result, not as a failure.
      BusinessResult<List<ImportRepositoryLink>> result = ImportRepositoryVeterinaryProductDal.CheckPossibleRepositoryLinks(repositoryId, links);
      return result;
    }

    /// <summary>
    /// Check if repository concept is updated
    /// </summary>
    /// <param name="repositoryConceptId">Repository concept identifier</param>
    /// <returns>True if repository concept is updated</returns>
    public bool IsUpdated(Guid repositoryConceptId)
    {
      // Only veterinary products are checked. A changed therapeutic class, route or unit factor
      // does not make a concept count as updated here.
      return _differenceVeterinaryProduct.UpdatedItems.Any(item => item.Id.IsEqual(repositoryConceptId));
    }
    
    /// <summary>
    /// Update strong links for resource manager
    /// </summary>
    /// <param name="currentRepository">Repository to import</param>
    /// <param name="newRepository">Repository which has been saved in database</param>
    /// <param name="strongLinks">Strong links of repository to import</param>
    /// <returns>Business result</returns>
    public BusinessResult UpdateStrongLinks(ImportRepository currentRepository, ImportRepository newRepository, List<ImportRepositoryConceptLink> strongLinks)
    {
      BusinessResult result = ImportRepositoryVeterinaryProductDal.UpdateStrongLinks(newRepository as ImportRepositoryVeterinaryProductLoaded, strongLinks);
      
      // The other concept links are only updated once the strong links were saved without error.
      // Their result is merged into the same outcome.
      if (result.IsSuccess)
      {
        // Update other concept links
        BusinessResult resultBreedProductLinks = ImportRepositoryVeterinaryProductDal.UpdateOtherConceptLinks(newRepository as ImportRepositoryVeterinaryProductLoaded, strongLinks);
        result.Merge(resultBreedProductLinks);
      }

      return result;
    }

    /// <summary>
    /// Update weak links
    /// </summary>
    /// <param name="importRepository">Repository to import</param>
    /// <param name="weakLinks">Weak links of repository to import to update</param>
    /// <returns>Business result</returns>
    public BusinessResult UpdateWeakLinks(ImportRepository importRepository, List<ImportRepositoryConceptLink> weakLinks)
    {
      BusinessResult result = ImportRepositoryVeterinaryProductDal.UpdateWeakLinks(importRepository as ImportRepositoryVeterinaryProductLoaded, weakLinks);
      
      // As with the strong links, the other concept links are updated only after the weak link
      // update succeeds.
      if (result.IsSuccess)
      {
        // Update other concept links
        BusinessResult resultBreedProductLinks = ImportRepositoryVeterinaryProductDal.UpdateOtherConceptLinks(importRepository as ImportRepositoryVeterinaryProductLoaded, weakLinks);
        result.Merge(resultBreedProductLinks);
      }

      return result;
    }

    /// <summary>
    /// Load user concpets
    /// </summary>
    /// <param name="userConceptKeys">User concepts keys</param>
    /// <returns>User concepts</returns>
    public BusinessResult<List<ImportUserConcept>> LoadUserConcepts(IEnumerable<ConceptKey> userConceptKeys)
    {
      return ImportRepositoryVeterinaryProductDal.LoadUserConcepts(userConceptKeys);
    }

    #endregion
  }
}
