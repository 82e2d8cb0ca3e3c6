/*
 * Declares an empty class with no members or behavior of its own.
 */
namespace Lanlavik.Porc.Core.Common.ExportDatas
{
	public class ExportDataTarget
	{ }
}
