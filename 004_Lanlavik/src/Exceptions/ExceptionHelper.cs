namespace Lanlavik.Exceptions
{
    /// <summary>
    /// The process-wide helpers for exceptions.
    /// </summary>
    public static class ExceptionHelper
    {
        private static readonly ExceptionQualifier _exceptionQualifier = new ExceptionQualifier();

        /// <summary>
        /// The qualifier the application uses to tell critical exceptions.
        /// </summary>
        public static ExceptionQualifier ExceptionQualifier
        {
            get { return _exceptionQualifier; }
        }
    }
}
