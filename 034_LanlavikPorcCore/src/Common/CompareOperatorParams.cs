/*
 * Parameter object carrying a list of CompareOperator values; Values is null until a caller
 * assigns it.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Common
{
	public class CompareOperatorParams
	{
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
		public List<CompareOperator> Values { get; set; }
	}
}
