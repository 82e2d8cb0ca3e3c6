using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Lookups.Internal.LookupKinds;
using Lanlavik.Windows.Lookups.Managers;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// A lookup used from code, without a lookup control: the kind is named by its id, the keys given in
    /// <see cref="SelectedKeys"/> come back chosen from the lookup's form or popup.
    /// </summary>
    public class LookupHelper
    {
        private readonly IObjectProviderOwner _owner;
        private readonly LookupHelperControl _control;
        private LookupManagerBase _manager;
        private string _kindId;
        private IList _selectedKeys = new List<object>();

        private LookupHelper(IObjectProviderOwner owner)
        {
            _owner = owner;
            _control = new LookupHelperControl(this);
        }

        public static LookupHelper CreateHelper()
        {
            return new LookupHelper(null);
        }

        /// <summary>
        /// A helper whose lookup module finds its objects through the owner: a module, an object context, a view of a
        /// module or an element of a form.
        /// </summary>
        public static LookupHelper CreateHelper(object owner)
        {
            return new LookupHelper(GetObjectProviderOwner(owner));
        }

        /// <summary>
        /// True when the lookup selects several keys: extended selection, or automatic selection with the keys bound.
        /// </summary>
        public static bool IsRealSelectionModeIsExtended(Binding selectedKeysBinding, LookupSelectionMode selectionMode)
        {
            return selectionMode == LookupSelectionMode.Extended
                || (selectionMode == LookupSelectionMode.Auto && selectedKeysBinding != null);
        }

        public static Binding GetSelectionBinding(Binding selectedKeyBinding, Binding selectedKeysBinding, LookupSelectionMode selectionMode)
        {
            return IsRealSelectionModeIsExtended(selectedKeysBinding, selectionMode) ? selectedKeysBinding : selectedKeyBinding;
        }

        public static DependencyProperty GetSelectionProperty(Binding selectedKeyBinding, Binding selectedKeysBinding, LookupSelectionMode selectionMode)
        {
            return IsRealSelectionModeIsExtended(selectedKeysBinding, selectionMode) ? Lookup.SelectedKeysProperty : Lookup.SelectedKeyProperty;
        }

        /// <summary>
        /// Id of the lookup kind; setting it drops the manager of the former kind.
        /// </summary>
        public string KindId
        {
            get { return _kindId; }
            set
            {
                _kindId = value;
                _manager = null;
            }
        }

        public bool IsMultiSelection { get; set; }

        public IList SelectedKeys
        {
            get { return _selectedKeys; }
            set { _selectedKeys = value; }
        }

        /// <summary>
        /// The manager of the kind (made at the first call), which raises the events of the lookup module.
        /// </summary>
        public LookupManagerBase Manager
        {
            get
            {
                if (_manager == null && _kindId != null)
                {
                    _manager = LookupManagerHelper.GetManager(LookupKindsManagerInternal.GetKind(_kindId), _owner);
                    _manager.SetControl(_control);
                }

                return _manager;
            }
        }

        /// <summary>
        /// Shows the lookup with the selected keys; on OK, the keys chosen become the selected keys.
        /// </summary>
        public DialogResult ShowDialog()
        {
            LookupManagerBase manager = Manager;
            manager.IsMultiSelection = IsMultiSelection;
            manager.SelectedKeys = manager.InitializeSelection(SelectedKeys);
            manager.UncommitedSelectedKeys = manager.InitializeSelection(manager.SelectedKeys);

            DialogResult result = ((IDisplayableLookupManager)manager).Show();
            if (result == DialogResult.OK)
            {
                manager.SelectedKeys = manager.InitializeSelection(manager.UncommitedSelectedKeys);
                SelectedKeys = manager.SelectedKeys;
            }

            return result;
        }

        private static IObjectProviderOwner GetObjectProviderOwner(object owner)
        {
            object current = owner;
            while (current != null)
            {
                IObjectProviderOwner provider = current as IObjectProviderOwner;
                if (provider != null)
                {
                    return provider;
                }

                FrameworkElement element = current as FrameworkElement;
                if (element != null)
                {
                    return LookupManagerHelper.GetEditableModule(element);
                }

                // A view finds the module through its owners.
                OwnedBindableObjectBase owned = current as OwnedBindableObjectBase;
                current = owned != null ? owned.Owner : null;
            }

            return null;
        }
    }
}
