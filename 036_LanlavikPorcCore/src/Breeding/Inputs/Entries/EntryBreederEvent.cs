namespace Lanlavik.Porc.Core.Breeding.Inputs.Entries {
	/// <summary>
	/// Plain settable data holder with no validation; the flags default to false until a caller
	/// sets them.
	/// </summary>
	public class EntryBreederEvent {
		/// <summary>
		/// This breeder Id
		/// </summary>
		public System.Guid BreederId { get; set; }

		/// <summary>
		/// An event exists after this breeder event
		/// </summary>
		public bool ExistAfterEvent { get; set; }

		/// <summary>
		/// A boar covering exist at this date
		/// </summary>
		public bool ExistBoarCovering { get; set; }
	}
}
