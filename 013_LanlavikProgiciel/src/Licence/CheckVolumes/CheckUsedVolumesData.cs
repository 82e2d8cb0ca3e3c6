namespace Lanlavik.Progiciel.Licence.CheckVolumes {
	using Lanlavik.Progiciel.Data.Licence;

	/// <summary>
	/// Classe de travail pour le contrôle des volumes
	/// </summary>
	// ReSharper disable once InconsistentNaming
	internal class CheckUsedVolumesData : Data.Licence.CheckVolumes.ICheckUsedVolumesData {

		/// <summary>
		/// Constructeurs
		/// </summary>
		public CheckUsedVolumesData() {
			// UsedVolumesData starts as an empty instance, never null, until a caller replaces it.
			_usedVolumesData = new Data.Licence.CheckVolumes.UsedVolumesData();
		}

		/// <summary>
		/// Gets or sets the used volumes.
		/// </summary>
		/// <value>The used volumes.</value>
		public Data.Licence.CheckVolumes.UsedVolumesData UsedVolumesData {
			get {
				return _usedVolumesData;
			}
			set {
				_usedVolumesData = value;
			}
		}

		/// <summary>
		/// Gets or sets the licence.
		/// </summary>
		/// <value>The licence.</value>
		public InstalledLicence Licence {
			get {
				return _licence;
			}
			set {
				_licence = value;
			}
		}

		private Data.Licence.CheckVolumes.UsedVolumesData _usedVolumesData;
		/// <summary>
		/// Licence stays null until set; callers test it before checking volumes.
		/// </summary>
		private InstalledLicence _licence;
	}
}
