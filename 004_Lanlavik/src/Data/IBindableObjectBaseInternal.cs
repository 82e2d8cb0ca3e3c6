namespace Lanlavik.Data
{
    /// <summary>
    /// Control of the change notifications of a bindable object, for the framework.
    /// </summary>
    internal interface IBindableObjectBaseInternal
    {
        /// <summary>Stops raising <see cref="System.ComponentModel.INotifyPropertyChanged.PropertyChanged"/> until enabled again.</summary>
        void DisableRaisePropertyChanged();

        /// <summary>Undoes one <see cref="DisableRaisePropertyChanged"/>.</summary>
        void EnableRaisePropertyChanged();

        /// <summary>Raises the change of <paramref name="propertyName"/>.</summary>
        void RaisePropertyChanged(string propertyName);
    }
}
