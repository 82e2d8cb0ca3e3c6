namespace Lanlavik.Porc.Core.Administration
{
	using System;

	/// <summary>
	/// Event arg that contains portfolio changed informations.
	/// </summary>
	public class PortFolioChangedEventArgs : EventArgs
	{
		/// <summary>
		/// Gets or sets a value indicating whether access all production unit.
		/// </summary>
		public bool AccessAllProdutionUnit { get; set; }
	}
}
