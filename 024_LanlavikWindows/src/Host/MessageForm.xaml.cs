/*
 * Code-behind for a message form that shows localized text with an optional image. Setting Msg
 * stores the FrameworkResources string for the given key, and changing Icone either swaps in the
 * image's resource reference or collapses the image.
 */
namespace Lanlavik.Windows.Host
{
    using System;
    using System.Windows.Controls;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;

    public partial class MessageForm : UIFormBase
    {
        public static readonly DependencyProperty MsgProperty = DependencyProperty.Register
            ("Msg", typeof(string), typeof(MessageForm), new UIPropertyMetadata(string.Empty));

        public static readonly DependencyProperty IconeProperty = DependencyProperty.Register
            ("Icone", typeof(string), typeof(MessageForm), new UIPropertyMetadata(string.Empty, OnIconePropertyChanged));

        #region Constructors

        public MessageForm()
        {
            InitializeComponent();
            // Makes the form its own DataContext, so bindings without a source resolve against
            // Msg, Icone and the other members.
            DataContext = this;
        }


        public string Msg
        {
            get { return (string)GetValue(MsgProperty); }
            // Only this wrapper does the lookup; a value set through MsgProperty directly, as
            // bindings and XAML do, is stored untranslated.
            set { SetValue(MsgProperty, FrameworkResources.Instance.GetString(value)); }
        }


        public string Icone
        {
            get { return (string)GetValue(IconeProperty); }
            set { SetValue(IconeProperty, value); }
        }

        /// <summary>
        /// Runs only when the value actually changes, so the empty default never reaches
        /// UpdateIcone.
        /// </summary>
        static void OnIconePropertyChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs e)
        {
            var msgForm = (MessageForm) depObj;
            msgForm.UpdateIcone((string) e.NewValue);
        }

        public DialogHostFlags DefaultResultButton
        {
            get { return DefaultResult;  }
            set { DefaultResult = value; }
        }

        #endregion

        #region Methods

        internal void UpdateIcone(string iconeReference)
        {
            if (!String.IsNullOrEmpty(iconeReference))
            {
                xImgMsg.SetResourceReference(Image.SourceProperty, iconeReference);
                xImgMsg.Visibility = Visibility.Visible;
            }
            else xImgMsg.Visibility = Visibility.Collapsed;
        }

        #endregion
    }
}
