using Lanlavik.Rights;
using System.Windows;

namespace Lanlavik.Windows.Rights
{
    /// <summary>
    /// TypeRight Event Args
    /// </summary>
    public class RightTypeEventArgs : RoutedEventArgs
    {
        #region Constructors

        /// <summary>
        /// Null means no right type was supplied; the setter lets a handler replace the value while
        /// the event routes, so later handlers see the change.
        /// </summary>
        private RightType? _rightType;

        /// <summary>
        /// Initializes a new instance of the <see cref="RightTypeEventArgs"/> class.
        /// </summary>
        /// <param name="routedEvent">The routed event.</param>
        /// <param name="rightType">Type of the right.</param>
        internal RightTypeEventArgs(RoutedEvent routedEvent, RightType? rightType)
            : base(routedEvent)
        {
            _rightType = rightType;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Return type right tell if the visibility of the object.
        /// </summary>
        /// <value>Right type.</value>
        public RightType? RightType
        {
            get { return _rightType; }
            set { _rightType = value; }
        }

        #endregion

    }
}
