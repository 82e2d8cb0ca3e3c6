/*
 * Task status serialized by data contract under explicit member names.
 */
using System.Runtime.Serialization;

namespace Lanlavik.Progiciel.TaskScheduling
{
    [DataContract(Name = "ScheduledTaskStatus")]
    public enum ScheduledTaskStatus
    {
        [EnumMember(Value = "Scheduled")] Scheduled = 0,
        [EnumMember(Value = "Running")]   Running = 1,
        [EnumMember(Value = "Succeeded")]  Succeeded = 2,
        [EnumMember(Value = "Failed")]    Failed = 3,
        /// <summary>
        /// Planned equals Scheduled (0) and has no EnumMember attribute of its own.
        /// </summary>
        Planned = Scheduled
    }
}
