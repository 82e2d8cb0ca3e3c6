namespace Lanlavik.Data.Internal
{
    /// <summary>
    /// The part of a business violation the user interface sets.
    /// </summary>
    public interface IBusinessViolation
    {
        /// <summary>
        /// Sets how the violation is shown.
        /// </summary>
        void SetUIViolationRender(ShowTypes showType);
    }
}
