/*
 * Carries changes for one sow: its id, a culling flag and its sows group ids. With no constructor,
 * SowsGroupIds stays null until it is set.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding
{
	public class SowToUpdate
	{
		#region Propriétés
		public Guid Id { get; set; }
		public bool ToCull { get; set; }
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		public List<Guid> SowsGroupIds { get; set; }
		#endregion
	}
}
