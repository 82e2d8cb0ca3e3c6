/*
 * Carries what a remark list-value editor needs: an object provider context, the list of values,
 * and a callback that saves such a list and returns a BusinessResult.
 */
namespace Lanlavik.Porc.Core.Common.Remarks
{
	using System.Collections.Generic;

	public class RemarkListValueParameter
	{
		public Lanlavik.ComponentModel.IObjectProvider Context { get; set; }
		public System.Func<List<RemarkListValue>, Lanlavik.Data.BusinessResult> SaveHandler { get; set; }

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		public List<RemarkListValue> RemarkListValues { get; set; }
	}
}
