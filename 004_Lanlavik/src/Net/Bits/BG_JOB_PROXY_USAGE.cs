namespace Lanlavik.Net.Bits
{
    /// <summary>
    /// BITS BG_JOB_PROXY_USAGE: how a job finds its proxy.
    /// </summary>
    internal enum BG_JOB_PROXY_USAGE
    {
        BG_JOB_PROXY_USAGE_PRECONFIG = 0,
        BG_JOB_PROXY_USAGE_NO_PROXY = 1,
        BG_JOB_PROXY_USAGE_OVERRIDE = 2,
        BG_JOB_PROXY_USAGE_AUTODETECT = 3
    }
}
