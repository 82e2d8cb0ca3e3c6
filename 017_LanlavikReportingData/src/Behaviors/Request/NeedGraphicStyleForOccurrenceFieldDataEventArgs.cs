/*
 * Identifies one iteration occurrence whose fields a handler may style; the handler sets Handled
 * when it has done so.
 */
using System.Collections.Generic;

namespace Lanlavik.Reporting.Data.Behaviors.Request
{
	/// <summary>
	/// NeedGraphicStyleForOccurrenceFieldDataEventArgs class
	/// </summary>
	public class NeedGraphicStyleForOccurrenceFieldDataEventArgs : NeedFieldsDataEventArgs
	{
		#region Public Properties

		public string ParentId
		{
			get;
			internal set;
		}

		public string ParentName
		{
			get;
			internal set;
		}

		public int OccurrenceNumber
		{
			get;
			internal set;
		}
		#endregion

		#region Constructor


		/// <summary>
		/// The adapters pass the iteration's Id, then either its Name or its Id again.
		/// </summary>
		public NeedGraphicStyleForOccurrenceFieldDataEventArgs(string iteratifId, string iteratifName, int occurrenceNumber, IEnumerable<FieldData> fieldsData)
			: base(fieldsData)
		{
			ParentId = iteratifId;
			ParentName = iteratifName;
			OccurrenceNumber = occurrenceNumber;
		}

		#endregion
	}
}
