/*
 * Names two boolean query flags, OnlyPresent and OnlySows, both false by default.
 */
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding
{
	[DataContract]
	public class FilteredSowParams
	{
		#region Propriétés
		public bool OnlyPresent { get; set; }

		public bool OnlySows { get; set; }
		#endregion
	}
}
