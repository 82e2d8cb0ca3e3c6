namespace Lanlavik.Porc.Core.Common
{
	/// <summary>
	/// Identifiers of the menus shown on view members (<see cref="Lanlavik.Windows.Data.MenuAttribute"/>).
	/// </summary>
	public static class MenuIds
	{
		/// <summary>
		/// The farm group lookup of the partnership parameters.
		/// </summary>
		public const string PARTNERSHIP_PARAMETER_COMPANY_FARMGROUP_LOOKUP = "PARTNERSHIP_PARAMETER_COMPANY_FARMGROUP_LOOKUP";

		/// <summary>
		/// The farm lookup of the partnership parameters.
		/// </summary>
		public const string PARTNERSHIP_PARAMETER_COMPANY_FARM_LOOKUP = "PARTNERSHIP_PARAMETER_COMPANY_FARM_LOOKUP";

		/// <summary>
		/// The production unit lookup of the partnership parameters.
		/// </summary>
		public const string PARTNERSHIP_PARAMETER_COMPANY_PRODUCTIONUNIT_LOOKUP = "PARTNERSHIP_PARAMETER_COMPANY_PRODUCTIONUNIT_LOOKUP";
	}
}
