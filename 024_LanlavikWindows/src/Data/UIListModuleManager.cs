/*
 * Command handling for list modules. Besides the targets the base manager accepts, a parameter
 * counts as handled here when its default collection view equals the module's CurrentItems. For
 * such parameters, load, post, cancel and delete act on the whole list module; any other parameter
 * falls through to UIModuleManager. Every override first calls IsManagedByThisManager to choose
 * between these two paths.
 */
using Lanlavik.Windows.Data.Internal;
using System.ComponentModel;
using System.Windows.Data;

namespace Lanlavik.Windows.Data
{
    public class UIListModuleManager : UIModuleManager
    {
        private IUIListModuleInternal _uiListModule;

        /// <summary>
        /// Casts UIModule on first use and caches the result; UIModule must implement
        /// IUIListModuleInternal, or the cast throws.
        /// </summary>
        private IUIListModuleInternal UIListModule
        {
            get
            {
                if (_uiListModule == null)
                {
                    _uiListModule = (IUIListModuleInternal)UIModule;
                }
                return _uiListModule;
            }
        }

        protected override object GetObjectHandled(object parameter)
        {
            if (IsManagedByThisManager(parameter))
            {
                return UIListModule.CurrentItems;
            }
            else
            {
                return base.GetObjectHandled(parameter);
            }
        }

        /// <summary>
        /// When the base manager does not claim the parameter, its default view from
        /// CollectionViewSource.GetDefaultView is compared with CurrentItems.
        /// </summary>
        protected override bool IsManagedByThisManager(object parameter)
        {
            bool result = base.IsManagedByThisManager(parameter);
            if (!result)
            {
                ICollectionView cvSource = CollectionViewSource.GetDefaultView(parameter);
                result = UIListModule.CurrentItems.Equals(cvSource);
            }
            return result;
        }

        /// <summary>
        /// In ItemSaveMode, deleting from the list runs DeleteExecutedDefault and returns true
        /// whatever the base returned. If the current item moved during an edit, the edit is ended
        /// and the states are cleared.
        /// </summary>
        protected override bool OnDeleteExecuted(ExecutedEventArgs e)
        {
            bool result = base.OnDeleteExecuted(e);

            if (((IUIModuleInternal)UIListModule).Options.Contains(UIListModuleOptions.ItemSaveMode) &&
                IsManagedByThisManager(e.Parameter))
            {
                // Keeps the current item from before the delete, so a change of current item can
                // be detected afterwards.
                object lastItem = UIListModule.CurrentItems.CurrentItem;

                DeleteExecutedDefault(e.Parameter);

                if (UIListModule.IsEditing && lastItem != UIListModule.CurrentItems.CurrentItem)
                {
                    UIListModule.EndEdit();
                    ((IUIModuleInternal)UIListModule).ClearStates();
                }

                return true;
            }
            return result;
        }

        /// <summary>
        /// Load is always allowed for list modules, whatever the parameter.
        /// </summary>
        protected override bool OnLoadCanExecute(object parameter)
        {
            return true;
        }

        public event System.EventHandler<ExecutedEventArgs> LoadExecuted;
        protected override bool OnLoadExecuted(ExecutedEventArgs e)
        {
            return LoadExecutedDefault(e.Parameter);
        }
        /// <summary>
        /// Raises LoadExecuted with args whose Parameter is the module itself rather than sender.
        /// Success stays true unless a handler lowers it; in that case the method returns false. On
        /// success, an editing module has its states cleared.
        /// </summary>
        public bool LoadExecutedDefault(object sender)
        {
            ExecutedEventArgs e = new ExecutedEventArgs(UIModule);
            LaunchExecutedEvent(LoadExecuted, "LoadExecuted", sender, e);
            if (e.Success)
            {
                IUIModuleInternal uiModule = (IUIModuleInternal)UIModule;
                if (uiModule.IsEditing)
                {
                    uiModule.ClearStates();
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Posting the list is enabled only while the module reports IsRecordable.
        /// </summary>
        protected override bool OnPostCanExecute(object parameter)
        {
            if (IsManagedByThisManager(parameter))
            {
                return UIListModule.IsRecordable;
            }
            else
            {
                return base.OnPostCanExecute(parameter);
            }
        }

        /// <summary>
        /// Saves through the module itself rather than through the parameter, and always reports
        /// success.
        /// </summary>
        protected override bool OnPostExecuted(ExecutedEventArgs e)
        {
            if (IsManagedByThisManager(e.Parameter))
            {
                SaveExecutedDefault(UIModule);
                return true;
            }
            else
            {
                return base.OnPostExecuted(e);
            }
        }

        /// <summary>
        /// Cancelling the list uses the same IsRecordable gate as posting.
        /// </summary>
        protected override bool OnCancelCanExecute(object parameter)
        {
            if (IsManagedByThisManager(parameter))
            {
                return UIListModule.IsRecordable;
            }
            else
            {
                return base.OnCancelCanExecute(parameter);
            }
        }

        /// <summary>
        /// Reports success only when cancelling actually left the module out of editing mode.
        /// </summary>
        protected override bool OnCancelExecuted(ExecutedEventArgs e)
        {
            if (IsManagedByThisManager(e.Parameter))
            {
                UIListModule.CancelEdit();
                return !UIListModule.IsEditing;
            }
            else
            {
                return base.OnCancelExecuted(e);
            }
        }

        /// <summary>
        /// A parameter recognised as the list is replaced with CurrentItems, so the base check runs
        /// against the collection itself.
        /// </summary>
        protected override bool OnDeleteCanExecute(object parameter)
        {
            if (IsManagedByThisManager(parameter))
            {
                parameter = UIListModule.CurrentItems;
            }
            return base.OnDeleteCanExecute(parameter);
        }
    }
}
