using System;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Common.Partnerships.InputPartnershipParameter
{
	/// <summary>
	/// Entity data description of <see cref="PartnershipParameterView"/> (named by its view data descriptions).
	/// </summary>
	public sealed class PartnershipParameterEntityDataDesc
	{
	}

	/// <summary>
	/// Entity data description of the partnership static parameter views (named by their view data descriptions).
	/// </summary>
	public sealed class PartnershipStaticParameterEntityDataDesc
	{
	}

	/// <summary>
	/// Entity data description of the partnership user parameter views (named by their view data descriptions).
	/// </summary>
	public sealed class PartnershipUserParameterEntityDataDesc
	{
	}

	/// <summary>
	/// A partnership static parameter view, whatever the partnership (<see cref="PartnershipStaticParameterView{T}"/>).
	/// </summary>
	public interface IPartnershipStaticParameterView
	{
		/// <summary>
		/// The type of the view (that of the partnership's parameters).
		/// </summary>
		Type CurrentType { get; }
	}

	/// <summary>
	/// A partnership user parameter view, whatever the partnership (<see cref="PartnershipUserParameterView{T}"/>).
	/// </summary>
	public interface IPartnershipUserParameterView
	{
		/// <summary>
		/// The type of the view (that of the partnership's parameters).
		/// </summary>
		Type CurrentType { get; }
	}

	/// <summary>
	/// View of a partnership in the company selection (named by the partnership parameter's view data descriptions).
	/// </summary>
	public class SelectPartnershipCompanyView : EntityViewBase<Partnership>
	{
	}
}
