using System.Windows;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Windows.Transformer.Paml.Designer
{
	/// <summary>
	/// Non documenté.
	/// </summary>
	public class UIValueParam
	{
		private object _autorizedValues;

		/// <summary>
		/// Non documenté.
		/// </summary>
		public object AutorizedValues
		{
			get { return _autorizedValues; }
			set { _autorizedValues = value; }
		}
	}

	/// <summary>
	/// Non documenté.
	/// </summary>
	/// <typeparam name="TSelf">Non documenté.</typeparam>
	/// <typeparam name="TValue">Non documenté.</typeparam>
	public class SingleValueAttributeGenericLookupModule<TSelf, TValue> : UIValueLookupModule<TSelf, TValue, UIValueParam>
		where TSelf : SingleValueAttributeGenericLookupModule<TSelf, TValue>, new()
	{
		/// <summary>
		/// Non documenté.
		/// </summary>
		protected override IEnumerable<TValue> LoadValues()
		{
			// The allowed values must be stored as a Collection of exactly TValue; any other shape
			// yields null.
			return Params.Entity.AutorizedValues as Collection<TValue>;
		}
	}
}
