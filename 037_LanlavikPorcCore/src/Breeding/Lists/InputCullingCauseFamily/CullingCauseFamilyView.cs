/*
 * Exposes a CullingCauseFamily entity through static property descriptors for Id, Name and
 * Visible, with typed properties that read and write through them. The static constructor builds
 * the descriptors, hooks default-value and validation handlers on the instance descriptor, and
 * caps Name at 50 characters. A new family gets a fresh Guid and Visible true, and validation runs
 * CullingCauseFamilyRule against the entity being updated.
 */
using Lanlavik.Porc.Core.Common;
using Lanlavik.Windows.Data.PropertyDescription;
using System;

namespace Lanlavik.Porc.Core.Breeding.Lists.InputCullingCauseFamily
{
	/// <summary>
	/// Vue CullingCauseFamilyQuick
	/// </summary>
	public class CullingCauseFamilyView : Lanlavik.Windows.Data.EntityViewBase<CullingCauseFamily>
	{
		/// <summary>
		/// Propriété gérant la création d'une nouvelle instance de CullingCauseFamilyView
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<CullingCauseFamily, CullingCauseFamilyView> CullingCauseFamilyViewInstance;
		
		/// <summary>
		/// Propriété définissant l'identifiant
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<CullingCauseFamily, CullingCauseFamilyView, Guid> IdProperty;
		
		/// <summary>
		/// Propriété définissant le nom
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<CullingCauseFamily, CullingCauseFamilyView, String> NameProperty;
		
		/// <summary>
		/// Propriété définissant le visible
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<CullingCauseFamily, CullingCauseFamilyView, Nullable<bool>> VisibleProperty;

		/// <summary>
		/// Constructeur statique
		/// </summary>
		static CullingCauseFamilyView()
		{
			// Created before the += subscriptions below, which would otherwise throw on a null
			// field.
			CullingCauseFamilyViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<CullingCauseFamily, CullingCauseFamilyView>();
			// Each descriptor is bound by a string name equal to the property it backs.
			IdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<CullingCauseFamily, CullingCauseFamilyView, Guid>("Id");
			NameProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<CullingCauseFamily, CullingCauseFamilyView, String>("Name");
			VisibleProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<CullingCauseFamily, CullingCauseFamilyView, Nullable<bool>>("Visible");
            CullingCauseFamilyViewInstance.SetDefaultValues += CullingCauseFamilyViewInstance_SetDefaultValues;
			CullingCauseFamilyViewInstance.Validating += CullingCauseFamilyViewInstance_Validating;
            // Caps Name at 50 characters through its descriptor; the other two descriptors get no
            // length setting here.
            NameProperty.MaxLength = 50;
 		}
		
		/// <summary>
        /// Validation de la vue.
		/// </summary>
        /// <param name="sender">Objet source de l'événement.</param>
        /// <param name="e">Arguments de l'événement.</param>
        private static void CullingCauseFamilyViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<CullingCauseFamily, CullingCauseFamilyView> e)
		{
			// A new result per validation keeps earlier failures from leaking into this one.
			var businessResult = new Lanlavik.Data.BusinessResult();
			// The rule checks UpdatingEntity and writes any failures into businessResult rather
			// than returning them.
			CullingCauseFamilyRule.IsValid(e.EntityView.UpdatingEntity, businessResult);
			// Only a failed result reaches CheckBusinessResult; a successful one is dropped.
			if (!businessResult.IsSuccess) e.EntityView.CheckBusinessResult(businessResult);
		}

        /// <summary>
        /// Evénement natif du passage de l'objet en instance
        /// </summary>
        /// <param name="sender">Objet source de l'évènement</param>
        /// <param name="e">Arguments de l'évènement</param>
        private static void CullingCauseFamilyViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<CullingCauseFamily, CullingCauseFamilyView> e)
        {
            // Only a fresh Guid and Visible true are set here, with no IsUsed flag or repository
            // links as in BreedView.
            e.NewEntity.Id = Guid.NewGuid();
            e.NewEntity.Visible = true;
        }

		/// <summary>
		/// Identifiant
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid Id
		{
			// Accessors read and write only through the static descriptors; no state is held in
			// instance fields.
			get { return base.GetValue<Guid>(IdProperty); }
			set { base.SetValue<Guid>(IdProperty, value); }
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
		/// Visible
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<bool> Visible
		{
			// Nullable, so a family with no stored value reads as null; only new families are
			// given true.
			get { return base.GetValue<Nullable<bool>>(VisibleProperty); }
			set { base.SetValue<Nullable<bool>>(VisibleProperty, value); }
		}
	}
}
