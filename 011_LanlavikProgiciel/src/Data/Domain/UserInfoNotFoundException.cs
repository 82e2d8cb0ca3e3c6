/*
 * Exception for a missing user login or password; its Message always returns one fixed text.
 */
using System;

namespace Lanlavik.Progiciel.Data.Domain
{
    public sealed class UserInfoNotFoundException : Exception
    {
        private readonly string _message = "User login and /or password are mandatory for this operation.";

        #region Overrides and menbers

        /// <summary>
        /// Overridden so callers get the fixed text instead of the base default message.
        /// </summary>
        public override string Message
        {
            get { return _message; }
        }

        #endregion
    }
}
