/*
 * Exposes the computed properties of a farrowing tattooing view for the screen: female and male
 * litter counts, lookups of the production unit, sow, breed codes and cross breed, and the right
 * types that make fields read-only, optional or visible. Setting either count calls AddTattooings
 * with a sex flag, unless the _isTattooingNumberUpdate or _isLoaded state is active. Most getters
 * call a data provider each time they are read, so repeated reads within one getter repeat the
 * load. DependOn attributes tie these values to BreedingEventId, ChildBreedId and the boar fields
 * so they are recomputed when those change.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Lanlavik.Data;
using Lanlavik.ComponentModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Rights;
using Lanlavik.Windows.Rights;

using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Genetic;
using Lanlavik.Porc.Core.Genetic.Lists;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.InputTattooingFarrowing
{
	public partial class TattooingFarrowingView : EntityViewBase<TattooingFarrowing>
	{
		#region Members

		private TattooingMaskInformation[] _tattooingNoMaskMethod;
		private TattooingMaskInformation[] _specificNoMaskMethod;
		public bool _newLitter;
		public bool tattooingNewLitter;
		public bool tattooingParameterNewLitter;
		public bool _lastLitter;
		private bool _notIncrementTattooingNo;
		private bool _notIncrementSpecificNo;
		private LastTattooing _firstlastTattooingNo;
		private string _lastInputTattooingNoF;
		private string _lastInputTattooingNoM;
		private LastTattooing _firstlastSpecificNo;
		private string _lastInputSpecificNoF;
		private string _lastInputSpecificNoM;
		private string _prefixeTattooingNo;
		private string _prefixeSpecificNumber;

		#endregion

		#region Others Properties

		public int? FemalesTattooingNumber
		{
			get
			{
				return GetValue(FemalesTattooingNumberProperty);
			}
			set
			{
				// The value is stored first; while either state is active nothing more happens,
				// otherwise AddTattooings receives the new count with true to mark the female
				// side.
				SetValue(FemalesTattooingNumberProperty, value);
				if (!Module.States.IsActive(_isTattooingNumberUpdate) && !Module.States.IsActive(_isLoaded))
				{
					AddTattooings(value, true);
				}
			}
		}
		public int? MalesTattooingNumber
		{
			get
			{
				return GetValue(MalesTattooingNumberProperty);
			}
			set
			{
				// Same as the female setter, but passes false so AddTattooings works on the male
				// side.
				SetValue(MalesTattooingNumberProperty, value);
				if (!Module.States.IsActive(_isTattooingNumberUpdate) && !Module.States.IsActive(_isLoaded))
				{
					AddTattooings(value, false);
				}
			}
		}

		public static PreferenceLimit PreferenceLimit { get { return UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceLimit; } }
		/// <summary>
		/// ProductionUnitId.Value throws InvalidOperationException when no production unit is set
		/// in the navigation context; the same holds for every other use of it below.
		/// </summary>
		public PreferenceInputProductionUnit PreferenceInputProductionUnit { get { return UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceInputProductionUnit(CurrentNavigationContext.ProductionUnitId.Value); } }
		public PreferenceInputFarm PreferenceInputFarm { get { return UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceInputFarm; } }
		public NavigationContext CurrentNavigationContext { get { return (NavigationContext)Module.InstanceFor<NavigationDataProvider>().CurrentNavigationContext; } }
		public ProductionUnit ProductionUnit
		{
			get
			{
				// A failed load or a null value yields a new empty ProductionUnit, so this getter
				// does not return null; it reloads on every read.
				ProductionUnit productionUnit = new ProductionUnit();
				BusinessResult<ProductionUnit> productionUnitResult =
				Module.InstanceFor<FarmDataProvider>()
					.LoadProductionUnit(CurrentNavigationContext.POContext, CurrentNavigationContext.ProductionUnitId.Value);
				if (productionUnitResult.IsSuccess && productionUnitResult.Value != null)
				{
					productionUnit = productionUnitResult.Value;
				}
				return productionUnit;
			}
		}
		[DependOn("BreedingEventId")]
		public TattooingSow TattooingSow
		{
			get
			{
				// With no breeding event an empty TattooingSow is returned; otherwise the provider
				// result is returned as is, and the getters below still check it for null.
				TattooingSow tattooingSow = new TattooingSow();
				if (!BreedingEventId.IsNullOrEmpty())
				{
					tattooingSow = Module.InstanceFor<TattooingSowDataProvider>()
						.LoadTattooingSow(BreedingEventId);
				}
				return tattooingSow;
			}
		}
		[DependOn("BreedingEventId")]
		public string SowBreedCode
		{
			get
			{
				// An empty string is returned when the sow has no breed or the breed load fails or
				// returns null.
				string sowBreedCode = string.Empty;
				if (TattooingSow != null && !TattooingSow.SowBreedId.IsNullOrEmpty())
				{
					BusinessResult<Breed> breedResult =
						Module.InstanceFor<BreedDataProvider>().LoadBreed(TattooingSow.SowBreedId.Value);
					if (breedResult.IsSuccess && breedResult.Value != null)
					{
						sowBreedCode = breedResult.Value.Code;
					}
				}
				return sowBreedCode;
			}
		}
		[DependOn("ChildBreedId")]
		public CrossBreed CrossBreed
		{
			get
			{
				// Null unless the child breed, father breed and sow breed are all known and the
				// load succeeds; the lookup key is production unit plus child, father and mother
				// breeds.
				CrossBreed child = null;
				if (ChildBreedId.HasValue)
				{
					if (FatherBreedId.HasValue)
					{
						if (TattooingSow != null)
						{
							if (TattooingSow.SowBreedId.HasValue)
							{
								BusinessResult<CrossBreed> childResult =
								Module.InstanceFor<CrossBreedDataProvider>().LoadCrossBreed(
									CurrentNavigationContext.ProductionUnitId.Value, ChildBreedId.Value, FatherBreedId.Value, TattooingSow.SowBreedId.Value);
								if (childResult.IsSuccess)
								{
									child = childResult.Value;
								}
							}
						}
					}
				}
				return child;
			}
		}
		[DependOn("BreedingEventId")]
		public string RegisterNoForSort
		{
			get
			{
				if (!BreedingEventId.IsNullOrEmpty())
				{
					if (TattooingSow != null)
					{
						return BreederRule.RegisterNoForSort(TattooingSow.RegisterNo);
					}
				}
				// Null when there is no breeding event or no sow.
				return null;
			}
		}
		[DependOn("FemalesTattooingNumber")]
		[DependOn("MalesTattooingNumber")]
		public int? TattooingNumber
		{
			get
			{
				// Null only when both counts are missing; a missing side counts as zero, e.g. 5
				// females and no male count gives 5.
				if (!FemalesTattooingNumber.HasValue && !MalesTattooingNumber.HasValue)
				{
					return null;
				}
				return FemalesTattooingNumber.GetValueOrDefault() + MalesTattooingNumber.GetValueOrDefault();
			}
		}
		[DependOn("BoarBreedId")]
		[DependOn("BoarId1")]
		[DependOn("BoarId2")]
		[DependOn("BoarId3")]
		[DependOn("BoarId4")]
		public Guid? FatherBreedId
		{
			get
			{
				return TattooingFarrowingRule.GetFatherBreedId(BoarBreedId, BreedIdBoar1, BreedIdBoar2, BreedIdBoar3, BreedIdBoar4);
			}
		}
		[DependOn("BoarBreedId")]
		[DependOn("BoarId1")]
		[DependOn("BoarId2")]
		[DependOn("BoarId3")]
		[DependOn("BoarId4")]
		public string BoarBreedCode
		{
			get
			{
				// Uses the same derived father breed as CrossBreed; an empty code is returned when
				// it is missing or the breed cannot be loaded.
				string boarBreedCode = string.Empty;
				if (!FatherBreedId.IsNullOrEmpty())
				{
					BusinessResult<Breed> breedResult =
						Module.InstanceFor<BreedDataProvider>().LoadBreed(FatherBreedId.Value);
					if (breedResult.IsSuccess && breedResult.Value != null)
					{
						boarBreedCode = breedResult.Value.Code;
					}
				}

				return boarBreedCode;
			}
		}
		[DependOn("BreedingEventId")]
		public RightType ParityRightType
		{
			get
			{
				return BreedingEventId.IsNullOrEmpty().ReadOnlyToRightType();
			}
		}
		[DependOn("TattooingSow.SowBreedId")]
		[DependOn("FatherBreedId")]
		[DependOn("ChildBreedId")]
		public RightType CrossBreedIdRightType
		{
			get
			{
				// When the unit allows tattooing without a cross breed the field is simply
				// Optional and no cross breeds are loaded.
				RightType childBreedRightType = PreferenceInputProductionUnit.IsTattooingWithoutCrossBreed ? RightType.Optional : RightType.ReadWrite;
				if (!PreferenceInputProductionUnit.IsTattooingWithoutCrossBreed)
				{
					BusinessResult<IEnumerable<CrossBreed>> crossBreedsResult =
						Module.InstanceFor<CrossBreedDataProvider>().LoadCrossBreeds(CurrentNavigationContext.ProductionUnitId.Value, false);
					CheckBusinessResult(crossBreedsResult);
					if (crossBreedsResult.IsSuccess && !crossBreedsResult.Value.IsEmpty())
					{
						if (TattooingSow != null && !TattooingSow.SowBreedId.IsNullOrEmpty() && !FatherBreedId.IsNullOrEmpty())
						{
							// Only visible cross breeds whose mother matches the sow breed and
							// whose father matches the derived father breed are kept.
							var crossBreeds = (from item in crossBreedsResult.Value
											   where item.MotherBreedId.IsEqual(TattooingSow.SowBreedId)
												   && item.FatherBreedId.IsEqual(FatherBreedId)
												   && item.Visible
											   select item).ToList();
							// The condition is true only for exactly one match whose child breed
							// equals the current one; two matching cross breeds, or none, give
							// false.
							childBreedRightType = ((crossBreeds.Count == 1 && crossBreeds[0].ChildBreedId.IsEqual(ChildBreedId)).ReadOnlyToRightType());
						}
					}
					// Whenever the field is not already ReadWrite, a renewal tattooing, or a sold
					// one with a delivery, in either list forces it back to ReadWrite.
					if (childBreedRightType != RightType.ReadWrite)
					{
						if (FemalesTattooings.Any(item => item.IsRenewal.GetValueOrDefault(false) || (item.IsSold.GetValueOrDefault(false) && !item.DeliveryId.IsNullOrEmpty()))
							|| MalesTattooings.Any(item => item.IsRenewal.GetValueOrDefault(false) || (item.IsSold.GetValueOrDefault(false) && !item.DeliveryId.IsNullOrEmpty())))
						{
							childBreedRightType = RightType.ReadWrite;
						}
					}
				}

				return childBreedRightType;
			}
		}
		[DependOn("BreedingEventId")]
		[DependOn("ChildBreedId")]
		public RightType FemalesTattooingNumberRightType
		{
			get
			{
				RightType femalesTattooingNumberRightType = RightType.ReadWrite;
				// Optional when an event exists, a cross breed is found, and that cross breed
				// calls for female tattooing or a female count is already entered.
				if (!BreedingEventId.IsNullOrEmpty() && CrossBreed != null)
				{
					if (CrossBreed.FemalesTattooing || FemalesTattooingNumber.HasValue)
					{
						femalesTattooingNumberRightType = RightType.Optional;
					}
				}
				else if (PreferenceInputProductionUnit.IsTattooingWithoutCrossBreed && CrossBreed == null)
				{
					femalesTattooingNumberRightType = RightType.Optional;
				}
				return femalesTattooingNumberRightType;
			}
		}
		[DependOn("BreedingEventId")]
		[DependOn("ChildBreedId")]
		public RightType MalesTattooingNumberRightType
		{
			get
			{
				RightType malesTattooingNumberRightType = RightType.ReadWrite;
				// Mirrors the female rule, using MalesTattooing and the male count.
				if (!BreedingEventId.IsNullOrEmpty() && CrossBreed != null)
				{
					if (CrossBreed.MalesTattooing || MalesTattooingNumber.HasValue)
					{
						malesTattooingNumberRightType = RightType.Optional;
					}
				}
				else if (PreferenceInputProductionUnit.IsTattooingWithoutCrossBreed && CrossBreed == null)
				{
					malesTattooingNumberRightType = RightType.Optional;
				}
				return malesTattooingNumberRightType;
			}
		}
		[DependOn("BreedingEventId")]
		[DependOn("ChildBreedId")]
		public RightType SpecificNoRightType
		{
			get
			{
				// Depends only on the farm preference; the event and child breed have no effect on
				// the result.
				return PreferenceInputFarm.IsInputSpecificNo.VisibilityToRightType();
			}
		}
		[DependOn("BreedingEventId")]
		[DependOn("ChildBreedId")]
		public RightType StillbornRightType
		{
			get
			{
				// Union merges both lists of the updating entity and drops duplicates by equality.
				List<Tattooing> tattooings = UpdatingEntity.FemalesTattooings.Union(UpdatingEntity.MalesTattooings).ToList();
				// Visible when the cross breed calls for stillborn tattooing or any existing
				// tattooing is already stillborn.
				return (((CrossBreed != null && CrossBreed.StillbornsTattooing)
						|| (!tattooings.IsNullOrEmpty() && tattooings.Any(item => item.IsStillborn)))
						.VisibilityToRightType());
			}
		}

		#endregion
	}
}
