using System;
using System.ComponentModel;
using System.Reflection;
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
        private bool _raisesOnStandby;
        private System.Collections.Generic.HashSet<string> _raisingDependOn;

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
            if (_disableRaiseCount == 0)
                _raisesOnStandby = false;
        }

        /// <summary>
        /// True if changes were held back since the raises were stopped (they were not raised).
        /// </summary>
        public bool IsThereAnyPropertyChangedNotificationsOnStandby()
        {
            return _raisesOnStandby;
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
            if (!CanRaiseProperty)
            {
                if (_disableRaiseCount > 0)
                    _raisesOnStandby = true;
                return;
            }
            if (!BeforeRaisePropertyChanged(propertyName))
                return;
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
            if (!string.IsNullOrEmpty(propertyName))
                RaiseDependOn(propertyName);
            if (IsRootObject)
                AllRaisesForPropertiesChangedAndDependOnRealizedForRootProperty();
        }

        /// <summary>
        /// Raises the change of the properties marked <see cref="DependOnAttribute"/> of <paramref name="propertyName"/>
        /// (once each while a change is being raised, so cyclic dependencies end).
        /// </summary>
        protected virtual void RaiseDependOn(string propertyName)
        {
            if (_raisingDependOn == null)
                _raisingDependOn = new System.Collections.Generic.HashSet<string>();
            if (!_raisingDependOn.Add(propertyName))
                return;
            try
            {
                ITypeMetaDataProvider provider = this as ITypeMetaDataProvider;
                EditableAdapterMetaData metaData = (provider != null ? provider.MetaData : null) ?? EditableAdapterMetaDataRepository.GetFor(GetType());
                foreach (PropertyInfo property in metaData.AllPropertiesDependOn(propertyName).ToArray())
                {
                    if (!_raisingDependOn.Contains(property.Name))
                        RaisePropertyChanged(property.Name);
                }
            }
            finally
            {
                _raisingDependOn.Remove(propertyName);
            }
        }

        /// <summary>
        /// True if no other object holds this one (its raises end the chain of changes).
        /// </summary>
        internal virtual bool IsRootObject
        {
            get { return true; }
        }

        /// <summary>
        /// Called on the root object once a change and the changes depending on it were raised.
        /// </summary>
        internal virtual void AllRaisesForPropertiesChangedAndDependOnRealizedForRootProperty()
        {
        }

        /// <summary>
        /// True while the raises are held back (they may be raised later by the one holding them).
        /// </summary>
        internal virtual bool CanDeferRaisePropertyChanged
        {
            get { return _disableRaiseCount > 0; }
        }

        /// <summary>
        /// How the metadata of this object's type finds its properties.
        /// </summary>
        internal virtual TypeMetaDataRepositoryComplementary GetMetaDataComplementary()
        {
            return new TypeMetaDataRepositoryComplementary();
        }

        /// <summary>
        /// The property <paramref name="propertyName"/> of this object's type, as its metadata finds it.
        /// </summary>
        internal PropertyInfo GetPropertyInfo(string propertyName)
        {
            return EditableAdapterMetaDataRepository.GetFor(GetType()).GetPropertyInfo(propertyName, GetMetaDataComplementary());
        }

        /// <summary>
        /// True if <paramref name="realItem"/>, the value of <paramref name="propertyInfo"/>, is shown through a view of
        /// its own (an object with properties, not a plain value).
        /// </summary>
        protected virtual bool IsBuildView(PropertyInfo propertyInfo, object realItem)
        {
            Type type = realItem != null ? realItem.GetType() : propertyInfo.PropertyType;
            return type.IsClass && type != typeof(string) && type != typeof(object) && !type.IsArray
                && !typeof(System.Collections.IEnumerable).IsAssignableFrom(type);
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

        /// <summary>
        /// Raises the change of every property (<see cref="Refresh"/>).
        /// </summary>
        public void RaisePropertiesChanged()
        {
            Refresh();
        }

        /// <summary>
        /// Raises the change of the texts (string properties), which depend on the culture of the screens, but those
        /// whose <see cref="NotifyPropertyChangedOptionsAttribute.ImpactedProperties"/> is false.
        /// </summary>
        public void RaiseAllDependOnUICulture()
        {
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(this))
            {
                if (property.PropertyType != typeof(string))
                    continue;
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
