/*
 * Translates in either direction between integer error-kind ids and their string violation codes,
 * by name lookup in BusinessErrorKinds.
 */
using Lanlavik.Data;

namespace Lanlavik.Runtime.InteropServices.Data
{
    public class ErrorKindsConverter
    {
        public static string ErrorKindToViolationCode(int errorKind)
        {
            return BusinessErrorKinds.GetNameOfId(errorKind);
        }
        
        public static int ViolationCodeToErrorKind(string violationCode)
        {
            return BusinessErrorKinds.GetIdOfName(violationCode);
        }
    }
}
