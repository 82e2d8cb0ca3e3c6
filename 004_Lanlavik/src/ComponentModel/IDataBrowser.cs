/*
 * Row cursor over a data source. Rows are reached by bookmark, by whole or partial key on the
 * KeyName column, or by stepping First, Last, Next and Previous. Bof, Eof, IsFirst and IsLast
 * report the position, and a Scroll event sits alongside SupportsScrollNotification.
 */
using System;
using System.Diagnostics.CodeAnalysis;
namespace Lanlavik.ComponentModel
{
    public interface IDataBrowser
    {
        //Events
        event EventHandler Scroll;

        //Propriétes
        bool SupportsScrollNotification { get; }
        int[] GetBookmarks();
        bool GotoRow(int bookMark);
        int CurrentBookmark { get; }
        bool FindKey(string key);
        bool FindKeyPartial(string key);

        //Traitements métiers
        void Open();

        //Propriétés
        string KeyName { get; set; }
        bool KeyNameCanChange { get; }

        //Methodes
        bool Eof();
        bool IsLast();
        bool Bof();
        bool IsFirst();
        void First();
        void Last();
        void Previous();
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Next")]
        void Next();
        void Refresh();
    }
}
