/*
 * Holds the user identifier, password and culture carried with a remoting call, as a serializable
 * IRemotingContext. Each property only reads or writes its backing field with no validation, so
 * null or empty values are stored unchanged.
 */
namespace Lanlavik.Runtime.Remoting
{
    using System;
    using System.Globalization;

    /// <summary>
    /// Provides a base class for all remoting context types.
    /// </summary>
    [Serializable]
    public class RemotingContextBase : IRemotingContext
    {
        #region Fields

        private String _userId;
        private String _password;
        private CultureInfo _language;

        #endregion

        #region IRemotingContext Members

        public String UserId
        {
            get { return _userId; }
            set { _userId = value; }
        }

        public String Password
        {
            get { return _password; }
            set { _password = value; }
        }

        public CultureInfo Language
        {
            get { return _language; }
            set { _language = value; }
        } 
	    #endregion
    }
}
