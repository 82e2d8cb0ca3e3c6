namespace Lanlavik.Windows.Data
{
	/// <summary>
	/// Source d'un lien de données
	/// </summary>
	internal interface IDataLinkTransmitter
	{

		/// <summary>
		/// Accesseur de LoadOnVisible
		/// </summary>
		bool LoadOnVisible { get; set; }
	}
}
