/*
 * Two-way binds a RichTextBox's document as an RTF string. A new FormatedText is parsed into the
 * document, and each edit serialises the document back into FormatedText. Both directions share
 * the _isUpdatingDocument flag, so the write made by one does not trigger the other. The control
 * also maps the caret to a plain-text offset, runs a command when it loses focus, and can keep the
 * context menu closed.
 */
using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Rich text box whose document is bound as RTF text through <see cref="FormatedText"/>.
    /// </summary>
    public class ExtendedRichTextBox : RichTextBox
    {
        /// <summary>
        /// True while one direction of the RTF sync is running; both handlers check it to break the
        /// loop between loading and saving.
        /// </summary>
        bool _isUpdatingDocument;

        public static readonly DependencyProperty FormatedTextProperty = DependencyProperty.Register("FormatedText", typeof(string), typeof(ExtendedRichTextBox),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnFormatedTextChanged));

        public static readonly DependencyProperty LoseFocusCommandProperty = DependencyProperty.Register("LoseFocusCommand", typeof(ICommand), typeof(ExtendedRichTextBox));

        public static readonly DependencyProperty ShowMenuProperty = DependencyProperty.Register("ShowMenu", typeof(bool), typeof(ExtendedRichTextBox), new FrameworkPropertyMetadata(true));

        /// <summary>
        /// The document as RTF text.
        /// </summary>
        public string FormatedText
        {
            get { return (string)GetValue(FormatedTextProperty); }
            set { SetValue(FormatedTextProperty, value); }
        }

        /// <summary>
        /// Executed when the box loses the keyboard focus.
        /// </summary>
        public ICommand LoseFocusCommand
        {
            get { return (ICommand)GetValue(LoseFocusCommandProperty); }
            set { SetValue(LoseFocusCommandProperty, value); }
        }

        /// <summary>
        /// False keeps the context menu closed.
        /// </summary>
        public bool ShowMenu
        {
            get { return (bool)GetValue(ShowMenuProperty); }
            set { SetValue(ShowMenuProperty, value); }
        }

        private TextRange Content
        {
            // A new range over the whole document is built on every call, so it always reflects
            // the current content.
            get { return new TextRange(Document.ContentStart, Document.ContentEnd); }
        }

        /// <summary>
        /// The document as plain text.
        /// </summary>
        public string UnformatedText
        {
            get { return Content.Text; }
        }

        public int TextLength
        {
            get { return UnformatedText.Length; }
        }

        /// <summary>
        /// The caret as an offset in the plain text.
        /// </summary>
        public int CaretIndex
        {
            get { return new TextRange(Document.ContentStart, CaretPosition).Text.Length; }
            set
            {
                // Walks forward through the document and uses up the offset only inside text runs;
                // element boundaries move the pointer without consuming any of it. Example: a
                // value of 3 with a first run "Hello" takes min(3, 5) = 3 characters, which leaves
                // the caret after "Hel".
                TextPointer position = Document.ContentStart;
                int remaining = value;
                while (position != null && remaining > 0)
                {
                    if (position.GetPointerContext(LogicalDirection.Forward) == TextPointerContext.Text)
                    {
                        int length = Math.Min(remaining, position.GetTextRunLength(LogicalDirection.Forward));
                        position = position.GetPositionAtOffset(length);
                        remaining -= length;
                    }
                    else
                    {
                        position = position.GetNextContextPosition(LogicalDirection.Forward);
                    }
                }
                // An offset beyond the text runs the pointer past the end, where
                // GetNextContextPosition returns null, so the caret lands at the end of the
                // document.
                CaretPosition = position ?? Document.ContentEnd;
            }
        }

        private static void OnFormatedTextChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var box = (ExtendedRichTextBox)sender;
            // Set when the new value came from OnTextChanged, in which case the document already
            // holds that content.
            if (box._isUpdatingDocument)
            {
                return;
            }
            box._isUpdatingDocument = true;
            try
            {
                string text = (string)e.NewValue;
                // A null or empty value clears all blocks rather than being loaded as RTF.
                if (string.IsNullOrEmpty(text))
                {
                    box.Document.Blocks.Clear();
                }
                else
                {
                    // The text is encoded as UTF-8 here and decoded as UTF-8 in OnTextChanged, so
                    // the string round-trips through the same encoding.
                    using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(text)))
                    {
                        box.Content.Load(stream, DataFormats.Rtf);
                    }
                }
            }
            finally
            {
                box._isUpdatingDocument = false;
            }
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            // Skips changes caused by loading FormatedText, which would otherwise be written
            // straight back to the binding.
            if (_isUpdatingDocument)
            {
                return;
            }
            _isUpdatingDocument = true;
            try
            {
                using (var stream = new MemoryStream())
                {
                    Content.Save(stream, DataFormats.Rtf);
                    FormatedText = Encoding.UTF8.GetString(stream.ToArray());
                }
            }
            finally
            {
                _isUpdatingDocument = false;
            }
        }

        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnLostKeyboardFocus(e);
            ICommand command = LoseFocusCommand;
            // Runs after the base handling, with a null parameter, and only when CanExecute allows
            // it.
            if (command != null && command.CanExecute(null))
            {
                command.Execute(null);
            }
        }

        protected override void OnContextMenuOpening(ContextMenuEventArgs e)
        {
            base.OnContextMenuOpening(e);
            if (ShowMenu == false)
            {
                // Marking the event handled stops the context menu from opening.
                e.Handled = true;
            }
        }
    }
}
