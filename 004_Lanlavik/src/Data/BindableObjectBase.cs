using System.ComponentModel;
using Lanlavik.Data.MetaData;

namespace Lanlavik.Data
{
    /// <summary>
    /// Base of the objects bound to the screens: raises <see cref="PropertyChanged"/>, unless held back by
    /// <see cref="DisableRaisePropertyChanged"/>.
    /// </summary>
    public abstract class BindableObjectBase : INotifyPropertyChanged, IBindableObjectBaseInternal
    {
        private int _disableRaiseCount;

        /// <summary>
        /// <see cref="INotifyPropertyChanged.PropertyChanged"/>
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Stops raising the changes until as many <see cref="EnableRaisePropertyChanged"/> calls.
        /// </summary>
        public void DisableRaisePropertyChanged()
        {
            _disableRaiseCount++;
        }

        /// <summary>
        /// Undoes one <see cref="DisableRaisePropertyChanged"/>; the changes made meanwhile are not raised.
        /// </summary>
        public void EnableRaisePropertyChanged()
        {
            if (_disableRaiseCount > 0)
                _disableRaiseCount--;
        }

        /// <summary>
        /// True unless the changes are held back.
        /// </summary>
        protected virtual bool CanRaiseProperty
        {
            get { return _disableRaiseCount == 0; }
        }

        /// <summary>
        /// Called before raising the change of <paramref name="propertyName"/>; false stops it.
        /// </summary>
        protected virtual bool BeforeRaisePropertyChanged(string propertyName)
        {
            return true;
        }

        /// <summary>
        /// Raises the change of <paramref name="propertyName"/> (null or empty: every property).
        /// </summary>
        protected internal void RaisePropertyChanged(string propertyName)
        {
            if (!CanRaiseProperty || !BeforeRaisePropertyChanged(propertyName))
                return;
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Raises the change of every property but those whose <see cref="NotifyPropertyChangedOptionsAttribute.ImpactedProperties"/> is false.
        /// </summary>
        public void Refresh()
        {
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(this))
            {
                NotifyPropertyChangedOptionsAttribute options = (NotifyPropertyChangedOptionsAttribute)property.Attributes[typeof(NotifyPropertyChangedOptionsAttribute)];
                if (options == null || options.ImpactedProperties)
                    RaisePropertyChanged(property.Name);
            }
        }

        void IBindableObjectBaseInternal.RaisePropertyChanged(string propertyName)
        {
            RaisePropertyChanged(propertyName);
        }
    }
}
