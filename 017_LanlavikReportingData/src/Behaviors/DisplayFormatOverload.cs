/*
 * Holds display-format overloads and writes each one as an XML element. Each overload is a value
 * string keyed by a field type and a field kind. DisplayFormatOverloadCollection builds them
 * through AddDisplayFormatOverload, which skips None keys and throws when an overload already
 * covers the same type and an overlapping kind. AsOverloadFor runs the same search so callers can
 * tell whether a type and kind pair is already covered. Each DisplayFormatOverload goes to a
 * report data writer as an IReportDataWriterItem, where SerializeXmlItem emits its type, kind and
 * value.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml;
using System.Globalization;
using Lanlavik.Reporting.ReportDescription;
using Lanlavik.Reporting.Data.IO.ReportData;

namespace Lanlavik.Reporting.Data.Behaviors
{
	/// <summary>
	/// One overload entry. Outside code cannot change it, because only code in this assembly can
	/// construct it and its public properties have no setters.
	/// </summary>
	public class DisplayFormatOverload : IReportDataWriterItem
	{
		#region Fields
		private readonly string _overloadValue;
		private FieldType _fieldType;
		private FieldKinds _fieldKind;
		#endregion Fields

		#region .ctor
		/// <summary>
		/// Internal, so entries come from this assembly, for example from the collection's add
		/// method. The value is stored as given, and null is accepted.
		/// </summary>
		internal DisplayFormatOverload(FieldType type, FieldKinds kind, string value)
		{
			_fieldType = type;
			_fieldKind = kind;
			_overloadValue = value;
		}
		#endregion ctor

		public string OverloadValue
		{
			get
			{
				return _overloadValue;
			}
		}

		public FieldType FieldType
		{
			get
			{
				return _fieldType;
			}
		}

		public FieldKinds FieldKind
		{
			get
			{
				return _fieldKind;
			}
		}

		#region IReportDataWriterItem Implementation Membres
		/// <summary>
		/// Returns an empty string for every entry, so overloads have no identity of their own for
		/// the writer.
		/// </summary>
		public string Id
		{
			get
			{
				return String.Empty;
			}
		}

		/// <summary>
		/// Writes &lt;OverloadDisplayFormat Type=...
		/// Kind=...&gt;&lt;Value&gt;text&lt;/Value&gt;&lt;/OverloadDisplayFormat&gt;. Both enum
		/// values are turned into text before any element is opened, so a conversion failure cannot
		/// leave a half-written element.
		/// </summary>
		public void SerializeXmlItem(XmlWriter writer)
		{
			string typeFormatatedValue = String.Empty;
			string kindFormatatedValue = String.Empty;

            try
            {
                // The "g" format gives the enum member name, or the number when no member matches.
                // If any of the three caught exceptions occurs, the code falls back to a prefixed
                // ToString text so serialization still goes on.
                typeFormatatedValue = Enum.Format(typeof(FieldType), _fieldType, "g");
            }
            catch (ArgumentNullException)
            {
                 typeFormatatedValue = String.Format(CultureInfo.InvariantCulture, "FieldType_{0}", _fieldType.ToString());
            }
			catch (ArgumentException)
            {
                typeFormatatedValue = String.Format(CultureInfo.InvariantCulture, "FieldType_{0}", _fieldType.ToString());
            }
            catch (FormatException)
            {
                typeFormatatedValue = String.Format(CultureInfo.InvariantCulture, "FieldType_{0}", _fieldType.ToString());
            }

            try
            {
                // Same conversion and the same fallbacks, applied to the kind value.
                kindFormatatedValue = Enum.Format(typeof(FieldKinds), _fieldKind, "g");
            }
            catch (ArgumentNullException)
            {
                kindFormatatedValue = String.Format(CultureInfo.InvariantCulture, "FieldType_{0}", _fieldKind.ToString());
            }
            catch (ArgumentException)
            {
                kindFormatatedValue = String.Format(CultureInfo.InvariantCulture, "FieldType_{0}", _fieldKind.ToString());
            }
            catch (FormatException)
            {
                kindFormatatedValue = String.Format(CultureInfo.InvariantCulture, "FieldType_{0}", _fieldKind.ToString());
            }

			// Each finally closes its element even when a write throws, which keeps start and end
			// elements paired in the writer.
			writer.WriteStartElement("OverloadDisplayFormat");
			try
			{
				writer.WriteAttributeString("Type", typeFormatatedValue);
				writer.WriteAttributeString("Kind", kindFormatatedValue);

				writer.WriteStartElement("Value");
				try
				{
					writer.WriteString(_overloadValue);
				}
				finally
				{
					writer.WriteEndElement();
				}
			}
			finally
			{
				writer.WriteEndElement();
			}
		}
		#endregion
	}

	/// <summary>
	/// Provides all necessary information to generate a report with additionnal displayFormat Overload.
	/// </summary>
	public class DisplayFormatOverloadCollection : IEnumerable<DisplayFormatOverload>
	{
		#region .ctor
		public DisplayFormatOverloadCollection()
		{
			_overloadDisplayFormats = new Collection<DisplayFormatOverload>();
		}

		/// <summary>
		/// A Collection&lt;T&gt; built from a list wraps that list instead of copying it. Later
		/// changes to displayFormats therefore show through here, and its entries skip the None and
		/// duplicate checks. A null argument throws ArgumentNullException.
		/// </summary>
		public DisplayFormatOverloadCollection(Collection<DisplayFormatOverload> displayFormats)
		{
			_overloadDisplayFormats = new Collection<DisplayFormatOverload>(displayFormats);
		}
		#endregion ctor

		/// <summary>
		/// Returns false without adding when either key is None. Throws ArgumentException when
		/// IndexOfOverloadFor finds an entry with the same type and a kind that shares any flag.
		/// Otherwise appends the entry and returns true.
		/// </summary>
		public bool AddDisplayFormatOverload(FieldType type, FieldKinds kind, string value)
		{
			if (type == FieldType.None || kind == FieldKinds.None) 
            {
                return false;
            }

            int indexOfOverload = this.IndexOfOverloadFor(type, kind);

            if (indexOfOverload >= 0)
                throw new ArgumentException("An overload allready exist.", "type");

			_overloadDisplayFormats.Add(new DisplayFormatOverload(type, kind, value));
			return true;
		}

		/// <summary>
		/// Each item goes through AddDisplayFormatOverload. Items keyed by None are dropped without
		/// notice, and an overlapping item throws partway through, leaving the earlier items added.
		/// </summary>
		internal void AddRange(IEnumerable<DisplayFormatOverload> collection)
		{
			foreach (DisplayFormatOverload overload in collection)
			{
				this.AddDisplayFormatOverload(overload.FieldType, overload.FieldKind, overload.OverloadValue);
			}
		}

		#region public Props, Methods
		/// <summary>
		/// Read-only indexer that checks both bounds itself. With Count 3, indexes 0 to 2 return
		/// entries, while -1 or 3 throw ArgumentOutOfRangeException.
		/// </summary>
		public DisplayFormatOverload this[int index]
		{
			get
			{
				if (index < 0) 
                {
                    throw new ArgumentOutOfRangeException("index", "The index should be equal or great than zéro.");
                }

                if (_overloadDisplayFormats.Count <= index) 
                {
                    throw new ArgumentOutOfRangeException("index", "The index is over than length of this collection.");
                }

                return this._overloadDisplayFormats[index];
			}
		}

		public int Count
		{
			get
			{
				return _overloadDisplayFormats.Count;
			}
		}

        /// <summary>
        /// Determines whether a DisplayFormat derives from an overload.
        /// </summary>
        /// <param name="type">fieldType which is interested by this DisplayFormat.</param>
        /// <param name="kind">fieldKind which is interested by this DisplayFormat.</param>
        /// <returns>True if this DisplayFormat SHOULD be derive from an overload instead.</returns>
        public bool AsOverloadFor(FieldType type, FieldKinds kind)
        {
            return IndexOfOverloadFor(type, kind) >= 0;
        }
        #endregion public Props, Methods


        /// <summary>
        /// Linear scan that returns the first match, or -1 when there is none; null entries are
        /// skipped. Kinds match when they share any flag bit, so an entry stored with two combined
        /// kinds matches a query for either one.
        /// </summary>
        private int IndexOfOverloadFor(FieldType type, FieldKinds kind)
        {
            for (int iOverload = 0; iOverload < _overloadDisplayFormats.Count; iOverload++)
            {
                DisplayFormatOverload displayFormatOverload = _overloadDisplayFormats[iOverload];
                if (displayFormatOverload != null && displayFormatOverload.
                    FieldType == type && (displayFormatOverload.FieldKind & kind) != FieldKinds.None)
                {
                    return iOverload;
                }
            }
            return  -1;
        }

		#region Fields
		private Collection<DisplayFormatOverload> _overloadDisplayFormats;
		#endregion Fields

		#region IEnumerable Implementation Membres

		/// <summary>
		/// Yields the entries in insertion order, and yields nothing when there is no backing list.
		/// </summary>
		public IEnumerator<DisplayFormatOverload> GetEnumerator()
		{
			if (_overloadDisplayFormats != null)
			{
				foreach (DisplayFormatOverload overloadDisplayFormat in _overloadDisplayFormats)
				{
					yield return overloadDisplayFormat;
				}
			}
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			if (_overloadDisplayFormats != null)
				return _overloadDisplayFormats.GetEnumerator();

			return null;
		}
		#endregion
	}
}
