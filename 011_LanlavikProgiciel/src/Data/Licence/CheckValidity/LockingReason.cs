/*
 * Holds string constants used as reason codes: expired licence, demo, application or secondary
 * licence, main licence not activated, and volume exhausted.
 */
using System.Resources;

namespace Lanlavik.Progiciel.Data.Licence.CheckValidity
{
    public class LockingReason
    {
        public const string ExpiredLicence = "EXPIRED_LICENCE";
        public const string ExpiredDemo = "EXPIRED_DEMO";
        public const string ExpiredApplication = "EXPIRED_APPLICATION";
        public const string ExpiredSecondaryLicence = "EXPIRED_SECONDARY_LICENCE";
        public const string MainLicenceNotActivated = "MAIN_LICENCE_NOT_ACTIVATED";
        public const string VolumeExhausted = "VOLUME_EXHAUSTED";
    }
}
