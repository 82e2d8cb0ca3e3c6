/*
 * Exposes a Breed entity to the input list through static property descriptors, with typed
 * properties that read and write values through them. The static constructor builds every
 * descriptor, then hooks the instance descriptor's default-value and validation events and a
 * lookup initializer for repository links. A new breed gets a fresh Guid, IsUsed false, Visible
 * true and an empty set of repository concept links built from the ICpig repositories loaded
 * through the module's data provider. Validation runs BreedRule against the entity being updated
 * and reports failures back to the view. IsRepositoryColumnEnabled combines Code, Name and
 * IsUsedInRepositoryCrossBreed, which its DependOn attributes list as dependencies.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Data;
using Lanlavik.ComponentModel;

namespace Lanlavik.Porc.Core.Breeding.Lists.InputBreed
{
	/// <summary>
	/// Vue BreedQuick
	/// </summary>
	public class BreedView : Lanlavik.Windows.Data.EntityViewBase<Breed>
	{
        /// <summary>
        /// Indique si l'association du référentiel est accessible.
        /// </summary>
        [DependOn("Code")]
        [DependOn("Name")]
        [DependOn("IsUsedInRepositoryCrossBreed")]
        public bool IsRepositoryColumnEnabled
        {
            // Computed on every read from three other properties; nothing is stored for it.
            get
            {
                // Both Code and Name must hold text; a null or empty value in either returns false
                // whatever the cross-breed flag holds.
                if (!string.IsNullOrEmpty(this.Code) && !string.IsNullOrEmpty(this.Name))
                {
                    // A null flag counts as not used, so it enables the column just like false,
                    // and only true disables it. Example: Code "A", Name "B" and a null flag give
                    // true; the same values with the flag true give false.
                    return this.IsUsedInRepositoryCrossBreed != true;
                }
                // Reached when Code or Name is null or empty, for example a new breed before any
                // input.
                return false;
            }
        }

		/// <summary>
		/// Propriété gérant la création d'une nouvelle instance de BreedView
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Breed, BreedView> BreedViewInstance;
		
		/// <summary>
		/// Propriété définissant l'identifiant
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Breed, BreedView, Guid> IdProperty;
		
		/// <summary>
		/// Propriété définissant le code
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Breed, BreedView, String> CodeProperty;
		
		/// <summary>
		/// Propriété définissant le nom
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Breed, BreedView, String> NameProperty;
		
		/// <summary>
		/// Propriété définissant la fin d'utilisation
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Breed, BreedView, Nullable<DateTime>> EndOfUseProperty;
		
		/// <summary>
		/// Propriété définissant le visible
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Breed, BreedView, Nullable<bool>> VisibleProperty;
		
		/// <summary>
		/// Propriété définissant le IsUsed
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Breed, BreedView, Nullable<bool>> IsUsedProperty;
		
		/// <summary>
		/// Propriété définissant le RepositoryConceptLinks
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Breed, BreedView, RepositoryConceptLinks, RepositoryConceptLinksView> RepositoryConceptLinksProperty;
		
		/// <summary>
		/// Propriété définissant le IsUsedInRepositoryCrossBreed
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Breed, BreedView, Nullable<bool>> IsUsedInRepositoryCrossBreedProperty;

		/// <summary>
		/// Constructeur statique
		/// </summary>
		static BreedView()
		{
			// The instance descriptor is created first because the event subscriptions further
			// down attach to it; moving those += lines above this one would make them throw on a
			// null field.
			BreedViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Breed, BreedView>();
			// Each value descriptor is bound by a string name equal to the property it backs, and
			// the accessors below read and write only through these fields.
			IdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Breed, BreedView, Guid>("Id");
			CodeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Breed, BreedView, String>("Code");
			NameProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Breed, BreedView, String>("Name");
			EndOfUseProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Breed, BreedView, Nullable<DateTime>>("EndOfUse");
			VisibleProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Breed, BreedView, Nullable<bool>>("Visible");
			IsUsedProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Breed, BreedView, Nullable<bool>>("IsUsed");
			// RepositoryConceptLinks uses a reference descriptor that pairs the entity type with
			// its view type, unlike the plain value descriptors around it.
			RepositoryConceptLinksProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Breed, BreedView, RepositoryConceptLinks, RepositoryConceptLinksView>("RepositoryConceptLinks");
			IsUsedInRepositoryCrossBreedProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Breed, BreedView, Nullable<bool>>("IsUsedInRepositoryCrossBreed");
            // The handlers are static and subscribed once here, so they apply to every BreedView
            // instance for the life of the type.
            BreedViewInstance.SetDefaultValues += BreedViewInstance_SetDefaultValues;
			BreedViewInstance.Validating += BreedViewInstance_Validating;
			// Registers an initializer on the repository breed lookup events stored under
			// RepositoryConceptLinkView.KeyProperty, so that lookup passes through
			// LookupRepositoryBreed_Initialize before use.
			LookupRepositoryBreedModule.LookupEvents[RepositoryConceptLinkView.KeyProperty].Initialize += LookupRepositoryBreed_Initialize;
            // Only Code and Name are given an input property type, each matching its own role.
            CodeProperty.SetInputProperty(POPropertyType.Code);
            NameProperty.SetInputProperty(POPropertyType.Name);
 		}
        
        /// <summary>
        /// Evénement natif de l'initialisation du lookup.
        /// </summary>
        /// <param name="sender">Objet source de l'événement.</param>
        /// <param name="e">Arguments de l'événement.</param>
        private static void LookupRepositoryBreed_Initialize(object sender, InitializeLookupModuleEventArgs<RepositoryBreedsParams> e)
        {
            // The pattern match both tests and casts the sender; any other sender, including null,
            // leaves the lookup parameters unchanged.
            if (sender is RepositoryConceptLinkView repoConcept)
            {
                // Copies the link row's RepositoryId into the lookup parameters, so the lookup
                // receives the repository of the row that opened it.
                e.Params.RepositoryId = repoConcept.RepositoryId;
            }
        }

		/// <summary>
        /// Validation de la vue.
		/// </summary>
        /// <param name="sender">Objet source de l'événement.</param>
        /// <param name="e">Arguments de l'événement.</param>
        private static void BreedViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<Breed, BreedView> e)
		{
			// A fresh result is built for each validation so earlier failures do not carry over.
			var businessResult = new Lanlavik.Data.BusinessResult();
			// BreedRule checks the entity being updated rather than the view's properties and
			// records any failures into businessResult instead of returning them.
			BreedRule.IsValid(e.EntityView.UpdatingEntity, businessResult);
			// Only a failed result is passed to CheckBusinessResult; a successful one is dropped.
			if (!businessResult.IsSuccess) e.EntityView.CheckBusinessResult(businessResult);
		}

        /// <summary>
		/// Evénement natif du passage de l'objet en instance
		/// </summary>
        /// <param name="sender">Objet source de l'événement.</param>
        /// <param name="e">Arguments de l'événement.</param>
        private static void BreedViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<Breed, BreedView> e)
        {
            // The Guid is set on the new entity itself, so each created breed has a distinct
            // identifier before any input.
            e.NewEntity.Id = Guid.NewGuid();
            // New breeds start with IsUsed false and Visible true.
            e.NewEntity.IsUsed = false;
            e.NewEntity.Visible = true;
            // Loads only repositories of kind ICpig through the data provider obtained from the
            // view's module; the call returns a BusinessResult wrapping the list rather than the
            // list itself.
            BusinessResult<List<Repository>> repositoriesRs = e.EntityView.Module.InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.ICpig);
            // The empty link set is assigned on the entity because the view's
            // RepositoryConceptLinks property has no setter.
            e.NewEntity.RepositoryConceptLinks = RepositoryConceptLinksView.GetEmptyRepositoryConceptLinks(repositoriesRs.Value);
            // The load result is checked only after the assignment, so
            // GetEmptyRepositoryConceptLinks receives repositoriesRs.Value whether or not the load
            // succeeded.
            e.EntityView.CheckBusinessResult(repositoriesRs);
        }

		/// <summary>
		/// Identifiant
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid Id
		{
			// Every accessor goes through the base GetValue and SetValue with its descriptor; this
			// class keeps no backing field.
			get { return base.GetValue<Guid>(IdProperty); }
			set { base.SetValue<Guid>(IdProperty, value); }
		}

		/// <summary>
		/// Code
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public String Code
		{
			get { return base.GetValue<String>(CodeProperty); }
			set { base.SetValue<String>(CodeProperty, value); }
		}

		/// <summary>
		/// Nom
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public String Name
		{
			get { return base.GetValue<String>(NameProperty); }
			set { base.SetValue<String>(NameProperty, value); }
		}

		/// <summary>
		/// Fin d'utilisation
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<DateTime> EndOfUse
		{
			// Nullable, so a breed can have no end-of-use date.
			get { return base.GetValue<Nullable<DateTime>>(EndOfUseProperty); }
			set { base.SetValue<Nullable<DateTime>>(EndOfUseProperty, value); }
		}

		/// <summary>
		/// Visible
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<bool> Visible
		{
			// Set to true for each new breed in BreedViewInstance_SetDefaultValues.
			get { return base.GetValue<Nullable<bool>>(VisibleProperty); }
			set { base.SetValue<Nullable<bool>>(VisibleProperty, value); }
		}

		/// <summary>
		/// IsUsed
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<bool> IsUsed
		{
			// Set to false for each new breed in BreedViewInstance_SetDefaultValues.
			get { return base.GetValue<Nullable<bool>>(IsUsedProperty); }
			set { base.SetValue<Nullable<bool>>(IsUsedProperty, value); }
		}

		/// <summary>
		/// RepositoryConceptLinks
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public RepositoryConceptLinksView RepositoryConceptLinks
		{
			// Read-only on the view; the link set is replaced only on the entity, as in
			// BreedViewInstance_SetDefaultValues.
			get { return base.GetValue<RepositoryConceptLinksView>(RepositoryConceptLinksProperty); }
		}

		/// <summary>
		/// IsUsedInRepositoryCrossBreed
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<bool> IsUsedInRepositoryCrossBreed
		{
			// A null value here is treated as not used by IsRepositoryColumnEnabled.
			get { return base.GetValue<Nullable<bool>>(IsUsedInRepositoryCrossBreedProperty); }
			set { base.SetValue<Nullable<bool>>(IsUsedInRepositoryCrossBreedProperty, value); }
		}
	}
}
