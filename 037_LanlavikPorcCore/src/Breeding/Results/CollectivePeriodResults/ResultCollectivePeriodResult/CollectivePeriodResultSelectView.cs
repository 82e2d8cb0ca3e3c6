namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResult
{
	using System; using System.Linq;

	using Lanlavik.Windows.Data.PropertyDescription;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Lookups;

	using Lanlavik.Porc.Core;
	using Lanlavik.Porc.Core.Administration;

	
	/// <summary>
	/// Override of CollectivePeriodResultSelectView, you can complete or modify it
	/// </summary>
	public partial class CollectivePeriodResultSelectView : Lanlavik.Windows.Data.EntityViewBase<CollectivePeriodResultSelect>
	{
	}
}
