using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.Porc.Core.Administration.Delegations
{
	/// <summary>Classe de gestion des règles liées aux délégations</summary>
	public static class DelegationRule
	{
		/// <summary>Indique si l'utilisateur à un droit d'accès en saisie ou télécahrgement sur une unité de production</summary>
		public static Boolean HasProductionUnitAccessRight(List<DelegationItem> portFolio)
		{
			// True as soon as one portfolio entry grants either data download or input; an empty
			// portfolio gives false and a null one throws.
			return portFolio
				.Where(Item => Item.Data || Item.Input)
				.FirstOrDefault() != null;
		}
	}
}
