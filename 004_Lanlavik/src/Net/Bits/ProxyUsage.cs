namespace Lanlavik.Net.Bits
{
    /// <summary>
    /// How a transfer job finds its proxy; same values as BITS BG_JOB_PROXY_USAGE.
    /// </summary>
    public enum ProxyUsage
    {
        Preconfig = 0,
        NoProxy = 1,
        Override = 2,
        AutoDetect = 3
    }
}
