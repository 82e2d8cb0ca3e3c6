using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Lookups.Internal.Containers;

namespace Lanlavik.Windows.Host
{
	///<summary>
	/// Display a lookup
	/// This presenter is responsable to set the owner content in the case of non modal window
	///</summary>
	public class UILookupInFormPresenter : UIPresenterBase
	{
		#region ..:: Fields ::..

		///<summary>
		/// Eliminate multi Handling of the designated lookup event
		///</summary>
		private bool _inCommited = true;
		#endregion

		#region ..:: Properties ::..
		private Lookup _lookup;
		private LookupForm _lookupForm;
		private UILookupContainer _container;
		#endregion
		#region ..:: Methodes ::..
		///<summary>
		///See base class
		///</summary>
		public override DialogResult ShowDialog(UserControl userControl, object param, DialogHostButton buttons)
		{
			// The lookup is placed inside the form rather than in a modal window, so no dialog
			// result is ever returned.
			InternalShow(userControl, param);
			return DialogResult.None;
		}

		///<summary>
		///See base class
		///</summary>
		protected override bool InternalShow(UserControl userControl, object param)
		{
			// A container from an earlier show is closed first, so only one lookup is held at a
			// time.
			if (_container!=null)
			{
				_container.OnClose();
				_container = null;
			}
			_lookupForm = userControl as LookupForm;
			// The user control's content must be a lookup container; any other content throws
			// here.
			_container = (UILookupContainer)((ContentControl)userControl).Content;
			_lookup = _container.Lookup;			
			//Sets the content
			if (_lookup.SelectedTextPresenter != null)
			{
				_lookup.SelectedTextPresenter.Content = _lookupForm;
				// The handler is attached at render priority, after the form is placed, so change
				// events raised while it loads are not handled.
				Action addIt = () => _lookup.Manager.UncommitedSelectedKeysChanged += Manager_UncommitedSelectedKeysChanged;
				Dispatcher.CurrentDispatcher.BeginInvoke(addIt, DispatcherPriority.Render);
				// Selections can be committed only when a selected text presenter holds the form.
				_lookup.Manager.CanCommit = true;
			}
			return true;
		}

		///<summary>
		/// Handle the event lookup
		///</summary>
		private void Manager_UncommitedSelectedKeysChanged(object sender, EventArgs e)
		{
			Action action = () =>
					{
						Lookup.CommitSelectionCommand.Execute(_lookup);
						if (_lookup.Manager.SelectionChanged())
						{
							// When the committed selection changed, the uncommitted keys are
							// rebuilt from the committed keys.
							_lookup.Manager.UncommitedSelectedKeys = _lookup.Manager.InitializeSelection(_lookup.Manager.SelectedKeys);
						}
						_lookup.Manager.SynchronizeSelection();
						_inCommited = true;
					};

			// While a commit is queued, further change events are dropped; the queued commit
			// restores the flag when it runs.
			if (_inCommited)
			{
				_inCommited = false;
				// The commit runs at data bind priority, after the event that triggered it has
				// finished.
				Dispatcher.CurrentDispatcher.BeginInvoke(action, DispatcherPriority.DataBind);
			}
		}

		///<summary>
		///See base class
		///</summary>
		protected override bool InternalClose(UserControl userControl)
		{
			// The handler is detached before the form is disposed so later selection changes stop
			// reaching this presenter.
			_lookup.Manager.UncommitedSelectedKeysChanged -= Manager_UncommitedSelectedKeysChanged;
			(userControl as LookupForm).Dispose();
			userControl = null;
			_lookupForm = null;
			return true;
		}

		///<summary>
		/// See base implementaion.
		/// </summary>
		protected override UIFormBase GetCurrentForm()
		{
			return _lookupForm;
		}

		///<summary>
		/// See base implementaion.
		/// </summary>
		protected override void SetCurrentForm(UIFormBase form)
		{
		}

		///<summary>
		/// See base implementation
		/// </summary>
		public override bool IsShowing(UIFormBase form)
		{
			return form == _lookupForm;
		}

		///<summary>
		/// See base implementation
		/// </summary>
		public override bool IsDialogShowing(UIFormBase form)
		{
			// This presenter never shows forms as dialogs.
			return false;
		}
		#endregion
	}
}
