/*
 * Plain settable pair naming a field and an iteration, with no defaults or checks.
 */
namespace Lanlavik.Reporting.Data
{
    public class IterationContextDescription
    {
        #region Properties

        public string FieldName { get; set; }

        public string IterationName { get; set; }

        #endregion
    }
}
