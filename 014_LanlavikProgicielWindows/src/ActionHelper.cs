/*
 * Creates menu actions for the help videos and the About window, each with a header, an id, a Uid,
 * the matching command and, when the theme provides it, an icon.
 */
using Lanlavik.Progiciel.Data.HelpVideos;
using Lanlavik.Windows;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Themes;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Media;

namespace Lanlavik.Progiciel.Windows
{
	/// <summary>
	/// Description of ActionHelper.
	/// </summary>
	internal static class ActionHelper
	{
		public static List<Action> BuildActions(ReadOnlyCollection<VideoLink> listVideos)
		{
			List<Action> actions = new List<Action>();
			// One video action per link, in the order of the input collection.
			foreach (VideoLink video in listVideos)
			{
				actions.Add(BuildVideoAction(video));
			}

			return actions;
		}

		public static Action BuildVideoAction(VideoLink videoLink)
		{
			// The video id makes ActionId and Uid distinct per video, and the link itself is
			// passed as the command parameter.
			Action action = new Action { Header = videoLink.Title, ActionId = "Video_" + videoLink.VideoId, Uid = "x_video_" + videoLink.VideoId, Command = Commands.ShowVideoCommand, CommandParameter = videoLink };
			// If the theme lacks this resource, the Icon property is left unset instead of
			// failing.
			var icon = ThemeHelper.FindResource("IconeFlatVideoGris") as ImageSource;
			if (icon != null)
				action.Icon = icon;
			return action;
		}

		public static Action BuildAboutAction()
		{
			// The header is looked up for the current UI culture.
			Action action = new Action { Header = FrameworkResources.Instance.GetStringByLanguage("About.AboutForm.ActionHeader", System.Globalization.CultureInfo.CurrentUICulture), ActionId = "About_0", Uid = "x_about_0", Command = Commands.ShowAboutCommand };
			var icon = ThemeHelper.FindResource("IconeFlatInformation") as ImageSource;
			if (icon != null)
				action.Icon = icon;
			return action;
		}
	}
}
