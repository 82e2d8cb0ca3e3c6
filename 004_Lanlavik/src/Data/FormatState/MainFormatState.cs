using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;

namespace Lanlavik.Data.FormatState
{
    /// <summary>
    /// The saved layout of a form: its id, the version of its layout and the states of its elements.
    /// </summary>
    [Serializable]
    [DataContract(Namespace = "http://schemas.lanlavik.com/Data/FormatState")]
    public class MainFormatState
    {
        /// <summary>
        /// Initializes an empty layout.
        /// </summary>
        public MainFormatState()
        {
            FormatStates = new List<FormatStateElementBase>();
        }

        /// <summary>
        /// Gets or sets the id of the form.
        /// </summary>
        [DataMember]
        public string IdForm { get; set; }

        /// <summary>
        /// Gets or sets the version of the form's layout.
        /// </summary>
        [DataMember]
        public string TechnicalVersion { get; set; }

        /// <summary>
        /// Gets or sets the states of the form's elements.
        /// </summary>
        [DataMember]
        public List<FormatStateElementBase> FormatStates { get; set; }

        /// <summary>
        /// Gets or sets whether the layout differs from the one it was merged into (not saved).
        /// </summary>
        [IgnoreDataMember]
        public bool HasChanged { get; set; }

        /// <summary>
        /// Returns a deep copy of the layout (<see cref="HasChanged"/> included).
        /// </summary>
        public MainFormatState Clone()
        {
            DataContractSerializer serializer = new DataContractSerializer(typeof(MainFormatState));
            using (MemoryStream stream = new MemoryStream())
            {
                serializer.WriteObject(stream, this);
                stream.Position = 0;
                MainFormatState clone = (MainFormatState)serializer.ReadObject(stream);
                clone.HasChanged = HasChanged;
                return clone;
            }
        }
    }
}
