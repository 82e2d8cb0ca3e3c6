/*
 * Turns a collection-change notification on a module's options into an Add or Remove event for a
 * single option.
 */
using System;
using System.Collections.Specialized;

namespace Lanlavik.Windows.Data
{
    public class UIModuleOptionsChangedEventArgs : EventArgs
    {
        private readonly UIModuleOptionsChangedAction _action;
        private readonly UIModuleOption _option;

        /// <summary>
        /// The private parameterless constructor leaves the internal one as the only way to create
        /// these args.
        /// </summary>
        private UIModuleOptionsChangedEventArgs()
            : base()
        {
        }

        /// <summary>
        /// Only the first new or old item is read, so a change that adds or removes several options
        /// at once reports just one. Replace, Move and Reset throw NotSupportedException.
        /// </summary>
        internal UIModuleOptionsChangedEventArgs(NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                _action = UIModuleOptionsChangedAction.Add;
                _option = (UIModuleOption)e.NewItems[0];
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                _action = UIModuleOptionsChangedAction.Remove;
                _option = (UIModuleOption)e.OldItems[0];
            }
            else
            {
                throw new NotSupportedException("The options can only be added or removed");
            }
        }

        public UIModuleOptionsChangedAction Action
        {
            get
            {
                return _action;
            }
        }

        public UIModuleOption Option
        {
            get
            {
                return _option;
            }
        }
    }
}
