using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.Data.FormatState
{
    /// <summary>
    /// The saved layout of a wizard: the states of the elements of each step, by step id.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.lanlavik.com/Data/FormatState")]
    public class WizardFormatState : FormatStateElementBase
    {
        /// <summary>
        /// Initializes a state with no step.
        /// </summary>
        public WizardFormatState()
        {
            ChildrenFormatStates = new Dictionary<string, List<FormatStateElementBase>>();
        }

        /// <summary>Gets or sets the states of each step's elements, by step id.</summary>
        [DataMember]
        public Dictionary<string, List<FormatStateElementBase>> ChildrenFormatStates { get; set; }
    }
}
