/*
 * Static helpers that work on endpoint addresses. They cut an address down to a base address, map
 * a URI scheme to a ConfigurationType, and decide whether an endpoint is persistent, either from
 * its name or from a global setting.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Configuration;

namespace Lanlavik.ServiceModel.Configuration
{
    internal class ConfigHelper
    {
        /// <summary>
        /// Converts the address to base address.
        /// </summary>
        /// <param name="address">The address.</param>
        /// <returns>The base address.</returns>
        internal static string ConvertAddressToBaseAddress(string address)
        {
            int index = 0;
            for (int i = 0; i < 4; ++i)
            {
                index = address.IndexOf("/", index + 1, StringComparison.Ordinal);
                if (index == -1)
                {
                    break;
                }
            }
            if (index != -1)
            {
                return address.Remove(index);
            }
            else
            {
                int beginIndex = 0;
                beginIndex = address.LastIndexOf("://", StringComparison.OrdinalIgnoreCase) + 3;
                if (beginIndex == -1)
                {
                    beginIndex = 0;
                }
                int endIndex = address.LastIndexOf('/');
                if (endIndex == -1 || endIndex == beginIndex - 1)
                {
                    return address;
                }
                return address.Remove(endIndex);
            }
        }
        internal static ConfigurationType ConvertAddressToConfigType(string address)
        {
            // The Uri constructor throws on a malformed address, and any scheme not listed here
            // throws ArgumentException.
            Uri uri = new Uri(address);
            switch (uri.Scheme)
            {
                case "net.pipe":
                    return ConfigurationType.Local;
                case "net.tcp":
                    return ConfigurationType.Reseau;
                case "http":
                case "https":
                    return ConfigurationType.FAH;
                default:
                    throw new ArgumentException("ConvertAddressToConfigType : Unknow Scheme");
            }
        }
        internal static bool IsPersistentService(string endpointElementName)
        {
            bool isPersitent = false;
            // Persistent when the word at position 3 of the name split on "_" is "persistent".
            isPersitent = StringHelper.ExtractWord(3, endpointElementName, "_") == "persistent";

            // The global setting can force persistence on but never forces it off.
            if (IsAllServiceEndPointForcePersistent()) //on peut forcer les services à etre persistant
            {
                isPersitent = true;
            }

            return isPersitent;
        }

        internal static bool IsAllServiceEndPointForcePersistent()
        {
            // An unset (null) setting counts as false.
            if (SetupParameters.Default.Service.ForcePersistentServiceEndpoints != null)
            {
                if (SetupParameters.Default.Service.ForcePersistentServiceEndpoints.Value)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
