using System;

namespace Lanlavik.Windows.Data
{
	/// <summary>
	/// EventArgs utilisé par l'événement GroupModified
	/// </summary>
    internal class ListViewGroupModifiedEventArgs : EventArgs
    {
		/// <summary>
		/// Collection view group modifié
		/// </summary>
		private readonly System.Windows.Data.CollectionViewGroup _collectionViewGroup;

		/// <summary>
		/// Elément concerné
		/// </summary>
		private readonly object _item;

		/// <summary>
		/// Clé de total
		/// </summary>
		private readonly string _totalKey;

		/// <summary>
		/// Action effectuée
		/// </summary>
		private readonly ListViewGroupAction _action;

		/// <summary>
		/// Indique que le total ou l'élément concerne les éléments sélectionnés de la liste, et non pas totalité des éléments de la liste.
		/// </summary>
		private readonly bool _isForSelectedItems;

		/// <summary>
		/// For a changed item; TotalKey stays null and ForSelectedItems stays false.
		/// </summary>
		public ListViewGroupModifiedEventArgs(System.Windows.Data.CollectionViewGroup collectionViewGroup, object item)
		{
			_item = item;
			_collectionViewGroup = collectionViewGroup;
			_action = ListViewGroupAction.ItemModified;
		}

		/// <summary>
		/// For a changed total; Item stays null. Action tells handlers which of Item or TotalKey is
		/// set.
		/// </summary>
		public ListViewGroupModifiedEventArgs(System.Windows.Data.CollectionViewGroup collectionViewGroup, string totalKey, bool forSelectedItems = false)
		{
			_totalKey = totalKey;
			_collectionViewGroup = collectionViewGroup;
			_action = ListViewGroupAction.TotalModified;
			_isForSelectedItems = forSelectedItems;
		}

		public System.Windows.Data.CollectionViewGroup CollectionViewGroup
		{
			get
			{
				return _collectionViewGroup;
			}
		}

		public object Item
		{
			get
			{
				return _item;
			}
		}

		/// <summary>
		/// Typed as object although it only ever holds the string given to the constructor.
		/// </summary>
		public object TotalKey
		{
			get
			{
				return _totalKey;
			}
		}

		public ListViewGroupAction Action
		{
			get
			{
				return _action;
			}
		}

		public bool ForSelectedItems
		{
			get
			{
				return _isForSelectedItems;
			}
		}
	}
}
