#pragma warning disable IDE0130 // Namespace does not match folder structure

using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.NursingRobots
{
	/// <summary>
	/// Classe statique contenant les règles de validation des entités NursingRobot (Robot d'allaitement).
	/// </summary>
	public static class NursingRobotRule
	{
		/// <summary>
		/// Contrôle d'un robot d'allaitement.
		/// </summary>
		/// <param name="nursingRobot">Robot d'allaitement.</param>
		/// <returns>Résultat du contrôle du robot d'allaitement.</returns>
		public static BusinessResult Check(NursingRobot nursingRobot)
		{
			// Code and name are checked independently, so both errors can be returned together.
			BusinessResult result = new BusinessResult();

			// An empty string counts as missing in the same way as null.
			if (string.IsNullOrEmpty(nursingRobot.Code))
			{
				result.AddError(() => nursingRobot.Code, Core.BusinessErrorKindsCore.NursingRobot.NursingRobotCodeMandatory, "Core.Breeding.Errors.MandatoryCode");
			}
			if (string.IsNullOrEmpty(nursingRobot.Name))
			{
				result.AddError(() => nursingRobot.Name, Core.BusinessErrorKindsCore.NursingRobot.NursingRobotNameMandatory, "Core.Breeding.Errors.MandatoryName");
			}

			return result;
		}
	}
}
