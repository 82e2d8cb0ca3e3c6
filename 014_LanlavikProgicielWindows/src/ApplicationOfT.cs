namespace Lanlavik.Progiciel.Windows
{
    /// <summary>
    /// IP application whose <see cref="Current"/> is typed as the derived application.
    /// </summary>
    public abstract class Application<TApplication> : Application
        where TApplication : Application<TApplication>
    {
        /// <summary>
        /// The running application, or null when the running application is not a <typeparamref name="TApplication"/>.
        /// </summary>
        public static new TApplication Current
        {
            get { return System.Windows.Application.Current as TApplication; }
        }
    }
}
