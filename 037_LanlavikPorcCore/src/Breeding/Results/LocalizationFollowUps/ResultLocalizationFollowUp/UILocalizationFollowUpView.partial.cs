using Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Assistant.ViewModel;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.ViewConverters;
using System.Linq.Expressions;

namespace Lanlavik.Porc.Core.Breeding.Results.LocalizationFollowUps.ResultLocalizationFollowUp
{
	#region Mosaic
	public partial class UILocalizationFollowUpView
	{
	}
	#endregion

}
