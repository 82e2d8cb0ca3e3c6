namespace Lanlavik.ComponentModel
{
    using System;

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class RefObjectDescriptionAttribute : Attribute
    {
        #region Constructeurs

        public RefObjectDescriptionAttribute()
            : base()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Get or set the identifier of the class association
        /// </summary>
        public String Id { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is the default value for the interface associated
        /// </summary>
        /// <value><c>true</c> if default; otherwise, <c>false</c>.</value>
        public Boolean Default { get; set; }

        #endregion
    }
}
