namespace Lanlavik.ComponentModel
{
	using System;

	public static class DesignModeHelper
	{
		#region Fields
		/// <summary>
		/// A process-wide flag with no synchronization; it is not set anywhere in this code.
		/// </summary>
		private static Boolean _isInDesignMode;
		#endregion	

		#region Properties
        /// <summary>
        /// Is the Framework currently in Design Mode
        /// </summary>
		public static Boolean IsInDesignMode
		{
			get
			{
				return _isInDesignMode;
			}

			set
			{
				_isInDesignMode = value;
			}
		}
		#endregion	
	}
}
