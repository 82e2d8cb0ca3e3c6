/*
 * Holds references to the DocumentRender and UserControlInterop passed in at construction and lets
 * code inside the assembly reassign them.
 */
using Lanlavik.Runtime.InteropServices;

namespace Lanlavik.Reporting.Rendering
{
	public class DocumentRenderDataContext : DisposableBase
	{
		#region Data

		public DocumentRender DocumentRender { get; internal set; }

		public UserControlInterop UserControlInterop { get; internal set; }

		#endregion

		#region Constructors

		public DocumentRenderDataContext(DocumentRender commandOwner, UserControlInterop uiOwner)
		{
			DocumentRender = commandOwner;
			UserControlInterop = uiOwner;
		}

		#endregion
		#region Methods

		/// <summary>
		/// Only clears the two references before the base disposal runs; the referenced objects
		/// themselves are not disposed here, so their owners must still dispose them.
		/// </summary>
		protected override void DisposeManagedResources()
		{
			DocumentRender = null;
			UserControlInterop = null;
			base.DisposeManagedResources();
		}

		#endregion
	}
}
