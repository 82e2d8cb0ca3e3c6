/*
 * Lists the nine fonts the Html Editor can apply, and SetHtmlFontStyle in the edit commands takes
 * one of these values; each member's EnumValueDescription carries a display name, the default
 * ResourcesSource and a key.
 */
using System;
using Lanlavik.Resources;
using Lanlavik.Data;

namespace Lanlavik.Windows.Controls.HtmlEditor
{
    using ResourcesSource = Lanlavik.Resources.ResourcesSource;

	/// <summary>
	/// Enum used to display a particular font in the Html Editor
	/// </summary>
    public enum HtmlFontKind
	{
		/// <summary>
		/// The first argument is the font name as written, with spaces such as "Comic Sans MS",
		/// while the third is a key without spaces.
		/// </summary>
		[EnumValueDescription("Arial", default(ResourcesSource), "arial")]
		Arial,

		[EnumValueDescription("Comic Sans MS", default(ResourcesSource), "comicSansMS")]
		ComicSansMS,

		[EnumValueDescription("Courier New", default(ResourcesSource), "courierNew")]
		CourierNew,

		[EnumValueDescription("Georgia", default(ResourcesSource), "georgia")]
		Georgia,

		[EnumValueDescription("Lucida Sans Unicode", default(ResourcesSource), "lucidaSansUnicode")]
		LucidaSansUnicode,

		[EnumValueDescription("Tahoma", default(ResourcesSource), "tahoma")]
		Tahoma,

		[EnumValueDescription("Times New Roman", default(ResourcesSource), "timesNewRoman")]
		TimesNewRoman,

		[EnumValueDescription("Trebuchet MS", default(ResourcesSource), "trebuchetMS")]
		TrebuchetMS,

		[EnumValueDescription("Verdana", default(ResourcesSource), "verdana")]
		Verdana
	}
}
