namespace Lanlavik.Progiciel.Data.Domain
{
	public enum DatabaseStatus
	{
		/// <summary>
		/// Explicit values; renumbering changes persisted meanings.
		/// </summary>
		Upgraded = 0,
		Upgradable = 1,
		Undefined = 2,
      OverVersion = 3,
      UnderVersion = 4,
      Ok = Upgraded
	}
}
