namespace Lanlavik.Progiciel.Windows.Controls.HelpVideos
{
	using System;
	using System.Collections.Generic;
	using Lanlavik.Progiciel.Data.HelpVideos;

	/// <summary>
	/// Videos of a feature, which the handlers may filter by changing <see cref="Videos"/>.
	/// </summary>
	public class FilterHelpVideosEventArgs : EventArgs
	{
		public FilterHelpVideosEventArgs(string featureId, List<VideoLink> videos)
		{
			FeatureId = featureId;
			Videos = videos;
		}

		public string FeatureId { get; private set; }

		public List<VideoLink> Videos { get; set; }
	}
}
