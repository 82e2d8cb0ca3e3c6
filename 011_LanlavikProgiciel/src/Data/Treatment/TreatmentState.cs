/*
 * Treatment outcome states. Only the five values from Started to Warning carry a description
 * attribute whose key is their own number. The other names either alias those values or add codes
 * 5 to 7.
 */
using Lanlavik.Data;
using Lanlavik.Resources;

namespace Lanlavik.Progiciel.Data.Treatment
{
    [EnumDescription("ReferenceResources.IP.TreatmentState")]
    public enum TreatmentState
    {
        [EnumValueDescription("0", default(ResourcesSource), 0)]
        Started,
        [EnumValueDescription("1", default(ResourcesSource), 1)]
        Ok,
        [EnumValueDescription("2", default(ResourcesSource), 2)]
        KO,
        [EnumValueDescription("3", default(ResourcesSource), 3)]
        Canceled,
        [EnumValueDescription("4", default(ResourcesSource), 4)]
        Warning,
        /// <summary>
        /// Aliases equal their targets, so a switch cannot give an alias and its target separate
        /// cases.
        /// </summary>
        Waiting = Started,
        Succeeded = Ok,
        Failed = KO,
        Unknown = 5,
        Completed = 6,
        /// <summary>Succès.</summary>
        Success = Ok,
        /// <summary>Echec.</summary>
        Failure = KO,
        /// <summary>Non applicable.</summary>
        NotApplicable = 7,
        Cancelled = Canceled,
        Successful = Ok,
        SuccessfulWithWarning = Warning,
        Cancel = Canceled,
        Done = Completed,
        /// <summary>
        /// DoneWithErrors resolves through SuccessfulWithWarning to Warning, value 4, not to
        /// Completed.
        /// </summary>
        DoneWithErrors = SuccessfulWithWarning,
        Error = Failed,
        Creation = Started,
    }
}
