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
      Ok = Upgraded,
      /// <summary>Base plus ancienne que l'application (nom des appelants de UnderVersion).</summary>
      OlderVersion = UnderVersion,
      /// <summary>Base plus récente que l'application (nom des appelants de OverVersion).</summary>
      UpperVersion = OverVersion
	}
}
