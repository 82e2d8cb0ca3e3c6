using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration.Delegations;
using Lanlavik.Porc.Common.Administration;
using Lanlavik.Progiciel.Data.Licence;

namespace Lanlavik.Porc.Core.Administration
{
	/// <summary>Aide à la gestion des licences et de leurs fonctionnalités par applicatif</summary>
	public static class LicenseHelper
	{
		/// <summary>Indique si une licence est ouverte sur un module</summary>
		/// <param name="module">Module dont on veut savoir si il est inclus</param>
		/// <param name="license">Licence dans laquelle on veut savoir si le module est inclus</param>
		/// <returns>Le module est inclus</returns>
		public static Boolean HasLicenseModule(this InstalledLicenceBase license, LicenseModule module)
		{
			// A null licence is rejected here so the caller gets an argument error instead of a
			// failure inside the module lookup.
			if (license == null)
			{
				throw new ArgumentNullException("license");
			}

			// Modules are matched on their code against the data value of the enum member, so a
			// licence holding the same code twice still gives a single true.
			return license.Modules.Any(item => item.Code == module.GetDataValue());
		}

		/// <summary>Indique si une licence est ouverte sur un module</summary>
		/// <param name="module">Module dont on veut savoir si il est inclus</param>
		/// <param name="modules">Modules de la licence dans laquelle on veut savoir si le module est inclus</param>
		/// <returns>Le module est inclus</returns>
		public static Boolean HasLicenseModule(List<Module> modules, LicenseModule module)
		{
			// A null list is rejected here, while an empty list simply returns false.
			if (modules == null)
			{
				throw new ArgumentNullException("modules");
			}

			// Same code comparison as the licence overload, so both overloads must agree on how a
			// module code is compared.
			return modules.Any(item => item.Code == module.GetDataValue());
		}

		/// <summary>Indique si un ensemble fonctionnel est présent dans une licence</summary>
		/// <param name="installedLicence">Licence</param>
		/// <param name="functionalSet">Ensemble fonctionnel</param>
		/// <returns>Vrai si la licence contient l'ensemble fonctionnel</returns>
		/// <remarks>Les modules considérés sont dans la licence plutôt que dans l'applicatif car il n'ya pas de liste de modules dans l'application</remarks>
		public static Boolean HasLicenseDelegationFunctionalSet(InstalledLicenceBase installedLicence, DelegationFunctionalSet functionalSet)
		{
			// Each functional set maps to the licence modules that open it; the licence is checked
			// for null by HasLicenseModule only for the sets that query a module.
			switch (functionalSet)
			{
				case DelegationFunctionalSet.None:
					return false;

				// Either module is enough: having Breeding or Catalog opens this set.
				case DelegationFunctionalSet.Breeding:
					return HasLicenseModule(installedLicence, LicenseModule.Breeding) || HasLicenseModule(installedLicence, LicenseModule.Catalog);

				case DelegationFunctionalSet.Genetic:
					return HasLicenseModule(installedLicence, LicenseModule.Genetic);

				// Growth and Sanitary are never granted by any licence module, whatever the
				// licence contains.
				case DelegationFunctionalSet.Growth:
					return false;

				case DelegationFunctionalSet.Sanitary:
					return false;

				case DelegationFunctionalSet.Economic:
					return HasLicenseModule(installedLicence, LicenseModule.GlobalAccounting);
			}
			// Any enum value not listed above is treated as not included.
			return false;
		}

		/// <summary>Obtient les modules de la première liste qui ne sont pas dans la seconde</summary>
		/// <param name="modules1">Première liste de modules</param>
		/// <param name="modules2">Seconde liste de modules</param>
		/// <returns>Les modules de la première liste qui ne sont pas dans la seconde</returns>
		public static List<Module> GetExceptModules(IEnumerable<Module> modules1, IEnumerable<Module> modules2)
		{
			// Both lists are required; an empty list is allowed and gives either an empty result
			// or a full copy of the first list.
			if (modules1 == null)
			{
				throw new ArgumentNullException("modules1");
			}

			if (modules2 == null)
			{
				throw new ArgumentNullException("modules2");
			}

			List<Module> result = new List<Module>();
			// Output keeps the order of the first list and keeps its duplicates, since only
			// membership in the second list is tested.
			foreach (Module module in modules1)
			{
				// Comparison is on Code only, so two modules with the same code but other
				// differing fields are treated as equal. Cost grows as the product of both list
				// sizes.
				if (!modules2.Any(item => item.Code == module.Code))
				{
					result.Add(module);
				}
			}
			return result;
		}
	}
}
