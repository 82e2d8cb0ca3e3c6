using System;

using System.Diagnostics.CodeAnalysis;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System.CodeDom.Compiler;


namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyConditionDetail
{
    // Reference to model
    using RepositoryConceptEntityKey = RepositoryConceptEntityKey;
    using RepositoryConceptLink = RepositoryConceptLink;

	/// <summary>
	/// <para>Classe représentant la vue de l'entité <see cref="Lanlavik.Porc.Core.Common.Repositories.RepositoryConceptLink">RepositoryConceptLink</see>.</para>
	/// </summary>
    public class RepositoryConceptLinkView
        : EntityViewBase<RepositoryConceptLink>
    {
		/// <summary>
		/// <para>Déclaration de la propriété représentant la clé.</para>
		/// </summary>
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]		
		public static readonly EntityValueProperty<RepositoryConceptLink, RepositoryConceptLinkView, Nullable<RepositoryConceptEntityKey>> KeyProperty;
		
		/// <summary>
		/// <para>Déclaration de la propriété représentant l'identifier du référentiel.</para>
		/// </summary>
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]		
		public static readonly EntityValueProperty<RepositoryConceptLink, RepositoryConceptLinkView, System.Guid> RepositoryIdProperty;
		
		/// <summary>
		/// <para>Déclaration de la propriété indiquant le verrouillage.</para>
		/// </summary>
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]		
		public static readonly EntityValueProperty<RepositoryConceptLink, RepositoryConceptLinkView, Nullable<bool>> IsLockedProperty;
		
		/// <summary>
		/// <para>Déclaration de la propriété représentant l'instance de la vue.</para>
		/// </summary>
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]		
		public static readonly EntityInstanceProperty<RepositoryConceptLink, RepositoryConceptLinkView> RepositoryConceptLinkViewInstance;


        static RepositoryConceptLinkView()
            
        {
            RepositoryConceptLinkViewInstance = new EntityInstanceProperty<RepositoryConceptLink, RepositoryConceptLinkView>();
            KeyProperty = new EntityValueProperty<RepositoryConceptLink, RepositoryConceptLinkView, Nullable<RepositoryConceptEntityKey>>("Key");
            RepositoryIdProperty = new EntityValueProperty<RepositoryConceptLink, RepositoryConceptLinkView, System.Guid>("RepositoryId");
            IsLockedProperty = new EntityValueProperty<RepositoryConceptLink, RepositoryConceptLinkView, Nullable<bool>>("IsLocked");
        }
        /// <summary>
		/// <para>Propriété représentant la clé.</para>
        /// </summary>
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<RepositoryConceptEntityKey> Key {
            get { return GetValue<Nullable<RepositoryConceptEntityKey>>(KeyProperty); }
            set { SetValue<Nullable<RepositoryConceptEntityKey>>(KeyProperty, value); }
        }
        /// <summary>
		/// <para>Propriété représentant la valeur de l'identifier du référentiel.</para>
        /// </summary>
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid RepositoryId {
            get { return GetValue<System.Guid>(RepositoryIdProperty); }
            set { SetValue<System.Guid>(RepositoryIdProperty, value); }
        }
        /// <summary>
		/// <para>Propriété indiquant le verrouillage.</para>
        /// </summary>
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<bool> IsLocked {
            get { return GetValue<Nullable<bool>>(IsLockedProperty); }
            set { SetValue<Nullable<bool>>(IsLockedProperty, value); }
        }
    }
}
