using System.Collections.ObjectModel;
using Lanlavik.Progiciel.Windows.Diagnostics.BenderIdentifier.Entities;
using Lanlavik.Progiciel.Windows.Diagnostics.BenderIdentifier.UIAccess.Wpf;

namespace Lanlavik.Progiciel.Windows.Diagnostics.BenderIdentifier.UI {
    /// <summary>
    /// ViewModel of the tooltip that shows the information of the controls under the pointer.
    /// </summary>
    public class ViewModelControlInformation {

        private readonly Collection<UIControlInformation> _controls;

        /// <summary>
        /// Creates the view model of the controls found by <paramref name="accessor"/>.
        /// </summary>
        public ViewModelControlInformation(WpfUIAccessor accessor, Collection<UIControlInformation> controls) {
            Accessor = accessor;
            _controls = controls ?? new Collection<UIControlInformation>();
        }

        /// <summary>
        /// Get the accessor that found the controls
        /// </summary>
        public WpfUIAccessor Accessor { get; private set; }

        /// <summary>
        /// Get the controls under the pointer
        /// </summary>
        public Collection<UIControlInformation> Controls { get { return _controls; } }
    }
}
