using System.Collections.Generic;
using System.Windows;

namespace Lanlavik.Windows.Input
{
	///<summary>
	/// Class for radio group management
	///</summary>
	public class CheckGroupManager : DependencyObject
	{
		#region static

		///<summary>
		/// Dependency Property definition "GroupName"
		///</summary>
		public static readonly DependencyProperty GroupNameProperty =
		DependencyProperty.RegisterAttached("GroupName",
		typeof(string),
		typeof(CheckGroupManager),
		new UIPropertyMetadata(string.Empty, OnGroupNamePropertyChanged));

		#region ..:: Fields & Properties ::..
		/// <summary>
		/// Groups are held weakly, so an unused group can be collected and its name reused.
		/// </summary>
		private static Dictionary<string, System.WeakReference> _groupList = new Dictionary<string, System.WeakReference>();

		///<summary>
		///Recherche un controle groupé dans la liste des groupes à partie de son nom
		///</summary>
		///<param name="groupName">le nom du groupe</param>
		///<returns>le groupe recherché ou null</returns>
		public static CheckGroup GetGroupByName(string groupName)
		{
			CheckGroup group = null;
			// A dead entry is removed when it is looked up, so the name can be registered again.
			if (_groupList.ContainsKey(groupName))
			{
				if (_groupList[groupName].IsAlive)
				{
					group = _groupList[groupName].Target as CheckGroup;
				}
				else
				{
					_groupList.Remove(groupName);
				}
			}
			return group;
		}
		#endregion
		#endregion

		#region Methods

		///<summary>
		/// Getter for "GroupName" property
		///</summary>
		///<param name="obj">Dependency Object</param>
		///<returns>the name of the group</returns>
		public static string GetGroupName(DependencyObject obj)
		{
			return (string)obj.GetValue(GroupNameProperty);
		}

		///<summary>
		/// Setter for "GroupName" property
		///</summary>
		///<param name="obj">Dependency Object</param>
		///<param name="value">Value</param>
		public static void SetGroupName(DependencyObject obj, string value)
		{
			obj.SetValue(GroupNameProperty, value);
		}

		///<summary>
		/// Callback OnNameChanged
		///</summary>
		///<param name="sender">Dependency Object</param>
		///<param name="e">arguments</param>
		private static void OnGroupNamePropertyChanged
				(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			ICheckable obj;
			// Only checkable objects take part in grouping; the name is ignored on other objects.
			if ((obj = sender as ICheckable) == null)
				return;
			// Items with the same name share a group, including those sharing the empty default
			// name.
			string groupName = e.NewValue as string;
			CheckGroup group = GetGroupByName(groupName);
			if (group == null)
			{
				group = new CheckGroup();
				// Add would throw if the name were still present, but a dead entry was already
				// removed by the lookup above.
				_groupList.Add(groupName, new System.WeakReference(group));
			}
			// The item's old group, if the name changed, keeps its handler; the item is only added
			// to the new group.
			group.AddCheckedChangedHandler(obj);
		}
		#endregion
	}
}
