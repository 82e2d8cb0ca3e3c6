
namespace Lanlavik.IO.Imapi
{
    /// <summary>
    /// IMAPI v2: verification done after a burn.
    /// </summary>
    public enum IMAPI_BURN_VERIFICATION_LEVEL
    {
        IMAPI_BURN_VERIFICATION_NONE = 0,
        IMAPI_BURN_VERIFICATION_QUICK = 1,
        IMAPI_BURN_VERIFICATION_FULL = 2
    }
}
