/*
 * Pairs a label with a value and renders them as one translated line for the About dialog.
 */
using System;
using System.Globalization;
using System.Text;

namespace Lanlavik.Progiciel.Data.About
{
	public class ApplicationInformationElement
	{
		private string _label;

		private string _info;

		public string Label
		{
			get { return _label; }
			set { _label = value; }
		}

		public string Info
		{
			get { return _info; }
			set { _info = value; }
		}

		public override string ToString()
		{
			StringBuilder ret = new StringBuilder();
			if (!string.IsNullOrEmpty(_label))
			{
				ret.Append(Translate(_label));
			}
			// The separator is always written, so with Label "Version" and no Info the result is
			// "Version : ".
			ret.Append(" : ");
			if (!string.IsNullOrEmpty(_info))
			{
				ret.Append(Translate(_info));
			}

			return ret.ToString();
		}

		private static string Translate(string value)
		{
			string localized = FrameworkResources.Instance.GetStringByLanguage(value, CultureInfo.CurrentUICulture);
			// An ordinal match means the framework resources gave the key back unchanged, so the
			// application resources are tried and their answer is returned as is.
			if (string.Equals(localized, value, StringComparison.Ordinal))
			{
				localized = ApplicationResources.Instance.GetStringByLanguage(value, CultureInfo.CurrentUICulture);
			}
			return localized;
		}
	}
}
