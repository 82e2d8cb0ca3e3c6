using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Lanlavik.IO.Imapi
{
    /// <summary>
    /// IMAPI v2 IBurnVerification: the verification level of a burn.
    /// </summary>
    [ComImport]
    [Guid("D2FFD834-958B-426D-8470-2A13879C6A91")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IBurnVerification
    {
        [DispId(1024)]
        IMAPI_BURN_VERIFICATION_LEVEL BurnVerificationLevel { get; set; }
    }
}
