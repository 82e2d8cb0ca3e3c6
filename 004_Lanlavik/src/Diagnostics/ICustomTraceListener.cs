/*
 * Trace listener with an on/off flag, a Clear method and two formatted description texts.
 */
namespace Lanlavik.Diagnostics
{
    public interface ICustomTraceListener
    {
        bool Active { get; set; }
        void Clear();
        string DescriptionsWithNumAndDuration { get; }
        string DescriptionsWithoutNum { get; }
    }
}
