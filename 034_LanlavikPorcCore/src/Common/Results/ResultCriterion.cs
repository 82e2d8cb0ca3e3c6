using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Common.Results
{
	/// <summary>
	/// Reference description of one result: labels, display formats and colouring rules in list
	/// screens.
	/// </summary>
	[DataContract]
	public class ResultCriterion
	{
		[DataMember, Key]
		public Result Id { get; set; }

		[DataMember]
		/// <summary>
		/// Libellé du résultat
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// Kept to 8 characters at most, so longer labels belong in Name.
		/// </summary>
		[DataMember]
		/// <summary>
		/// Libellé du résultat en 8 caractères maxi
		/// </summary>
		public string ShortName { get; set; }

		[DataMember]
		/// <summary>
		/// Format 	Caractères de mise en forme pour l'écran
		/// </summary>
		public string Format { get; set; }

		[DataMember]
		/// <summary>
		/// Format d'un résultat moyen
		/// </summary>
		public string AverageFormat { get; set; }

		[DataMember]
		/// <summary>
		/// type de résultat (bilan, technique, ...)
		/// </summary>
		/// <remarks>
		/// 0 bilan
		/// 1 technique
		/// 2 gpta
		/// 3 marge
		/// 4 coûts
		/// 5 rendements
		/// </remarks>
		public ResultKind ResultKind { get; set; }

		/// <remarks>
		/// La valeur de cette propriété doit correspondre à la valeur du portrait du résultat, permet son identification en dynamique 
		/// </remarks>
		[DataMember]
		public string PropertyName { get; set; }

		[DataMember]
		/// <summary>
		/// Permet, si faux, de ne pas joindre ce résultat à l'annexe 3 du formulaire filtre liste 
		/// </summary>
		public bool ShowInFilter { get; set; }

		[DataMember]
		/// <summary>
		/// Ecart-type permet d'avoir des couleurs dans les écrans liste 
		/// </summary>
		public decimal? StandardDeviation { get; set; }

		/// <summary>
		/// Only -1, 0 and 1 carry meaning; null is outside the listed values.
		/// </summary>
		[DataMember]
		/// <remarks>
		/// -1 sens de l'écart standard décroissant 
		/// 0 pas d'écart
		/// 1 sens de l'écart standard croissant 
		/// </remarks>
		public int? StandardDeviationDirection { get; set; }

		/// <summary>
		/// Nullable: a result need not be tied to a target preference.
		/// </summary>
		[DataMember]
		public Preference? TargetPreference { get; set; }

		[DataMember]
		public ResultNature Nature { get; set; }
	}
}
