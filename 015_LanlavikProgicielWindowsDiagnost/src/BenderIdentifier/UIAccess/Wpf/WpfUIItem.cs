namespace Lanlavik.Progiciel.Windows.Diagnostics.BenderIdentifier.UIAccess.Wpf
{
	using System.Diagnostics.CodeAnalysis;
	using System.Windows;
	using Lanlavik.Data;
	using Lanlavik.Progiciel.Windows.Diagnostics.BenderIdentifier.Entities;
	using Lanlavik.Windows;

	/// <summary>
	/// Specific UI Item for WPF application
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "WPFUI")]
	public class WpfUIItem : UIItem
	{
		#region overriden properties

		/// <summary>
		/// Gets a value indicating whether this instance is form.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is form; otherwise, <c>false</c>.
		/// </value>
		public override bool IsForm
		{
			get
			{
				return this.VisualObject is UIFormBase;
			}
		}

		/// <summary>
		/// Is UI Element
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is UI element; otherwise, <c>false</c>.
		/// </value>
		public override bool IsUIElement
		{
			get
			{
				return this.VisualObject != null;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance is visual control.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance is visual control; otherwise, <c>false</c>.
		/// </value>
		public override bool IsUIControl
		{
			get { return this.VisualObject is UIControl; }
		}

		/// <summary>
		/// Gets a value indicating whether this instance is visible.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is visible; otherwise, <c>false</c>.
		/// </value>
		public override bool IsVisible
		{
			// VisualObject must not be null; Hidden and Collapsed both count as not visible.
			get { return this.VisualObject.Visibility == Visibility.Visible; }
		}

		/// <summary>
		/// Gets the name of the type.
		/// </summary>
		/// <value>
		/// The name of the type.
		/// </value>
		public override string TypeName
		{
			get
			{
				// Form is checked first, so a form that is also a UIControl reports "Form".
				if (this.IsForm)
				{
					return "Form";
				}

				if (this.IsUIControl)
				{
					return "UIControl";
				}

				return this.VisualObject.GetType().Name;
			}
		}

		/// <summary>
		/// Gets the name of the identification property.
		/// </summary>
		/// <value>
		/// The name of the identification property.
		/// </value>
		public override string IdentificationPropertyName
		{
			get
			{
				// A form, or an element with an empty Uid, is identified by its CLR class name,
				// which ControlInformation.ArePropertiesEqual checks on the runtime type.
				if (this.IsForm || this.VisualObject.Uid.IsEmpty())
				{
					return "ClrClassName";
				}

				return "Uid";
			}
		}

		/// <summary>
		/// Gets the value of the identification property.
		/// </summary>
		/// <value>
		/// The value of the identification property.
		/// </value>
		public override string IdentificationPropertyValue
		{
			get
			{
				if (this.IsForm || this.VisualObject.Uid.IsEmpty())
				{
					return this.VisualObject.GetType().Name;
				}

				return this.VisualObject.Uid;
			}
		}

		#endregion overriden properties
	}
}
