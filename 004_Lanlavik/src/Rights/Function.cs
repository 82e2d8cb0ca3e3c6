using System;
using System.ComponentModel;

namespace Lanlavik.Rights
{
    /// <summary>
    /// A function of the application (an id and a label) with the right granted on it; a change of
    /// its right is notified so the components bound to it are refreshed.
    /// </summary>
    [Serializable]
    public class Function : INotifyPropertyChanged
    {
        private string _id;
        private string _label;
        private RightType _rightType;

        /// <summary>
        /// Occurs when a property changes.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets or sets the id of the function.
        /// </summary>
        public string Id
        {
            get { return _id; }
            set { SetField(ref _id, value, "Id"); }
        }

        /// <summary>
        /// Gets or sets the label of the function.
        /// </summary>
        public string Label
        {
            get { return _label; }
            set { SetField(ref _label, value, "Label"); }
        }

        /// <summary>
        /// Gets or sets the right granted on the function.
        /// </summary>
        public RightType RightType
        {
            get { return _rightType; }
            set { SetField(ref _rightType, value, "RightType"); }
        }

        private void SetField<T>(ref T field, T value, string propertyName)
        {
            if (Equals(field, value))
            {
                return;
            }
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
