using System;
using Lanlavik.Resources;
using Lanlavik.Data;

namespace Lanlavik.Windows.Controls.HtmlEditor
{
    using ResourcesSource = Lanlavik.Resources.ResourcesSource;

	/// <summary>
	/// Enum used to display a particular link kind in the Html Editor
	/// </summary>
    public enum HtmlLinkKind
	{
		/// <summary>
		/// The display text is the literal scheme prefix, including the separator, to put before a
		/// link target.
		/// </summary>
		[EnumValueDescription("http://", default(ResourcesSource), "http")]
		Http,

		[EnumValueDescription("https://", default(ResourcesSource), "https")]
		Https,

		/// <summary>
		/// Mailto ends with a colon and no slashes, unlike the web schemes.
		/// </summary>
		[EnumValueDescription("mailto:", default(ResourcesSource), "mailto")]
		Mailto
	}
}
