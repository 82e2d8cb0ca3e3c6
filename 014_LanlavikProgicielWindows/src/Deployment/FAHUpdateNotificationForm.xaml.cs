/*
 * Shows a localized notice built from a version value that reaches the form as its parameter. A
 * non-null parameter is turned into a string and stored in Version. The Version change callback
 * then formats a resource string with the new value and writes the result to Message. The XAML can
 * bind to both properties because the form is its own DataContext.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows;

namespace Lanlavik.Progiciel.Windows.Deployment
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "FAH")]
	public partial class FAHUpdateNotificationForm : UIForm
	{
		/// <summary>
		/// The default is an empty string. WPF calls the callback only when the value actually
		/// changes, so assigning the same version again does not rebuild Message.
		/// </summary>
		public static readonly DependencyProperty VersionProperty = DependencyProperty.Register("Version", typeof(string), typeof(FAHUpdateNotificationForm), new PropertyMetadata(string.Empty, OnVersionPropertyChanged));
		public string Version
		{
			get { return (string)GetValue(VersionProperty); }
			set { SetValue(VersionProperty, value); }
		}

		private static void OnVersionPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			// The callback is static, so the form instance comes from sender.
			FAHUpdateNotificationForm f = sender as FAHUpdateNotificationForm;
			// The new version is passed as the format argument of the resource string.
			string dateMsg = Lanlavik.FrameworkResources.Instance.GetString("Windows.Deployment.FAHUpdateNotificationForm.MustUpdateFAHClient", e.NewValue);
			f.Message = dateMsg;
		}

		public static readonly DependencyProperty MessageProperty = DependencyProperty.Register("Message", typeof(string), typeof(FAHUpdateNotificationForm), new PropertyMetadata(string.Empty));
		public string Message
		{
			get { return (string)GetValue(MessageProperty); }
			set { SetValue(MessageProperty, value); }
		}

		public FAHUpdateNotificationForm()
		{
			InitializeComponent();
			// Bindings in the XAML resolve Version and Message against the form itself.
			this.DataContext = this;
			this.ParamChanged += FAHUpdateNotificationForm_ParamChanged;
		}

		private void FAHUpdateNotificationForm_ParamChanged(object sender, Lanlavik.Windows.ParamChangeEventArgs e)
		{
			// A null parameter leaves Version, and therefore Message, unchanged.
			if (e.Param != null)
			{
				Version = e.Param.ToString();
			}
		}
	}
}
