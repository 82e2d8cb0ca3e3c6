namespace Lanlavik.Progiciel.Host {

	using Lanlavik.Data;
	using Lanlavik.ServiceModel;
	using Lanlavik.ServiceModel.Activation;

	/// <summary>
	/// Thin service facade; both operations hand straight to WebHostManagerHelper and return its
	/// result unchanged.
	/// </summary>
	public class WebHostService : ServiceBase, IWebHostService {

		#region IWebHostService Membres

		/// <summary>
		/// Monte/Démarre le serveur web
		/// </summary>
		/// <returns>Retour métier</returns>
		public BusinessResult MountWebServerLocally() {
			return WebHostManagerHelper.MountWebServerLocally();
		}

		/// <summary>
		/// Démonte/Arrête le serveur web
		/// </summary>
		/// <returns>Retour métier</returns>
		public BusinessResult UnmountWebServerLocally() {
			return WebHostManagerHelper.UnmountWebServerLocally();

		}
		#endregion
	}
}
