using System.Windows;

namespace Lanlavik.Windows.Input
{
	///<summary>
	///Groupe de boutons radio
	///Thread Safe
	///</summary>
	public class CheckGroup : DependencyObject
	{
		private ICheckable _selectedItem;
		private bool _selectionChanging;

		///<summary>
		///L'élément sélectionné actuellement
		///</summary>
		public ICheckable SelectedItem
		{
			get { return _selectedItem; }
		}

		///<summary>
		/// Constructor
		///</summary>
		public CheckGroup()
		{
		}

		///<summary>
		///Selectionne un élément dans le groupe d'élément
		///Peut être lancé depuis n'importe quel thread
		///</summary>
		///<param name="target">l'élément à sélectionner</param>
		public void SelectItem(ICheckable target)
		{
			// A change raised while the selection is being switched is ignored, so unchecking the
			// old item does not start another switch.
			if (_selectionChanging)
			{
				return;
			}
			// The switch runs on the group's dispatcher; this method returns before it is done.
			Dispatcher.BeginInvoke(new System.Action(() =>
			{
				_selectionChanging = true;
				try
				{
					if (_selectedItem != null)
					{
						_selectedItem.IsChecked = false;
					}
					// The new item is checked after the old one is cleared, so at most one item
					// stays checked.
					target.IsChecked = true;
					_selectedItem = target;
				}
				finally
				{
					_selectionChanging = false;
				}
			}));
		}

		internal void AddCheckedChangedHandler(ICheckable item)
		{
			item.IsCheckedChanged += item_IsCheckedChanged;
		}

		private void item_IsCheckedChanged(object sender, ValueChangedEventArgs e)
		{
			// A null new value counts as selected just like true; only false is ignored.
			if (e.NewValue == null || (bool)e.NewValue)
			{
				SelectItem(sender as ICheckable);
			}
		}
	}
}
