namespace Lanlavik.Windows.Data.Internal
{
	/// <summary>
	/// Objet capable de notifier la modification de ses propriétés
	/// </summary>
	internal interface IRaisePropertyChangedObject
	{
		/// <summary>
		/// Raises for one property; the next call raises for all, and the last for those that
		/// depend on the UI culture.
		/// </summary>
		void RaisePropertyChanged(string propertyName);
		void RaisePropertiesChanged();
		void RaiseAllDependOnUICulture();
	}
}
