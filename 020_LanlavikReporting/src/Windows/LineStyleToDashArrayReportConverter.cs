namespace Lanlavik.Reporting.Windows
{
	using System;
	using System.Windows.Data;
	using System.Windows.Media;
	using Lanlavik.Reporting.Data.ReportDescription.Graphic;

	/// <summary>
	/// Réprésente l'interface entre le style de la ligne et son <see cref="DashArray"/> correspondant.
	/// </summary>
	public class LineStyleToDashArrayReportConverter : IValueConverter
	{
		#region Méthodes publiques

		/// <summary>
		/// Convertit le <see cref="LineStyle"/> dans sa forme <see cref="DoubleCollection"/>.
		/// </summary>
		/// <param name="value">Valeur à convertir.</param>
		/// <param name="targetType">Type de la valeur à convertir.</param>
		/// <param name="parameter">Paramètre de la conversion.</param>
		/// <param name="culture">Culture de la conversion des données.</param>
		/// <returns>Valeur à convertire.</returns>
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// Any value that is not a LineStyle, including null, gets no dash pattern, so the
			// bound shape draws a solid stroke.
			if (!(value is LineStyle))
				return null;

			DoubleCollection dashArray = new DoubleCollection();
			LineStyle lineStyle = (LineStyle)value;

			// Bug de collection WPF : suppresion de trop de valeurs en fin!
			// Dans les autres cas on corrige de façon à ce qu'on obtienne le bon résultat
			switch (lineStyle)
			{
				// WPF dash lengths are multiples of the stroke thickness and alternate dash, gap,
				// dash, gap; with a thickness of 1, {16, 0} is a 16-unit dash with no gap.
				case LineStyle.Erased:
					dashArray.Add(16);
					dashArray.Add(0);
					break;

				// {0, 16} draws zero-length dashes separated by 16-unit gaps, so only the caps
				// show, if any.
				case LineStyle.Inverted:
					dashArray.Add(0);
					dashArray.Add(16);
					break;

				case LineStyle.Interrupted:
					dashArray.Add(6);
					dashArray.Add(2);
					break;

				case LineStyle.AlternateDotDotBar:
					dashArray.Add(6);
					dashArray.Add(4);
					dashArray.Add(1);
					dashArray.Add(5);
					break;

				// The six values repeat as one cycle: a 5-unit dash and two 1-unit dots, each
				// followed by a 3-unit gap, 16 units in all.
				case LineStyle.Semicolon:
					dashArray.Add(5);
					dashArray.Add(3);
					dashArray.Add(1);
					dashArray.Add(3);
					dashArray.Add(1);
					dashArray.Add(3);
					break;

				case LineStyle.Dots:
					dashArray.Add(1);
					dashArray.Add(3);
					break;

				// Transparent et Continue
				default:
					// A null DashArray draws a solid stroke, which is what these styles need; an
					// empty collection would be handed out instead if this were removed.
					dashArray = null;
					break;
			}
			return dashArray;
		}

		/// <summary>
		/// La conversion inverse n'est pas prise en charge.
		/// </summary>
		/// <param name="value"> Valeur à convertir.</param>
		/// <param name="targetType">Type de la valeur à convertir.</param>
		/// <param name="parameter">Paramètre de la conversion.</param>
		/// <param name="culture">Culture de la conversion des données.</param>
		/// <returns>Aucune valeur.</returns>
		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotSupportedException();
		}

		#endregion Méthodes publiques
	}
}
