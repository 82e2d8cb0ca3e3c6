using System;

namespace Lanlavik.Windows.DocumentManagement.Viewers
{
	/// <summary>
	/// Données de l'évènement de changement de page d'une fenêtre interne de visualisation : la page courante et le
	/// nombre de pages (numérotées à partir de 1).
	/// </summary>
	public class InternalViewerPageChangedEventArgs : EventArgs
	{
		public InternalViewerPageChangedEventArgs(int currentPage, int totalPage)
		{
			CurrentPage = currentPage;
			TotalPage = totalPage;
		}

		/// <summary>
		/// La page affichée.
		/// </summary>
		public int CurrentPage { get; private set; }

		/// <summary>
		/// Le nombre de pages du document.
		/// </summary>
		public int TotalPage { get; private set; }
	}
}
