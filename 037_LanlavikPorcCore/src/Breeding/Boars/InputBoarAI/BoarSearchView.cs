using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Boars.InputBoarAI
{
	/// <summary>
	///		Vue sur les entités 'Lanlavik.Porc.Core.Breeding.Boars.BoarSearch'.
	/// </summary>
	public class BoarSearchView : EntityViewBase<BoarSearch>
	{
		/// <summary>
		/// Retourne l'age par rapport à la date du jour
		/// </summary>
		public Nullable<int> Age
		{
			get
			{
				Nullable<int> age = null;
				if (BirthDate.HasValue)
				{
					DateTime date = DateTime.Today;
					age = (date.Subtract(BirthDate.Value)).Days;
				}
				return age;
			}
		}

		#region Entity instance
		/// <summary>
		///		Propriété d'instance permettant d'accéder à l'instance de l'entité 'Lanlavik.Porc.Core.Breeding.Boars.BoarSearchView' sur laquelle s'applique la vue active;
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<BoarSearch, BoarSearchView> BoarSearchViewInstance = new EntityInstanceProperty<BoarSearch, BoarSearchView>();
		/// <summary>
		///		Identifiant Lanlavik.Porc.Core.Breeding.Animal.do_id.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
		public static readonly EntityValueProperty<BoarSearch, BoarSearchView, Guid> IdProperty = new EntityValueProperty<BoarSearch, BoarSearchView, Guid>("Id");
		/// <summary>
		///		Identifiant de l'éleveur Lanlavik.Porc.Core.Breeding.Breeder.brr_id.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
		public static readonly EntityValueProperty<BoarSearch, BoarSearchView, Guid> BreederIdProperty = new EntityValueProperty<BoarSearch, BoarSearchView, Guid>("BreederId");
		/// <summary>
		///		Identifiant de ale ferme Lanlavik.Porc.Core.Breeding.Farm.frm_id.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
		public static readonly EntityValueProperty<BoarSearch, BoarSearchView, Guid> FarmIdProperty = new EntityValueProperty<BoarSearch, BoarSearchView, Guid>("FarmId");
		/// <summary>
		///		No additionnel de l'animal.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
		public static readonly EntityValueProperty<BoarSearch, BoarSearchView, String> AdditionalNoProperty = new EntityValueProperty<BoarSearch, BoarSearchView, String>("AdditionalNo");
		/// <summary>
		///		Nom de l'animal.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
		public static readonly EntityValueProperty<BoarSearch, BoarSearchView, String> NameProperty = new EntityValueProperty<BoarSearch, BoarSearchView, String>("Name");
		/// <summary>
		///		No origine de l'animal.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
		public static readonly EntityValueProperty<BoarSearch, BoarSearchView, String> OriginNoProperty = new EntityValueProperty<BoarSearch, BoarSearchView, String>("OriginNo");
		/// <summary>
		///		No Spécifique de l'animal.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
		public static readonly EntityValueProperty<BoarSearch, BoarSearchView, String> SpecificNoProperty = new EntityValueProperty<BoarSearch, BoarSearchView, String>("SpecificNo");
		/// <summary>
		///		Date de naissance de l'animal.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
		public static readonly EntityValueProperty<BoarSearch, BoarSearchView, Nullable<DateTime>> BirthDateProperty = new EntityValueProperty<BoarSearch, BoarSearchView, Nullable<DateTime>>("BirthDate");
		/// <summary>
		///		Identifiant de Lanlavik.Porc.Core.Genetics.Breed.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
		public static readonly EntityValueProperty<BoarSearch, BoarSearchView, Nullable<Guid>> BreedIdProperty = new EntityValueProperty<BoarSearch, BoarSearchView, Nullable<Guid>>("BreedId");
		/// <summary>
		///		Code de Lanlavik.Porc.Core.Genetics.Breeds.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
		public static readonly EntityValueProperty<BoarSearch, BoarSearchView, String> BreedCodeProperty = new EntityValueProperty<BoarSearch, BoarSearchView, String>("BreedCode");
		/// <summary>
		///		Numéro SCIN de l'éleveur.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
		public static readonly EntityValueProperty<BoarSearch, BoarSearchView, String> OriginSiteNumberProperty = new EntityValueProperty<BoarSearch, BoarSearchView, String>("OriginSiteNumber");
		/// <summary>
		///		Sexe de l'animal.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
		public static readonly EntityValueProperty<BoarSearch, BoarSearchView, Sex> SexProperty = new EntityValueProperty<BoarSearch, BoarSearchView, Sex>("Sex");
		/// <summary>
		///		Indique si l'animal est mort.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
		public static readonly EntityValueProperty<BoarSearch, BoarSearchView, Nullable<Boolean>> IsDeadProperty = new EntityValueProperty<BoarSearch, BoarSearchView, Nullable<Boolean>>("IsDead");
		/// <summary>
		///		Indique si l'animal est castré.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
		public static readonly EntityValueProperty<BoarSearch, BoarSearchView, Nullable<Boolean>> IsCastratedProperty = new EntityValueProperty<BoarSearch, BoarSearchView, Nullable<Boolean>>("IsCastrated");
		/// <summary>
		///		Indique si l'animal est tatoué.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
		public static readonly EntityValueProperty<BoarSearch, BoarSearchView, Nullable<Boolean>> IsTattooedProperty = new EntityValueProperty<BoarSearch, BoarSearchView, Nullable<Boolean>>("IsTattooed");
		/// <summary>
		///		Identifiant de la mère associée à l'animal.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
		public static readonly EntityValueProperty<BoarSearch, BoarSearchView, Nullable<Guid>> MotherIdProperty = new EntityValueProperty<BoarSearch, BoarSearchView, Nullable<Guid>>("MotherId");
		/// <summary>
		///		No Additionel de la mère associée à l'animal.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
		public static readonly EntityValueProperty<BoarSearch, BoarSearchView, String> MotherAdditionalNoProperty = new EntityValueProperty<BoarSearch, BoarSearchView, String>("MotherAdditionalNo");
		/// <summary>
		///		Identifiant du père associé à l'animal.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
		public static readonly EntityValueProperty<BoarSearch, BoarSearchView, Nullable<Guid>> FatherIdProperty = new EntityValueProperty<BoarSearch, BoarSearchView, Nullable<Guid>>("FatherId");
		/// <summary>
		///		No Additionel du père associé à l'animal.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
		public static readonly EntityValueProperty<BoarSearch, BoarSearchView, String> FatherAdditionalNoProperty = new EntityValueProperty<BoarSearch, BoarSearchView, String>("FatherAdditionalNo");
		/// <summary>
		///		Identifiant si animal est issu d'une mise bas
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		[DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
		public static readonly EntityValueProperty<BoarSearch, BoarSearchView, Nullable<Guid>> FarrowingIdProperty = new EntityValueProperty<BoarSearch, BoarSearchView, Nullable<Guid>>("FarrowingId");
		#endregion // Entity Instances
		#region Public Properties
		/// <summary>
		///		Gets or sets (Lanlavik.Porc.Core.Breeding.Animal.do_id) Identifiant.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid Id { get { return base.GetValue(IdProperty); } set { SetValue(IdProperty, value); } }
		/// <summary>
		///		Gets or sets (Lanlavik.Porc.Core.Breeding.Breeder.brr_id) Identifiant de l'éleveur.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid BreederId { get { return base.GetValue(BreederIdProperty); } set { SetValue(BreederIdProperty, value); } }
		/// <summary>
		///		Gets or sets (Lanlavik.Porc.Core.Breeding.Farm.frm_id) Identifiant de ale ferme.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid FarmId { get { return base.GetValue(FarmIdProperty); } set { SetValue(FarmIdProperty, value); } }
		/// <summary>
		///		Gets or sets No additionnel de l'animal.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public String AdditionalNo { get { return base.GetValue(AdditionalNoProperty); } set { SetValue(AdditionalNoProperty, value); } }
		/// <summary>
		///		Gets or sets Nom de l'animal.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public String Name { get { return base.GetValue(NameProperty); } set { SetValue(NameProperty, value); } }
		/// <summary>
		///		Gets or sets No origine de l'animal.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public String OriginNo { get { return base.GetValue(OriginNoProperty); } set { SetValue(OriginNoProperty, value); } }
		/// <summary>
		///		Gets or sets No Spécifique de l'animal.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public String SpecificNo { get { return base.GetValue(SpecificNoProperty); } set { SetValue(SpecificNoProperty, value); } }
		/// <summary>
		///		Gets or sets Date de naissance de l'animal.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<DateTime> BirthDate { get { return base.GetValue(BirthDateProperty); } set { SetValue(BirthDateProperty, value); } }
		/// <summary>
		///		Gets or sets (Lanlavik.Porc.Core.Genetics.Breed) Identifiant de Lanlavik.Porc.Core.Genetics.Breed.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<Guid> BreedId { get { return base.GetValue(BreedIdProperty); } set { SetValue(BreedIdProperty, value); } }
		/// <summary>
		///		Gets or sets (Lanlavik.Porc.Core.Genetics.Breed.unt_code) Code de Lanlavik.Porc.Core.Genetics.Breeds.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public String BreedCode { get { return base.GetValue(BreedCodeProperty); } set { SetValue(BreedCodeProperty, value); } }
		/// <summary>
		///		Gets or sets Numéro SCIN de l'éleveur.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public String OriginSiteNumber { get { return base.GetValue(OriginSiteNumberProperty); } set { SetValue(OriginSiteNumberProperty, value); } }
		/// <summary>
		///		Gets or sets Sexe de l'animal.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Sex Sex { get { return base.GetValue(SexProperty); } set { SetValue(SexProperty, value); } }
		/// <summary>
		///		Gets or sets Indique si l'animal est mort.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<Boolean> IsDead { get { return base.GetValue(IsDeadProperty); } set { SetValue(IsDeadProperty, value); } }
		/// <summary>
		///		Gets or sets Indique si l'animal est castré.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<Boolean> IsCastrated { get { return base.GetValue(IsCastratedProperty); } set { SetValue(IsCastratedProperty, value); } }
		/// <summary>
		///		Gets or sets Indique si l'animal est tatoué.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<Boolean> IsTattooed { get { return base.GetValue(IsTattooedProperty); } set { SetValue(IsTattooedProperty, value); } }
		/// <summary>
		///		Gets or sets (Lanlavik.Porc.Core.Breeding.Animal) Identifiant de la mère associée à l'animal.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<Guid> MotherId { get { return base.GetValue(MotherIdProperty); } set { SetValue(MotherIdProperty, value); } }
		/// <summary>
		///		Gets or sets No Additionel de la mère associée à l'animal.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public String MotherAdditionalNo { get { return base.GetValue(MotherAdditionalNoProperty); } set { SetValue(MotherAdditionalNoProperty, value); } }
		/// <summary>
		///		Gets or sets (Lanlavik.Porc.Core.Breeding.Animal) Identifiant du père associé à l'animal.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<Guid> FatherId { get { return base.GetValue(FatherIdProperty); } set { SetValue(FatherIdProperty, value); } }
		/// <summary>
		///		Gets or sets No Additionel du père associé à l'animal.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public String FatherAdditionalNo { get { return base.GetValue(FatherAdditionalNoProperty); } set { SetValue(FatherAdditionalNoProperty, value); } }
		/// <summary>
		///		Gets or sets (Lanlavik.Porc.Core.AnimalGroup.Farrowing) Identifiant si animal est issu d'une mise bas
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<Guid> FarrowingId { get { return base.GetValue(FarrowingIdProperty); } set { SetValue(FarrowingIdProperty, value); } }
		#endregion // Public Properties
	}
}
