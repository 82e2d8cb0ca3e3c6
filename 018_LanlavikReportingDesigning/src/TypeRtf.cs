using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Resources;

namespace Lanlavik.Reporting.Designing
{
    /// <summary>
    /// Describes the Different RTF Editor used in reporting.
    /// </summary>
    [Serializable]
    [EnumDescription("Reporting.Design")]
    public enum TypeRtf
    {
        /// <summary>
        /// The RTF editor is not defined.
        /// </summary>
        [EnumValueDescription("TypeRtf_None", ResourcesSource.Reporting)]
        [EnumMember]
        None,
        /// <summary>
        /// The Simple RTF editor.
        /// </summary>
        [EnumValueDescription("TypeRtf_Simple", ResourcesSource.Reporting)]
        [EnumMember]
        Simple,
        /// <summary>
        /// The Advanced RTF editor.
        /// </summary>
        [EnumValueDescription("TypeRtf_Advanced", ResourcesSource.Reporting)]
        [EnumMember]
        Advanced,
    }
}
