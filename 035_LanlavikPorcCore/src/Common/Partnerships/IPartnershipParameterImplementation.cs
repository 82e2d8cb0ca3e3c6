using System;

namespace Lanlavik.Porc.Core.Common.Partnerships
{
	/// <summary>Interface d'une implémentation des paramètres de partenariat</summary>
	public interface IPartnershipParameterImplementation
	{
		/// <summary>Obtient le type des paramètres statiques du partenariat</summary>
		/// <returns>Type des paramètres statiques</returns>
		Type GetPartnershipStaticParameterType();

		/// <summary>Obtient le type des paramètres utilisateur du partenariat pour un niveau donné</summary>
		/// <param name="userParameterLevel">Niveau des paramètres utilisateur</param>
		/// <returns>Type des paramètres utilisateur</returns>
		Type GetPartnershipUserParameterType(PartnershipLevel userParameterLevel);
	}
}
