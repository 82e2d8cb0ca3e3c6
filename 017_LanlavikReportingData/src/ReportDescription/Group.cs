using System;

namespace Lanlavik.Reporting.Data.ReportDescription
{
    namespace Internal
    {
        /// <summary>
        /// Description of group component.
        /// </summary>
        [Serializable]
        internal class Group : ContainerBase
        {
            private TypeGroup _groupType;
            private Iteration _parent;


            /// <summary>
            /// The parent element.
            /// The parent element should be an iteration.
            /// </summary>
            public Iteration ParentIteration
            {
                get { return _parent; }
                internal set
                {
                    _parent = value;
                }
            }

            internal TypeGroup GroupType
            {
                get { return _groupType; }
            }

            /// <summary>
            /// Name field which is break the main iteration.
            /// </summary>
            public String FieldNameOfBreakingValue { get; internal set; }

            #region Ctor

            /// <summary>
            /// Initializes a new instance of the class <see cref="Group" />.
            /// </summary>
            /// <param name="objName">name of group</param>
            /// <param name="groupType"> type of group (header or footer).</param>
            /// <param name="parent">parent iteration.</param>
            internal Group(string objName, TypeGroup groupType, Iteration parent)
                : base(objName)
            {
                this._groupType = groupType;
                // The group type is stored before the null check, but a null parent still aborts
                // construction.
                if (parent == null)
                    throw new ArgumentNullException("parent");
                ParentIteration = parent;
            }
            #endregion
        }
    }
}
