using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
namespace Lanlavik.Porc.Core.Breeding.Inputs.Entries.InputBreedingEntry
{
	#region EntryTempHerdItemView
	/// <summary>
	/// Caractérisation des propriétés de la vue d'une entrée de porcelet
	/// </summary>
	public partial class EntryTempHerdItemView
	{
		#region Lecture seule

		/// <summary>
		/// Numéro d'index (BD) du père
		/// </summary>
		public string FatherAdditionalNo
		{
			get
			{
				// Returns null both when no father is set and when no parent record is found for
				// the id.
				if (FatherBreederId != null)
				{
					// Every read of this getter goes through the data provider to load the parent
					// record, with no caching here, so a binding that refreshes often repeats the
					// load each time.
					Porc.Core.Breeding.Inputs.Entries.EntryTempHerdParent fatherParent = Module.InstanceFor<EntryTempHerdDataProvider>(EntryTempHerdDataProvider.Description).LoadTempHerdParent(FatherBreederId.Value);
					if (fatherParent != null) return fatherParent.AdditionalNo;
					return null;
				}
				return null;
			}
		}

		/// <summary>
		/// Numéro d'index (BD) de la mère
		/// </summary>
		public string MotherAdditionalNo
		{
			get
			{
				// Returns null both when no mother is set and when no parent record is found for
				// the id.
				if (MotherBreederId != null)
				{
					Porc.Core.Breeding.Inputs.Entries.EntryTempHerdParent motherParent = Module.InstanceFor<EntryTempHerdDataProvider>(EntryTempHerdDataProvider.Description).LoadTempHerdParent(MotherBreederId.Value);
					if (motherParent != null) return motherParent.AdditionalNo;
					return null;
				}
				return null;
			}
		}

		#endregion
	}
	#endregion
}
