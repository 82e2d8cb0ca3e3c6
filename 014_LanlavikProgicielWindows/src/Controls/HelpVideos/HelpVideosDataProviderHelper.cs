namespace Lanlavik.Progiciel.Windows.Controls.HelpVideos
{
	using System;
	using Lanlavik.ComponentModel;

	/// <summary>
	/// Where the help videos come from: the description that an application translates to its videos provider, and
	/// the notice the provider gives once the videos are loaded from the server.
	/// </summary>
	internal static class HelpVideosDataProviderHelper
	{
		/// <summary>
		/// Description of the videos provider; without a translation, no provider is available.
		/// </summary>
		internal static readonly RefObjectDescription<IHelpVideosDataProvider> IHelpVideosDataProviderDescription = new RefObjectDescription<IHelpVideosDataProvider>();

		/// <summary>
		/// Raised by the provider once the videos are loaded from the server.
		/// </summary>
		internal static event EventHandler HelpVideosFilledFromServeurInternal;

		/// <summary>
		/// Called by the provider once the videos are loaded from the server.
		/// </summary>
		internal static void OnHelpVideosFilledFromServeur()
		{
			EventHandler handler = HelpVideosFilledFromServeurInternal;
			if (handler != null)
			{
				handler(null, EventArgs.Empty);
			}
		}
	}
}
