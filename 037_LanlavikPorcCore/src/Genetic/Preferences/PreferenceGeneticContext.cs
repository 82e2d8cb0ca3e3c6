using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Progiciel.Windows;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Genetic.Preferences
{
	/// <summary>
	/// Contexte des préférences génétique
	/// </summary>
	public class PreferenceGeneticContext : UIContext<PreferenceGeneticContext>
	{
		#region Properties
		/// <summary>
		/// Keyed by production unit id, so each unit holds at most one genetic preference; setting
		/// it again replaces the old one.
		/// </summary>
		private Dictionary<Guid, PreferenceGeneticProductionUnit> _preferenceProductionUnits = new Dictionary<Guid, PreferenceGeneticProductionUnit>();
		/// <summary>
		/// Préférences des UPs
		/// </summary>
		public List<PreferenceGeneticProductionUnit> PreferenceProductionUnits
		{
			get
			{
				// Returns a new list on each call, so adding to or removing from it leaves the
				// stored preferences unchanged.
				return _preferenceProductionUnits.Values.ToList();
			}
		}
		#endregion Properties

		#region Methods
		/// <summary>
		/// Renvoit la préférence génétique d'une UP à partir de son ID.
		/// </summary>
		/// <param name="productionUnitId"></param>
		/// <returns></returns>
		public PreferenceGeneticProductionUnit GetPreferenceGeneticProductionUnit(Guid productionUnitId)
		{
			if(_preferenceProductionUnits.ContainsKey(productionUnitId))
			{
				return _preferenceProductionUnits[productionUnitId];
			}
			else
			{
				// An unknown id returns null rather than throwing, so callers must check the
				// result.
				return null;
			}
		}

		/// <summary>
		/// Définir la préférence d'une UP à partir de son ID.
		/// </summary>
		/// <param name="productionUnitId"></param>
		/// <param name="preference"></param>
		public void SetPreferenceGeneticProductionUnit(Guid productionUnitId, PreferenceGeneticProductionUnit preference)
		{
			if(_preferenceProductionUnits.ContainsKey(productionUnitId))
			{
				_preferenceProductionUnits[productionUnitId] = preference;
			}
			else
			{
				_preferenceProductionUnits.Add(productionUnitId, preference);
			}
		}

		/// <summary>
		/// Permet d'initialiser le <see cref="PreferenceGeneticContext"/> en chargeant les données depuis la base
		/// </summary>
		/// <param name="specificationId">ID de la spécification concernée</param>
		/// <param name="farmId">ID de l'élevage concerné</param>
		public static void InitDefaultContext(int specificationId, Guid farmId)
		{
			BusinessResult result = new BusinessResult();

			PreferenceGeneticContext context = new PreferenceGeneticContext();

			BusinessResult<PreferenceGenetic> PreferenceGeneticLoadResult = ServiceProviderHelper<IPreferenceService>.Instance.LoadPreferenceGenetic(specificationId, farmId);
			result.Merge(PreferenceGeneticLoadResult);
			// A successful load with a null value still installs an empty context.
			if(result.IsSuccess && PreferenceGeneticLoadResult.Value != null)
			{
				foreach(Guid id in PreferenceGeneticLoadResult.Value.PreferenceProductionUnits.Keys)
				{
					context.SetPreferenceGeneticProductionUnit(id, PreferenceGeneticLoadResult.Value.PreferenceProductionUnits[id]);
				}
			}

			// On failure the context is not changed and the previous default stays in place;
			// nothing reports the error here.
			if(result.IsSuccess)
			{
				TryChange(context);
			}
		}

		protected override void Assign(PreferenceGeneticContext source)
		{
			if(source == null)
			{
				throw new ArgumentNullException(nameof(source));
			}

			// Deep copy so the new context shares no dictionary or preference objects with the
			// source; later edits to either one leave the other unchanged.
			_preferenceProductionUnits = CloneableManager.DeepCopy(source._preferenceProductionUnits);
			base.Assign(source);
		}
		#endregion Methods
	}
}
