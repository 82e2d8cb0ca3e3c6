using System.Collections;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Lookups.Internal.Containers;
using Lanlavik.Windows.Lookups.Managers;

namespace Lanlavik.Windows.Lookups
{
    /// <summary>
    /// Manager of an <see cref="ExternalLookupKind"/>: the module shows its own picker; the keys it selected are
    /// committed when the picker is validated.
    /// </summary>
    public class ExternalLookupManager : LookupManagerWithModule<IExternalLookupModule>, IDisplayableLookupManager
    {
        private IList _items;
        private bool _isOpened;

        /// <summary>
        /// An external module keeps no items of its own.
        /// </summary>
        public override IList Items
        {
            get { return _items; }
            set { _items = value; }
        }

        protected internal override IUILookupContainer Container { get; set; }

        protected internal override bool IsOpened
        {
            get { return _isOpened; }
        }

        protected override bool OnShowCanExecute(object parameter)
        {
            return !_isOpened;
        }

        protected override void OnShowExecuted(object parameter)
        {
            Show();
        }

        protected override bool OnCloseCanExecute(object parameter)
        {
            return _isOpened;
        }

        protected override void OnCloseExecuted(object parameter)
        {
            Close();
        }

        /// <summary>
        /// Shows the module's picker; when it is validated, the keys it selected are committed.
        /// </summary>
        public DialogResult Show()
        {
            bool validated;
            _isOpened = true;
            try
            {
                validated = Module.Show();
            }
            finally
            {
                _isOpened = false;
            }

            if (!validated)
            {
                return DialogResult.Cancel;
            }

            OnCommitSelectionExecutedInternal(null);
            return DialogResult.OK;
        }

        public void Close()
        {
            Module.Close();
        }
    }
}
