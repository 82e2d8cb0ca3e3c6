using System.Collections.Generic;
using Lanlavik.Reporting.Data.ReportDescription;

namespace Lanlavik.Reporting.Data.Behaviors.Request
{
	/// <summary>
	/// Données nécessaires lorsque la description de l'occurence souhaitée est en attente.
	/// </summary>
	public class NeedArrayOccurrenceDataEventArgs : NeedOccurrenceDataEventArgs<IterationArray>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="NeedArrayOccurrenceDataEventArgs"/> class.
		/// </summary>
		/// <param name="array">description de l'occurence souhaitée</param>
		/// <param name="fieldsData">la description des champs requêtés par le dataManager</param>
		public NeedArrayOccurrenceDataEventArgs(IterationArray array, int occurrenceNumber, IEnumerable<FieldData> fieldsData, ReportDataContext context, bool isNewReport)
            : base(array, occurrenceNumber, fieldsData, context, isNewReport)
        {
        }
        /// <summary>
        /// Sauvegarde du fetched iteration.
        /// </summary>
        internal Iteration ResultIteration { get; set; }
        /// <summary>
        /// Sauvegarde de fieldsdata.
        /// </summary>
        internal IEnumerable<FieldData> ResultFieldsData { get; set; }
    }
}
