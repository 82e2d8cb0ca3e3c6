using System.ComponentModel;

namespace DiagnosticSynchro.Tools
{
    /// <summary>
    /// Base of the diagnostic's view models: raises PropertyChanged for the property name given.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
