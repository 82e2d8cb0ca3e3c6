namespace Lanlavik.Porc.Core.Genetic.Lists
{
	/// <summary>
	/// Informations du masque de tatouage extraites par calcul.
	/// </summary>
	public class TattooingMaskInformation
	{
		/// <summary>
		/// Position du masque à partir de laquelle le numéro doit être incrémenté.
		/// </summary>
		public int StartReplacement { get; set; }

		/// <summary>
		/// Indique si le numéro du tatouage doit être incrémenté lors de la suite de la séquence.
		/// </summary>
		public bool NumericIncrement { get; set; }

		/// <summary>
		/// Code ASCII du premier caractère numérique valide.
		/// </summary>
		public int FirstNumericCharacterAscii { get; set; }

		/// <summary>
		/// Code ASCII du dernier caractère numérique valide.
		/// </summary>
		public int LastNumericCharacterAscii { get; set; }

		/// <summary>
		/// Indique si les caractères du tatouage doivent être incrémentés lors de la suite de la séquence.
		/// </summary>
		public bool AlphabeticalIncrement { get; set; }

		/// <summary>
		/// Code ASCII du premier caractère alphabétique valide.
		/// </summary>
		public int FirstAlphabeticalCharacterAscii { get; set; }

		/// <summary>
		/// Code ASCII du dernier caractère alphabétique valide.
		/// </summary>
		public int LastAlphabeticalCharacterAscii { get; set; }

		/// <summary>
		/// Liste des caractères valides spécifiés par un caractère spécial.
		/// </summary>
		public string ProhibitedCharacterList { get; set; }
	}
}
