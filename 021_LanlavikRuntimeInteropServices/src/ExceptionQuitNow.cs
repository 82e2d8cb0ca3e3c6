/*
 * Raised by Check when the native side has already shown its error box.
 */
using System.Runtime.InteropServices;

namespace Lanlavik.Runtime.InteropServices
{
    public class ExceptionQuitNow : ExternalException
    {

        public ExceptionQuitNow()
            : base()
        {
        }
    }
}
