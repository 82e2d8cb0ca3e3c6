using System;
using System.Collections.Generic;
using Lanlavik.Data;

namespace Lanlavik.Windows.Data
{
	/// <summary>
	/// Liste d'objets métiers
	/// </summary>
    internal interface IListViewInternal : IListView, IListViewBaseInternal
	{
		/// <summary>
		/// The collection view behind the list, exposing sorting, grouping and the current item.
		/// </summary>
		ExtendedListCollectionView InnerListCollectionView { get; }
		/// <summary>
		/// Typed copy of the selection, used for operations over selected items.
		/// </summary>
		List<Lanlavik.Windows.Data.IEntityViewBase> SelectedItemsForOperations { get; }
		Lanlavik.Windows.Data.IEntityViewBase CurrentItem { get; }
		/// <summary>
		/// Selection is read and written per item through these two methods.
		/// </summary>
		bool GetItemIsSelected(object item);
		void SetItemIsSelected(object item, bool value);
		int SelectedItemsCount { get; }
		/// <summary>
		/// Returns whether anything was removed.
		/// </summary>
		bool RemoveSelectedItems();
		string OnRequestCancelMessage();

		/// <summary>
		/// Raised when a grouped list changes; ListViewGroupAction tells whether an item or a total
		/// changed.
		/// </summary>
		event EventHandler<ListViewGroupModifiedEventArgs> ListViewGroupModified;

		int CurrentPosition { get; }
		/// <summary>
		/// Returns false when the move does not happen.
		/// </summary>
		bool MoveCurrentToPosition(int position);

		bool IsModified { get; }
	}
	#region Enumération
	/// <summary>
	/// Défini le type d'action d'une ListeView pour Group par défaut dégroupe la liste
	/// </summary>
	internal enum ListViewGroupAction : byte
	{
		/// <summary>
		/// Item is Modified
		/// </summary>
		ItemModified = 0,
		/// <summary>
		/// Total is modified
		/// </summary>
		TotalModified = 1
	}
	#endregion Enumeration
}
