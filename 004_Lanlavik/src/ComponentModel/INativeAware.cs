/*
 * Accepts a native-world connector and reports connection state through IsConnected.
 */
using System;

namespace Lanlavik.ComponentModel
{
    public interface INativeAware
    {
        void SetNativeWorldConnector(INativeWorldConnector value);
        Boolean IsConnected { get;  }
    }
}
