using System.Collections.Generic;

using Lanlavik.Reporting.Data.ReportDescription;

namespace Lanlavik.Reporting.Data.Behaviors.Request
{
	/// <summary>
	/// Données nécessaires lorsque la description de l'occurence souhaitée est en attente.
	/// </summary>
	public abstract class NeedOccurrenceDataEventArgs<T> : NeedFieldsDataEventArgs, INeedOccurrenceDataEventArgs<T>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="NeedOccurrenceDataEventArgs{T}"/> class.
		/// </summary>
		/// <param name="iteration">description de l'occurence souhaitée</param>
		/// <param name="fieldsData">la description des champs requêtés par le dataManager</param>
		public NeedOccurrenceDataEventArgs(T iteration, int occurrenceNumber, IEnumerable<FieldData> fieldsData, ReportDataContext context, bool isNewReport)
			: base(fieldsData)
		{
			// IsOccurrenceExist is not set here; it starts false until the handler that answers
			// the request sets it.
			Iteration = iteration;
			OccurrenceNumber = occurrenceNumber;
			Context = context;
			IsNewReport = isNewReport;
		}
		/// <summary>
		/// Contexte de la demande
		/// </summary>
		public ReportDataContext Context { get; internal set; }
		/// <summary>
		/// Indique s'il s'agit d'un nouveau rapport.
		/// </summary>
		public bool IsNewReport { get; internal set; }
		/// <summary>
		/// Indique si l'occurence de la description de l'occurence souhaitée existe. 
		/// </summary>
		public bool IsOccurrenceExist { get; set; }
		/// <summary>
		/// Obtient la description de l'occurence souhaitée.
		/// </summary>
		public T Iteration { get;  internal set; }
		/// <summary>
		/// Description de l'occurence souhaitée
		/// </summary>
		public int OccurrenceNumber { get; internal set; }
	}
}
