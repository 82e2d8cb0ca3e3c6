namespace Lanlavik.Porc.Common.JSON
{
	using System;
	using System.Collections;
	using System.Collections.Generic;

	/// <summary>
	/// Value a JavaScriptConverter returns to have a plain JSON string written: the serializer writes a Uri as its
	/// string, and a converter must return an IDictionary. The dictionary side is empty and read-only.
	/// </summary>
	internal sealed class JsonStringValue : Uri, IDictionary<string, object>
	{
		private static readonly IDictionary<string, object> Empty = new Dictionary<string, object>();

		public JsonStringValue(string value)
			: base(value, UriKind.Relative)
		{
		}

		public object this[string key] { get { return Empty[key]; } set { throw new NotSupportedException(); } }
		public ICollection<string> Keys { get { return Empty.Keys; } }
		public ICollection<object> Values { get { return Empty.Values; } }
		public int Count { get { return 0; } }
		public bool IsReadOnly { get { return true; } }
		public void Add(string key, object value) { throw new NotSupportedException(); }
		public void Add(KeyValuePair<string, object> item) { throw new NotSupportedException(); }
		public void Clear() { throw new NotSupportedException(); }
		public bool Contains(KeyValuePair<string, object> item) { return false; }
		public bool ContainsKey(string key) { return false; }
		public void CopyTo(KeyValuePair<string, object>[] array, int arrayIndex) { }
		public bool Remove(string key) { throw new NotSupportedException(); }
		public bool Remove(KeyValuePair<string, object> item) { throw new NotSupportedException(); }
		public bool TryGetValue(string key, out object value) { return Empty.TryGetValue(key, out value); }
		public IEnumerator<KeyValuePair<string, object>> GetEnumerator() { return Empty.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return Empty.GetEnumerator(); }
	}
}
