using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Input;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Themes;
using Action = Lanlavik.Windows.Input.Action;

namespace Lanlavik.Windows.Controls
{
	/// <summary>
	/// Bouton servant pour l'aide en ligne
	/// </summary>
	public class HelpToggleButton : System.Windows.Controls.Primitives.ToggleButton, INotifyPropertyChanged
	{
		private List<Action> _items = new List<Action>();


		/// <summary>
		/// Permet de récupérer les actions standards
		/// Il n'y a pas de setter car on ajouter une action avec une méthode et non en settant la prop
		/// </summary>
		public ReadOnlyCollection<Action> Items
		{
			get
			{
				return new ReadOnlyCollection<Action>(this._items);
			}
		}
		/// <summary>
		/// Evènement qui sert à calculer les actions de l'aide en ligne
		/// </summary>
		public event EventHandler<CompleteHelpButtonActionsEventArgs> CompleteHelpButtonActions;


		/// <summary>
		/// Construit l'ensemble des actions possibles pour cet outil lorsque le bouton est coché.
		/// </summary>
		protected override void OnClick()
		{
			// The base call toggles IsChecked first, so the test below reads the new state.
			base.OnClick();
			CompleteHelpButtonActionsEventArgs helpActions;
			// Unchecking or the indeterminate state leaves Items unchanged and raises no
			// notification.
			if (IsChecked != null)
				if (IsChecked.Value)
				{
					this.BuildActions();
					helpActions = new CompleteHelpButtonActionsEventArgs();
					if (this.CompleteHelpButtonActions != null)
						this.CompleteHelpButtonActions(null, helpActions);
					// Extra actions always follow the F1 entry; a null or empty list adds nothing.
					if (helpActions.Actions != null && helpActions.Actions.Count > 0)
						this._items.AddRange(helpActions.Actions);
					this.RaisePropertyChanged("Items");
				}
		}

		/// <summary>
		/// Construit l'action sur le bouton d'aide, et l'ajoute à la liste des items de l'Help Button
		/// </summary>
		private void BuildActions()
		{
			List<Action> items = new List<Action>();

			items.Add(BuildHelpAction());

			// Each check replaces the list instead of clearing it, so actions never pile up across
			// clicks, and a wrapper read earlier still shows the old list.
			this._items = items;
		}

		/// <summary>
		/// Construit l'élément sur l'action help.
		/// </summary>
		/// <returns>Action construite</returns>
		private static Action BuildHelpAction()
		{
			Action buildHelpAction = new Action
			{
				Header = FrameworkResources.Instance.GetStringByLanguage("Ribbon.Help", CultureInfo.CurrentUICulture)
			   ,
				KeyGestureText = "F1"
			   ,
				ActionId = "Help_0"
			   ,
				Uid = "x_help_0"
			   ,
				Icon = ThemeHelper.FindResource("IconeFlatAideLivre") as System.Windows.Media.ImageSource
			   ,
				Command = ApplicationCommands.Help
			};

			return buildHelpAction;
		}


		public event PropertyChangedEventHandler PropertyChanged;

		private void RaisePropertyChanged(string propertyName)
		{
			if (this.PropertyChanged != null)
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
