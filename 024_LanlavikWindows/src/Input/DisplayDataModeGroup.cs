/*
 * Describes one group of display modes: an id, an icon, a label resource id, a tooltip resource
 * id, the modes it contains and the mode last chosen. Every settable property raises
 * PropertyChanged only when the new value differs from the stored one, so bound views refresh
 * without redundant notifications. Adding or removing modes raises no event, because a plain
 * Collection<T> is not observable.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Media;

namespace Lanlavik.Windows.Input {
    
    /// <summary>
    /// Ensemble des modes d'affichage
    /// </summary>
    public class DisplayDataModeGroup : INotifyPropertyChanged {
        private readonly String _id;
        private ImageSource _icon;
        private String _resourceId;
        private String _tooltipResourceId;

        private DisplayDataMode _lastMode;

        /// <summary>
        /// The tooltip falls back to the label, so both resource ids start equal until
        /// TooltipResourceId is set.
        /// </summary>
        public DisplayDataModeGroup(String id, ImageSource icon, String resourceId)
            : this(id, icon, resourceId, resourceId) {
        }

        /// <summary>
        /// Created once and never replaced, so a reference taken from Modes stays valid for the
        /// group's lifetime.
        /// </summary>
        private readonly Collection<DisplayDataMode> _modes = new Collection<DisplayDataMode>();
        public DisplayDataModeGroup(String id, ImageSource icon, String resourceId, String tooltipResourceId) {
            _id = id;
            _icon = icon;
            _resourceId = resourceId;
            _tooltipResourceId = tooltipResourceId;
        }

        public String Id {
            get {
                return _id;
            }
        }

        public ImageSource Icon {
            get {
                return _icon;
            }
            set {
                // For strings, != compares contents, so assigning an equal string raises nothing.
                if ( _icon != value ) {
                    _icon = value;
                    RaisePropertyChanged("Icon");
                }
            }
        }

        public String ResourceId {
            get {
                return _resourceId;
            }
            set {
                if ( _resourceId != value ) {
                    _resourceId = value;
                    RaisePropertyChanged("ResourceId");
                }
            }
        }

        public String TooltipResourceId {
            get {
                return _tooltipResourceId;
            }
            set {
                if ( _tooltipResourceId != value ) {
                    _tooltipResourceId = value;
                    RaisePropertyChanged("TooltipResourceId");
                }
            }
        }

        /// <summary>
        /// Null until assigned; nothing here checks that the value is one of Modes.
        /// </summary>
        public DisplayDataMode LastMode {
            get {
                return _lastMode;
            }
            set {
                if ( _lastMode != value ) {
                    _lastMode = value;
                    RaisePropertyChanged("LastMode");
                }
            }
        }

        public Collection<DisplayDataMode> Modes {
            get {
                return _modes;
            }
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// The name passed must match the property name exactly, or bindings on that property will
        /// not refresh.
        /// </summary>
        void RaisePropertyChanged(String propertyName) {
            if ( PropertyChanged != null ) {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
