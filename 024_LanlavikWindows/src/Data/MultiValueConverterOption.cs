namespace Lanlavik.Windows.Data
{
	/// <summary>
	/// Ordre de prise en compte des valeurs d'un convertisseur multiple
	/// </summary>
	internal enum MultiValueConverterOption
	{
		/// <summary>
		/// Order in which the values of a multi-value converter are taken: only the first, only the
		/// last, or all in one direction.
		/// </summary>
		First,
		Last,
		FirstToLast,
		LastToFirst
	}
}
