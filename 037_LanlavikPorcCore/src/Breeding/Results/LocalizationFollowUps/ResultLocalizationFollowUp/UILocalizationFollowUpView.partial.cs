using Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System.Linq.Expressions;

namespace Lanlavik.Porc.Core.Breeding.Results.LocalizationFollowUps.ResultLocalizationFollowUp
{
	#region Mosaic
	public partial class UILocalizationFollowUpView
	{
	}
	#endregion

}
