/*
 * Keeps sort descriptions in insertion order and finds one by field name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Lanlavik.Reporting.Data.ReportDescription
{
	[Serializable]
	public class SortDescriptionCollection : IEnumerable<SortDescription>, IEnumerable
	{
		private Collection<SortDescription> _sortDescriptions;

		/// <summary>
		/// Linear search that returns the first entry whose FieldName is exactly equal. A null or
		/// empty name, or no match, gives null. Add does not check for duplicates, so a later entry
		/// with the same name is never found.
		/// </summary>
		public SortDescription this[string fieldName]
		{
			get
			{
				if (!String.IsNullOrEmpty(fieldName))
				{
					foreach (SortDescription item in _sortDescriptions)
					{
						if (item.FieldName == fieldName)
						{
							return item;
						}
					}
				}
				return null;
			}
		}

		public SortDescriptionCollection()
		{
			_sortDescriptions = new Collection<SortDescription>();
		}

		public void Add(SortDescription sortDescription)
		{
			_sortDescriptions.Add(sortDescription);
		}

		#region IEnumerable<SortDescription> Membres

		public IEnumerator<SortDescription> GetEnumerator()
		{
			foreach (SortDescription item in _sortDescriptions)
			{
				yield return item;
			}
		}

		#endregion

		#region IEnumerable Membres

		IEnumerator IEnumerable.GetEnumerator()
		{
			return _sortDescriptions.GetEnumerator();
		}

		#endregion IEnumerable Membres
	}
}
