using Lanlavik.Rights;

namespace Lanlavik.Zenrolin.Common
{
    /// <summary>
    /// Functions of the IM tool that its rights are given on.
    /// </summary>
    public static class Functions
    {
        /// <summary>
        /// Right on the admin function of a user who has not given the support code: details only.
        /// </summary>
        public const RightType NonAdminRight = RightType.Details;

        /// <summary>
        /// The central admin function (the plug-ins condition their admin actions on it); non-admin at start.
        /// </summary>
        public static readonly Function AdminFunction = new Function { Id = "IM.Admin", RightType = NonAdminRight };

        /// <summary>
        /// The admin function inverted (for what is offered only without the support code): admin right while the
        /// admin function has the non-admin one, and the reverse; it follows each change of the admin function.
        /// </summary>
        public static readonly Function InverseAdminFunction = new Function { Id = "IM.InverseAdmin", RightType = RightType.Admin };

        static Functions()
        {
            AdminFunction.PropertyChanged += (sender, e) => InverseAdminFunction.RightType = AdminFunction.RightType == RightType.Admin ? NonAdminRight : RightType.Admin;
        }
    }
}
