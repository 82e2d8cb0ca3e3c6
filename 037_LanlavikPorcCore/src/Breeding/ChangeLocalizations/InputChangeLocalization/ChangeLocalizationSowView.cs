using System;
using Lanlavik.Windows.Data;
using Collections = System.Collections.Generic;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Breeding;

namespace Lanlavik.Porc.Core.Breeding.ChangeLocalizations.InputChangeLocalization
{
	/// <summary>
	///  Edition d'une localisation d'une truie
	/// </summary>
	public partial class ChangeLocalizationSowView : EntityViewBase<ChangeLocalizationSow>
	{
		/// <summary>
		/// Libellé du dernier evt sur le parent pour l'affichage dans le grid
		/// </summary>
		public string LastEventKindDisplay
		{
			get 
			{
				// EntryDate is nullable but read with .Value, so a sow with no entry date throws
				// InvalidOperationException here when the grid binds this column; the date column
				// below has the same precondition.
				return BreederRule.GetLastEventKindLabel(this.EntryDate.Value, this.LastEventLastParityDate, this.LastEventLastParityKind, this.LastEventLastParityNature, this.OutputDate);
			}
		}

		/// <summary>
		/// Libellé de la parité du dernier evt sur le parent pour l'affichage dans le grid
		/// </summary>
		public string LastEventParityDisplay
		{
			get
			{
				// A missing entry parity is passed as 0 and a missing covering flag as false, so
				// null and "no covering" give the same label.
				return SowRule.GetParityLabel((this.EntryParity.HasValue) ? this.EntryParity.Value : 0, this.LastEventLastParityParity, (this.HasCovering.HasValue) ? this.HasCovering.Value : false);
			}
		}

		/// <summary>
		/// Date du dernier evt pour l'affichage dans le grid
		/// </summary>
		public DateTime? LastEventDateDisplay
		{
			get
			{
				// OutputDate is passed through still nullable.
				return BreederRule.GetLastEventDate(this.EntryDate.Value, this.LastEventLastParityDate, this.OutputDate);
			}
		}
	}
}
