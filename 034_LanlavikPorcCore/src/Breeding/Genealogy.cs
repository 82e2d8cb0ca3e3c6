/*
 * Links a breeder to one parent by id; unlike ParentBreeder, both ids are non-nullable.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding
{
	[DataContract]
	public class Genealogy
	{
		#region Propriétés
		public Guid BreederId { get; set; }
		public Guid ParentId { get; set; }
		#endregion
	}
}
