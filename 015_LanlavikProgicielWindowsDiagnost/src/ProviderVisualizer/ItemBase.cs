/*
 * Base class for items the provider visualizer shows. Each instance takes a sequence number from a
 * static counter, and that number is the default label, tooltip and ToString text. Derived items
 * override the virtual members to supply children, contents, parent and commands. By default an
 * item is visible and has no children, no parent and no commands. RaisePropertyChanged lets
 * subclasses notify bindings of changes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;
using System.Windows.Input;

namespace Lanlavik.Progiciel.Windows.Diagnostics.ProviderVisualizer
{
    [DebuggerDisplay("{Label}")]
    public class ItemBase : INotifyPropertyChanged
    {
        /// <summary>
        /// Shared by every instance of every derived type, so numbers keep rising across the whole
        /// program run.
        /// </summary>
        static int _totalNum = 0;
        int _num;
        ObjectProviderVisualizer _visualizer;

        protected ObjectProviderVisualizer Visualizer { get { return _visualizer; } }

        public virtual bool IsVisible { get { return true; } }

        protected ItemBase(ObjectProviderVisualizer visualizer)
        {
            // The first item created gets 0, the next gets 1, and so on.
            _num = _totalNum;
            ++_totalNum;
            _visualizer = visualizer;
        }

        [SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId = "System.Int32.ToString")]
        public override string ToString()
        {
            return _num.ToString();
        }

        public virtual object Label
        {
            get { return _num; }
        }

        public virtual object ToolTip
        {
            get { return Label; }
        }

        public virtual IEnumerable Childs
        {
            get { return null; }
        }

        public virtual IEnumerable Contents
        {
            // Defaults to Childs, so overriding Childs alone changes both.
            get { return Childs; }
        }

        public virtual ItemBase Parent
        {
            get { return null; }
        }

        public virtual IEnumerable<ICommand> Commands
        {
            get { return null; }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        protected void RaisePropertyChanged(string propertyName)
        {
            // Copying the handler first means a handler removed after the null check is not called
            // as null.
            PropertyChangedEventHandler handler = PropertyChanged;

            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
