using System.Collections.Generic;
using Lanlavik.Data.Task;

namespace Lanlavik.Porc.Core.Common.Partnerships
{
	/// <summary>Interface d'un activateur de partenariat</summary>
	public interface IPartnershipActivator
	{
		/// <summary>Obtient les tâches planifiées à créer puis installer lors de l'activation d'un partenariat</summary>
		/// <returns>Tâches planifiées à créer</returns>
		List<ScheduledTaskSetting> GetScheduledTaskSettings();
	}
}
