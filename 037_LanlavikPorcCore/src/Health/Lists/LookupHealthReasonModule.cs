using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Health.Lists
{
	/// <summary>
	/// Liste déroulante des motifs sanitaires
	/// </summary>
	public class LookupHealthReasonModule : UICustomLookupModule<LookupHealthReasonModule, HealthReason, Guid, HealthReasonParams>
	{
		/// <summary>
		/// convertit une entité en une clef
		/// </summary>
		/// <param name="entity">l'entité dont on veut la clef</param>
		/// <returns>la clef de l'entité</returns>
		protected override Guid EntityToKey(HealthReason entity)
		{
			if (entity == null)
				throw new ArgumentNullException("entity");

			// The Guid identifier is the key that KeyToEntity later loads back.
			return entity.Id;
		}

		/// <summary>
		/// converti une entité en une chaîne de caractères en fonction d'une vue de cette entité
		/// </summary>
		/// <param name="view">vue à partir de laquelle on veut la chaîne de caractères</param>
		/// <returns>la chaîne de caractères équivalente à l'entité en fonction de la vue</returns>
		protected override string ViewToText(EntityViewBase<HealthReason> view)
		{
			if (view == null)
				throw new ArgumentNullException("view");

			return view.Entity.Name;
		}


		/// <summary>
		/// Convertit un clef en une entité
		/// </summary>
		/// <param name="key">la clef de l"entité que l'on veut</param>
		/// <returns>l'entité à partir de sa clef</returns>
		protected override HealthReason KeyToEntity(Guid key)
		{
			BusinessResult<HealthReason> result = this.InstanceFor<HealthReasonDataProvider>(HealthReasonDataProvider.Description).LoadHealthReason(key);
			CheckBusinessResult(result);

			return result.Value;
		}

		/// <summary>
		/// Charge toutes les entités de la liste déroulante
		/// </summary>
		/// <returns>toutes les entités de la liste déroulante</returns>
		protected override IEnumerable<HealthReason> LoadEntities()
		{
			var result = this.InstanceFor<HealthReasonDataProvider>(HealthReasonDataProvider.Description).LoadHealthReasons();
			CheckBusinessResult(result);

			// A failed load yields null instead of an empty sequence, so callers must handle null.
			if (result.IsSuccess)
				return result.Value.Where(reason => !Params.Entity.OnlyVisible || reason.Visible);

			return null;
		}

		/// <summary>
		/// converti une chaîne de caractères en une nouvelle entité (si le paramètre AddNewIfUnknown est positionné à true)
		/// </summary>
		/// <param name="text">chaine de caractère à convertir en entité</param>
		/// <returns>l'entité résultante de la conversion</returns>
		protected override HealthReason UnknownValueToNewEntity(string text)
		{
			HealthReason reason = null;
			var result = InstanceFor<HealthReasonDataProvider>(HealthReasonDataProvider.Description).LoadHealthReasons();
			this.CheckBusinessResult(result);
			// No new reason is created here: an existing reason whose name matches the text is
			// returned, or null when none matches or the load fails.
			if (result.IsSuccess)
				reason = result.Value.FirstOrDefault(item => POStringHelper.AreEqual(item.Name, text));

			return reason;
		}
	}
}
