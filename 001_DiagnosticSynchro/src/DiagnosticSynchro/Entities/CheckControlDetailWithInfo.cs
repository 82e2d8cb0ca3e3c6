namespace DiagnosticSynchro.Entities
{
	/// <summary>
	/// Adds a result and its text to a single detail line, so each sync service can be approved
	/// separately.
	/// </summary>
	public class CheckControlDetailWithInfo : CheckControlDetail
	{
		// Indicateur de réussite du test
		public bool IsApproved
		{
			get;
			set;
		}

		// Résultat testé sur la plage de flux
		public string ResultText
		{
			get;
			set;
		}
	}
}
