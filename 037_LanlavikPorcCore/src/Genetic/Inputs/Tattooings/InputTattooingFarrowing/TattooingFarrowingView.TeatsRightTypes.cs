/*
 * Decides whether each teat-count field on a farrowing tattooing entry is shown, separately for
 * good and bad teats, as one total or as right and left counts. Every getter first pools the
 * female and male tattooing rows. A field stays visible as long as any row already holds a value
 * for it. Otherwise the CrossBreed flags decide: TeatsTest or BadGoodTeatsTest turns a kind of
 * teat count on, and LeftRightTeatsTest picks between the total field and the right/left pair. The
 * resulting flag is turned into a RightType by RightTypeHelper.VisibilityToRightType.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Rights;

using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Genetic.Lists;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.InputTattooingFarrowing
{
	public partial class TattooingFarrowingView : EntityViewBase<TattooingFarrowing>
	{
		#region [ Methods ]

		#region [ Good Teats ]

		/// <summary>
		/// Type de droit sur les champs de mamelles.
		/// </summary>
		[DependOn("BreedingEventId")]
		[DependOn("ChildBreedId")]
		public RightType GoodTeatsRightType
		{
			get
			{
				bool pValue;

				// Union merges both lists and drops duplicate entries by equality, so a row
				// present in both lists is checked once.
				List<Tattooing> lTattooings = new List<Tattooing>(UpdatingEntity.FemalesTattooings.Union(UpdatingEntity.MalesTattooings));
				// Checked before the breed flags, so a count that was already entered stays
				// visible even after a breed change would hide the field.
				if (!lTattooings.IsNullOrEmpty() && lTattooings.Any(item => item.GoodTeatsNumber != null))
					pValue = true;
				else
					pValue = (CrossBreed != null && CrossBreed.TeatsTest) ? !CrossBreed.LeftRightTeatsTest : false;

				// The flag goes through VisibilityToRightType, so this getter controls visibility
				// rather than editability.
				return RightTypeHelper.VisibilityToRightType(pValue);
			}
		}

		/// <summary>
		/// Type de droit sur les champs de mamelles à droite.
		/// </summary>
		[DependOn("BreedingEventId")]
		[DependOn("ChildBreedId")]
		public RightType GoodRightTeatsRightType
		{
			get
			{
				bool pValue;

				List<Tattooing> lTattooings = new List<Tattooing>(UpdatingEntity.FemalesTattooings.Union(UpdatingEntity.MalesTattooings));
				// Unlike the total field, the right count ignores TeatsTest and needs only
				// LeftRightTeatsTest; with TeatsTest false and LeftRightTeatsTest true it is still
				// shown.
				if (!lTattooings.IsNullOrEmpty() && lTattooings.Any(item => item.GoodRightTeatsNumber != null))
					pValue = true;
				else
					pValue = (CrossBreed != null) ? CrossBreed.LeftRightTeatsTest : false;

				return RightTypeHelper.VisibilityToRightType(pValue);
			}
		}

		/// <summary>
		/// Type de droit sur les champs de mamelles à gauche.
		/// </summary>
		[DependOn("BreedingEventId")]
		[DependOn("ChildBreedId")]
		public RightType GoodLeftTeatsRightType
		{
			get
			{
				bool pValue;

				List<Tattooing> lTattooings = new List<Tattooing>(UpdatingEntity.FemalesTattooings.Union(UpdatingEntity.MalesTattooings));
				// Uses the same rule as the right count, so the left and right fields are always
				// shown or hidden together when no row holds a value.
				if (!lTattooings.IsNullOrEmpty() && lTattooings.Any(item => item.GoodLeftTeatsNumber != null))
					pValue = true;
				else
					pValue = (CrossBreed != null) ? CrossBreed.LeftRightTeatsTest : false;

				return RightTypeHelper.VisibilityToRightType(pValue);
			}
		}
		#endregion

		#region [ Bad Teats ]

		/// <summary>
		/// Type de droit sur les champs de mamelles borgnes.
		/// </summary>
		[DependOn("BreedingEventId")]
		[DependOn("ChildBreedId")]
		public RightType BadTeatsRightType
		{
			get
			{
				bool pValue;

				List<Tattooing> lTattooings = new List<Tattooing>(UpdatingEntity.FemalesTattooings.Union(UpdatingEntity.MalesTattooings));
				// Example with no stored bad-teat counts: BadGoodTeatsTest true and
				// LeftRightTeatsTest false gives true here, while both side getters below give
				// false.
				if (!lTattooings.IsNullOrEmpty() && lTattooings.Any(item => item.BadTeatsNumber != null))
					pValue = true;
				else
					pValue = (CrossBreed != null && CrossBreed.BadGoodTeatsTest) ? !CrossBreed.LeftRightTeatsTest : false;

				return RightTypeHelper.VisibilityToRightType(pValue);
			}
		}

		/// <summary>
		/// Type de droit sur les champs de mamelles borgnes à droite.
		/// </summary>
		[DependOn("BreedingEventId")]
		[DependOn("ChildBreedId")]
		public RightType BadRightTeatsRightType
		{
			get
			{
				bool pValue;

				List<Tattooing> lTattooings = new List<Tattooing>(UpdatingEntity.FemalesTattooings.Union(UpdatingEntity.MalesTattooings));
				// Unlike the good-teat sides, bad-teat sides need both BadGoodTeatsTest and
				// LeftRightTeatsTest; with a null CrossBreed the field is hidden.
				if (!lTattooings.IsNullOrEmpty() && lTattooings.Any(item => item.BadRightTeatsNumber != null))
					pValue = true;
				else
					pValue = (CrossBreed != null && CrossBreed.BadGoodTeatsTest) ? CrossBreed.LeftRightTeatsTest : false;

				return RightTypeHelper.VisibilityToRightType(pValue);
			}
		}

		/// <summary>
		/// Type de droit sur les champs de mamelles borgnes à gauche.
		/// </summary>
		[DependOn("BreedingEventId")]
		[DependOn("ChildBreedId")]
		public RightType BadLeftTeatsRightType
		{
			get
			{
				bool pValue;

				List<Tattooing> lTattooings = new List<Tattooing>(UpdatingEntity.FemalesTattooings.Union(UpdatingEntity.MalesTattooings));
				if (!lTattooings.IsNullOrEmpty() && lTattooings.Any(item => item.BadLeftTeatsNumber != null))
					pValue = true;
				else
					pValue = (CrossBreed != null && CrossBreed.BadGoodTeatsTest) ? CrossBreed.LeftRightTeatsTest : false;

				return RightTypeHelper.VisibilityToRightType(pValue);
			}
		}
		#endregion

		#endregion [ Methods ]
	}
}
