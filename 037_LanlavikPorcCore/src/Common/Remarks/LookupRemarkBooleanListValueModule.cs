/*
 * Supplies the choices for a boolean-list remark lookup, building a new list on each LoadValues
 * call.
 */
namespace Lanlavik.Porc.Core.Common.Remarks
{
	using System.Collections.Generic;

	public class LookupRemarkBooleanListValueModule : Lanlavik.Windows.Lookups.EnumLookupModule<LookupRemarkBooleanListValueModule, RemarkBooleanListValue, RemarkBooleanListValueParams>
	{
		protected override IEnumerable<RemarkBooleanListValue> LoadValues()
		{
			List<RemarkBooleanListValue> remarkBooleanListValues = new List<RemarkBooleanListValue>();

			// A previewed entity gets NeitherTrueNorFalse first, giving three choices; otherwise
			// only True then False are offered.
			if (this.Params.Entity.IsPreviewed)
			{
				remarkBooleanListValues.Add(RemarkBooleanListValue.NeitherTrueNorFalse);
			}

			remarkBooleanListValues.Add(RemarkBooleanListValue.True);
			remarkBooleanListValues.Add(RemarkBooleanListValue.False);

			return remarkBooleanListValues;
		}
	}
}
