namespace Lanlavik.Progiciel.Windows.Controls.HelpVideos
{
	using System;
	using System.Collections.Generic;
	using Lanlavik.ComponentModel;
	using Lanlavik.Net;
	using Lanlavik.Progiciel.Data.HelpVideos;
	using Lanlavik.Rights;
	using System.Collections.ObjectModel;
	using System.Diagnostics;

	/// <summary>
	/// class centralisant l'usage et des l'initialisation des vidéos d'aide
	/// </summary>
	public class HelpVideosManager : DescriptableObjectContextOwnerBase
	{
		private static HelpVideosManager _instance;

		/// <summary>
		/// evenement de filtrage des vidéos
		/// </summary>
		public static event EventHandler<FilterHelpVideosEventArgs> FilterHelpVideos;

		/// <summary>
		/// evenement après le chargement des vidéos
		/// </summary>
		public static event EventHandler HelpVideosFilledFromServeur;

		/// <summary>
		/// Construit un objet HelpVideosManager
		/// </summary>
		private HelpVideosManager()
		{
		}

		/// <summary>
		/// Gets the singleton instance.
		/// </summary>
		/// <value>The singleton instance.</value>
		public static HelpVideosManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new HelpVideosManager();
				}
				return _instance;
			}
		}

		/// <summary>
		/// Launches the video.
		/// </summary>
		/// <param name="video">The video.</param>
		public void LaunchVideo(VideoLink video)
		{
			Requires.NotNull(video, "video");

			Uri videoUri;
			// Only absolute http or https addresses are opened; any other address does nothing and
			// records no view.
			if (!string.IsNullOrEmpty(video.URL) && TryGetWebUri(video.URL, out videoUri))
			{
				Process.Start(videoUri.AbsoluteUri);

				// The view is recorded only after Process.Start returns, so a failed launch is
				// never counted.
				NotifyVideoViewing(video.VideoId);
			}
		}

		/// <summary>
		/// Vérifie que l'adresse est une URL absolue http ou https
		/// </summary>
		/// <param name="url">L'adresse de la vidéo</param>
		/// <param name="uri">L'URL obtenue</param>
		/// <returns><c>true</c> si l'adresse est une URL web; sinon, <c>false</c>.</returns>
		private static bool TryGetWebUri(string url, out Uri uri)
		{
			return Uri.TryCreate(url, UriKind.Absolute, out uri)
				&& (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
		}


		/// <summary>
		/// Prélancement du chargement des videos d'aide
		/// </summary>
		internal void PreLoadVideos()
		{
			HelpVideosDataProviderHelper.HelpVideosFilledFromServeurInternal += this.HelpVideosDataProviderHelper_HelpVideosFilledFromServeur;
			base.InstanceFor<IHelpVideosDataProvider>(HelpVideosDataProviderHelper.IHelpVideosDataProviderDescription).PreloadVideos();
		}

		/// <summary>
		/// Événement déclenché lorsque l'on a fini de charger les videos d'aide
		/// </summary>
		/// <param name="sender">the sender</param>
		/// <param name="e">the event args</param>
		private void HelpVideosDataProviderHelper_HelpVideosFilledFromServeur(object sender, EventArgs e)
		{
			// Copying the event to a local keeps the null check and the call on the same handler
			// list, even if a subscriber detaches in between.
			EventHandler handler = HelpVideosFilledFromServeur;
			EventArgs args = new EventArgs();
			if (handler != null)
			{
				// The event is static, so there is no sender to pass.
				handler(null, args);
			}

			// The handler removes itself after the first notification, so each PreLoadVideos call
			// relays at most one completion; another PreLoadVideos call subscribes it again.
			HelpVideosDataProviderHelper.HelpVideosFilledFromServeurInternal -= this.HelpVideosDataProviderHelper_HelpVideosFilledFromServeur;
		}

		/// <summary>
		/// Comptabilise la visualisation d'une vidéo
		/// </summary>
		/// <param name="videoId">Le Id de la vidéo d'aide</param>
		internal void NotifyVideoViewing(int videoId)
		{
			base.InstanceFor<IHelpVideosDataProvider>(HelpVideosDataProviderHelper.IHelpVideosDataProviderDescription).NotifyVideoViewing(videoId);
		}

		/// <summary>
		/// Get the help videos for a given featureId
		/// </summary>
		/// <param name="featureId">The id of the current feature</param>
		/// <returns>The list of corresponding videos</returns>
		public ReadOnlyCollection<VideoLink> GetAllVideos(string featureId)
		{
			List<VideoLink> videos = new List<VideoLink>();

			if (CanDisplayVideos())
			{
				var videoResult = base.InstanceFor<IHelpVideosDataProvider>(HelpVideosDataProviderHelper.IHelpVideosDataProviderDescription).GetVideos(featureId);

				// A failed or empty result leaves the list empty instead of throwing.
				if (videoResult.IsSuccess && videoResult.Value != null)
				{
					videos = FilterVideos(featureId, videoResult.Value.Videos);
				}
			}

			// Callers always get a collection, which is empty when offline or without access.
			return new ReadOnlyCollection<VideoLink>(videos);
		}

		/// <summary>
		/// vidage de la liste des videos
		/// </summary>
		internal void ClearVideos()
		{
			// Clearing does nothing when no provider is available.
			if (base.IsTranslationAvailable(HelpVideosDataProviderHelper.IHelpVideosDataProviderDescription))
			{
				base.InstanceFor<IHelpVideosDataProvider>(HelpVideosDataProviderHelper.IHelpVideosDataProviderDescription).ClearVideos();
			}
		}

		/// <summary>
		/// Determines whether this instance can display videos.
		/// </summary>
		/// <returns><c>true</c> if this instance can display videos; otherwise, <c>false</c>.</returns>
		private static bool CanDisplayVideos()
		{
			// The internet check comes first, so the rights check is skipped when offline.
			return InternetConnection.CheckInternetConnection() && (HelpVideosFunctions.RightGlobalAccessToHelpVideosFunction.RightType != RightType.Nothing);
		}

		/// <summary>
		/// Filter the help videos list
		/// </summary>
		/// <param name="featureId">The feature id</param>
		/// <param name="videos">The initial video list</param>
		/// <returns>The filtered video list</returns>
		private static List<VideoLink> FilterVideos(string featureId, List<VideoLink> videos)
		{
			FilterHelpVideosEventArgs args = new FilterHelpVideosEventArgs(featureId, videos);
			EventHandler<FilterHelpVideosEventArgs> handler = FilterHelpVideos;
			if (handler != null)
			{
				handler(null, args);
			}

			// The handlers filter by changing args.Videos, and the list they leave is what gets
			// returned.
			return args.Videos;
		}
	}
}
