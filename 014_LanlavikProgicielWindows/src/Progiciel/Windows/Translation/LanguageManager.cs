namespace Progiciel.Windows.Translation
{
    /// <summary>
    /// Class that manages the languaves for IP.
    /// </summary>
    public class LanguageManager : Lanlavik.ComponentModel.DescriptableObjectContextOwnerBase
    {
        /// <summary>
        /// Singleton instance
        /// </summary>
        private static LanguageManager _instance;

        /// <summary>
        /// Private constructor of the singleton
        /// </summary>
        private LanguageManager()
        {
        }

        /// <summary>
        /// Singleton instance, created on first access
        /// </summary>
        public static LanguageManager Instance
        {
            get
            {
                // Created only on the first read, so no instance exists until some caller needs
                // one; every later read returns that same object.
                if (_instance == null)
                    _instance = new LanguageManager();

                // Never null here, because the check above assigns it.
                return _instance;
            }
        }
    }
}
