/*
 * Shared loop that moves an iteration to its next occurrence. Subclasses supply the data source
 * through NeedData and optional style, update and specific-field steps. Each call of
 * NeedOccurrenceData reads at most one row. If the iteration has no source it asks for one, reads
 * a row, resets and fills every field from it, then stops. An exhausted source is closed, the
 * fields are cleared, and a new source is requested while the iteration is not data-completed.
 * OccurrenceData must be set before the call, and the source stays open between calls.
 */
using System.Collections.Generic;
using System.Globalization;
using Lanlavik.Reporting.Data.ReportDescription;
using Trace = Lanlavik.Diagnostics.Trace;
using TraceLevel = Lanlavik.Diagnostics.TraceLevel;

namespace Lanlavik.Reporting.Data.Behaviors.Request
{
	internal abstract class NeedOccurrenceDataAdapter<T, U>
		where T : INeedOccurrenceDataEventArgs<U>
		where U : IIterationData
	{
		#region Public Properties

		/// <summary>
		/// Subclass constructors set this to the same event args they keep privately.
		/// </summary>
		public T OccurrenceData
		{
			get;
			set;
		}

		#endregion
		#region Abstract methods

		/// <summary>
		/// When this returns false, NeedOccurrenceData returns at once and leaves IsOccurrenceExist
		/// unchanged.
		/// </summary>
		public abstract bool IsNeedDataAssigned();

		public abstract NeedDataEventArgs<U> NeedData(object sender);

		public abstract bool NeedGraphicStyleForOccurrenceFieldData(object sender, int occurrenceNumber, IEnumerable<FieldData> fieldsData);

		public abstract bool NeedUpdateFieldForOccurrenceFieldData(object sender, int occurrenceNumber, IEnumerable<FieldData> fieldsData);

		/// <summary>
		/// Hook that runs after each successful Read and before the fields are loaded; it does
		/// nothing by default.
		/// </summary>
		public virtual void GetSpecificFieldData() { }

		#endregion
		#region Public Methods

		public void NeedOccurrenceData(object sender)
		{
			if (!IsNeedDataAssigned())
			{
				return;
			}

			NeedDataEventArgs<U> needIterationDataEventArgs;

			do
			{
				// A source is requested only when none is open; an open source is reused, so
				// successive calls read successive rows.
				if (OccurrenceData.Iteration.DataSource == null)
				{
					needIterationDataEventArgs = NeedData(sender);

					if (needIterationDataEventArgs != null)
					{
						// The source is accepted only when it exists, the handler succeeded and it
						// is not closed; otherwise the loop breaks below without touching
						// IsOccurrenceExist.
						if (needIterationDataEventArgs.DataSource != null
							&& needIterationDataEventArgs.BusinessResult != null
							&& needIterationDataEventArgs.BusinessResult.IsSuccess
							&& !needIterationDataEventArgs.DataSource.IsClosed)
						{
							OccurrenceData.Iteration.DataSource = needIterationDataEventArgs.DataSource;
							OccurrenceData.Iteration.IsDataCompleted = needIterationDataEventArgs.IsDataCompleted;
						}
					}
				}

				if (OccurrenceData.Iteration.DataSource == null)
				{
					break;
				}

				OccurrenceData.IsOccurrenceExist = OccurrenceData.Iteration.DataSource.Read();
				if (OccurrenceData.IsOccurrenceExist)
				{
					GetSpecificFieldData();
					// Passes this adapter, not the caller's sender, and ignores the return value.
					NeedUpdateFieldForOccurrenceFieldData(this, OccurrenceData.OccurrenceNumber, OccurrenceData.FieldsData);
					foreach (FieldData occurrenceField in OccurrenceData.FieldsData)
					{
						try
						{
							// Each field is reset before loading, so a missing column leaves it
							// empty instead of keeping the previous row's value.
							occurrenceField.Value = null;
							occurrenceField.GraphicStyleId = string.Empty;
							ImageFieldData ifData = occurrenceField as ImageFieldData;
							if (ifData != null)
							{
								ifData.ImageName = null;
							}

							ListBoxFieldData listBoxFieldData = occurrenceField as ListBoxFieldData;
							if (listBoxFieldData != null)
							{
								listBoxFieldData.Wording = string.Empty;
							}

							try
							{
								int ordinal = OccurrenceData.Iteration.DataSource.GetOrdinal(occurrenceField.Field.DataColumnName);
								occurrenceField.Value = OccurrenceData.Iteration.DataSource.GetValue(ordinal);
							}
							catch (System.ArgumentOutOfRangeException)
							{
								// A missing column named "Iteration1" gets an empty string; for
								// any other name the ArgumentOutOfRangeException escapes the
								// method, since the outer catch only handles
								// IndexOutOfRangeException.
								if (occurrenceField.Field.DataColumnName == "Iteration1")
								{
									occurrenceField.Value = string.Empty;
								}
								else
								{
									throw;
								}
							}

							if (listBoxFieldData != null)
							{
								var lbField = occurrenceField.Field as IListBox;
								if (lbField != null)
								{
									if (!string.IsNullOrEmpty(lbField.WordingDataColumnName))
									{
										var intOrdinal = OccurrenceData.Iteration.DataSource.GetOrdinal(lbField.WordingDataColumnName);
										listBoxFieldData.Wording = OccurrenceData.Iteration.DataSource.GetValue(intOrdinal).ToString();
									}
								}
							}
						}
						catch(System.IndexOutOfRangeException)
						{
							// The field is left in its reset state and the loop goes on with the
							// next field.
							Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "The column {0} do not exist in data source.", occurrenceField.Field.DataColumnName), TraceLevel.Info);
						}
					}

					// Styles are requested after all values are loaded; the break stops after one
					// occurrence.
					NeedGraphicStyleForOccurrenceFieldData(sender, OccurrenceData.OccurrenceNumber, OccurrenceData.FieldsData);
					break;
				}
				// The exhausted source is closed and dropped, so the next pass requests a new one.
				OccurrenceData.Iteration.DataSource.Close();
				OccurrenceData.Iteration.DataSource = null;

				foreach (FieldData occurrenceField in OccurrenceData.FieldsData)
				{
					occurrenceField.Value = null;
					ImageFieldData ifData = occurrenceField as ImageFieldData;
					if (ifData != null)
					{
						ifData.ImageName = null;
					}

					ListBoxFieldData listBoxFieldData = occurrenceField as ListBoxFieldData;
					if (listBoxFieldData != null)
					{
						listBoxFieldData.Wording = string.Empty;
					}
				}
			} while (!OccurrenceData.Iteration.IsDataCompleted);
		}

		#endregion
	}
}
