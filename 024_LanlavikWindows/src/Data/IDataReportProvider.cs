namespace Lanlavik.Windows.Data
{
	#region IDataReportProvider
	/// <summary>
	/// Interface pour des étapes permettant de transformer une valeur de sélection en valeur de sortie et inversement
	/// </summary>
	public interface IDataReportProvider
	{
		/// <summary>
		/// Renvoie la valeur du report donnée une valeur de donnée
		/// </summary>
		/// <param name="dataItem">Valeur de donnée à passer au délégué</param>
		/// <returns>Valeur de report retournée par le délégué</returns>
		object GetDataReport(object dataItem);

		/// <summary>
		/// Renvoie la valeur de la donnée (en ignorant le format de conversion standard) donnée une valeur de report
		/// </summary>
		/// <param name="value">Valeur du report à passer au délégué</param>
		/// <returns>Valeur en ignorant le format de conversion standard retournée par le délégué</returns>
		object FormatDataReport(object value);
	}
	#endregion IDataReportProvider

}
