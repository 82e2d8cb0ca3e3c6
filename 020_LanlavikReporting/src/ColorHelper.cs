using System.Drawing;

namespace Lanlavik.Reporting
{
	/// <summary>
	/// Colours as the native report engine reads them: a Windows COLORREF (0x00BBGGRR).
	/// </summary>
	internal static class ColorHelper
	{
		internal static int GetColorToNativeWorld(Color color)
		{
			return ColorTranslator.ToWin32(color);
		}
	}
}
