/*
 * Export view of a third party: identity, site number, country, CenterAINumber and postal code,
 * plus its functions, registrations and drivers.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Porc.Core.Thirds;

namespace Lanlavik.Porc.Core.Genetic.Exports
{
	public class ExportGeneticThird
	{
		public Guid Id { get; set; }
		public string SiteNumber { get; set; }
		public string Name { get; set; }
		public string Country { get; set; }
		public string CenterAINumber { get; set; }
		public string PostalCode { get; set; }

		#region Tables External
		public List<ThirdFunction> ThirdFunctions { get; set; }
		public List<ThirdRegistration> ThirdRegistrations { get; set; }
		public List<ThirdDriver> ThirdDrivers { get; set; } 
		#endregion Tables External

		/// <summary>
		/// The three related lists start empty, so a third with no functions, registrations or
		/// drivers still has non-null lists.
		/// </summary>
		public ExportGeneticThird()
		{
			ThirdFunctions = new List<ThirdFunction>();
			ThirdRegistrations = new List<ThirdRegistration>();
			ThirdDrivers = new List<ThirdDriver>();
		}
	}
}
