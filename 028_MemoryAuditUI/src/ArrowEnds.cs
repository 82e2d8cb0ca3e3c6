/*
 * Flag values naming none, either or both ends of an arrow.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace MemoryAudit.UI
{
    /// <summary>
    /// Both (0x3) equals Start | End, so values combine bitwise.
    /// </summary>
    [Flags()]
    public enum ArrowEnds { None = 0, Start = 0x1, End = 0x2, Both = 0x3 };
}
