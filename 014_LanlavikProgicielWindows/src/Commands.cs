namespace Lanlavik.Progiciel.Windows
{
	using System.Windows.Input;
	using Lanlavik.Progiciel.Data.HelpVideos;
	using Lanlavik.Progiciel.Windows.Controls.HelpVideos;
	using Lanlavik.Windows.Commands;
	using Lanlavik.Windows.Input;

	/// <summary>
	/// Commands of the IP client shell: the help actions (videos, About) and the refresh of the panel commands.
	/// </summary>
	internal static class Commands
	{
		/// <summary>
		/// Opens the video given as parameter.
		/// </summary>
		public static readonly DelegateCommand ShowVideoCommand = new DelegateCommand("ShowVideoCommand", typeof(Commands), ShowVideoCommandExecuted);

		/// <summary>
		/// Shows the About form.
		/// </summary>
		public static ICommand ShowAboutCommand
		{
			get { return RoutedCommands.AboutCommand; }
		}

		private static void ShowVideoCommandExecuted(object parameter)
		{
			VideoLink video = parameter as VideoLink;
			if (video != null)
			{
				HelpVideosManager.Instance.LaunchVideo(video);
			}
		}

		/// <summary>
		/// The panel commands depend on the mode and the orientation of the main swapper: asks them again.
		/// </summary>
		public static void RefreshPanelCommands()
		{
			CommandManager.InvalidateRequerySuggested();
		}

		/// <summary>
		/// Handler of the mode and orientation changes of the main swapper.
		/// </summary>
		public static void MainSwapperModeOrientationChanged(object sender, Lanlavik.ValueChangedEventArgs e)
		{
			RefreshPanelCommands();
		}
	}
}
