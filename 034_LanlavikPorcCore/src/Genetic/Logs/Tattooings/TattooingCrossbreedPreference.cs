using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Genetic.Logs.Tattooings
{
    /// <summary>
    /// Data contract class defining TattooingCrossbreedPreference 
    /// </summary>
    [DataContract]
    public class TattooingCrossbreedPreference
    {
        /// <summary>
        /// Gets or sets a value indicating whether str stillborns tattooing.
        /// </summary>
        /// <value><c>true</c> if str stillborns tattooing; otherwise, <c>false</c>.</value>
        [DataMember]
        public bool? StillbornsTattooing { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether   [good teasts test].
        /// </summary>
        /// <value><c>null</c> if [good teasts test] contains no value, <c>true</c> if [good teasts test]; otherwise, <c>false</c>.</value>
        [DataMember]
        public bool? GoodTeastsTest { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether   [test number of teats on the left and right side].
        /// </summary>
        /// <value><c>null</c> if [test number of teats on the left and right side] contains no value, <c>true</c> if [test number of teats on the left and right side]; otherwise, <c>false</c>.</value>
        [DataMember]
        public bool? GoodLeftRightTeatsTest { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether   [bad teast test].
        /// </summary>
        /// <value><c>null</c> if [bad teast test] contains no value, <c>true</c> if [bad teast test]; otherwise, <c>false</c>.</value>
        [DataMember]
        public bool? BadTeastTest { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether   [bad left right teasts test].
        /// </summary>
        /// <value><c>null</c> if [bad left right teasts test] contains no value, <c>true</c> if [bad left right teasts test]; otherwise, <c>false</c>.</value>
        [DataMember]
        public bool? BadLeftRightTeastsTest { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TattooingCrossbreedPreference"/> class.
        /// </summary>
        public TattooingCrossbreedPreference()
        {
        }
    }
}
