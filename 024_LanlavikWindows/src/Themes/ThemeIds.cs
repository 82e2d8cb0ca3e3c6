/*
 * Theme identifiers 0 to 5. Each value carries an EnumValueDescription with a name, the default
 * resource source and a key string.
 */
using Lanlavik.Resources;
using Lanlavik.Data;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Windows.Themes
{
	using ResourcesSource = Lanlavik.Resources.ResourcesSource;

	/// <summary>
	/// CA1717 is suppressed because the enum has a plural name without being a Flags enum.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames")]
	[EnumDescription("Ribbon")]
	public enum ThemeIds
	{
		[EnumValueDescription("Blue", ResourcesSource.Default, "blue")]
		Blue = 0,
		[EnumValueDescription("Grey", ResourcesSource.Default, "grey")]
		Grey = 1,
		[EnumValueDescription("Contrast", ResourcesSource.Default, "contrast")]
		Contrast = 2,
		[EnumValueDescription("Flat", ResourcesSource.Default, "flat")]
		Flat = 3,
		[EnumValueDescription("Essential", ResourcesSource.Default, "Essential")]
		Essential = 4,

		[EnumValueDescription("Essential201803", ResourcesSource.Default, "Essential201803")]
		Essential201803 = 5,
	}
}
