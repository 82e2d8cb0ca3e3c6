using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Controls;

namespace Lanlavik.Windows.Lookups
{
	/// <summary>
	/// A comparer class for lookup sorting.
	/// </summary>
	[
	Serializable()
	]
	[
	ComVisible(true)
	]
	sealed class LookupSortComparer : IComparer, IViewValueComparer
	{
		/// <summary>
		/// Gets/Sets the lookup column.
		/// </summary>
		internal ExtendedDataGridLookupColumn LookupColumn { get; set; }

		/// <summary>
		/// Keeps track of the culture used for all comparisons.
		/// </summary>
		private CompareInfo _compareInfo;

		/// <summary>
		/// The lookup manager.
		/// </summary>
		[SuppressMessage("Microsoft.Usage","CA2235:MarkAllNonSerializableFields")]
		private LookupManagerBase _lookupManager;

		/// <summary>
		/// Initializes an instance of the <see cref="LookupSortComparer"/>
		/// class with the specified culture for comparisons.
		/// </summary>
		/// <param name="culture">The culture to use for this instance.</param>
		public LookupSortComparer(LookupManagerBase lookupManager, CultureInfo culture)
		{
			if (culture == null)
				throw new ArgumentNullException(nameof(culture));

			_compareInfo = culture.CompareInfo;
			this._lookupManager = lookupManager;
		}
		/// <summary>
		/// Compares two objects using culture-sensitive string comparisons.
		/// </summary>
		/// <param name="a">The first object to compare.</param>
		/// <param name="b">The second object to compare.</param>
		/// <returns>0 if a == b, negative if a less than b, or
		/// positive if a greater than b.</returns>
		public int Compare(object a, object b)
		{
			// Plain comparison runs with no rows and no cache, so every key is translated each
			// time.
			return Compare(null, null, a, b, null);
		}

		// Implement IViewValueComparer for performance.
		/// <summary>
		/// Compares the specified o1.
		/// </summary>
		/// <param name="o1">The o1.</param>
		/// <param name="o2">The o2.</param>
		/// <param name="a1">a1.</param>
		/// <param name="a2">a2.</param>
		/// <param name="lookupCache"></param>
		/// <returns></returns>
		public int Compare(object o1, object o2, object a1, object a2, object lookupCache)
		{
			// lookupCache must be null or a Dictionary<object, string>, or the cast throws. It
			// maps key to display text and fills lazily across calls sharing it.
			Dictionary<object, string> cache = (Dictionary<object, string>)lookupCache;

			// Equal keys return early and skip text translation.
			if (object.Equals(a1, a2))
			{
				return 0;
			}

			if (LookupColumn != null && o1 != null)
			{
				// The row is set as the column's source while its key is translated, then cleared,
				// so a key's text may depend on its row.
				LookupColumn.SelectionPropertySource = o1;
			}

			string sv1 = null;

			if (cache != null)
			{
				// Null keys are never cached, because Dictionary rejects null keys.
				if (a1 != null)
				{
					if (!(cache.TryGetValue(a1, out sv1)))
					{
						sv1 = LookupKeyToText(a1);
						cache.Add(a1, sv1);
					}
				}
				else
				{
					sv1 = null;
				}
			}
			else
			{
				sv1 = LookupKeyToText(a1);
			}

			if (LookupColumn != null)
			{
				LookupColumn.SelectionPropertySource = null;
			}

			if (LookupColumn != null && o2 != null)
			{
				LookupColumn.SelectionPropertySource = o2;
			}

			string sv2 = null;

			if (cache != null)
			{
				if (a2 != null)
				{
					if (!(cache.TryGetValue(a2, out sv2)))
					{
						sv2 = LookupKeyToText(a2);
						cache.Add(a2, sv2);
					}
				}
				else
				{
					sv2 = null;
				}
			}
			else
			{
				sv2 = LookupKeyToText(a2);
			}

			if (LookupColumn != null)
			{
				LookupColumn.SelectionPropertySource = null;
			}

			// Null texts sort first, and two null texts are equal.
			if (sv1 == sv2)
				return 0;
			//just so we don't have any null reference exceptions
			if (sv1 == null)
				return -1;
			if (sv2 == null)
				return 1;

			if (_compareInfo != null)
				return _compareInfo.Compare(sv1, sv2);

			IComparable icomp = sv1 as IComparable;
			if (icomp == null)
				throw new ArgumentException("Argument_ImplementIComparable");
			return icomp.CompareTo(sv2);
		}

		/// <summary>
		/// Translates key to text.
		/// </summary>
		/// <param name="a">The key.</param>
		/// <returns>The text.</returns>
		string LookupKeyToText(object a)
		{
			if (a != null)
			{
				// A list key, as from multi-selection, is translated as one combined text.
				var list = a as IList;
				if (list != null)
					return this._lookupManager.SelectedKeysToText(list);
				else
					return this._lookupManager.KeyToText(a);
			}
			return null;
		}
	}
}
