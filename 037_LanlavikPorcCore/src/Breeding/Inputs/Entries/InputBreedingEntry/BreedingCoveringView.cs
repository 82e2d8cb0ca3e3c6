namespace Lanlavik.Porc.Core.Breeding.Inputs.Entries.InputBreedingEntry
{
	using System;
	using System.CodeDom.Compiler;
	using System.Collections.Generic;
	using System.ComponentModel;
	using Lanlavik.ComponentModel;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.PropertyDescription;
	using Lanlavik.Porc.Core.Administration;
	using Lanlavik.Porc.Core.Breeding.Batches;
	using Lanlavik.Porc.Core.Breeding.Inputs.Coverings;
	using Lanlavik.Porc.Core.Breeding.Inputs.Entries;
	using Lanlavik.Porc.Core.Common.Remarks;
	using Lanlavik.Porc.Core.Common;
	using Lanlavik.Porc.Core.Company.Navigations;

	/// <summary>
	/// Vue BreedingCoveringView.
	/// <para>Module : Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCoveringModule</para>
	/// </summary>
	public class BreedingCoveringView : EntityViewBase<BreedingCovering>
	{
		private const string GeneratorName = "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator";
		private const string GeneratorVersion = "9.8.12.0";

		[GeneratedCode(GeneratorName, GeneratorVersion)]
		public static readonly EntityInstanceProperty<BreedingCovering, BreedingCoveringView> BreedingCoveringViewInstance;
		[GeneratedCode(GeneratorName, GeneratorVersion)]
		public static readonly EntityValueProperty<BreedingCovering, BreedingCoveringView, Guid> IdProperty;
		[GeneratedCode(GeneratorName, GeneratorVersion)]
		public static readonly EntityValueProperty<BreedingCovering, BreedingCoveringView, Guid> SowIdProperty;
		[GeneratedCode(GeneratorName, GeneratorVersion)]
		public static readonly EntityValueProperty<BreedingCovering, BreedingCoveringView, Guid?> BatchIdProperty;
		[GeneratedCode(GeneratorName, GeneratorVersion)]
		public static readonly EntityValueProperty<BreedingCovering, BreedingCoveringView, DateTime?> CoveringDateProperty;
		[GeneratedCode(GeneratorName, GeneratorVersion)]
		public static readonly EntityValueProperty<BreedingCovering, BreedingCoveringView, Guid?> CoveringTypeIdProperty;
		[GeneratedCode(GeneratorName, GeneratorVersion)]
		public static readonly EntityValueProperty<BreedingCovering, BreedingCoveringView, Guid?> BoarId1Property;
		[GeneratedCode(GeneratorName, GeneratorVersion)]
		public static readonly EntityValueProperty<BreedingCovering, BreedingCoveringView, Guid?> BoarId2Property;
		[GeneratedCode(GeneratorName, GeneratorVersion)]
		public static readonly EntityValueProperty<BreedingCovering, BreedingCoveringView, Guid?> BoarId3Property;
		[GeneratedCode(GeneratorName, GeneratorVersion)]
		public static readonly EntityValueProperty<BreedingCovering, BreedingCoveringView, Guid?> BoarId4Property;
		[GeneratedCode(GeneratorName, GeneratorVersion)]
		public static readonly EntityValueProperty<BreedingCovering, BreedingCoveringView, Guid?> ThirdIdProperty;
		[GeneratedCode(GeneratorName, GeneratorVersion)]
		public static readonly EntityValueProperty<BreedingCovering, BreedingCoveringView, int?> ParityProperty;
		[GeneratedCode(GeneratorName, GeneratorVersion)]
		public static readonly EntityValueProperty<BreedingCovering, BreedingCoveringView, DayMoment?> DayMomentProperty;
		[GeneratedCode(GeneratorName, GeneratorVersion)]
		public static readonly EntityValueProperty<BreedingCovering, BreedingCoveringView, Guid?> LocalizationIdProperty;
		[GeneratedCode(GeneratorName, GeneratorVersion)]
		public static readonly EntityValueProperty<BreedingCovering, BreedingCoveringView, bool?> IsRealProperty;
		[GeneratedCode(GeneratorName, GeneratorVersion)]
		public static readonly EntityListPrimitiveProperty<BreedingCovering, BreedingCoveringView, Guid> SowsGroupIdsProperty;
		[GeneratedCode(GeneratorName, GeneratorVersion)]
		public static readonly EntityReferenceProperty<BreedingCovering, BreedingCoveringView, RemarkValues, RemarkValuesView> RemarkValuesProperty;
		[GeneratedCode(GeneratorName, GeneratorVersion)]
		public static readonly EntityValueProperty<BreedingCovering, BreedingCoveringView, Guid?> BoarBreedIdProperty;

		static BreedingCoveringView()
		{
			BreedingCoveringViewInstance = new EntityInstanceProperty<BreedingCovering, BreedingCoveringView>();
			IdProperty = new EntityValueProperty<BreedingCovering, BreedingCoveringView, Guid>("Id");
			SowIdProperty = new EntityValueProperty<BreedingCovering, BreedingCoveringView, Guid>("SowId");
			BatchIdProperty = new EntityValueProperty<BreedingCovering, BreedingCoveringView, Guid?>("BatchId");
			CoveringDateProperty = new EntityValueProperty<BreedingCovering, BreedingCoveringView, DateTime?>("CoveringDate");
			CoveringTypeIdProperty = new EntityValueProperty<BreedingCovering, BreedingCoveringView, Guid?>("CoveringTypeId");
			BoarId1Property = new EntityValueProperty<BreedingCovering, BreedingCoveringView, Guid?>("BoarId1");
			BoarId2Property = new EntityValueProperty<BreedingCovering, BreedingCoveringView, Guid?>("BoarId2");
			BoarId3Property = new EntityValueProperty<BreedingCovering, BreedingCoveringView, Guid?>("BoarId3");
			BoarId4Property = new EntityValueProperty<BreedingCovering, BreedingCoveringView, Guid?>("BoarId4");
			ThirdIdProperty = new EntityValueProperty<BreedingCovering, BreedingCoveringView, Guid?>("ThirdId");
			ParityProperty = new EntityValueProperty<BreedingCovering, BreedingCoveringView, int?>("Parity");
			DayMomentProperty = new EntityValueProperty<BreedingCovering, BreedingCoveringView, DayMoment?>("DayMoment");
			LocalizationIdProperty = new EntityValueProperty<BreedingCovering, BreedingCoveringView, Guid?>("LocalizationId");
			IsRealProperty = new EntityValueProperty<BreedingCovering, BreedingCoveringView, bool?>("IsReal");
			SowsGroupIdsProperty = new EntityListPrimitiveProperty<BreedingCovering, BreedingCoveringView, Guid>("SowsGroupIds");
			RemarkValuesProperty = new EntityReferenceProperty<BreedingCovering, BreedingCoveringView, RemarkValues, RemarkValuesView>("RemarkValues");
			BoarBreedIdProperty = new EntityValueProperty<BreedingCovering, BreedingCoveringView, Guid?>("BoarBreedId");

			BreedingCoveringViewInstance.SetDefaultValues += BreedingCoveringViewInstance_SetDefaultValues;
			BreedingCoveringViewInstance.Validating += BreedingCoveringViewInstance_Validating;
		}

		public BreedingCoveringView()
		{
		}

		public NavigationContext CurrentNavigationContext
		{
			get { return ((IObjectProvider)this.Module).InstanceFor<NavigationDataProvider>((IObjectDescription<NavigationDataProvider>)NavigationDataProvider.Description).CurrentNavigationContext; }
		}

		static void BreedingCoveringViewInstance_SetDefaultValues(System.Object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<Lanlavik.Porc.Core.Breeding.Inputs.Coverings.BreedingCovering, Lanlavik.Porc.Core.Breeding.Inputs.Entries.InputBreedingEntry.BreedingCoveringView> e)
		{
			e.NewEntity.Id = System.Guid.NewGuid();
		}

		/// <summary>
		/// Contrôle de l'entité BreedingCoveringView
		/// Cette méthode est appelée au niveau objet et à chaque action
		/// <para>Sources utilisées par la méthode : extrait du schéma actuel de l'entité à valider</para>
		/// </summary>
		private static void BreedingCoveringViewInstance_Validating(object sender,
			Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<Lanlavik.Porc.Core.Breeding.Inputs.Coverings.BreedingCovering, Lanlavik.Porc.Core.Breeding.Inputs.Entries.InputBreedingEntry.BreedingCoveringView>
				e)
		{
			// Lancement des contrôles élémentaires
			if (!e.EntityView.Module.States.IsActive(InputBreedingCoveringModule.PreLoadState))
			{
				Lanlavik.Data.BusinessResult businessResult = new Lanlavik.Data.BusinessResult();

				// contrôle que la date de la saillie ne soit pas antérieure à une entrée en maternité ou un allotement dans l'élevage du porc
				if (e.EntityView.BatchId != null)
				{
					// contrôle de l'événement qu'on saisi avec ceux existants
					BatchBreedingEventParams eventParamsToCheck = new BatchBreedingEventParams
					{
						Id = Guid.Empty,
						Kind = BreedingEventKind.Unknown,
						Nature = BreedingEventNature.Unknown,
						BatchId = e.EntityView.BatchId,
						CoveringDate = e.EntityView.CoveringDate,
						FarrowingDate = null,
						WeaningDate = null,
						PreviousBatchId = null
					};
					List<BatchBreedingEventParams> eventParamsList = new List<BatchBreedingEventParams>();
					eventParamsList.Add(eventParamsToCheck);

					BatchDataProvider batchDataProvider = ((IObjectProvider)e.EntityView.Module).InstanceFor<BatchDataProvider>((IObjectDescription<BatchDataProvider>)BatchDataProvider.Description);
					if (batchDataProvider.CheckBatches(UserContext.Current.Specification.Id, e.EntityView.CurrentNavigationContext.POContext.ProductionUnitId.GetValueOrDefault(), eventParamsList).Value.Count > 0)
						e.EntityView.BatchId = null;
				}

				e.EntityView.CheckBusinessResult(businessResult);
			}
		}

		[GeneratedCode(GeneratorName, GeneratorVersion)]
		public Guid Id
		{
			get { return GetValue<Guid>(IdProperty); }
			set { SetValue<Guid>(IdProperty, value); }
		}

		[GeneratedCode(GeneratorName, GeneratorVersion)]
		public Guid SowId
		{
			get { return GetValue<Guid>(SowIdProperty); }
			set { SetValue<Guid>(SowIdProperty, value); }
		}

		[GeneratedCode(GeneratorName, GeneratorVersion)]
		public Guid? BatchId
		{
			get { return GetValue<Guid?>(BatchIdProperty); }
			set { SetValue<Guid?>(BatchIdProperty, value); }
		}

		[GeneratedCode(GeneratorName, GeneratorVersion)]
		public DateTime? CoveringDate
		{
			get { return GetValue<DateTime?>(CoveringDateProperty); }
			set { SetValue<DateTime?>(CoveringDateProperty, value); }
		}

		[GeneratedCode(GeneratorName, GeneratorVersion)]
		public Guid? CoveringTypeId
		{
			get { return GetValue<Guid?>(CoveringTypeIdProperty); }
			set { SetValue<Guid?>(CoveringTypeIdProperty, value); }
		}

		[GeneratedCode(GeneratorName, GeneratorVersion)]
		public Guid? BoarId1
		{
			get { return GetValue<Guid?>(BoarId1Property); }
			set { SetValue<Guid?>(BoarId1Property, value); }
		}

		[GeneratedCode(GeneratorName, GeneratorVersion)]
		public Guid? BoarId2
		{
			get { return GetValue<Guid?>(BoarId2Property); }
			set { SetValue<Guid?>(BoarId2Property, value); }
		}

		[GeneratedCode(GeneratorName, GeneratorVersion)]
		public Guid? BoarId3
		{
			get { return GetValue<Guid?>(BoarId3Property); }
			set { SetValue<Guid?>(BoarId3Property, value); }
		}

		[GeneratedCode(GeneratorName, GeneratorVersion)]
		public Guid? BoarId4
		{
			get { return GetValue<Guid?>(BoarId4Property); }
			set { SetValue<Guid?>(BoarId4Property, value); }
		}

		[GeneratedCode(GeneratorName, GeneratorVersion)]
		public Guid? ThirdId
		{
			get { return GetValue<Guid?>(ThirdIdProperty); }
			set { SetValue<Guid?>(ThirdIdProperty, value); }
		}

		[GeneratedCode(GeneratorName, GeneratorVersion)]
		public int? Parity
		{
			get { return GetValue<int?>(ParityProperty); }
			set { SetValue<int?>(ParityProperty, value); }
		}

		[GeneratedCode(GeneratorName, GeneratorVersion)]
		public DayMoment? DayMoment
		{
			get { return GetValue<DayMoment?>(DayMomentProperty); }
			set { SetValue<DayMoment?>(DayMomentProperty, value); }
		}

		[GeneratedCode(GeneratorName, GeneratorVersion)]
		public Guid? LocalizationId
		{
			get { return GetValue<Guid?>(LocalizationIdProperty); }
			set { SetValue<Guid?>(LocalizationIdProperty, value); }
		}

		[GeneratedCode(GeneratorName, GeneratorVersion)]
		public bool? IsReal
		{
			get { return GetValue<bool?>(IsRealProperty); }
			set { SetValue<bool?>(IsRealProperty, value); }
		}

		[GeneratedCode(GeneratorName, GeneratorVersion)]
		public IList<Guid> SowsGroupIds
		{
			get { return GetValue<IList<Guid>>(SowsGroupIdsProperty); }
			set { SetValue<IList<Guid>>(SowsGroupIdsProperty, value); }
		}

		[GeneratedCode(GeneratorName, GeneratorVersion)]
		public RemarkValuesView RemarkValues
		{
			get { return GetValue<RemarkValuesView>(RemarkValuesProperty); }
		}

		[GeneratedCode(GeneratorName, GeneratorVersion)]
		public Guid? BoarBreedId
		{
			get { return GetValue<Guid?>(BoarBreedIdProperty); }
			set { SetValue<Guid?>(BoarBreedIdProperty, value); }
		}
	}
}
