using System;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
namespace Lanlavik.Porc.Core.Breeding.Inputs.Entries.InputBreedingEntry
{
	#region EntryTempHerdItemView
	/// <summary>
	/// Caractérisation des propriétés de la vue d'une entrée de porcelet
	/// </summary>
	public partial class EntryTempHerdItemView : EntityViewBase<EntryTempHerdItem>
	{
		#region Properties

		#region EntryTempHerdItemViewInstance

		/// <summary>
		/// Instance de la vue concerné
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<EntryTempHerdItem, EntryTempHerdItemView> EntryTempHerdItemViewInstance = new EntityInstanceProperty<EntryTempHerdItem, EntryTempHerdItemView>();

		#endregion

		#region Id

		/// <summary>
		/// Clé unique d'identification.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntryTempHerdItem, EntryTempHerdItemView, System.Guid> IdProperty = new EntityValueProperty<EntryTempHerdItem, EntryTempHerdItemView, System.Guid>("Id");
		
		/// <summary>
		/// Clé unique d'identification.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Guid Id 
		{
			get { return GetValue(IdProperty); }
			set { SetValue(IdProperty, value); }
		}

		#endregion

		#region ProductionUnitId

		/// <summary>
		/// Id de la ProductionUnit
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntryTempHerdItem, EntryTempHerdItemView, System.Guid> ProductionUnitIdProperty = new EntityValueProperty<EntryTempHerdItem, EntryTempHerdItemView, System.Guid>("ProductionUnitId");
		
		/// <summary>
		/// Id de la ProductionUnit
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Guid ProductionUnitId 
		{
			get { return GetValue(ProductionUnitIdProperty); }
			set { SetValue(ProductionUnitIdProperty, value); }
		}

		#endregion

		#region RepositoryEditorId

		/// <summary>
		/// Id de l'éditeur saisissant l'objet au travers du référentionnel (Id de type SYDUTIIN)
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntryTempHerdItem, EntryTempHerdItemView, System.Nullable<System.Int32>> RepositoryEditorIdProperty = new EntityValueProperty<EntryTempHerdItem, EntryTempHerdItemView, System.Nullable<System.Int32>>("RepositoryEditorId");
		
		/// <summary>
		/// Id de l'éditeur saisissant l'objet au travers du référentionnel (Id de type SYDUTIIN)
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> RepositoryEditorId 
		{
			get { return GetValue(RepositoryEditorIdProperty); }
			set { SetValue(RepositoryEditorIdProperty, value); }
		}

		#endregion

		#region SiteNumber

		/// <summary>
		/// Code établissement
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntryTempHerdItem, EntryTempHerdItemView, System.String> SiteNumberProperty = new EntityValueProperty<EntryTempHerdItem, EntryTempHerdItemView, System.String>("SiteNumber");
		
		/// <summary>
		/// Code établissement
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.String SiteNumber 
		{
			get { return GetValue(SiteNumberProperty); }
			set { SetValue(SiteNumberProperty, value); }
		}

		#endregion

		#region AdditionalNo

		/// <summary>
		/// Numéro d'index (BD)
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntryTempHerdItem, EntryTempHerdItemView, System.String> AdditionalNoProperty = new EntityValueProperty<EntryTempHerdItem, EntryTempHerdItemView, System.String>("AdditionalNo");
		
		/// <summary>
		/// Numéro d'index (BD)
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.String AdditionalNo 
		{
			get { return GetValue(AdditionalNoProperty); }
			set { SetValue(AdditionalNoProperty, value); }
		}

		#endregion

		#region OriginNo

		/// <summary>
		/// Numéro d'origine
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntryTempHerdItem, EntryTempHerdItemView, System.String> OriginNoProperty = new EntityValueProperty<EntryTempHerdItem, EntryTempHerdItemView, System.String>("OriginNo");
		
		/// <summary>
		/// Numéro d'origine
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.String OriginNo 
		{
			get { return GetValue(OriginNoProperty); }
			set { SetValue(OriginNoProperty, value); }
		}

		#endregion

		#region OriginSiteNumber

		/// <summary>
		/// Code établissement d'origine
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntryTempHerdItem, EntryTempHerdItemView, System.String> OriginSiteNumberProperty = new EntityValueProperty<EntryTempHerdItem, EntryTempHerdItemView, System.String>("OriginSiteNumber");
		
		/// <summary>
		/// Code établissement d'origine
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.String OriginSiteNumber 
		{
			get { return GetValue(OriginSiteNumberProperty); }
			set { SetValue(OriginSiteNumberProperty, value); }
		}

		#endregion

		#region SpecificNo

		/// <summary>
		/// Numéro officiel
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntryTempHerdItem, EntryTempHerdItemView, System.String> SpecificNoProperty = new EntityValueProperty<EntryTempHerdItem, EntryTempHerdItemView, System.String>("SpecificNo");
		
		/// <summary>
		/// Numéro officiel
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.String SpecificNo 
		{
			get { return GetValue(SpecificNoProperty); }
			set { SetValue(SpecificNoProperty, value); }
		}

		#endregion

		#region RegisterNo

		/// <summary>
		/// Numéro de registre
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntryTempHerdItem, EntryTempHerdItemView, System.String> RegisterNoProperty = new EntityValueProperty<EntryTempHerdItem, EntryTempHerdItemView, System.String>("RegisterNo");
		
		/// <summary>
		/// Numéro de registre
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.String RegisterNo 
		{
			get { return GetValue(RegisterNoProperty); }
			set { SetValue(RegisterNoProperty, value); }
		}

		#endregion

		#region EarTagNo

		/// <summary>
		/// Numéro de boucle auriculaire
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntryTempHerdItem, EntryTempHerdItemView, System.String> EarTagNoProperty = new EntityValueProperty<EntryTempHerdItem, EntryTempHerdItemView, System.String>("EarTagNo");
		
		/// <summary>
		/// Numéro de boucle auriculaire
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.String EarTagNo 
		{
			get { return GetValue(EarTagNoProperty); }
			set { SetValue(EarTagNoProperty, value); }
		}

		#endregion

		#region Sex

		/// <summary>
		/// Sexe (M/F)
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntryTempHerdItem, EntryTempHerdItemView, Porc.Core.Breeding.Sex> SexProperty = new EntityValueProperty<EntryTempHerdItem, EntryTempHerdItemView, Porc.Core.Breeding.Sex>("Sex");
		
		/// <summary>
		/// Sexe (M/F)
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Porc.Core.Breeding.Sex Sex 
		{
			get { return GetValue(SexProperty); }
			set { SetValue(SexProperty, value); }
		}

		#endregion

		#region BreedCode

		/// <summary>
		/// Code race
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntryTempHerdItem, EntryTempHerdItemView, System.String> BreedCodeProperty = new EntityValueProperty<EntryTempHerdItem, EntryTempHerdItemView, System.String>("BreedCode");
		
		/// <summary>
		/// Code race
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.String BreedCode 
		{
			get { return GetValue(BreedCodeProperty); }
			set { SetValue(BreedCodeProperty, value); }
		}

		#endregion

		#region TeatsNumber

		/// <summary>
		/// Nombre de trayons
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntryTempHerdItem, EntryTempHerdItemView, System.Nullable<System.Int32>> TeatsNumberProperty = new EntityValueProperty<EntryTempHerdItem, EntryTempHerdItemView, System.Nullable<System.Int32>>("TeatsNumber");
		
		/// <summary>
		/// Nombre de trayons
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> TeatsNumber 
		{
			get { return GetValue(TeatsNumberProperty); }
			set { SetValue(TeatsNumberProperty, value); }
		}

		#endregion

		#region FatherBreederId

		/// <summary>
		/// Id du père (EntryTempHerdParent)
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntryTempHerdItem, EntryTempHerdItemView, System.Nullable<System.Guid>> FatherBreederIdProperty = new EntityValueProperty<EntryTempHerdItem, EntryTempHerdItemView, System.Nullable<System.Guid>>("FatherBreederId");
		
		/// <summary>
		/// Id du père (EntryTempHerdParent)
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> FatherBreederId 
		{
			get { return GetValue(FatherBreederIdProperty); }
			set { SetValue(FatherBreederIdProperty, value); }
		}

		#endregion

		#region FatherBreedCode

		/// <summary>
		/// Code Race du père
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntryTempHerdItem, EntryTempHerdItemView, System.String> FatherBreedCodeProperty = new EntityValueProperty<EntryTempHerdItem, EntryTempHerdItemView, System.String>("FatherBreedCode");
		
		/// <summary>
		/// Code Race du père
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.String FatherBreedCode 
		{
			get { return GetValue(FatherBreedCodeProperty); }
			set { SetValue(FatherBreedCodeProperty, value); }
		}

		#endregion

		#region MotherBreederId

		/// <summary>
		/// Id de la mère (EntryTempHerdParent)
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntryTempHerdItem, EntryTempHerdItemView, System.Nullable<System.Guid>> MotherBreederIdProperty = new EntityValueProperty<EntryTempHerdItem, EntryTempHerdItemView, System.Nullable<System.Guid>>("MotherBreederId");
		
		/// <summary>
		/// Id de la mère (EntryTempHerdParent)
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> MotherBreederId 
		{
			get { return GetValue(MotherBreederIdProperty); }
			set { SetValue(MotherBreederIdProperty, value); }
		}

		#endregion

		#region MotherBreedCode

		/// <summary>
		/// Code Race de la mère
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntryTempHerdItem, EntryTempHerdItemView, System.String> MotherBreedCodeProperty = new EntityValueProperty<EntryTempHerdItem, EntryTempHerdItemView, System.String>("MotherBreedCode");
		
		/// <summary>
		/// Code Race de la mère
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.String MotherBreedCode 
		{
			get { return GetValue(MotherBreedCodeProperty); }
			set { SetValue(MotherBreedCodeProperty, value); }
		}

		#endregion

		#region BirthDate

		/// <summary>
		/// Date de naissance
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntryTempHerdItem, EntryTempHerdItemView, System.Nullable<System.DateTime>> BirthDateProperty = new EntityValueProperty<EntryTempHerdItem, EntryTempHerdItemView, System.Nullable<System.DateTime>>("BirthDate");
		
		/// <summary>
		/// Date de naissance
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> BirthDate 
		{
			get { return GetValue(BirthDateProperty); }
			set { SetValue(BirthDateProperty, value); }
		}

		#endregion

		#region DeliveryDate

		/// <summary>
		/// Date de livraison sollicitée par le naisseur
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntryTempHerdItem, EntryTempHerdItemView, System.Nullable<System.DateTime>> DeliveryDateProperty = new EntityValueProperty<EntryTempHerdItem, EntryTempHerdItemView, System.Nullable<System.DateTime>>("DeliveryDate");
		
		/// <summary>
		/// Date de livraison sollicitée par le naisseur
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> DeliveryDate 
		{
			get { return GetValue(DeliveryDateProperty); }
			set { SetValue(DeliveryDateProperty, value); }
		}

		#endregion

		#region DeliveryNumber

		/// <summary>
		/// Numéro de bon de livraison, référence métier de la ligne de cette même livraison
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntryTempHerdItem, EntryTempHerdItemView, System.String> DeliveryNumberProperty = new EntityValueProperty<EntryTempHerdItem, EntryTempHerdItemView, System.String>("DeliveryNumber");
		
		/// <summary>
		/// Numéro de bon de livraison, référence métier de la ligne de cette même livraison
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.String DeliveryNumber 
		{
			get { return GetValue(DeliveryNumberProperty); }
			set { SetValue(DeliveryNumberProperty, value); }
		}

		#endregion

		#region Weight

		/// <summary>
		/// Poids individuel à la naissance
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntryTempHerdItem, EntryTempHerdItemView, System.Nullable<System.Decimal>> WeightProperty = new EntityValueProperty<EntryTempHerdItem, EntryTempHerdItemView, System.Nullable<System.Decimal>>("Weight");
		
		/// <summary>
		/// Poids individuel à la naissance
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Decimal> Weight 
		{
			get { return GetValue(WeightProperty); }
			set { SetValue(WeightProperty, value); }
		}

		#endregion

		#region CoveringParity

		/// <summary>
		/// Numéro de portée de la mère à la saillie
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntryTempHerdItem, EntryTempHerdItemView, System.Nullable<System.Int32>> CoveringParityProperty = new EntityValueProperty<EntryTempHerdItem, EntryTempHerdItemView, System.Nullable<System.Int32>>("CoveringParity");
		
		/// <summary>
		/// Numéro de portée de la mère à la saillie
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Int32> CoveringParity 
		{
			get { return GetValue(CoveringParityProperty); }
			set { SetValue(CoveringParityProperty, value); }
		}

		#endregion

		#region CoveringDate

		/// <summary>
		/// Date de la saillie
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntryTempHerdItem, EntryTempHerdItemView, System.Nullable<System.DateTime>> CoveringDateProperty = new EntityValueProperty<EntryTempHerdItem, EntryTempHerdItemView, System.Nullable<System.DateTime>>("CoveringDate");
		
		/// <summary>
		/// Date de la saillie
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> CoveringDate 
		{
			get { return GetValue(CoveringDateProperty); }
			set { SetValue(CoveringDateProperty, value); }
		}

		#endregion

		#region CoveringTypeCode

		/// <summary>
		/// Code de type de saillie
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntryTempHerdItem, EntryTempHerdItemView, System.String> CoveringTypeCodeProperty = new EntityValueProperty<EntryTempHerdItem, EntryTempHerdItemView, System.String>("CoveringTypeCode");
		
		/// <summary>
		/// Code de type de saillie
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.String CoveringTypeCode 
		{
			get { return GetValue(CoveringTypeCodeProperty); }
			set { SetValue(CoveringTypeCodeProperty, value); }
		}

		#endregion

		#region CoveringBoarAdditionalNo

		/// <summary>
		/// Numéro d'index du verrat (BD) ayant effectué la saillie
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<EntryTempHerdItem, EntryTempHerdItemView, System.String> CoveringBoarAdditionalNoProperty = new EntityValueProperty<EntryTempHerdItem, EntryTempHerdItemView, System.String>("CoveringBoarAdditionalNo");
		
		/// <summary>
		/// Numéro d'index du verrat (BD) ayant effectué la saillie
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.String CoveringBoarAdditionalNo 
		{
			get { return GetValue(CoveringBoarAdditionalNoProperty); }
			set { SetValue(CoveringBoarAdditionalNoProperty, value); }
		}

		#endregion

		#endregion

		#region Constructor

		/// <summary>
		/// Constructeur
		/// </summary>
		public EntryTempHerdItemView() { }

		#endregion
	}

	#endregion
}
