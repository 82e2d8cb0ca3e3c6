/*
 * Connects navigation and editing commands (First, Previous, Next, Last, Append, Delete, Post,
 * Cancel) to the collection view adapter exposed by an item module. Each handler first checks
 * IsManagedByThisManager and otherwise defers to UIModuleManager or returns false. When the
 * current item is still being added, the module's property-changed notifications are switched off
 * during the move or removal, then re-enabled and raised as one batch in a finally block. The
 * internal On… methods raise matching events through LaunchExecutedEvent and report the handlers'
 * Success. The _appendExecuting and _hostOkInProgress flags carry state between Append, Post, host
 * OK and Cancel.
 */
namespace Lanlavik.Windows.Data {
	using System;
	using System.ComponentModel;

	using Lanlavik.Windows.Data.Internal;

	using Lanlavik.Data;

	using IEditableObject = Lanlavik.Data.IEditableObject;

	public class UIItemModuleManager : UIModuleManager {

		#region Internals

		/// <summary>
		/// Cached cast of UIModule, filled only by the UIItemModule getter; members that read the
		/// field directly rely on that getter having run, which the handlers do by reading
		/// UIItemModuleAsCollectionView first.
		/// </summary>
		private IUIItemModuleInternal _uiItemModule;

		private IUIItemModuleInternal UIItemModule {
			get {
				if (_uiItemModule == null) {
					_uiItemModule = (IUIItemModuleInternal)UIModule;
				}
				return _uiItemModule;
			}
		}


		private ICollectionView UIItemModuleAsCollectionView {
			get { return UIItemModule.CollectionViewAdapterForUIModuleManager; }
		}

		/// <summary>
		/// Null when the view has no current item or when that item is not an IUpdatableObject.
		/// </summary>
		private IUpdatableObject CurrentItem {
			get { return UIItemModuleAsCollectionView.CurrentItem as IUpdatableObject; }
		}

		#endregion

		#region Overrides

		protected override object GetObjectHandled(object parameter) {
			if (IsManagedByThisManager(parameter))
				return CurrentItem;

			return base.GetObjectHandled(parameter);
		}

		#region MoveCurrentTo

		/// <summary>
		/// Assigns the module's CurrentEntity and turns an InvalidCastException from that setter
		/// into false; any other exception still propagates.
		/// </summary>
		internal bool OnMoveCurrentTo(object item) {
			try {
				_uiItemModule.CurrentEntity = item;
			} catch (InvalidCastException) {
				return false;
			}

			return true;
		}

		#endregion

		#region First

		protected override bool OnFirstCanExecute(object parameter) {
			if (IsManagedByThisManager(parameter))
				return !UIItemModuleAsCollectionView.IsCurrentBeforeFirst;

			return base.OnFirstCanExecute(parameter);
		}

		/// <summary>
		/// With an item in the adding state, the move is done with notifications muted, and the
		/// finally block re-enables them and raises all properties once, even if the move throws.
		/// </summary>
		protected override bool OnFirstExecuted(ExecutedEventArgs e) {
			if (IsManagedByThisManager(e.Parameter)) {
				IUpdatableObject currentItem = UIItemModuleAsCollectionView.CurrentItem as IUpdatableObject;
				if (currentItem != null && currentItem.IsAdding) {
					BindableObjectBase asBindable = (BindableObjectBase)(object)_uiItemModule;
					asBindable.DisableRaisePropertyChanged();
					try {
						return UIItemModuleAsCollectionView.MoveCurrentToFirst();
					} finally {
						asBindable.EnableRaisePropertyChanged();
						((IRaisePropertyChangedObject)(object)_uiItemModule).RaisePropertiesChanged();
					}
				}

				return UIItemModuleAsCollectionView.MoveCurrentToFirst();
			}

			return false;
		}

		public event EventHandler<ExecutedEventArgs> FirstExecuted;
		/// <summary>
		/// The event argument carries a null parameter; the result is whatever Success holds after
		/// LaunchExecutedEvent returns.
		/// </summary>
		internal bool OnMoveCurrentToFirst() {
			ExecutedEventArgs ee = new ExecutedEventArgs(null);
			LaunchExecutedEvent(FirstExecuted, "FirstExecuted", this, ee);
			return ee.Success;
		}

		#endregion

		#region Previous

		protected override bool OnPreviousCanExecute(object parameter) {
			if (IsManagedByThisManager(parameter))
				return !UIItemModuleAsCollectionView.IsCurrentBeforeFirst;

			return base.OnPreviousCanExecute(parameter);
		}

		/// <summary>
		/// An item in the adding state moves to the last position instead of the previous one, with
		/// the same muting of notifications as OnFirstExecuted.
		/// </summary>
		protected override bool OnPreviousExecuted(ExecutedEventArgs e) {
			if (IsManagedByThisManager(e.Parameter)) {
				IUpdatableObject currentItem = UIItemModuleAsCollectionView.CurrentItem as IUpdatableObject;
				if (currentItem != null && currentItem.IsAdding) {
					BindableObjectBase asBindable = (BindableObjectBase)(object)_uiItemModule;
					asBindable.DisableRaisePropertyChanged();
					try {
						return UIItemModuleAsCollectionView.MoveCurrentToLast();
					} finally {
						asBindable.EnableRaisePropertyChanged();
						((IRaisePropertyChangedObject)(object)_uiItemModule).RaisePropertiesChanged();
					}
				}

				return UIItemModuleAsCollectionView.MoveCurrentToPrevious();
			}

			return false;
		}

		public event EventHandler<ExecutedEventArgs> PreviousExecuted;
		internal bool OnMoveCurrentToPrevious() {
			ExecutedEventArgs ee = new ExecutedEventArgs(null);
			LaunchExecutedEvent(PreviousExecuted, "PreviousExecuted", this, ee);
			return ee.Success;
		}

		#endregion

		#region Next

		protected override bool OnNextCanExecute(object parameter) {
			if (IsManagedByThisManager(parameter))
				return !UIItemModuleAsCollectionView.IsCurrentAfterLast;

			return base.OnNextCanExecute(parameter);
		}

		/// <summary>
		/// Short-circuits, so an unmanaged parameter returns false without moving the view.
		/// </summary>
		protected override bool OnNextExecuted(ExecutedEventArgs e) {
			return IsManagedByThisManager(e.Parameter) &&
				UIItemModuleAsCollectionView.MoveCurrentToNext();
		}

		public event EventHandler<ExecutedEventArgs> NextExecuted;
		internal bool OnMoveCurrentToNext() {
			ExecutedEventArgs ee = new ExecutedEventArgs(null);
			LaunchExecutedEvent(NextExecuted, "NextExecuted", this, ee);
			return ee.Success;
		}

		#endregion

		#region Last

		protected override bool OnLastCanExecute(object parameter) {
			if (IsManagedByThisManager(parameter))
				return !UIItemModuleAsCollectionView.IsCurrentAfterLast;

			return base.OnLastCanExecute(parameter);
		}

		protected override bool OnLastExecuted(ExecutedEventArgs e) {
			return IsManagedByThisManager(e.Parameter) &&
				UIItemModuleAsCollectionView.MoveCurrentToLast();
		}

		public event EventHandler<ExecutedEventArgs> LastExecuted;
		internal bool OnMoveCurrentToLast() {
			ExecutedEventArgs ee = new ExecutedEventArgs(null);
			LaunchExecutedEvent(LastExecuted, "LastExecuted", this, ee);
			return ee.Success;
		}

		#endregion

		#region Append

		internal bool AppendExecuting { get { return _appendExecuting; } }
		/// <summary>
		/// True only while OnAppendExecuted runs; OnPostExecuted clears it when it catches a
		/// warning.
		/// </summary>
		private bool _appendExecuting;

		/// <summary>
		/// The flag is rechecked after LaunchApplyUpdates so that AddNew is skipped if anything run
		/// in between cleared it; the method reports true in every case, including when
		/// AppendExecutedDefault handled the parameter.
		/// </summary>
		protected override bool OnAppendExecuted(ExecutedEventArgs e) {
			if (!AppendExecutedDefault(e.Parameter) &&
				IsManagedByThisManager(e.Parameter)) {
				_appendExecuting = true;
				try {
					if (LaunchApplyUpdates(e) && _appendExecuting)
						((IEditableCollectionView)(object)UIItemModuleAsCollectionView).AddNew();
				} finally {
					_appendExecuting = false;
				}
			}

			return true;
		}

		internal event EventHandler<ExecutedEventArgs> AppendExecuted;
		internal bool OnAppendExecutedEvent(object item) {
			// Handlers receive the UpdatedEntity of an IUpdatableObject, or the item itself for
			// any other object.
			var ee = new ExecutedEventArgs(item is IUpdatableObject ? ((IUpdatableObject)item).UpdatedEntity : item);
			LaunchExecutedEvent(AppendExecuted, "AppendExecuted", this, ee);
			return ee.Success;
		}

		#endregion

		#region Delete

		/// <summary>
		/// Removes the current item, then calls Add when the view is left with no current item so a
		/// fresh record takes its place; the result is true when the current item changed or is
		/// gone, e.g. removing A leaves B current and returns true.
		/// </summary>
		protected override bool OnDeleteExecuted(ExecutedEventArgs e) {
			if (IsManagedByThisManager(e.Parameter)) {
				var previousCurrent = CurrentItem;
				var updatableObject = UIItemModuleAsCollectionView.CurrentItem as IUpdatableObject;
				var raisingTarget = (BindableObjectBase)(object)_uiItemModule;
				bool modifyingRaising = updatableObject != null && updatableObject.IsAdding;
				if (modifyingRaising)
					raisingTarget.DisableRaisePropertyChanged();
				try {
					((IEditableCollectionView)(object)UIItemModuleAsCollectionView).Remove(previousCurrent);
					if (CurrentItem == null)
						Add();
				} finally {
					if (modifyingRaising) {
						raisingTarget.EnableRaisePropertyChanged();
						((IRaisePropertyChangedObject)(object)_uiItemModule).RaisePropertiesChanged();
					}
				}

				return CurrentItem == null ||
					!CurrentItem.Equals(previousCurrent);
			}

			return false;
		}

		#endregion

		#region Post

		/// <summary>
		/// Marks the host OK pass so that OnCancelExecuted does not start a new AddNew while it
		/// runs; the finally block clears the flag even on failure.
		/// </summary>
		internal override void OnHostOk(IUIModuleInternal module) {
			_hostOkInProgress = true;
			try {
				base.OnHostOk(module);
			} finally {
				_hostOkInProgress = false;
			}
		}
		private bool _hostOkInProgress;

		protected override bool OnPostCanExecute(object parameter) {
			if (IsManagedByThisManager(parameter))
				return UIItemModule.IsRecordable;

			return base.OnPostCanExecute(parameter);
		}

		/// <summary>
		/// When recordable and modifying, commits with CommitNew for an item being added and
		/// CommitEdit otherwise, and returns true only if the item left edit mode; without pending
		/// changes it cancels and still returns true.
		/// </summary>
		protected override bool OnPostExecuted(ExecutedEventArgs e) {
			if (IsManagedByThisManager(e.Parameter)) {
				var currentObject = CurrentItem;
				if (UIItemModule.IsRecordable && UIItemModule.IsModifying) {
					var itemAsEditable = (IEditableCollectionView)(object)UIItemModuleAsCollectionView;
					try {
						if (currentObject.IsAdding) {
							itemAsEditable.CommitNew();
						} else {
							itemAsEditable.CommitEdit();
						}
					} catch (IWWarningException ex) {
						if (!string.IsNullOrEmpty(ex.Message))
							// personnalisation des Warning dans les DEH
							DialogBox.Warning(ex.Message);
						_appendExecuting = false;
						return true;
					}
					return !((IEditableObject)currentObject).IsEditing;
				} else {
					// Appel du Cancel dans le traitement de Post si on n'est pas en edition,
					// tout en respectant l'API de PostCommand (retour de bool de postCommand.Execute(...))
					OnCancelExecuted(e);
					// il ne faut pas inhiber le retour. Exemple : changement de tabulation dans une ModuleDialog alors que le entity n'a pas été modifié
					return true;
				}
			}

			return false;
		}

		#endregion

		#region  Cancel

		protected override bool OnCancelCanExecute(object parameter) {
			if (IsManagedByThisManager(parameter))
				return UIItemModule.IsRecordable;

			return base.OnCancelCanExecute(parameter);
		}

		/// <summary>
		/// Adding or Added items go through CancelNew, with notifications muted only in the Adding
		/// state; other items go through CancelEdit and succeed only if the module leaves edit
		/// mode.
		/// </summary>
		protected override bool OnCancelExecuted(ExecutedEventArgs e) {
			if (IsManagedByThisManager(e.Parameter)) {
				var currentItem = CurrentItem;
				UpdatesPendingState previousState = currentItem.UpdatesPendingState;
				if (previousState == UpdatesPendingState.Adding || previousState == UpdatesPendingState.Added) {
					var raisingTarget = (BindableObjectBase)(object)_uiItemModule;
					if (previousState == UpdatesPendingState.Adding) {
						raisingTarget.DisableRaisePropertyChanged();
					}
					try {
						var itemAsEditable = (IEditableCollectionView)(object)UIItemModuleAsCollectionView;
						itemAsEditable.CancelNew();
						// Gestion de la personnalisation de l'annulation d'une Creation
						if (((IEditableObject)UIItemModule).IsEditing) {
							// On annule l'annulation. Le module bloquera sur preventCancel.
							// On laisse ainsi les elements graphiques edites exposer leurs valeurs d'origine
							// dans leur propriete LostFocusBinding cf PropertyWithNegociableNullExpression.SetInstanceValue
							// On ne peut pas modifier le controle d'information pour simuler le LostFocus.
							return false;
						} else {
							// On recupere toujours le câblage permettant de conserver/supprimer la fiche en ajout apres annulation.
							if (!_hostOkInProgress && !((IUIModuleInternal)UIItemModule).Options.Contains(UIItemModuleOptions.RemoveAddingWhenCanceling)) {
								itemAsEditable.AddNew();
							}
							return true;
						}



					} finally {
						if (previousState == UpdatesPendingState.Adding) {
							raisingTarget.EnableRaisePropertyChanged();
							((IRaisePropertyChangedObject)(object)_uiItemModule).RaisePropertiesChanged();
						}
					}
				} else {
					((IEditableCollectionView)(object)UIItemModuleAsCollectionView).CancelEdit();
					return !((IEditableObject)UIItemModule).IsEditing;
				}
			}

			return false;
		}

		#endregion

		#region DeleteCurrentItem / DeleteNewCurrentItem


		public event EventHandler<ExecutedEventArgs> DeleteCurrentItem;
		/// <summary>
		/// Handlers receive the UpdatedEntity of an IUpdatableObject, or the item itself for any
		/// other object.
		/// </summary>
		internal bool OnDeleteCurrentItem(object item) {
			var ee = new ExecutedEventArgs(item is IUpdatableObject ? ((IUpdatableObject)item).UpdatedEntity : item);
			LaunchExecutedEvent(DeleteCurrentItem, "DeleteCurrentItem", this, ee);
			return ee.Success;
		}
		/// <summary>
		/// Delete is offered for a managed parameter only when there is a current item.
		/// </summary>
		protected override bool OnDeleteCanExecute(object parameter) {
			return IsManagedByThisManager(parameter) ?
				CurrentItem != null :
				base.OnDeleteCanExecute(parameter);
		}

		internal event EventHandler<ExecutedEventArgs> DeleteNewCurrentItem;
		internal bool OnDeleteNewCurrentItem(object item) {
			var ee = new ExecutedEventArgs(item is IUpdatableObject ? ((IUpdatableObject)item).UpdatedEntity : item);
			LaunchExecutedEvent(DeleteNewCurrentItem, "DeleteNewCurrentItem", this, ee);
			return ee.Success;
		}
		#endregion

		#endregion

		#region Methods

		/// <summary>
		/// Runs the append path with the module as parameter and returns the new current item only
		/// if it is an UpdatableObjectBase still in the adding state, otherwise null.
		/// </summary>
		public object Add() {
			var dummyArgs = new ExecutedEventArgs(UIModule);
			AppendCommand_ExecutedInternal(dummyArgs);
			var added = UIItemModuleAsCollectionView.CurrentItem as UpdatableObjectBase;
			if (added != null && added.IsAdding)
				return added;

			return null;
		}

		/// <summary>
		/// These MoveCurrentTo methods call the view directly, without the command checks or the
		/// notification muting used by the command handlers.
		/// </summary>
		public bool MoveCurrentTo(object item) {
			if (item == null)
				throw new ArgumentNullException("item");

			return UIItemModuleAsCollectionView.MoveCurrentTo(item);
		}

		public bool MoveCurrentToFirst() {
			return UIItemModuleAsCollectionView.MoveCurrentToFirst();
		}

		public bool MoveCurrentToPrevious() {
			return UIItemModuleAsCollectionView.MoveCurrentToPrevious();
		}

		public bool MoveCurrentToNext() {
			return UIItemModuleAsCollectionView.MoveCurrentToNext();
		}

		public bool MoveCurrentToLast() {
			return UIItemModuleAsCollectionView.MoveCurrentToLast();
		}

		#endregion
	}

}
