using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Media;

using Lanlavik.Resources;

namespace Lanlavik.Windows.Input
{
    /// <summary>
    /// A way a form shows its data (text, images of a size, form, touch). Every mode made is kept in
    /// <see cref="Modes"/> by its id, and the group it belongs to in <see cref="Groups"/>.
    /// </summary>
    public class DisplayDataMode : INotifyPropertyChanged
    {
        private static readonly Dictionary<String, DisplayDataMode> _modes = new Dictionary<String, DisplayDataMode>();
        private static readonly List<DisplayDataModeGroup> _groups = new List<DisplayDataModeGroup>();
        private static readonly RoutedCommand _changeDisplayDataModeCommand = new RoutedCommand("ChangeDisplayDataMode", typeof(DisplayDataMode));

        private readonly String _id;
        private readonly DisplayDataModeGroup _group;
        private readonly ResourcesSource _source;
        private ImageSource _icon;
        private String _resourceId;
        private String _tooltipResourceId;

        /// <summary>
        /// A mode whose tooltip is its label.
        /// </summary>
        public DisplayDataMode(String id, ImageSource icon, String resourceId, DisplayDataModeGroup group, ResourcesSource source)
            : this(id, icon, resourceId, resourceId, group, source)
        {
        }

        /// <summary>
        /// A mode of <paramref name="group"/> (or of none), its label and tooltip read from <paramref name="source"/>;
        /// a mode made again with the id of a known one takes its place.
        /// </summary>
        public DisplayDataMode(String id, ImageSource icon, String resourceId, String tooltipResourceId, DisplayDataModeGroup group, ResourcesSource source)
        {
            _id = id;
            _icon = icon;
            _resourceId = resourceId;
            _tooltipResourceId = tooltipResourceId;
            _group = group;
            _source = source;
            _modes[id] = this;
            if (group != null && !_groups.Contains(group))
            {
                _groups.Add(group);
            }
        }

        /// <summary>
        /// The modes made, by id.
        /// </summary>
        public static Dictionary<String, DisplayDataMode> Modes
        {
            get { return _modes; }
        }

        /// <summary>
        /// The groups of the modes made.
        /// </summary>
        public static List<DisplayDataModeGroup> Groups
        {
            get { return _groups; }
        }

        /// <summary>
        /// The command that changes a form's mode; its parameter is a mode or a group.
        /// </summary>
        public static RoutedCommand ChangeDisplayDataModeCommand
        {
            get { return _changeDisplayDataModeCommand; }
        }

        /// <summary>
        /// The mode's id.
        /// </summary>
        public String Id
        {
            get { return _id; }
        }

        /// <summary>
        /// The group of the mode, or null.
        /// </summary>
        public DisplayDataModeGroup Group
        {
            get { return _group; }
        }

        /// <summary>
        /// Where the label and tooltip resources are read.
        /// </summary>
        public ResourcesSource Source
        {
            get { return _source; }
        }

        /// <summary>
        /// The mode's icon.
        /// </summary>
        public ImageSource Icon
        {
            get { return _icon; }
            set
            {
                if (_icon != value)
                {
                    _icon = value;
                    RaisePropertyChanged("Icon");
                }
            }
        }

        /// <summary>
        /// The id of the label resource.
        /// </summary>
        public String ResourceId
        {
            get { return _resourceId; }
            set
            {
                if (_resourceId != value)
                {
                    _resourceId = value;
                    RaisePropertyChanged("ResourceId");
                }
            }
        }

        /// <summary>
        /// The id of the tooltip resource.
        /// </summary>
        public String TooltipResourceId
        {
            get { return _tooltipResourceId; }
            set
            {
                if (_tooltipResourceId != value)
                {
                    _tooltipResourceId = value;
                    RaisePropertyChanged("TooltipResourceId");
                }
            }
        }

        /// <inheritdoc/>
        public override String ToString()
        {
            return _id;
        }

        #region INotifyPropertyChanged Members

        void RaisePropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <inheritdoc/>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
