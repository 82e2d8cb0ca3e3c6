/*
 * Gathers all the data a genetic export works on: production units, deliveries, tattooings, birth
 * events, sows, boars, thirds and breeds, each indexed by Guid, plus the application version and
 * licence country. Boars uses two levels of Guid keys, with an outer key leading to an inner
 * dictionary of breeders. BreedIds is a separate list of ids kept beside the Breeds dictionary.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Thirds;

namespace Lanlavik.Porc.Core.Genetic.Exports
{
	public class ExportGeneticData
	{
		public Version ApplicationVersion { get; set; }
		public string LicenceCountry { get; set; }

		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		public List<ProductionUnit> ProductionUnits { get; set; }

		/// <summary>
		/// Each key maps to a list, so several deliveries share one key. Calling Dictionary.Add
		/// with an existing key throws ArgumentException, while the indexer overwrites the whole
		/// list.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		public Dictionary<Guid, List<ExportGeneticDelivery>> Deliveries { get; set; }

		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		public Dictionary<Guid, List<ExportGeneticTattooing>> Tattooings { get; set; }

		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		public Dictionary<Guid, ExportGeneticBirthEvent> BirthEvents { get; set; }

		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		public Dictionary<Guid, ExportGeneticBreeder> Sows { get; set; }

		/// <summary>
		/// Both the outer and inner keys are Guids. Check for the outer key before reading the
		/// inner one, because a missing outer key makes the indexer throw KeyNotFoundException.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		public Dictionary<Guid, Dictionary<Guid, ExportGeneticBreeder>> Boars { get; set; }

		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		public Dictionary<Guid, ExportGeneticThird> Thirds { get; set; }

		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		public Dictionary<Guid, Breed> Breeds { get; set; }

		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
		public List<Guid> BreedIds { get; set; }

		/// <summary>
		/// Every collection is created empty, so entries can be added straight away;
		/// ApplicationVersion and LicenceCountry stay null until set.
		/// </summary>
		public ExportGeneticData()
		{
			ProductionUnits = new List<ProductionUnit>();
			Deliveries = new Dictionary<Guid, List<ExportGeneticDelivery>>();
			Tattooings = new Dictionary<Guid, List<ExportGeneticTattooing>>();
			BirthEvents = new Dictionary<Guid, ExportGeneticBirthEvent>();
			Sows = new Dictionary<Guid, ExportGeneticBreeder>();
			Boars = new Dictionary<Guid, Dictionary<Guid, ExportGeneticBreeder>>();
			Thirds = new Dictionary<Guid, ExportGeneticThird>();
			Breeds = new Dictionary<Guid, Breed>();
			BreedIds = new List<Guid>();
		}
	}
}
