/*
 * Names a sows group and the breeders it concerns, with a register number requirement flag.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.SowsGroups
{
	public class SowsGroupBreederParams
	{
		#region Properties
		public string SowsGroupName { get; set; }
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
		public List<Guid> BreederIds { get; set; }
		public bool MandatoryRegisterNo { get; set; }
		#endregion

		#region Constructor
		/// <summary>
		/// BreederIds starts empty and MandatoryRegisterNo starts true, so a caller must clear the
		/// flag to turn it off.
		/// </summary>
		public SowsGroupBreederParams()
		{
			BreederIds = new List<Guid>();
			MandatoryRegisterNo = true;
		}
		#endregion
	}
}
