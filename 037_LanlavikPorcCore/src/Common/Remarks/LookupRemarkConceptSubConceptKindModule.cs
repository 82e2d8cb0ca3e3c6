/*
 * Offers concept and sub-concept kind values taken from the parameters' entity, not the whole
 * enum. LoadValues returns Params.Entity.Values, so whoever fills those parameters decides which
 * choices the lookup shows and in what order.
 */
#region Imports directives

using System.Collections.Generic;
using Lanlavik.Windows.Controls;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.Rights;
using Lanlavik.Windows.Rights;

#endregion Imports directives

namespace Lanlavik.Porc.Core.Common.Remarks
{
	public class LookupRemarkConceptSubConceptKindModule : EnumLookupModule<LookupRemarkConceptSubConceptKindModule, RemarkConceptSubConceptKind, RemarkConceptSubConceptKindParams>
	{
		#region Methods //***********************************************************************

		protected override IEnumerable<RemarkConceptSubConceptKind> LoadValues()
		{
			return Params.Entity.Values;
		}

		#endregion Methods //***********************************************************************

	} // LookupRemarkConceptSubConceptKindModule
}
