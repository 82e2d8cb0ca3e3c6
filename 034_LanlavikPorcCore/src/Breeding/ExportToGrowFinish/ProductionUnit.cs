using System;

namespace Lanlavik.Porc.Core.Breeding.ExportToGrowFinish
{
  #region ProductionUnit
	//-------------------------------------------------------------------------------------------------------------------------------
	/// <summary>
	/// Classe ProductionUnit
	/// </summary>
	//-------------------------------------------------------------------------------------------------------------------------------
	public class ProductionUnit
	{
    #region Accesseurs
		/// <summary>
		/// Identifiant
		/// </summary>
		public Guid Id { get; set; }
    #endregion
	}
	#endregion
}
