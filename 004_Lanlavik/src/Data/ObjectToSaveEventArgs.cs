using System;

namespace Lanlavik.Data
{
    /// <summary>
    /// Arguments of <see cref="OwnedEditableObjectBase.RequestObjectToSave"/>: the object whose state is saved.
    /// </summary>
    public class ObjectToSaveEventArgs : EventArgs
    {
        public ObjectToSaveEventArgs(object objectToSave)
        {
            ObjectToSave = objectToSave;
        }

        /// <summary>The object whose state is saved; a handler may put another one (or null) in its place.</summary>
        public object ObjectToSave { get; set; }
    }
}
