namespace Lanlavik.Windows.Host
{
    /// <summary>
    /// A command parameter together with the presenter the form it opens must be shown by.
    /// </summary>
    public class UIManagerContext
    {
        /// <summary>Initializes a context.</summary>
        public UIManagerContext(object parameter, UIPresenterBase presenter)
        {
            Parameter = parameter;
            Presenter = presenter;
        }

        /// <summary>The real parameter.</summary>
        public object Parameter { get; private set; }

        /// <summary>The presenter of the form.</summary>
        public UIPresenterBase Presenter { get; private set; }
    }
}
