/*
 * An immutable pair of a field name and a sort direction, which can be created only inside this
 * assembly.
 */
using System;
namespace Lanlavik.Reporting.Data.ReportDescription
{
	[Serializable]
	public class SortDescription
	{
		public string FieldName
		{
			get;
			private set;
		}

		public SortDirection SortDirection
		{
			get;
			private set;
		}

		internal SortDescription(string fieldName, SortDirection sortDirection)
		{
			this.FieldName = fieldName;
			this.SortDirection = sortDirection;
		}
	}
}
