/*
 * Adds raw value access and flags telling whether each format setting is still at its default.
 */
namespace Lanlavik.Windows.Data.Internal
{
	internal interface IDynamicCellBaseInternal : IDynamicCellBase
	{
		object GetValue();
		bool IsFormatTextDefault { get; }
		bool IsFixedIntegerDefault { get; }
		bool IsFixedDecimalDefault { get; }
		bool IsMaxLengthDefault { get; }
		bool IsPasteOnlyNumericCharactersDefault { get; }
	}
}
