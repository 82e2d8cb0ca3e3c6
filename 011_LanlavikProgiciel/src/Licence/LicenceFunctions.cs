/*
 * Exposes the licence update right as a key and a Function built on first read. The label is
 * fetched from FrameworkResources when the class is initialized, so it holds whatever that
 * resource returned at that moment.
 */
using System.Text;
using Lanlavik.Rights;

namespace Lanlavik.Progiciel.Licence
{
	public static class LicenceFunctions
	{
		public static string RightLicenceUpdate = "RightLicenceUpdate";
		public static string RightLicenceUpdateLabel = FrameworkResources.Instance.GetString("Licence.Licence.RightLicenceUpdateLabel");
		private static Function _rightLicenceUpdateFunction = null;

		public static Function RightLicenceUpdateFunction
		{
			get
			{
				if (_rightLicenceUpdateFunction == null)
				{
					_rightLicenceUpdateFunction = FunctionHelper.CreateFunction(RightLicenceUpdate, RightLicenceUpdateLabel);
				}
				return _rightLicenceUpdateFunction;
			}
		}
	}
}
