using System;
using Lanlavik.Progiciel.Data.About;
using Lanlavik.Windows;

namespace Lanlavik.Progiciel.Windows.About
{
	/// <summary>
	/// Texts of the About form: version and revision of the running application, the user, the titles.
	/// </summary>
	internal static class AboutInformationRules
	{
		/// <summary>
		/// Version of the running application (major.minor.build).
		/// </summary>
		public static string FormatedVersion
		{
			get { return ApplicationBase.Current.ApplicationVersion.ToString(3); }
		}

		/// <summary>
		/// Revision of the running application; empty when it has none.
		/// </summary>
		public static string FormatedRevision
		{
			get
			{
				int revision = ApplicationBase.Current.ApplicationVersion.Revision;
				return revision > 0 ? revision.ToString(System.Globalization.CultureInfo.CurrentCulture) : string.Empty;
			}
		}

		/// <summary>
		/// The logged-on user as shown; empty when nobody is logged on.
		/// </summary>
		public static string FormatUser(string userLogOn)
		{
			return userLogOn ?? string.Empty;
		}

		/// <summary>
		/// Titles of the window and of the application, from the application's short title.
		/// </summary>
		public static void UpdateFormatedInformations(AboutFormatedInformation information)
		{
			if (information == null)
			{
				throw new ArgumentNullException("information");
			}
			information.WindowTitle = information.ApplicationShortTitle;
			information.ApplicationTitle = information.ApplicationShortTitle;
		}
	}
}
