/*
 * Lists a breeder of a production unit by key Id, register number, ear tag number and optional
 * localization.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding
{
	public class ProductionUnitBreeder
	{
		#region Propriétés
		[DataMember]
		[Key]
		public Guid Id { get; set; }
		public string RegisterNo { get; set; }
		public string EarTagNo { get; set; }
		public Guid? LocalizationId { get; set; }
		#endregion
	}
}
