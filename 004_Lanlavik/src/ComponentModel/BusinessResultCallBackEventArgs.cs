namespace Lanlavik.ComponentModel
{
	using System;
	using Lanlavik.Data;

	/// <summary>
	/// The arguments of a call from the native world, with the business result typed: built over the raw
	/// <see cref="CallBackEventArgs"/>, whose command, arguments, result and business result it starts from.
	/// </summary>
	public class BusinessResultCallBackEventArgs : EventArgs
	{
		private readonly string _command;
		private readonly string _arguments;
		private string _result;
		private BusinessResult _businessResult;

		/// <summary>
		/// Wraps the raw callback arguments.
		/// </summary>
		public BusinessResultCallBackEventArgs(CallBackEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}
			_command = e.Command;
			_arguments = e.Arguments;
			_result = e.Result;
			_businessResult = e.BusinessResult as BusinessResult;
		}

		/// <summary>
		/// Command associated with the CallBack event
		/// </summary>
		public string Command
		{
			get { return _command; }
		}

		/// <summary>
		/// Arguments associated with the CallBack event
		/// </summary>
		public string Arguments
		{
			get { return _arguments; }
		}

		/// <summary>
		/// Gets or sets the result handed back to the native world.
		/// </summary>
		public string Result
		{
			get { return _result; }
			set { _result = value; }
		}

		/// <summary>
		/// Gets or sets the business result handed back to the native world.
		/// </summary>
		public BusinessResult BusinessResult
		{
			get { return _businessResult; }
			set { _businessResult = value; }
		}
	}
}
