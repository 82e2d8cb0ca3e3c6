using System.Windows;
using System.Windows.Media;

namespace Lanlavik.Windows.Host
{
	///<summary>
	///Describe which button will be used in a dialog box.
	///</summary>
	public class DialogButtonDescription : DependencyObject
	{
		///<summary>
		///Id of the button
		///</summary>
		public DialogHostFlags Button
		{
			// Only Content is a dependency property; the other members are plain properties and
			// cannot be bound.
			get;
			set;
		}

		///<summary>
		///Content of the button
		///`This property does not use BindingExpression. 
		///</summary>
		public object Content
		{
			get { return (object)GetValue(ContentProperty); }
			set { SetValue(ContentProperty, value); }
		}

		///<summary>
		///Icon of the button
		///`This property does not use BindingExpression. 
		///</summary>
		public ImageSource Icon
		{
			get;
			set;
		}

		/// <summary>
		/// The dialog result this button gives its window; null leaves the result unset.
		/// </summary>
		public bool? WindowDialogResult
		{
			get;
			set;
		}

		/// <summary>
		/// IsDefault and IsCancel are stored here for the button built from this description.
		/// </summary>
		public bool IsDefault
		{
			get;
			set;
		}

		public bool IsCancel
		{
			get;
			set;
		}

		///<summary>
		/// Identifies the - dependency property.
		///</summary>
		public static readonly DependencyProperty ContentProperty =

			 DependencyProperty.Register(
						"Content",
						typeof(object),
						typeof(DialogButtonDescription),
						new PropertyMetadata(null));
	}
}
