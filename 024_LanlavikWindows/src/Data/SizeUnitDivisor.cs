namespace Lanlavik.Windows.Data
{
	/// <summary>
	/// Diviseur utilisé pour exprimer une taille
	/// </summary>
	public enum SizeUnitDivisor
	{
		/// <summary>
		/// Unités décimales
		/// </summary>
		Decimal,
		/// <summary>
		/// Unités binaires
		/// </summary>
		Binary
	}
}
