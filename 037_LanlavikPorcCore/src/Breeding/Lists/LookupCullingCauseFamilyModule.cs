namespace Lanlavik.Porc.Core.Breeding.Lists
{
	using System;
	using System.Linq;
	
	using Lanlavik.Windows;
	using Lanlavik.Windows.Lookups;
	using Lanlavik.Windows.Lookups.Internal;

	using System.Windows;

    /// <summary>
    ///  Module pour le composant Lookup des familles de motifs de reforme.
    /// </summary>
    public class LookupCullingCauseFamilyModule : UICustomLookupModule<LookupCullingCauseFamilyModule, CullingCauseFamily, Guid>
	{
		#region Overridden methods

		/// <summary>
		/// Retourne une clé à partir d'une entité.
		/// </summary>
		protected override Guid EntityToKey(CullingCauseFamily entity)
		{
			if (entity == null)
			{
				throw new ArgumentNullException("entity");
			}
	
			return entity.Id;
		}

		/// <summary>
		/// Converti un EntityView en string.
		/// </summary>
		protected override string ViewToText(Lanlavik.Windows.Data.EntityViewBase<CullingCauseFamily> view)
		{
			if (view == null)
			{
				throw new ArgumentNullException("view");
			}
	
			// Families are shown and typed by name, which is why unknown text is looked up by name
			// below.
			return view.Entity.Name;
		}

		/// <summary>
		/// Charge une entité à partir de sa clé et retourne l'entité ou null.
		/// </summary>
		protected override CullingCauseFamily KeyToEntity(Guid key)
		{
			var result = InstanceFor<CullingCauseFamilyDataProvider>(CullingCauseFamilyDataProvider.Description).LoadCullingCauseFamily(key);
			CheckBusinessResult(result);
			return result.Value;
		}

		/// <summary>
		/// Charge la collection d'entités.
		/// </summary>
		protected override System.Collections.Generic.IEnumerable<CullingCauseFamily> LoadEntities()
		{
			var result = InstanceFor<CullingCauseFamilyDataProvider>(CullingCauseFamilyDataProvider.Description).LoadCullingCauseFamilies();
			CheckBusinessResult(result);
			if (result.IsSuccess)
			{
				// Only visible families are offered. The filter is lazy, so it runs each time the
				// sequence is enumerated.
				return result.Value.Where(family => family.Visible);
			}
			// A failed load returns null rather than an empty sequence.
			return null;
		}

		/// <summary>
		/// Converti une valeur inconue en un nouvelle entité (retourne null si
		/// aucune correspondance trouvée).
		/// </summary>
		/// <param name="text">Texte contenu dans le lookUp</param>
		/// <param name="e">UnknownValueToNewItemArgs</param>
		protected override CullingCauseFamily UnknownValueToNewEntity(string text, UnknownValueToNewItemArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}
	
			CullingCauseFamily newItem = null;
			
			// Empty or null text creates nothing and does not cancel the value.
			if (!string.IsNullOrEmpty(text))
			{
				var result = InstanceFor<CullingCauseFamilyDataProvider>(CullingCauseFamilyDataProvider.Description).LoadCullingCauseFamily(text);
				CheckBusinessResult(result);
				// A new family is offered only when the name lookup succeeds and finds no family.
				// If a family with that name exists, newItem stays null and the value is not
				// cancelled.
				if (result.IsSuccess && result.Value == null)
				{
					if (DialogBox.Confirm(ApplicationResources.Instance.GetString("//Core.Breeding.Lookup.CreateCullingCauseFamily", text)) == System.Windows.MessageBoxResult.OK)
					{
						// A fresh Guid is used, so SaveNewEntity's lookup by id finds nothing and
						// proceeds to add it. The new family is visible so it passes the
						// LoadEntities filter.
						newItem = new CullingCauseFamily
						              {
						              	Id = Guid.NewGuid(),
						              	Name = text,
						              	Visible = true
						              };
					}
					else
					{
						// Declining the confirmation cancels the typed value instead of leaving it
						// unresolved.
						e.CancelValue = true;
					}
				}
				else if (! result.IsSuccess)
				{
					// A failed name lookup also cancels the value, so no family is created from an
					// unchecked name.
					e.CancelValue = true;
				}
			}
			
			return newItem;
		}

		/// <summary>
		/// Enregistre le nouveau item (table).
		/// </summary>
		protected override void SaveNewEntity(CullingCauseFamily newEntity)
		{
			if (newEntity == null)
			{
				throw new ArgumentNullException("newEntity");
			}
	
			var result = new Lanlavik.Data.BusinessResult();
			// The family is added only if no family with this id exists, so saving the same entity
			// twice adds it once.
			var resul1 = InstanceFor<CullingCauseFamilyDataProvider>(CullingCauseFamilyDataProvider.Description).LoadCullingCauseFamily(newEntity.Id);
			result.Merge(resul1);
			
			if(resul1.IsSuccess && resul1.Value == null)
			{
				// The current navigation context must carry a farm id; the family is added under
				// that farm.
				result.Merge(Lanlavik.ServiceModel.ServiceProviderHelper<ICullingCauseFamilyService>.Instance.AddCullingCauseFamily(InstanceFor<Company.Navigations.NavigationDataProvider>(Company.Navigations.NavigationDataProvider.Description).CurrentNavigationContext.FarmId.Value, newEntity));
			}
			
			if(result.IsSuccess)
			{
				// The cache is updated only after the load and the add both succeed, so the lookup
				// never lists a family that was not saved.
				InstanceFor<CullingCauseFamilyDataProvider>(CullingCauseFamilyDataProvider.Description).AddToCache(newEntity);
			}
			
			// Errors are reported last, after caching has been decided on the merged result.
			CheckBusinessResult(result);
		}

		#endregion

		#region Public constructors

		public LookupCullingCauseFamilyModule()
		{
		}

		#endregion
	}
}
