namespace Lanlavik.Windows.Data
{
    /// <summary>
    /// A null value stands for EmptyItemValue, so null never returns null just for being null.
    /// </summary>
    internal interface IConvertedValueColumn
	{
		/// <summary>
		/// Retourne la valeur que prend l'objet passé en paramètre une fois converti avec la méthode Convert de cette classe
		/// </summary>
		/// <param name="value">Objet qui est censé avoir une valeur dans cette colonne. Si null, sera considéré comme possédant la valeur de EmptyItemValue</param>
		object GetConvertedValue(object value);

		/// <summary>
		/// Retourne la valeur que prend l'objet passé en paramètre une fois converti avec la méthode Convert de cette classe, en ignorant le format
		/// </summary>
		/// <param name="value">Objet qui est censé avoir une valeur dans cette colonne. Si null, sera considéré comme possédant la valeur de EmptyItemValue</param>
		object GetConvertedValueWithoutFormat(object value);

	}
}
