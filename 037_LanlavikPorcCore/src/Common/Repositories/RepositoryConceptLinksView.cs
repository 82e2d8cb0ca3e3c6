using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Common.Repositories
{
	/// <summary>
	/// <para>Vue de l'entité <see cref="RepositoryConceptLinks"/> : les liens d'un élément vers les référentiels.</para>
	/// </summary>
	public class RepositoryConceptLinksView : EntityViewBase<RepositoryConceptLinks>
	{
		public static readonly EntityListProperty<RepositoryConceptLinks, RepositoryConceptLinksView, RepositoryConceptLink, RepositoryConceptLinkView> LinksProperty;
		public static readonly EntityInstanceProperty<RepositoryConceptLinks, RepositoryConceptLinksView> RepositoryConceptLinksViewInstance;

		static RepositoryConceptLinksView()
		{
			RepositoryConceptLinksViewInstance = new EntityInstanceProperty<RepositoryConceptLinks, RepositoryConceptLinksView>();
			LinksProperty = new EntityListProperty<RepositoryConceptLinks, RepositoryConceptLinksView, RepositoryConceptLink, RepositoryConceptLinkView>("Links");
		}

		public ListView<RepositoryConceptLinkView> Links
		{
			get { return GetValue<ListView<RepositoryConceptLinkView>>(LinksProperty); }
		}

		/// <summary>
		/// Vrai quand l'élément est lié fortement (lien verrouillé) à un élément de référentiel : ses attributs sont alors ceux du référentiel.
		/// </summary>
		[DependOn("Links")]
		public bool HasLockedLink
		{
			get { return Links != null && Links.Any(link => link.IsLocked.GetValueOrDefault() && link.Key.HasValue); }
		}

		/// <summary>
		/// Liens vides (aucun élément de référentiel choisi) vers chacun des référentiels donnés.
		/// </summary>
		public static RepositoryConceptLinks GetEmptyRepositoryConceptLinks(IEnumerable<Repository> repositories)
		{
			RepositoryConceptLinks links = new RepositoryConceptLinks();
			CompleteRepositoryConceptLinks(repositories, links);
			return links;
		}

		/// <summary>
		/// Ajoute aux liens un lien vide pour chaque référentiel donné qui n'en a pas encore.
		/// </summary>
		public static void CompleteRepositoryConceptLinks(IEnumerable<Repository> repositories, RepositoryConceptLinks links)
		{
			if (repositories == null || links == null)
				return;
			foreach (Repository repository in repositories)
			{
				if (!links.Links.Any(link => link.RepositoryId == repository.Id))
					links.Links.Add(new RepositoryConceptLink { RepositoryId = repository.Id, IsLocked = repository.IsLinkLocked });
			}
		}

		/// <summary>
		/// Un attribut minimal (celui que le référentiel fixe) ne change pas tant que l'élément a un lien verrouillé.
		/// </summary>
		public static void MinimalAttributePropertyChanging<TEntity, TEntityView, TPropertyValue>(object sender, UpdatablePropertyChangingEventArgs<TEntity, TEntityView, TPropertyValue> e)
			where TEntity : class
			where TEntityView : Lanlavik.Windows.Data.Internal.ViewBase<TEntity>
		{
			RepositoryConceptLinksView links = GetLinks(e.EntityView);
			if (links != null && links.HasLockedLink)
				e.CancelValue = true;
		}

		/// <summary>
		/// Un attribut minimal changé rompt les liens faibles (non verrouillés) : l'élément n'est plus celui du référentiel.
		/// </summary>
		public static void MinimalAttributePropertyChanged<TEntity, TEntityView, TPropertyValue>(object sender, UpdatablePropertyChangedEventArgs<TEntity, TEntityView, TPropertyValue> e)
			where TEntity : class
			where TEntityView : Lanlavik.Windows.Data.Internal.ViewBase<TEntity>
		{
			RepositoryConceptLinksView links = GetLinks(e.EntityView);
			if (links == null || links.Links == null)
				return;
			foreach (RepositoryConceptLinkView link in links.Links)
			{
				if (!link.IsLocked.GetValueOrDefault())
					link.Key = null;
			}
		}

		/// <summary>
		/// Liens faibles vers les autres référentiels repris des liens internes de l'élément de référentiel choisi (<paramref name="key"/>) :
		/// seul le lien interne unique d'un référentiel compte, et un lien verrouillé n'est pas touché.
		/// </summary>
		public void UpdateLinkedRepositories(RepositoryConceptEntityKey key, List<RepositoryConceptEntityKey> innerLinks)
		{
			if (Links == null || innerLinks == null)
				return;
			foreach (RepositoryConceptEntityKey innerLink in innerLinks)
			{
				if (innerLink.RepositoryId == key.RepositoryId || innerLinks.Count(link => link.RepositoryId == innerLink.RepositoryId) > 1)
					continue;
				RepositoryConceptLinkView link = Links.FirstOrDefault(item => item.RepositoryId == innerLink.RepositoryId);
				if (link != null && !link.IsLocked.GetValueOrDefault())
				{
					link.IsLocked = false;
					link.Key = innerLink;
				}
			}
		}

		private static RepositoryConceptLinksView GetLinks(object entityView)
		{
			var property = entityView == null ? null : entityView.GetType().GetProperty("RepositoryConceptLinks", typeof(RepositoryConceptLinksView));
			return property == null ? null : (RepositoryConceptLinksView)property.GetValue(entityView, null);
		}
	}
}
