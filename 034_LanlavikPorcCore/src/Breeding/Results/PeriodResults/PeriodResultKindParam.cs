namespace Lanlavik.Porc.Core.Breeding.Results.PeriodResults
{
	/// <summary>
	/// Parametrage des type d'affichage pour les valeur/caractéristiques de PeriodResult
	/// </summary>
	public class PeriodResultKindParam
	{
		/// <summary>
		/// Chaine n'est pas affichée
		/// </summary>
		public bool IsNoneVisible { get; set; }

		/// <summary>
		/// Chaine périodique est afficheée.
		/// </summary>
		public bool IsPeriodVisible { get; set; }

		/// <summary>
		/// Chaine target est affichée
		/// </summary>
		public bool IsTargetVisible { get; set; }

		/// <summary>
		/// Chaine avec Valeur de différence est affichée
		/// </summary>
		public bool IsDifferenceValueVisible { get; set; }

		/// <summary>
		/// Chaine avec Gauge de différence est afficher
		/// </summary>
		public bool IsDifferenceGaugeVisible { get; set; }

		/// <summary>
		/// Constructeur
		/// </summary>
		public PeriodResultKindParam()
		{
			// Every display toggle starts true, so a new instance shows all result kinds; callers
			// hide a kind by setting its flag to false after construction.
			this.IsNoneVisible = true;
			this.IsPeriodVisible = true;
			this.IsTargetVisible = true;
			this.IsDifferenceValueVisible = true;
			this.IsDifferenceGaugeVisible = true;
		}
	}
}
