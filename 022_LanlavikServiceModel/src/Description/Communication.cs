/*
 * Holds the selected Protocol and maps URI scheme strings to Protocol values.
 */
namespace Lanlavik.ServiceModel.Description
{
    using System;
    using Lanlavik.ServiceModel.Compression;

    public class Communication
    {
        public Protocol Protocol { get; set; }

        internal static Protocol SchemeToProtocol(string scheme)
        {
            // Matching is exact and case-sensitive: "https" maps to Http, but "HTTPS" or "ftp"
            // throw ArgumentException.
            switch (scheme)
            {
                case "net.pipe":
                    return Lanlavik.ServiceModel.Description.Protocol.NetNamedPipe;
                case "net.tcp":
                    return Lanlavik.ServiceModel.Description.Protocol.NetTcp;
                case "http":
                case "https":
                    return Lanlavik.ServiceModel.Description.Protocol.Http;
                default:
                    throw new ArgumentException("Unknow Scheme");
            }
        }
    }
}
