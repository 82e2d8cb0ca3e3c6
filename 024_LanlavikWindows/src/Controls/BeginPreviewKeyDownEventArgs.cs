/*
 * Key event arguments built from an existing KeyEventArgs: they reuse its keyboard device, input
 * source and timestamp but take the key as a separate argument, and they add a writable flag that
 * handlers can set.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;

namespace Lanlavik.Windows.Controls
{
    public class BeginPreviewKeyDownEventArgs : KeyEventArgs
    {
        #region Fields

        /// <summary>
        /// Starts true, and only a call to the setter turns it off.
        /// </summary>
        private bool _keepExtendedDataGridBehavior = true;

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId="0")]
        public BeginPreviewKeyDownEventArgs(KeyEventArgs e, Key key): base(e.KeyboardDevice, e.InputSource, e.Timestamp, key)
        {
        }

        #endregion Fields

        #region Properties

        public bool KeepExtendedDataGridBehavior
        {
            get { return _keepExtendedDataGridBehavior; }
            set { _keepExtendedDataGridBehavior = value; }
        } 

        #endregion Properties
    }
}
