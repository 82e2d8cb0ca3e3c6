namespace Lanlavik.ComponentModel
{
    using System;

    /// <summary>
    /// Can be applied several times to one class to list several categories, each with its own
    /// justification.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = true)]
    public sealed class UIFormProxyOpenerCategoryAttribute : Attribute
    {
        #region Fields
        private readonly UIFormProxyOpenerCategory _category;

        /// <summary>
        /// The justification associated with the category
        /// </summary>
        private readonly String _justification = String.Empty;

        /// <summary>
        /// Gets the justification associated with the category.
        /// </summary>
        /// <value></value>
        public String Justification
        {
            get
            {
                return _justification;
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the category
        /// </summary>
        public UIFormProxyOpenerCategory Category
        {
            get
            {
                return _category;
            }
        }
        #endregion

        /// <summary>
        /// Creates a new instance of the <see cref="UIFormProxyOpenerCategoryAttribute"/> class.
        /// </summary>
        public UIFormProxyOpenerCategoryAttribute(UIFormProxyOpenerCategory category, String justification)
            : base()
        {
            _category = category;
            _justification = justification;
        }

    }

    /// <summary>
    /// Marks methods, possibly several per class, as initialization methods for a form proxy
    /// opener.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = true, AllowMultiple = true)]
    public sealed class UIFormProxyOpenerInitializeMethodAttribute : Attribute
    {
        /// <summary>
        /// Creates a new instance of the <see cref="UIFormProxyOpenerInitializeMethodAttribute"/> class.
        /// </summary>
        public UIFormProxyOpenerInitializeMethodAttribute()
            : base()
        {
        }

    }
}
