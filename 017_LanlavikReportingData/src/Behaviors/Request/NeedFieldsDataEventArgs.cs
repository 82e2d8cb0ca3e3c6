/*
 * Base for field-data events: it holds the fields and a fresh BusinessResult, and inherits Handled
 * from HandledEventArgs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Lanlavik.Data;

namespace Lanlavik.Reporting.Data.Behaviors.Request
{
	/// <summary>
	/// This type supports all NeedFields Events.
	/// </summary>
	public abstract class NeedFieldsDataEventArgs : HandledEventArgs
	{
		#region Private Fields

		private IEnumerable<FieldData> _fieldsData;

		#endregion
		#region Public Properties

		public BusinessResult BusinessResult
		{
			get;
			set;
		}

		public IEnumerable<FieldData> FieldsData
		{
			get
			{
				return _fieldsData;
			}
			internal set
			{
				_fieldsData = value;
			}
		}

		#endregion
		#region Constructor

		public NeedFieldsDataEventArgs(IEnumerable<FieldData> fieldsData)
		{
			// A null field list is refused, so FieldsData is non-null after construction.
			if ( fieldsData == null )
			{
				throw new ArgumentNullException("fieldsData");
			}

			// Each event starts with its own result, which adapters merge into the caller's
			// result.
			BusinessResult = new BusinessResult();

			FieldsData = fieldsData;
		}

		#endregion
	}
}
