namespace Lanlavik.ComponentModel
{
	using System;
	using System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// Represents the arguments for the CallBack event handler.
	/// </summary>    
    public class CallBackEventArgs : EventArgs
	{
        #region Fields

        private readonly String _arguments;
        private readonly String _command;
        private object _businessResult;
        /// <summary>
        /// Starts empty rather than null so callers can read Result without a null check.
        /// </summary>
        private string _result = String.Empty;

        #endregion

        #region Properties

        /// <summary>
        /// Arguments associated with the CallBack event
        /// </summary>
        public string Arguments
        {
            get { return _arguments; }
        }

        /// <summary>
        /// Command associated with the CallBack event
        /// </summary>
        public string Command
        {
            get { return _command; }
        }

        /// <summary>
        /// Gets or sets the result. To set a list of strings, use the SetResult method instead
        /// </summary>
        /// <value>The result.</value>
        public String Result
        {
            get { return _result; }
            set { _result = value; }
        }  
        #endregion

        #region Methods
        /// <summary>
        /// Sets the result by joining the specified tabs by the splitter ";"
        /// </summary>
        /// <param name="result">The result.</param>
        public void SetResult(string[] result)
        {
            // Items are joined with ";", so an item that already contains ';' cannot be split back
            // apart; an empty array gives an empty string.
            _result = string.Join(";", result);
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public CallBackEventArgs(String command, String arguments)
		{
            _arguments = arguments;
            _command = command;
		} 
        #endregion

        #region BusinessResult
        /// <summary>
        /// Gets or sets the business result.
        /// </summary>
        /// <value>The business result.</value>
        public object BusinessResult
        {
            get
            {
                return _businessResult;
            }

            set
            {
                _businessResult = value;
            }
        } 
        #endregion
    }
}
