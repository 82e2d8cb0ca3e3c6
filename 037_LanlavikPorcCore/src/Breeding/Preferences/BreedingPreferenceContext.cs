/*
 * Holds a farm's breeding preferences: two single blocks (farm input and limits) and four maps
 * keyed by production unit Guid (unit input, targets/alerts, average values, batch management).
 * InitDefaultContext builds a fresh context and fills it from the preference service when the
 * current POContext has a farm id. It then offers the result to TryChange and, if that succeeds,
 * can refresh navigation rights. Assign copies every block and map from another context through
 * CloneableManager.DeepCopy before calling the base. The BreedingPreference property packs the
 * current state back into an entity.
 */
namespace Lanlavik.Porc.Core.Breeding.Preferences
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows;
	using Lanlavik.Data;
	using Lanlavik.Windows;
	using Lanlavik.Windows.Data;
	using Lanlavik.Progiciel.Windows;
	using Lanlavik.ComponentModel;
	using Lanlavik.ServiceModel;
	using Lanlavik.Porc.Core.Common;
	using Lanlavik.Porc.Core.Company.Navigations;

	/// <summary>
	/// Le context des préférences concernant l'élevage
	/// </summary>
	public class BreedingPreferenceContext : UIContext<BreedingPreferenceContext>
	{
		#region Fields

		/// <summary>
		/// Per-unit maps share one pattern: Get* returns null for an unknown unit, and Set* adds or
		/// replaces. A unit stored with a null preference reads back exactly like a missing one.
		/// </summary>
		private Dictionary<Guid, PreferenceInputProductionUnit> _preferenceInputProductionUnits =
			new Dictionary<Guid, PreferenceInputProductionUnit>();

		private Dictionary<Guid, PreferenceTargetAlert> _preferenceTargetAlert =
			new Dictionary<Guid, PreferenceTargetAlert>();

		private Dictionary<Guid, PreferenceAverageValue> _preferenceAverageValues =
			new Dictionary<Guid, PreferenceAverageValue>();

		private Dictionary<Guid, PreferenceBatchesManagement> _preferenceBatchesManagement =
			new Dictionary<Guid, PreferenceBatchesManagement>();

		#endregion Fields

		#region Accessor
		#region Exploitation
		private PreferenceInputFarm _preferenceInputFarm;
		/// <summary>
		/// Préférences bloc exploitation
		/// </summary>
		public PreferenceInputFarm PreferenceInputFarm
		{
			get
			{
				return _preferenceInputFarm;
			}
			set
			{
				// The frozen check comes before the write and the notification, so if it refuses
				// the change, neither the field nor listeners see anything.
				CheckIsNotFrozen();
				_preferenceInputFarm = value;
				RaisePropertyChanged("PreferenceInputFarm");
			}
		}
		#endregion

		#region Limites
		private PreferenceLimit _preferenceLimit;
		/// <summary>
		/// Préférences des limites
		/// </summary>
		public PreferenceLimit PreferenceLimit
		{
			get
			{
				return _preferenceLimit;
			}
			set
			{
				CheckIsNotFrozen();
				_preferenceLimit = value;
				RaisePropertyChanged("PreferenceLimit");
			}
		}
		#endregion

		#region Saisie UP
		/// <summary>
		/// Préférence sur la saisie UP
		/// </summary>
		/// <param name="productionUnitId">ProductionUnit</param>
		/// <returns>null si inexistante</returns>
		public PreferenceInputProductionUnit GetPreferenceInputProductionUnit(Guid productionUnitId)
		{
			// Any Guid, Guid.Empty included, is just another key here; an absent key yields null
			// rather than the KeyNotFoundException the indexer alone would throw.
			if (_preferenceInputProductionUnits.ContainsKey(productionUnitId))
			{
				return _preferenceInputProductionUnits[productionUnitId];
			}

			return null;
		}
		/// <summary>
		/// Liste des préférence sur la saisie UP
		/// </summary>
		public List<PreferenceInputProductionUnit> PreferenceInputProductionUnits
		{
			get
			{
				// Builds a new list on each read, so adding to or removing from it leaves the map
				// unchanged. Its order follows dictionary enumeration, not any sort.
				return _preferenceInputProductionUnits.Values.ToList();
			}
		}
		/// <summary>
		/// Sauvegarde des préférences sur la saisie UP
		/// </summary>
		/// <param name="productionUnitId">ProductionUnit</param>
		/// <param name="preference">préférence à enregistrer</param>
		public void SetPreferenceInputProductionUnit(Guid productionUnitId, PreferenceInputProductionUnit preference)
		{
			// Upsert: a second call for the same unit replaces the entry instead of failing as Add
			// would on a duplicate key. Unlike the block setters, this method does not check the
			// frozen state and raises no change notification.
			if (_preferenceInputProductionUnits.ContainsKey(productionUnitId))
			{
				_preferenceInputProductionUnits[productionUnitId] = preference;
			}
			else
			{
				_preferenceInputProductionUnits.Add(productionUnitId, preference);
			}
		}
		#endregion

		#region Objectifs/Alertes
		/// <summary>
		/// Préférence sur les objectifs/alertes
		/// </summary>
		/// <param name="productionUnitId">ProductionUnit</param>
		/// <returns>null si inexistante</returns>
		public PreferenceTargetAlert GetPreferenceTargetAlert(Guid productionUnitId)
		{
			// Same null-on-missing lookup as for the unit input preferences.
			if (_preferenceTargetAlert.ContainsKey(productionUnitId))
			{
				return _preferenceTargetAlert[productionUnitId];
			}

			return null;
		}

		/// <summary>
		/// Sauvegarde des préférences sur les objectifs/alertes
		/// </summary>
		/// <param name="productionUnitId">ProductionUnit</param>
		/// <param name="preference">préférence à enregistrer</param>
		public void SetPreferenceTargetAlert(Guid productionUnitId, PreferenceTargetAlert preference)
		{
			if (_preferenceTargetAlert.ContainsKey(productionUnitId))
			{
				_preferenceTargetAlert[productionUnitId] = preference;
			}
			else
			{
				_preferenceTargetAlert.Add(productionUnitId, preference);
			}
		}
		#endregion

		#region Valeurs moyennes
		/// <summary>
		/// Préférence sur les valeurs moyennes
		/// </summary>
		/// <param name="productionUnitId">ProductionUnit</param>
		/// <returns>null si inexistante</returns>
		public PreferenceAverageValue GetPreferenceAverageValue(Guid productionUnitId)
		{
			// Same null-on-missing lookup as for the unit input preferences.
			if (_preferenceAverageValues.ContainsKey(productionUnitId))
			{
				return _preferenceAverageValues[productionUnitId];
			}

			return null;
		}

		/// <summary>
		/// Sauvegarde des préférences sur les valeurs moyennes
		/// </summary>
		/// <param name="productionUnitId">ProductionUnit</param>
		/// <param name="preference">préférence à enregistrer</param>
		public void SetPreferenceAverageValue(Guid productionUnitId, PreferenceAverageValue preference)
		{
			if (_preferenceAverageValues.ContainsKey(productionUnitId))
			{
				_preferenceAverageValues[productionUnitId] = preference;
			}
			else
			{
				_preferenceAverageValues.Add(productionUnitId, preference);
			}
		}
		#endregion

		#region Gestion des bandes
		/// <summary>
		/// Préférences sur la gestion des bandes
		/// </summary>
		/// <param name="productionUnitId">ProductionUnit</param>
		/// <returns>null si inexistante</returns>
		public PreferenceBatchesManagement GetPreferenceBatchesManagement(Guid productionUnitId)
		{
			// Same null-on-missing lookup as for the unit input preferences.
			if (_preferenceBatchesManagement.ContainsKey(productionUnitId))
			{
				return _preferenceBatchesManagement[productionUnitId];
			}

			return null;
		}

		/// <summary>
		/// Sauvegarde des préférences sur la gestion des bandes
		/// </summary>
		/// <param name="productionUnitId">ProductionUnit</param>
		/// <param name="preference">préférence à enregistrer</param>
		public void SetPreferenceBatchesManagement(Guid productionUnitId, PreferenceBatchesManagement preference)
		{
			if (_preferenceBatchesManagement.ContainsKey(productionUnitId))
			{
				_preferenceBatchesManagement[productionUnitId] = preference;
			}
			else
			{
				_preferenceBatchesManagement.Add(productionUnitId, preference);
			}
		}
		#endregion
		#endregion

		/// <summary>
		/// Les préférences sous forme d'entité
		/// </summary>
		public BreedingPreference BreedingPreference
		{
			get
			{
				// A new entity is built on every read. The four dictionary fields are handed over
				// as they are, with no copy made here.
				return new BreedingPreference
				{
					PreferenceLimit = this.PreferenceLimit,
					PreferenceInputFarm = this.PreferenceInputFarm,
					PreferenceInputProductionUnits = _preferenceInputProductionUnits,
					PreferenceTargetAlerts = _preferenceTargetAlert,
					PreferenceAverageValues = _preferenceAverageValues,
					PreferenceBatchesManagements = _preferenceBatchesManagement
				};
			}
		}

		/// <summary>
		/// Initiation du contexte à partir du service
		/// </summary>
		/// <param name="specificationId">Spécification de l'initialisation</param>
		/// <param name="context">Contexte en cours</param>
		/// <param name="updateRights">Indique si on doit mettre à jour les droits</param>
		public static void InitDefaultContext(int specificationId, POContext context, bool updateRights = true)
		{
			// Rejects a null context before any service call is made.
			if (context == null)
			{
				throw new ArgumentNullException("context");
			}
			// The local result only steers control flow below: it decides whether TryChange and
			// the rights refresh run. It is not returned to the caller.
			BusinessResult result = new BusinessResult();
			BreedingPreferenceContext preferenceContext = new BreedingPreferenceContext();
			// Without a farm id nothing is loaded. The still-empty context, with null blocks and
			// empty maps, goes on to the TryChange step.
			if (context.FarmId.HasValue)
			{
				BusinessResult<BreedingPreference> preferenceResult = ServiceProviderHelper<Lanlavik.Porc.Core.Common.Preferences.IPreferenceService>.Instance.LoadBreedingPreference(specificationId, context.FarmId.Value);
				result.Merge(preferenceResult);
				// The load result was merged first, so a failed load makes the result fail. Only a
				// successful load with a non-null value fills the context.
				if (result.IsSuccess)
				{
					if (preferenceResult.Value != null)
					{
						preferenceContext.PreferenceLimit = preferenceResult.Value.PreferenceLimit;
						preferenceContext.PreferenceInputFarm = preferenceResult.Value.PreferenceInputFarm;

						// Each entry passes through the Set* methods; the new context's maps start
						// empty, so every call is an add. The loaded entity's four maps must be
						// non-null, or the foreach throws.
						foreach (Guid productionUnitId in preferenceResult.Value.PreferenceInputProductionUnits.Keys)
						{
							preferenceContext.SetPreferenceInputProductionUnit(productionUnitId, preferenceResult.Value.PreferenceInputProductionUnits[productionUnitId]);
						}

						foreach (Guid productionUnitId in preferenceResult.Value.PreferenceTargetAlerts.Keys)
						{
							preferenceContext.SetPreferenceTargetAlert(productionUnitId, preferenceResult.Value.PreferenceTargetAlerts[productionUnitId]);
						}

						foreach (Guid productionUnitId in preferenceResult.Value.PreferenceAverageValues.Keys)
						{
							preferenceContext.SetPreferenceAverageValue(productionUnitId, preferenceResult.Value.PreferenceAverageValues[productionUnitId]);
						}

						foreach (Guid productionUnitId in preferenceResult.Value.PreferenceBatchesManagements.Keys)
						{
							preferenceContext.SetPreferenceBatchesManagement(productionUnitId, preferenceResult.Value.PreferenceBatchesManagements[productionUnitId]);
						}
					}
				}
			}
			// && short-circuits: TryChange runs only on success, and UpdateRights runs only if
			// TryChange also returned true and updateRights is set. With updateRights false, the
			// context may still change while rights stay as they were.
			if (result.IsSuccess && BreedingPreferenceContext.TryChange(preferenceContext) && updateRights)
			{
				// The rights outcome is merged into the same local result.
				result.Merge(new ObjectContext().InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).UpdateRights());
			}
		}

		/// <summary>
		/// Assign prop to prop
		/// </summary>
		/// <param name="source">Entity from</param>
		protected override void Assign(BreedingPreferenceContext source)
		{
			if (source == null)
			{
				// A null source is rejected before any field of this context is touched.
				throw new ArgumentNullException("source");
			}
			// Each field is taken through CloneableManager.DeepCopy rather than assigned as a
			// reference. The source's private maps are read directly, which is allowed because
			// both objects are the same class.
			this._preferenceLimit = CloneableManager.DeepCopy<PreferenceLimit>(source.PreferenceLimit);
			this._preferenceInputFarm = CloneableManager.DeepCopy<PreferenceInputFarm>(source.PreferenceInputFarm);
			this._preferenceInputProductionUnits = CloneableManager.DeepCopy<Dictionary<Guid, PreferenceInputProductionUnit>>(source._preferenceInputProductionUnits);
			this._preferenceTargetAlert = CloneableManager.DeepCopy<Dictionary<Guid, PreferenceTargetAlert>>(source._preferenceTargetAlert);
			this._preferenceAverageValues = CloneableManager.DeepCopy<Dictionary<Guid, PreferenceAverageValue>>(source._preferenceAverageValues);
			this._preferenceBatchesManagement = CloneableManager.DeepCopy<Dictionary<Guid, PreferenceBatchesManagement>>(source._preferenceBatchesManagement);
			// The base class is assigned last, after the preference fields have been set.
			base.Assign(source);
		}
	}
}
