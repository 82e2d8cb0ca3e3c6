using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Genetic.Logs.TattooingFarrowings
{
	/// <summary>
	/// Informations du croisement à prendre en compte dans le calcul des mises bas.
	/// </summary>
	[DataContract]
	public class LogTattooingFarrowingCrossBreed
	{
		/// <summary>
		/// Indique si les femelles doivent être tatouées lors du croisement.
		/// </summary>
		[DataMember]
		public bool FemalesTattooing { get; set; }

		/// <summary>
		/// Indique si les mâles doivent être tatoués lors du croisement.
		/// </summary>
		[DataMember]
		public bool MalesTattooing { get; set; }

		/// <summary>
		/// Indique si les mort-nés doivent être tatoués lors du croisement.
		/// </summary>
		[DataMember]
		public bool StillbornsTattooing { get; set; }
	}
}
