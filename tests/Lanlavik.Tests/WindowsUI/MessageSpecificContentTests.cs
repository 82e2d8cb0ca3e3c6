using System;
using System.Text.RegularExpressions;
using Lanlavik.Data.Messaging;
using Lanlavik.Windows.Controls.HtmlEditor;
using Lanlavik.Windows.Messaging;
using Xunit;

namespace Lanlavik.Tests.WindowsUI
{
    /// <summary>
    /// The specific contents of a mail as the edit screen handles them: a reply is loaded with the default signature
    /// and the original message in its tagged block, the tag is taken off the HTML saved, and a change to the text
    /// format keeps the original message whole in its block.
    /// </summary>
    public class MessageSpecificContentTests
    {
        // The original message holds nested blocks of the same tag, as a mail read back does.
        private const string Original = "<DIV>Hello, <DIV>sow <B>S1</B> farrowed.</DIV></DIV><P>Bye</P>";

        [Fact]
        public void AReplyKeepsTheOriginalMessageInItsTaggedBlockWhichTheSaveUntagsKeepingItsContent()
        {
            string loaded = MessageSpecificContentHelper.GetHtmlContentToLoad(Original, true, "<P>Farm A</P>");

            Assert.Equal("<BR><BR><DIV id=MESSAGE_SIGNATURE><P>Farm A</P></DIV><BR><DIV id=ORIGINAL_MESSAGE>" + Original + "</DIV>", loaded);

            // The editor gives the identifier back quoted, among other attributes, after the user wrote around it.
            string edited = "<P>Answer</P>" + loaded.Replace("<DIV id=ORIGINAL_MESSAGE>", "<DIV class=quote id=\"ORIGINAL_MESSAGE\" style=\"color: gray\">") + "<P>after</P>";
            MessageSpecificContentHelper.RemoveSpecificContentTags(ref edited);

            Assert.Equal("<P>Answer</P><BR><BR><DIV><P>Farm A</P></DIV><BR><DIV class=quote style=\"color: gray\">" + Original + "</DIV><P>after</P>", edited);
        }

        /// <summary>
        /// The document of the editor: its HTML, its elements found by their identifier, and a cleaning for the text
        /// format that drops the blocks and the bold.
        /// </summary>
        private class EditorDocument : IHtmlEditorDocument, IHtmlEditorDocumentObjectModelManager
        {
            public string InnerHtml { get; set; }

            public string InnerText { get; set; }

            public IHtmlEditorDocumentCssStyle CssStyle
            {
                get { return null; }
            }

            public IHtmlEditorDocumentObjectModelManager DOMManager
            {
                get { return this; }
            }

            public bool ExistHtmlElement(string htmlElementId)
            {
                return InnerHtml.Contains(" id=" + htmlElementId + ">");
            }

            public string RemoveHtmlArtefacts(string textOrHtmlContent)
            {
                return Regex.Replace(textOrHtmlContent, "</?(DIV|B)\\b[^>]*>", string.Empty);
            }

            public bool HasCursor
            {
                get { return false; }
            }

            public string CursorSelection
            {
                get { throw new NotSupportedException(); }
            }

            public void FocusOnCurrentDocument()
            {
                throw new NotSupportedException();
            }

            public void MoveCursor(HtmlContentLocation newCursorPosition)
            {
                throw new NotSupportedException();
            }

            public void MoveCursor(HtmlContentLocation newCursorPosition, string htmlElementId)
            {
                throw new NotSupportedException();
            }

            public string GetHtmlElementContent(string htmlElementId)
            {
                throw new NotSupportedException();
            }

            public void SetHtmlElementContent(string htmlElementId, string htmlElementNewContent)
            {
                throw new NotSupportedException();
            }

            public void InsertHtmlContentAtCursorPosition(string htmlContentToInsert)
            {
                throw new NotSupportedException();
            }

            public void UpdateContent(Message textOrHtmlContent, string newContent, MessageContentFormat newContentFormat)
            {
                throw new NotSupportedException();
            }

            public string GetContentByContentFormat(TextOrHtmlContentElement textOrHtmlContent, MessageContentFormat targetedContentFormat)
            {
                throw new NotSupportedException();
            }

            public string GetHtmlContentFollowingContentFormat(TextOrHtmlContentElement textOrHtmlContent, MessageContentFormat contentFormat)
            {
                throw new NotSupportedException();
            }
        }

        [Fact]
        public void TheChangeToTextCleansTheOriginalMessageOnItsOwnAndPutsItWholeBackInItsBlock()
        {
            var document = new EditorDocument
            {
                InnerHtml = "<P>Answer <B>now</B></P><BR><DIV id=ORIGINAL_MESSAGE>" + Original + "</DIV><DIV>after</DIV>",
            };
            var helper = new MessageSpecificContentHelper(new HtmlEditorDocument(document));
            Assert.True(helper.HasSpecificContent);

            string html = helper.GetNewHtmlContentForHtmlToTextFormatChange();

            Assert.Equal("<P>Answer now</P><BR><DIV id=ORIGINAL_MESSAGE>Hello, sow S1 farrowed.<P>Bye</P></DIV>after", html);
        }
    }
}
