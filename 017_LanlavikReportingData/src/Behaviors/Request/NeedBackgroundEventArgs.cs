using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;

using Lanlavik.Reporting.Behaviors;

namespace Lanlavik.Reporting.Data.Behaviors.Request
{
	/// <summary>
	/// NeedBackgroundEventArgs class
	/// </summary>
	public class NeedBackgroundEventArgs : BehaviorEventArgs
	{
		#region Private Fields

		private String _imageName;

		#endregion
		#region Internal Properties
		/// <summary>
		/// When no name is set and a stream exists, a new GUID is generated and kept, so later
		/// reads return the same name.
		/// </summary>
		internal String ImageName
		{
			get
			{
				if ( _imageName == null )
				{
					if ( ImageStream != null )
					{
						var imageName = System.Guid.NewGuid().ToString();
						ImageName = imageName;
						return imageName;
					}
					return String.Empty;
				}
				return _imageName;
			}
			set
			{
				// The name becomes part of a file name in the package, so characters invalid in
				// file names are rejected; null is allowed.
				if ( value != null && value.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) != -1 )
				{
					throw new ArgumentOutOfRangeException("value");
				}

				_imageName = value;
			}
		}
		#endregion
		#region Public Properties


		public Int32 ImageIndex { get; internal set; }

		public Stream ImageStream { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance has next image.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance has next image; otherwise, <c>false</c>.
		/// </value>
		public Boolean HasNextImage { get; set; }
		#endregion
	}
}
