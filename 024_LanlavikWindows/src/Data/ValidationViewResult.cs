using Lanlavik.Data;

namespace Lanlavik.Windows.Data
{
    /// <summary>
    /// Result of a view's validation handler: the violations it found.
    /// </summary>
    public class ValidationViewResult
    {
        private readonly BusinessResult _businessResult;

        /// <summary>
        /// A result carrying the violations of <paramref name="businessResult"/>.
        /// </summary>
        public ValidationViewResult(BusinessResult businessResult)
        {
            _businessResult = businessResult;
        }

        /// <summary>
        /// The violations found.
        /// </summary>
        public BusinessResult BusinessResult
        {
            get { return _businessResult; }
        }
    }
}
