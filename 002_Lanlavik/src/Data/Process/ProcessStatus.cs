using System;
using System.Runtime.Serialization;

namespace Lanlavik.Data.Process
{
    /// <summary>
    /// Status of a long process, as recorded by <see cref="ProcessStatusAccessor"/>: state, progress rate
    /// (0 to 1), label and details to show, current step.
    /// </summary>
    [DataContract]
    public class ProcessStatus
    {
        /// <summary>Identifier of the process.</summary>
        [DataMember]
        public Guid IdProcess { get; set; }

        /// <summary>State of the process.</summary>
        [DataMember]
        public WorkStateProcessus State { get; set; }

        /// <summary>Progress, from 0 to 1.</summary>
        [DataMember]
        public double Rate { get; set; }

        /// <summary>Label of the process.</summary>
        [DataMember]
        public string Label { get; set; }

        /// <summary>Details of the current step (or of the errors).</summary>
        [DataMember]
        public string Details { get; set; }

        /// <summary>True once the process was asked to stop: it then ends without going on.</summary>
        [DataMember]
        public bool LastRequest { get; set; }

        /// <summary>First step of the current stage.</summary>
        [DataMember]
        public int? StepStart { get; set; }

        /// <summary>Current step of the current stage.</summary>
        [DataMember]
        public int? StepCur { get; set; }

        /// <summary>Last step of the current stage.</summary>
        [DataMember]
        public int? StepEnd { get; set; }

        /// <summary>True when the process gives no end to its progress: its bar runs without a scale.</summary>
        [DataMember]
        public bool ProgressUnlimited { get; set; }
    }
}
