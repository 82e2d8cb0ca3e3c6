using System;
using Lanlavik.ComponentModel;
using Lanlavik.Windows;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Inputs.Coverings;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Entries
{
	/// <summary>
	/// Parameter to open Entry Covering form.
	/// </summary>
	public class BreedingEntryCoveringParameter
	{
		/// <summary>
		/// Context which need form.
		/// </summary>
		public IObjectProvider Context { get; set; }

		/// <summary>
		/// Handler to execute for save.
		/// </summary>
		public System.Func<Coverings.BreedingCovering, BusinessResult> SaveHandler { get; set; }

        /// <summary>
        /// Load deep-copies this covering, so edits made in the form never change the instance the
        /// caller passed in.
        /// </summary>
        public Coverings.BreedingCovering Covering { get; set; }
	}
}
