/*
 * Adds read-only Age: null without BirthDate, else whole days from BirthDate to DateTime.Today, so
 * ten days back gives 10; a future date gives a negative count.
 */
using System;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Entries.InputBreedingEntry
{
	public partial class EntrySearchBreederView : EntityViewBase<EntrySearchBreeder>
	{
		public System.Nullable<int> Age
		{
			get
			{
				if (this.BirthDate != null)
				{
					var now = DateTime.Today;
					return now.Subtract((DateTime)this.BirthDate).Days;
				}
				return null;
			}
		}
	}
}
