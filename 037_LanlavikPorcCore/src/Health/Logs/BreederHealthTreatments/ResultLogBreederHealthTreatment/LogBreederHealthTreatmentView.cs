using System;

using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Health;
using Lanlavik.Porc.Core.Health.Lists;

namespace Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments.ResultLogBreederHealthTreatment
{
	/// <summary>
	/// ViewModel associé à l'entité métier LogBreederHealthTreatment.
	/// </summary>
	/// <seealso cref="LogBreederHealthTreatment"/>
	/// <seealso cref="Lanlavik.Windows.Data.EntityViewBase{LogBreederHealthTreatment}"/>
	public class LogBreederHealthTreatmentView : EntityViewBase<LogBreederHealthTreatment>
	{
		#region Propriétés

	    /// <summary>
        /// Numéro Élevage utilisable pour le tri
	    /// </summary>
        /// <value>Retourne le Numéro Élevage utilisable pour le tri.</value>
        public string RegisterNoForSort
        {
            get
            {
                return BreederRule.RegisterNoForSort(RegisterNo);
            }
        }

		/// <summary>
		/// Dernière Mise-bas formatée pour l'affichage
		/// </summary>
		/// <value>La Dernière Mise-bas formatée pour l'affichage.</value>
		public string LastEventParityDisplayed
		{
			get
			{
				if (Sex != Sex.Female)
                    return string.Empty;
                else
                    return SowRule.GetParityLabel(EntryParity.GetValueOrDefault(0), Parity, ExistsCovering.GetValueOrDefault(false));
			}
		}

		public int? ParityForSort
		{
			get
			{
				return SowRule.GetParityForSort(EntryParity, Parity, ExistsCovering);
			}
		}

        public string BatchName
		{
			get
			{
				string result = string.Empty;
				if (BatchId != null)
				{
					BusinessResult<Batch> resultBatch = Module.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatch(UserContext.Current.Specification.Id, Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value, BatchId.Value);
					CheckBusinessResult(resultBatch);

					if (resultBatch.IsSuccess && resultBatch.Value != null)
					{
						result = resultBatch.Value.Name;
					}
				}
				return result;	
			}
		}

		/// <summary>
		/// Retourne le médicament administré
		/// </summary>
		public VeterinaryProduct VeterinaryProduct
		{
			get
			{
				VeterinaryProduct veterinaryProduct = new VeterinaryProduct();
				BusinessResult<VeterinaryProduct> result = Module.InstanceFor<VeterinaryProductDataProvider>(VeterinaryProductDataProvider.Description).LoadVeterinaryProduct(VeterinaryProductId);
				CheckBusinessResult(result);
				if (result.IsSuccess)
				{
					veterinaryProduct = result.Value;
				}
				return veterinaryProduct;
			}
		}

		/// <summary>
		/// Retourne le nom du médicament administré
		/// </summary>
		public string VeterinaryProductName
		{
			get
			{
				return this.VeterinaryProduct.Name;
			}
		}

		/// <summary>
		/// Retourne le nom raccourci du médicament administré
		/// </summary>
		public string VeterinaryProductShortName
		{
			get
			{
				return this.VeterinaryProduct.ShortName;
			}
		}

        /// <summary>
        /// Retourne l'unité de dose du médicament administré
        /// </summary>
        public string HealthUnitFactor
        {
            get
            {
                if (!HealthUnitId.HasValue)
                    return string.Empty;
                BusinessResult<HealthUnit> resultHealthUnit = Module.InstanceFor<HealthUnitDataProvider>(HealthUnitDataProvider.Description).GetHealthUnit(HealthUnitId.Value);
                if (CheckBusinessResult(resultHealthUnit))
                {
                    if (UnitFactorId.HasValue)
                    {
                        BusinessResult<UnitFactor> resultUnitFactor = Module.InstanceFor<UnitFactorDataProvider>(UnitFactorDataProvider.Description).GetUnitFactor(UnitFactorId.Value);
                        if (CheckBusinessResult(resultUnitFactor))
                            return ApplicationResources.Instance.GetString("Core.Health.Messages.HealthUnitFactor", resultHealthUnit.Value.Name, resultUnitFactor.Value.Name);
                        else
                            return resultHealthUnit.Value.Name;
                    }
                    else
                        return resultHealthUnit.Value.Name;
                }

                return string.Empty;
            }
        }

        public DateTime? SlaughterDateMin
        {
            get
            {
                if (!this.TreatmentDate.HasValue || !this.Duration.HasValue)
                    return null;
                return HealthRule.CalculateSlaughterDateMin(this.WithdrawalPeriod, this.TreatmentDate.Value, this.Duration.Value);
            }
        }

        public DateTime? ChineSlaughterDateMin
        {
            get
            {
                if (!this.TreatmentDate.HasValue || !this.Duration.HasValue)
                    return null;
                return HealthRule.CalculateSlaughterDateMin(this.ChineWithdrawalPeriod, this.TreatmentDate.Value, this.Duration.Value);
            }
        }

        public string HealthReasonFamilyName
        {
            get
            {
                string result = string.Empty;
                if (HealthReasonId != null)
                {
                    BusinessResult<HealthReason> resultHealthReason = Module.InstanceFor<HealthReasonDataProvider>(HealthReasonDataProvider.Description).LoadHealthReason(HealthReasonId.Value);
                    CheckBusinessResult(resultHealthReason);

                    if (resultHealthReason.IsSuccess && !string.IsNullOrEmpty(resultHealthReason.Value.HealthReasonFamilyId))
                    {
                        BusinessResult<HealthReasonFamily> resulHealthReasonFamily = Module.InstanceFor<HealthReasonFamilyDataProvider>(HealthReasonFamilyDataProvider.Description).GetHealthReasonFamily(resultHealthReason.Value.HealthReasonFamilyId);
                        if (CheckBusinessResult(resulHealthReasonFamily))
                        {
                            result = resulHealthReasonFamily.Value.Name;
                        }
                    }
                }
                return result;
            }
        }

        public string TherapeuticClassName
        {
            get
            {
                string result = string.Empty;
                BusinessResult<TherapeuticClass> resultTherapeuticClass = Module.InstanceFor<TherapeuticClassDataProvider>(TherapeuticClassDataProvider.Description).GetTherapeuticClass(this.TherapeuticClassId);
                if (CheckBusinessResult(resultTherapeuticClass) && resultTherapeuticClass.Value != null)
                {
                    result = resultTherapeuticClass.Value.Name;
                }
                return result;
            }
        }

        public string TherapeuticClassShortName
        {
            get
            {
                string result = string.Empty;
                BusinessResult<TherapeuticClass> resultTherapeuticClass = Module.InstanceFor<TherapeuticClassDataProvider>(TherapeuticClassDataProvider.Description).GetTherapeuticClass(this.TherapeuticClassId);
                if (CheckBusinessResult(resultTherapeuticClass) && resultTherapeuticClass.Value != null)
                {
                    result = resultTherapeuticClass.Value.ShortName;
                }
                return result;
            }
        }

		public RightType IsFemaleRightType
		{
			get
			{
                if (Sex != Sex.Female)
                    return RightType.None;
				else
					return RightType.ReadWrite;
			}
		}

        /// <summary>
        /// Chaine du chemin de la localisation finale depuis la racine du bâti
        /// </summary>
        public string LocalizationFullPathCode
        {
            get
            {
                string res = string.Empty;
                if (!GuidHelper.IsNullOrEmpty(LocalizationId))
                {
                    BusinessResult<string> result = Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).GetFullPathCode(LocalizationId.Value);
                    CheckBusinessResult(result);
                    res = result.IsSuccess ? result.Value : string.Empty;
                }
                return res;
            }
        }
        #region Entity Description

        #region Instance Property
        #region LogBreederHealthTreatmentViewInstance
		/// <summary>
		/// Description de la propriété d'aggrégat 'LogBreederHealthTreatmentViewInstance' de l'entité métier LogBreederHealthTreatment.
		/// </summary>
		/// <value>La description pour la propriété d'aggrégat 'LogBreederHealthTreatmentViewInstance' dans l'entité métier LogBreederHealthTreatment.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView> LogBreederHealthTreatmentViewInstance = new EntityInstanceProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView>();
		#endregion
		#endregion

		#region Input Properties

		#region Id
		/// <summary>
		/// Description de la propriété métier 'Id' de l'entité métier LogBreederHealthTreatment.
		/// </summary>
		/// <value>La description pour la propriété  métier 'Id' de l'entité métier LogBreederHealthTreatment.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, System.Guid> IdProperty = new EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, System.Guid>("Id");

		/// <summary>
		/// Obtient ou définit la propriété 'Identifiant'.
		/// </summary>
		/// <value>Valeur de la propriété 'Identifiant'.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Guid Id
		{
			get { return GetValue(IdProperty); }
			set { SetValue(IdProperty, value); }
		}
		#endregion

		#region BreederId
		/// <summary>
		/// Description de la propriété métier 'BreederId' de l'entité métier LogBreederHealthTreatment.
		/// </summary>
		/// <value>La description pour la propriété  métier 'BreederId' de l'entité métier LogBreederHealthTreatment.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, System.Guid> BreederIdProperty = new EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, System.Guid>("BreederId");

		/// <summary>
		/// Obtient ou définit la propriété 'Id Truie/Verrat'.
		/// </summary>
		/// <value>Valeur de la propriété 'Id Truie/Verrat'.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Guid BreederId
		{
			get { return GetValue(BreederIdProperty); }
			set { SetValue(BreederIdProperty, value); }
		}
		#endregion

		#region RegisterNo
		/// <summary>
		/// Description de la propriété métier 'RegisterNo' de l'entité métier LogBreederHealthTreatment.
		/// </summary>
		/// <value>La description pour la propriété  métier 'RegisterNo' de l'entité métier LogBreederHealthTreatment.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, string> RegisterNoProperty = new EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, string>("RegisterNo");

		/// <summary>
		/// Obtient ou définit la propriété 'Numéro Élevage'.
		/// </summary>
		/// <value>Valeur de la propriété 'Numéro Élevage'.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string RegisterNo
		{
			get { return GetValue(RegisterNoProperty); }
			set { SetValue(RegisterNoProperty, value); }
		}
		#endregion

		#region AdditionalNo
		/// <summary>
		/// Description de la propriété métier 'AdditionalNo' de l'entité métier LogBreederHealthTreatment.
		/// </summary>
		/// <value>La description pour la propriété  métier 'AdditionalNo' de l'entité métier LogBreederHealthTreatment.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, string> AdditionalNoProperty = new EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, string>("AdditionalNo");

		/// <summary>
		/// Obtient ou définit la propriété 'Numéro Élevage Secondaire'.
		/// </summary>
		/// <value>Valeur de la propriété 'Numéro Élevage Secondaire'.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string AdditionalNo
		{
			get { return GetValue(AdditionalNoProperty); }
			set { SetValue(AdditionalNoProperty, value); }
		}
		#endregion

		#region EarTagNo
		/// <summary>
		/// Description de la propriété métier 'EarTagNo' de l'entité métier LogBreederHealthTreatment.
		/// </summary>
		/// <value>La description pour la propriété  métier 'EarTagNo' de l'entité métier LogBreederHealthTreatment.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, string> EarTagNoProperty = new EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, string>("EarTagNo");

		/// <summary>
		/// Obtient ou définit la propriété 'Code Truie/Verrat'.
		/// </summary>
		/// <value>Valeur de la propriété 'Code Truie/Verrat'.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string EarTagNo
		{
			get { return GetValue(EarTagNoProperty); }
			set { SetValue(EarTagNoProperty, value); }
		}
		#endregion

		#region Sex
		/// <summary>
		/// Description de la propriété métier 'Sex' de l'entité métier LogBreederHealthTreatment.
		/// </summary>
		/// <value>La description pour la propriété  métier 'Sex' de l'entité métier LogBreederHealthTreatment.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, Lanlavik.Porc.Core.Breeding.Sex> SexProperty = new EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, Lanlavik.Porc.Core.Breeding.Sex>("Sex");

		/// <summary>
		/// Obtient ou définit la propriété 'Sexe'.
		/// </summary>
		/// <value>Valeur de la propriété 'Sexe'.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Lanlavik.Porc.Core.Breeding.Sex Sex
		{
			get { return GetValue(SexProperty); }
			set { SetValue(SexProperty, value); }
		}
		#endregion

		#region BreedId
		/// <summary>
		/// Description de la propriété métier 'BreedId' de l'entité métier LogBreederHealthTreatment.
		/// </summary>
		/// <value>La description pour la propriété  métier 'BreedId' de l'entité métier LogBreederHealthTreatment.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, System.Guid?> BreedIdProperty = new EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, System.Guid?>("BreedId");

		/// <summary>
		/// Obtient ou définit la propriété 'Identifiant Race'.
		/// </summary>
		/// <value>Valeur de la propriété 'Identifiant Race'.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Guid? BreedId
		{
			get { return GetValue(BreedIdProperty); }
			set { SetValue(BreedIdProperty, value); }
		}
		#endregion

		#region ToCull
		/// <summary>
		/// Description de la propriété métier 'ToCull' de l'entité métier LogBreederHealthTreatment.
		/// </summary>
		/// <value>La description pour la propriété  métier 'ToCull' de l'entité métier LogBreederHealthTreatment.</value>
		/// <seealso cref="LogBreederHealthTreatment.ToCull" />
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, bool?> ToCullProperty = new EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, bool?>("ToCull");

		/// <summary>
		/// Obtient ou définit la propriété 'Réformé'.
		/// </summary>
		/// <value>Valeur de la propriété 'Réformé'.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public bool? ToCull
		{
			get { return GetValue(ToCullProperty); }
			set { SetValue(ToCullProperty, value); }
		}
		#endregion

		#region Parity
		/// <summary>
		/// Description de la propriété métier 'Parity' de l'entité métier LogBreederHealthTreatment.
		/// </summary>
		/// <value>La description pour la propriété  métier 'Parity' de l'entité métier LogBreederHealthTreatment.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, int?> ParityProperty = new EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, int?>("Parity");

		/// <summary>
		/// Obtient ou définit la propriété 'Parité'.
		/// </summary>
		/// <value>Valeur de la propriété 'Parité'.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? Parity
		{
			get { return GetValue(ParityProperty); }
			set { SetValue(ParityProperty, value); }
		}
		#endregion

		#region BatchId
		/// <summary>
		/// Description de la propriété métier 'BatchId' de l'entité métier LogBreederHealthTreatment.
		/// </summary>
		/// <value>La description pour la propriété  métier 'BatchId' de l'entité métier LogBreederHealthTreatment.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, System.Guid?> BatchIdProperty = new EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, System.Guid?>("BatchId");

		/// <summary>
		/// Obtient ou définit la propriété 'Identifiant Lot'.
		/// </summary>
		/// <value>Valeur de la propriété 'Identifiant Lot'.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Guid? BatchId
		{
			get { return GetValue(BatchIdProperty); }
			set { SetValue(BatchIdProperty, value); }
		}
		#endregion

		#region LocalizationId
		/// <summary>
		/// Description de la propriété métier 'LocalizationId' de l'entité métier LogBreederHealthTreatment.
		/// </summary>
		/// <value>La description pour la propriété  métier 'LocalizationId' de l'entité métier LogBreederHealthTreatment.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, System.Guid?> LocalizationIdProperty = new EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, System.Guid?>("LocalizationId");

		/// <summary>
		/// Obtient ou définit la propriété 'Identifiant Localisation'.
		/// </summary>
		/// <value>Valeur de la propriété 'Identifiant Localisation'.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Guid? LocalizationId
		{
			get { return GetValue(LocalizationIdProperty); }
			set { SetValue(LocalizationIdProperty, value); }
		}
		#endregion

		#region EntryParity
		/// <summary>
		/// Description de la propriété métier 'EntryParity' de l'entité métier LogBreederHealthTreatment.
		/// </summary>
		/// <value>La description pour la propriété  métier 'EntryParity' de l'entité métier LogBreederHealthTreatment.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, int?> EntryParityProperty = new EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, int?>("EntryParity");

		/// <summary>
		/// Obtient ou définit la propriété 'Parité dernière entrée'.
		/// </summary>
		/// <value>Valeur de la propriété 'Parité dernière entrée'.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? EntryParity
		{
			get { return GetValue(EntryParityProperty); }
			set { SetValue(EntryParityProperty, value); }
		}
		#endregion

		#region ExistsCovering
		/// <summary>
		/// Description de la propriété métier 'ExistsCovering' de l'entité métier LogBreederHealthTreatment.
		/// </summary>
		/// <value>La description pour la propriété  métier 'ExistsCovering' de l'entité métier LogBreederHealthTreatment.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, bool?> ExistsCoveringProperty = new EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, bool?>("ExistsCovering");

		/// <summary>
		/// Obtient ou définit la propriété 'Existence saillie'.
		/// </summary>
		/// <value>Valeur de la propriété 'Existence saillie'.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public bool? ExistsCovering
		{
			get { return GetValue(ExistsCoveringProperty); }
			set { SetValue(ExistsCoveringProperty, value); }
		}
		#endregion

		#region VeterinaryProductId
		/// <summary>
		/// Description de la propriété métier 'VeterinaryProductId' de l'entité métier LogBreederHealthTreatment.
		/// </summary>
		/// <value>La description pour la propriété  métier 'VeterinaryProductId' de l'entité métier LogBreederHealthTreatment.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, System.Guid> VeterinaryProductIdProperty = new EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, System.Guid>("VeterinaryProductId");

		/// <summary>
		/// Obtient ou définit la propriété 'Médicament'.
		/// </summary>
		/// <value>Valeur de la propriété 'Médicament'.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Guid VeterinaryProductId
		{
			get { return GetValue(VeterinaryProductIdProperty); }
			set { SetValue(VeterinaryProductIdProperty, value); }
		}
		#endregion

		#region TreatmentDate
		/// <summary>
		/// Description de la propriété métier 'TreatmentDate' de l'entité métier LogBreederHealthTreatment.
		/// </summary>
		/// <value>La description pour la propriété  métier 'TreatmentDate' de l'entité métier LogBreederHealthTreatment.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, DateTime?> TreatmentDateProperty = new EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, DateTime?>("TreatmentDate");

		/// <summary>
		/// Obtient ou définit la propriété 'Date'.
		/// </summary>
		/// <value>Valeur de la propriété 'Date'.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public DateTime? TreatmentDate
		{
			get { return GetValue(TreatmentDateProperty); }
			set { SetValue(TreatmentDateProperty, value); }
		}
		#endregion

		#region TreatmentKind
		/// <summary>
		/// Description de la propriété métier 'TreatmentKind' de l'entité métier LogBreederHealthTreatment.
		/// </summary>
		/// <value>La description pour la propriété  métier 'TreatmentKind' de l'entité métier LogBreederHealthTreatment.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, Lanlavik.Porc.Core.Health.TreatmentKind> TreatmentKindProperty = new EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, Lanlavik.Porc.Core.Health.TreatmentKind>("TreatmentKind");

		/// <summary>
		/// Obtient ou définit la propriété 'Type de traitement'.
		/// </summary>
		/// <value>Valeur de la propriété 'Type de traitement'.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Lanlavik.Porc.Core.Health.TreatmentKind TreatmentKind
		{
			get { return GetValue(TreatmentKindProperty); }
			set { SetValue(TreatmentKindProperty, value); }
		}
		#endregion

		#region TherapeuticClassId
		/// <summary>
		/// Description de la propriété métier 'TherapeuticClassId' de l'entité métier LogBreederHealthTreatment.
		/// </summary>
		/// <value>La description pour la propriété  métier 'TherapeuticClassId' de l'entité métier LogBreederHealthTreatment.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, string> TherapeuticClassIdProperty = new EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, string>("TherapeuticClassId");

		/// <summary>
		/// Obtient ou définit la propriété 'Classe thérapeutique'.
		/// </summary>
		/// <value>Valeur de la propriété 'Classe thérapeutique'.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string TherapeuticClassId
		{
			get { return GetValue(TherapeuticClassIdProperty); }
			set { SetValue(TherapeuticClassIdProperty, value); }
		}
		#endregion

		#region HealthReasonId
		/// <summary>
		/// Description de la propriété métier 'HealthReasonId' de l'entité métier LogBreederHealthTreatment.
		/// </summary>
		/// <value>La description pour la propriété  métier 'HealthReasonId' de l'entité métier LogBreederHealthTreatment.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, System.Guid?> HealthReasonIdProperty = new EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, System.Guid?>("HealthReasonId");

		/// <summary>
		/// Obtient ou définit la propriété 'Motif'.
		/// </summary>
		/// <value>Valeur de la propriété 'Motif'.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Guid? HealthReasonId
		{
			get { return GetValue(HealthReasonIdProperty); }
			set { SetValue(HealthReasonIdProperty, value); }
		}
		#endregion

		#region DoseLevel
		/// <summary>
		/// Description de la propriété métier 'DoseLevel' de l'entité métier LogBreederHealthTreatment.
		/// </summary>
		/// <value>La description pour la propriété  métier 'DoseLevel' de l'entité métier LogBreederHealthTreatment.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, decimal?> DoseLevelProperty = new EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, decimal?>("DoseLevel");

		/// <summary>
		/// Obtient ou définit la propriété 'Dose'.
		/// </summary>
		/// <value>Valeur de la propriété 'Dose'.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public decimal? DoseLevel
		{
			get { return GetValue(DoseLevelProperty); }
			set { SetValue(DoseLevelProperty, value); }
		}
		#endregion

		#region HealthUnitId
		/// <summary>
		/// Description de la propriété métier 'HealthUnitId' de l'entité métier LogBreederHealthTreatment.
		/// </summary>
		/// <value>La description pour la propriété  métier 'HealthUnitId' de l'entité métier LogBreederHealthTreatment.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, int?> HealthUnitIdProperty = new EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, int?>("HealthUnitId");

		/// <summary>
		/// Obtient ou définit la propriété 'Unité de dose'.
		/// </summary>
		/// <value>Valeur de la propriété 'Unité de dose'.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? HealthUnitId
		{
			get { return GetValue(HealthUnitIdProperty); }
			set { SetValue(HealthUnitIdProperty, value); }
		}
		#endregion

		#region UnitFactorId
		/// <summary>
		/// Description de la propriété métier 'UnitFactorId' de l'entité métier LogBreederHealthTreatment.
		/// </summary>
		/// <value>La description pour la propriété  métier 'UnitFactorId' de l'entité métier LogBreederHealthTreatment.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, int?> UnitFactorIdProperty = new EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, int?>("UnitFactorId");

		/// <summary>
		/// Obtient ou définit la propriété 'Unité de poids'.
		/// </summary>
		/// <value>Valeur de la propriété 'Unité de poids'.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? UnitFactorId
		{
			get { return GetValue(UnitFactorIdProperty); }
			set { SetValue(UnitFactorIdProperty, value); }
		}
		#endregion

		#region AdministrationRouteId
		/// <summary>
		/// Description de la propriété métier 'AdministrationRouteId' de l'entité métier LogBreederHealthTreatment.
		/// </summary>
		/// <value>La description pour la propriété  métier 'AdministrationRouteId' de l'entité métier LogBreederHealthTreatment.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, string> AdministrationRouteIdProperty = new EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, string>("AdministrationRouteId");

		/// <summary>
		/// Obtient ou définit la propriété 'Voie d'administration'.
		/// </summary>
		/// <value>Valeur de la propriété 'Voie d'administration'.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string AdministrationRouteId
		{
			get { return GetValue(AdministrationRouteIdProperty); }
			set { SetValue(AdministrationRouteIdProperty, value); }
		}
		#endregion

		#region Duration
		/// <summary>
		/// Description de la propriété métier 'Duration' de l'entité métier LogBreederHealthTreatment.
		/// </summary>
		/// <value>La description pour la propriété  métier 'Duration' de l'entité métier LogBreederHealthTreatment.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, int?> DurationProperty = new EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, int?>("Duration");

		/// <summary>
		/// Obtient ou définit la propriété 'Durée'.
		/// </summary>
		/// <value>Valeur de la propriété 'Durée'.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? Duration
		{
			get { return GetValue(DurationProperty); }
			set { SetValue(DurationProperty, value); }
		}
		#endregion

		#region MedicationInterval
		/// <summary>
		/// Description de la propriété métier 'MedicationInterval' de l'entité métier LogBreederHealthTreatment.
		/// </summary>
		/// <value>La description pour la propriété  métier 'MedicationInterval' de l'entité métier LogBreederHealthTreatment.</value>
		/// <seealso cref="LogBreederHealthTreatment.MedicationInterval" />
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, int?> MedicationIntervalProperty = new EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, int?>("MedicationInterval");

		/// <summary>
		/// Obtient ou définit la propriété 'Intervalle d'administration'.
		/// </summary>
		/// <value>Valeur de la propriété 'Intervalle d'administration'.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? MedicationInterval
		{
			get { return GetValue(MedicationIntervalProperty); }
			set { SetValue(MedicationIntervalProperty, value); }
		}
		#endregion

		#region WithdrawalPeriod
		/// <summary>
		/// Description de la propriété métier 'WithdrawalPeriod' de l'entité métier LogBreederHealthTreatment.
		/// </summary>
		/// <value>La description pour la propriété  métier 'WithdrawalPeriod' de l'entité métier LogBreederHealthTreatment.</value>
		/// <seealso cref="LogBreederHealthTreatment.WithdrawalPeriod" />
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, int?> WithdrawalPeriodProperty = new EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, int?>("WithdrawalPeriod");

		/// <summary>
		/// Obtient ou définit la propriété 'Délai d'attente'.
		/// </summary>
		/// <value>Valeur de la propriété 'Délai d'attente'.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? WithdrawalPeriod
		{
			get { return GetValue(WithdrawalPeriodProperty); }
			set { SetValue(WithdrawalPeriodProperty, value); }
		}
		#endregion

		#region ChineWithdrawalPeriod
		/// <summary>
		/// Description de la propriété métier 'ChineWithdrawalPeriod' de l'entité métier LogBreederHealthTreatment.
		/// </summary>
		/// <value>La description pour la propriété  métier 'ChineWithdrawalPeriod' de l'entité métier LogBreederHealthTreatment.</value>
		/// <seealso cref="LogBreederHealthTreatment.ChineWithdrawalPeriod" />
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, int?> ChineWithdrawalPeriodProperty = new EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, int?>("ChineWithdrawalPeriod");

		/// <summary>
		/// Obtient ou définit la propriété 'Délai d'attente chine'.
		/// </summary>
		/// <value>Valeur de la propriété 'Délai d'attente chine'.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public int? ChineWithdrawalPeriod
		{
			get { return GetValue(ChineWithdrawalPeriodProperty); }
			set { SetValue(ChineWithdrawalPeriodProperty, value); }
		}
		#endregion

		#region TreatmentNature
		/// <summary>
		/// Description de la propriété métier 'TreatmentNature' de l'entité métier LogBreederHealthTreatment.
		/// </summary>
		/// <value>La description pour la propriété  métier 'TreatmentNature' de l'entité métier LogBreederHealthTreatment.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, Lanlavik.Porc.Core.Health.TreatmentNature> TreatmentNatureProperty = new EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, Lanlavik.Porc.Core.Health.TreatmentNature>("TreatmentNature");

		/// <summary>
		/// Obtient ou définit la propriété 'Nature'.
		/// </summary>
		/// <value>Valeur de la propriété 'Nature'.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Lanlavik.Porc.Core.Health.TreatmentNature TreatmentNature
		{
			get { return GetValue(TreatmentNatureProperty); }
			set { SetValue(TreatmentNatureProperty, value); }
		}
		#endregion

		#region OperatorThirdId
		/// <summary>
		/// Description de la propriété métier 'OperatorThirdId' de l'entité métier LogBreederHealthTreatment.
		/// </summary>
		/// <value>La description pour la propriété  métier 'OperatorThirdId' de l'entité métier LogBreederHealthTreatment.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, System.Guid?> OperatorThirdIdProperty = new EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, System.Guid?>("OperatorThirdId");

		/// <summary>
		/// Obtient ou définit la propriété 'Intervenant'.
		/// </summary>
		/// <value>Valeur de la propriété 'Intervenant'.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Guid? OperatorThirdId
		{
			get { return GetValue(OperatorThirdIdProperty); }
			set { SetValue(OperatorThirdIdProperty, value); }
		}
		#endregion

		#region PrescriptionNo
		/// <summary>
		/// Description de la propriété métier 'PrescriptionNo' de l'entité métier LogBreederHealthTreatment.
		/// </summary>
		/// <value>La description pour la propriété  métier 'PrescriptionNo' de l'entité métier LogBreederHealthTreatment.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, string> PrescriptionNoProperty = new EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, string>("PrescriptionNo");

		/// <summary>
		/// Obtient ou définit la propriété 'No Ordonnance'.
		/// </summary>
		/// <value>Valeur de la propriété 'No Ordonnance'.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string PrescriptionNo
		{
			get { return GetValue(PrescriptionNoProperty); }
			set { SetValue(PrescriptionNoProperty, value); }
		}
		#endregion

		#region PrescriberThirdId
		/// <summary>
		/// Description de la propriété métier 'PrescriberThirdId' de l'entité métier LogBreederHealthTreatment.
		/// </summary>
		/// <value>La description pour la propriété  métier 'PrescriberThirdId' de l'entité métier LogBreederHealthTreatment.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, System.Guid?> PrescriberThirdIdProperty = new EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, System.Guid?>("PrescriberThirdId");

		/// <summary>
		/// Obtient ou définit la propriété 'Prescripteur'.
		/// </summary>
		/// <value>Valeur de la propriété 'Prescripteur'.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Guid? PrescriberThirdId
		{
			get { return GetValue(PrescriberThirdIdProperty); }
			set { SetValue(PrescriberThirdIdProperty, value); }
		}
		#endregion

		#region Comment
		/// <summary>
		/// Description de la propriété métier 'Comment' de l'entité métier LogBreederHealthTreatment.
		/// </summary>
		/// <value>La description pour la propriété  métier 'Comment' de l'entité métier LogBreederHealthTreatment.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, string> CommentProperty = new EntityValueProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, string>("Comment");

		/// <summary>
		/// Obtient ou définit la propriété 'Commentaires'.
		/// </summary>
		/// <value>Valeur de la propriété 'Commentaires'.</value>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string Comment
		{
			get { return GetValue(CommentProperty); }
			set { SetValue(CommentProperty, value); }
		}
		#endregion

		#endregion // Input Properties
        #endregion

		#region Static Constructor

        static LogBreederHealthTreatmentView()
		{
            POValuePropertyDescriptorHelper.SetInputProperty<LogBreederHealthTreatment, LogBreederHealthTreatmentView, decimal?>(DoseLevelProperty, POPropertyType.DoseLevel);
		}
		#endregion
		#endregion
	}
}
