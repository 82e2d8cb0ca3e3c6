using System.Collections;

namespace Lanlavik.Data
{
    /// <summary>
    /// Keeps a copy of the state of an object (its whole graph) to put it back later.
    /// </summary>
    internal class ObjectBackupManager
    {
        private readonly object _objectToSave;
        private object _backup;

        /// <summary>
        /// Keeps the present state of <paramref name="objectToSave"/> (nothing for null).
        /// </summary>
        public ObjectBackupManager(object objectToSave)
        {
            _objectToSave = objectToSave;
            _backup = CloneableManager.DeepCopy(objectToSave);
        }

        /// <summary>
        /// Puts the kept state back into the object; with <paramref name="clearBackup"/> the copy is dropped, otherwise
        /// it serves for a later restore.
        /// </summary>
        public void Restore(bool clearBackup)
        {
            if (_backup == null)
                return;
            IList list = _objectToSave as IList;
            if (list != null)
                list.Clear();
            CloneableManager.DeepCopy(_backup, _objectToSave);
            if (clearBackup)
                _backup = null;
        }
    }
}
