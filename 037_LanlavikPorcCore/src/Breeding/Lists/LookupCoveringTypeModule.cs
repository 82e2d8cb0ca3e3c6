namespace Lanlavik.Porc.Core.Breeding.Lists
{
	using System;
	using System.Linq;
	
	using Lanlavik.Porc.Core.Common;
	using Lanlavik.Windows.Lookups;
	
	/// <summary>
	///  Module pour le composant Lookup des types de saillie.
	/// </summary>
	public class LookupCoveringTypeModule : UICustomLookupModule<LookupCoveringTypeModule, CoveringType, Guid, CoveringTypeParam>
	{
		#region Overridden methods

		/// <summary>
		/// Charge une entité à partir de sa clé et retourne l'entité ou null.
		/// </summary>
		protected override CoveringType KeyToEntity(Guid key)
		{
			// Returns the provider's value for this key after the result is checked.
			var result = InstanceFor<CoveringTypeDataProvider>(CoveringTypeDataProvider.Description).LoadCoveringType(key);
			CheckBusinessResult(result);
			return result.Value;
		}

		/// <summary>
		/// Charge la collection d'entités.
		/// </summary>
		protected override System.Collections.Generic.IEnumerable<CoveringType> LoadEntities()
		{
			var result = InstanceFor<CoveringTypeDataProvider>(CoveringTypeDataProvider.Description).LoadCoveringTypes();
			CheckBusinessResult(result);
			if (!result.IsSuccess || result.Value == null)
			{
				return Enumerable.Empty<CoveringType>();
			}
			return result.Value.Where(coveringtype => !Params.Entity.OnlyVisible || coveringtype.Visible);
		}

		/// <summary>
		/// Converti un EntityView en string.
		/// </summary>
		protected override string ViewToText(Lanlavik.Windows.Data.EntityViewBase<CoveringType> view)
		{
			if (view == null)
			{
				throw new ArgumentNullException("view");
			}
	
			// The lookup displays the code, so typed text is compared against it as well.
			return view.Entity.Code;
		}

		/// <summary>
		/// Converti une valeur inconue en un nouvelle entité (retourne null si
		/// aucune correspondance trouvée).
		/// </summary>
		protected override CoveringType UnknownValueToNewEntity(string text)
		{
			// Stays null when nothing matches or the load is not a success, so unknown text never
			// creates a covering type.
			CoveringType newItem = null;
			var resul = InstanceFor<CoveringTypeDataProvider>(CoveringTypeDataProvider.Description).LoadCoveringTypes();
			CheckBusinessResult(resul);
			
			if (resul.IsSuccess)
			{
				// Matches on the name or the code, and the first hit in load order wins.
				newItem = resul.Value.FirstOrDefault(item => POStringHelper.AreEqual(item.Name, text) || POStringHelper.AreEqual(item.Code, text));
			}
		
			return newItem;
		}

		#endregion
		
		#region Public constructors

		public LookupCoveringTypeModule()
		{
		}

		#endregion
	}
}
