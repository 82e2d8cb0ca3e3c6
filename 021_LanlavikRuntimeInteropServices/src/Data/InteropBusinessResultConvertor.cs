/*
 * Converts business results between the managed BusinessResult form and the serializable
 * InteropBusinessResult form, one violation at a time. Levels map Error to Error and every other
 * level to Warning, and messages are copied unchanged. Error codes travel as integer kinds on the
 * managed side and as string codes on the interop side, translated through ErrorKindsConverter.
 */
using Lanlavik.Data;

namespace Lanlavik.Runtime.InteropServices.Data
{
    public static class InteropBusinessResultConvertor
    {
        public static BusinessResult ConvertToBR(InteropBusinessResult interopBusinessResult)
        {
            BusinessResult businessResult = new BusinessResult();

            foreach (var violation in interopBusinessResult.InteropBusinessViolationCollection)
            {
                BusinessViolationLevel level;

                // Any level other than Error becomes a warning, so no third level survives the
                // conversion.
                if (violation.Level == InteropBusinessViolationLevel.Error)
                    level = BusinessViolationLevel.Error;
                else
                    level = BusinessViolationLevel.Warning;

                // The string code is turned back into its integer kind before the violation is
                // added with that kind, level and message.
                int errorKind = ErrorKindsConverter.ViolationCodeToErrorKind(violation.ViolationError);

                businessResult.Violations.Add(errorKind, level, violation.Message);
            }

            return businessResult;
        }

        public static InteropBusinessResult ConvertToInteropBR(BusinessResult businessResult)
        {
            InteropBusinessResult interopBusinessResult = new InteropBusinessResult();
            // An empty source result yields a new InteropBusinessResult with no violations.
            if (businessResult.HasViolations())
            {
                foreach (var violation in businessResult.AllViolations())
                {
                    var interopViolation = new InteropBusinessViolation();

                    InteropBusinessViolationLevel level;

                    if (violation.Level == BusinessViolationLevel.Error)
                        level = InteropBusinessViolationLevel.Error;
                    else
                        level = InteropBusinessViolationLevel.Warning;

                    interopViolation.Level = level;
                    interopViolation.Message = violation.Message;
                    // The integer kind becomes its string name for the interop side.
                    interopViolation.ViolationError = ErrorKindsConverter.ErrorKindToViolationCode(violation.ErrorKind);

                    interopBusinessResult.InteropBusinessViolationCollection.Add(interopViolation);
                }
            }

            return interopBusinessResult;
        }
    }
}
