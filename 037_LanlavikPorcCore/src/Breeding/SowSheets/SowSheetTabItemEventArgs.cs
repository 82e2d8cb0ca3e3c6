using System;
using Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    /// <summary>
    /// Tab item call back argument.
    /// </summary>    
    public class SowSheetTabItemEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets id of current tab.
        /// </summary>
        public int CurrentTab { get; set; }
    }
}
