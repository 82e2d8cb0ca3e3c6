using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Common.Results
{
	[DataContract]
	public class ResultTitle
	{
		/// <summary>
		/// Same Result identifier as ResultCriterion.Id.
		/// </summary>
		[DataMember]
		public Result Id { get; set; }

		/// <summary>
		/// Libellé de l'ancestor
		/// </summary>
		/// <remarks>
		/// soit title si renseigné dans le référentiel de résultat, soit le libellé du résultat si aucun title de renseigné.
		/// </remarks>
		[DataMember]
		public string Name { get; set; }
	}
}
