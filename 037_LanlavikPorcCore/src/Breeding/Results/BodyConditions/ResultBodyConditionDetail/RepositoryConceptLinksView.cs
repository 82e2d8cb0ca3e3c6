using System.Diagnostics.CodeAnalysis;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System.CodeDom.Compiler;


namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyConditionDetail
{
    // Reference to model
    using RepositoryConceptLink = RepositoryConceptLink;
    using RepositoryConceptLinks = RepositoryConceptLinks;

	/// <summary>
	/// <para>Classe représentant la vue de l'entité <see cref="Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLinks">RepositoryConceptLinks</see>.</para>
	/// </summary>
    public class RepositoryConceptLinksView
        : EntityViewBase<RepositoryConceptLinks>
    {
		/// <summary>
		/// <para>Déclaration de la propriété représentant la liste des liens.</para>
		/// </summary>
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]		
		public static readonly EntityListProperty<RepositoryConceptLinks, RepositoryConceptLinksView, RepositoryConceptLink, RepositoryConceptLinkView> LinksProperty;
		
		/// <summary>
		/// <para>Déclaration de la propriété représentant l'instance de la vue.</para>
		/// </summary>
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]		
		public static readonly EntityInstanceProperty<RepositoryConceptLinks, RepositoryConceptLinksView> RepositoryConceptLinksViewInstance;


        static RepositoryConceptLinksView()
            
        {
            RepositoryConceptLinksViewInstance = new EntityInstanceProperty<RepositoryConceptLinks, RepositoryConceptLinksView>();
            LinksProperty = new EntityListProperty<RepositoryConceptLinks, RepositoryConceptLinksView, RepositoryConceptLink, RepositoryConceptLinkView>("Links");
        }
        /// <summary>
		/// <para>Propriété représentant la liste des liens.</para>
        /// </summary>
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<RepositoryConceptLinkView> Links {
            get { return GetValue<ListView<RepositoryConceptLinkView>>(LinksProperty); }
        }
    }
}
