/*
 * Declares two messaging API rights, account creation and new-message editing. Each is a public
 * name constant, a private French label and a Function built from them on first access and then
 * cached.
 */
namespace Lanlavik.Progiciel.Data.Messaging
{
    using Lanlavik.Rights;

    public static class MessageFunctions
    {
        #region Droit création de nouveau compte
        /// <summary>
        /// Libellé du droit utilisé pour la création de compte de messagerie
        /// </summary>
        public const string RightCreateAccount = "RightCreateAccount";

        private const string RightCreateAccountLabel = "Création d'un compte de messagerie";

        private static Function _createAccountFunction;
        public static Function CreateAccountFunction
        {
            get
            {
                if (_createAccountFunction == null)
                {
                    _createAccountFunction = FunctionHelper.CreateFunction(RightCreateAccount, RightCreateAccountLabel, RightType.ApiRight);
                }
                return _createAccountFunction;
            }
        }
        #endregion

        #region Droit d'écriture de nouveaux messages
        /// <summary>
        /// Libellé du droit utilisé pour les écritures de nouveaux messages.
        /// </summary>
        public const string RightEditMessage = "RightEditMessage";

        private const string RightEditMessageLabel = "Edition d'un nouveau message";

        private static Function _editMessageFunction;
        public static Function EditMessageFunction
        {
            get
            {
                // Same lazy pattern for the edit right, independent of the account right.
                if (_editMessageFunction == null)
                {
                    _editMessageFunction = FunctionHelper.CreateFunction(RightEditMessage, RightEditMessageLabel, RightType.ApiRight);
                }
                return _editMessageFunction;
            }
        }
        #endregion
    }
}
