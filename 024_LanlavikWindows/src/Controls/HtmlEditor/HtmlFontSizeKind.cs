/*
 * Names the seven font sizes accepted by SetHtmlFontSize; each member's description pairs a
 * displayed number with a key counting from 1 to 7.
 */
using System;
using Lanlavik.Resources;
using Lanlavik.Data;

namespace Lanlavik.Windows.Controls.HtmlEditor
{
    using ResourcesSource = Lanlavik.Resources.ResourcesSource;

	/// <summary>
	/// Enum used to display a particular font size in the Html Editor
	/// </summary>
    internal enum HtmlFontSizeKind
	{
		[EnumValueDescription("8", default(ResourcesSource), "1")]
		One,

		[EnumValueDescription("10", default(ResourcesSource), "2")]
		Two,

		[EnumValueDescription("12", default(ResourcesSource), "3")]
		Three,

		[EnumValueDescription("14", default(ResourcesSource), "4")]
		Four,

		/// <summary>
		/// Example: Five shows "18" but carries key "5", so display text and key differ for every
		/// member.
		/// </summary>
		[EnumValueDescription("18", default(ResourcesSource), "5")]
		Five,

		[EnumValueDescription("24", default(ResourcesSource), "6")]
		Six,

		[EnumValueDescription("36", default(ResourcesSource), "7")]
		Seven
	}
}
