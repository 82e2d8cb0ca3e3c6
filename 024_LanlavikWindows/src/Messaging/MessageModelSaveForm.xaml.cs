/*
 * Dialog for entering a message model label, held in the MessageModelLabel dependency property and
 * bound through the form itself as DataContext.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Host;


namespace Lanlavik.Windows.Messaging
{
	/// <summary>
	/// Logique d'interaction pour MessageModelSaveForm.xaml
	/// </summary>
	internal partial class MessageModelSaveForm : UIFormBase
	{
		public MessageModelSaveForm()
		{
			InitializeComponent();
			base.DataContext = this;
			ParamChanged += MessageModelSaveForm_ParamChanged;
		}

		void MessageModelSaveForm_ParamChanged(object sender, ParamChangeEventArgs e)
		{
			// A non-empty label when parameters arrive means an existing name is being edited, so
			// its text is selected ready to be overtyped.
			if (!MessageModelLabel.IsNullOrEmpty())
			{
				// On sélectionne le contenu texte lors de l'affichage dans le cas d'une modification.
				xETBMessageModelLabel.SelectAll();
			}
		}

		public string MessageModelLabel
		{
			get { return (string)GetValue(MessageModelLabelProperty); }
			set { SetValue(MessageModelLabelProperty, value); }
		}

		/// <summary>
		/// Defaults to String.Empty rather than null.
		/// </summary>
		public static readonly DependencyProperty MessageModelLabelProperty =
			DependencyProperty.Register("MessageModelLabel", typeof(string), typeof(MessageModelSaveForm), new UIPropertyMetadata(String.Empty));


	}
}
