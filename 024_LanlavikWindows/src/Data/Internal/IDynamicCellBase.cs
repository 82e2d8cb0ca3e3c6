/*
 * Dynamic cell contract: a value with its title, data type, lookup, nullability, rights override
 * and text format settings, editable through both IEditableObject interfaces.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.Windows.Data.Internal
{
	/// <summary>
	/// Cellule dynamique
	/// </summary>
	public interface IDynamicCellBase : Lanlavik.Data.IEditableObject, System.ComponentModel.IEditableObject
	{
		DynamicCellPropertyDescriptor Property { get; }
		DynamicCellOverrideRightTypePropertyDescriptor CellOverrideRightTypeProperty { get; }
		object Value { get; set; }
		string Title { get; set; }
		DynamicDataType CellType { get; set; }
		LookupKindBase LookupKind { get; set; }
		bool IsNullable { get; set; }
		RightType DynamicCellOverrideRightType { get; set; }
		string PropertyName { get; set; }
		/// <summary>
		/// BindingPropertyName is read-only, while PropertyName can be set.
		/// </summary>
		string BindingPropertyName { get; }
		string FormatText { get; set; }
		/// <summary>
		/// FixedInteger, FixedDecimal and MaxLength are settable alongside FormatText;
		/// IDynamicCellBaseInternal reports whether each is still at its default.
		/// </summary>
		bool FixedInteger { get; set; }
		bool FixedDecimal { get; set; }
		int MaxLength { get; set; }
		TextAlignment TextAlignment { get; set; }
		object ReferenceObject { get; }

		/// <summary>
		/// CA1024 is suppressed so GetValuePropertyName stays a method rather than a property.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
		string GetValuePropertyName();
	}
}
