using System;

namespace Lanlavik.Reporting.Data.ReportDescription
{
    [Serializable]
    public class ReportElement
    {
        private string _id;

        /// <summary>
        ///     Get id report element.
        /// </summary>
        public String Id
        {
            get { return (_id); }
            // Only internal code can change the id after construction.
            internal set { _id = value; }
        }

        /// <summary>
        ///     Left coordinate (in twips).
        /// </summary>
        /// <remarks>
        ///   Left coordinate is relative to parent. Use <see cref="GlobalLeft"/> to obtain coordinate relative to Report.
        /// </remarks>
        internal Int32 Left { get; set; }

        /// <summary>
        ///     Top coordinate (in twips).
        /// </summary>
        /// <remarks>
        ///   Top coordinate is relative to parent. Use <see cref="GlobalTop"/> to obtain head coordinate relative to Report.
        /// </remarks>
        internal Int32 Top { get; set; }

        /// <summary>
        ///     Left coordinate for the component (in twips).
        /// </summary>
        /// <remarks>
        ///   Left coordinate is relative the component adding the positions of his parents.
        /// </remarks>
        public Int32 GlobalLeft
        {
            get { return Report.GetGlobalLeft(this); }
        }

        /// <summary>
        ///     Top coordinate for the component (in twips).
        /// </summary>
        /// <remarks>
        ///   Top coordinate is relative the component adding the positions of his parents.
        /// </remarks>
        public Int32 GlobalTop
        {
            get { return Report.GetGlobalTop(this); }
        }

        /// <summary>
        ///     Width (in twips).
        /// </summary>
        public Int32 Width { get; internal set; }

        /// <summary>
        ///     Height (in twips).
        /// </summary>
        public Int32 Height { get; internal set; }



        /// <summary>
        ///     Creates new ReportElement.
        /// </summary>
        /// <param name="objName">Id of ReportElement.</param>
        internal ReportElement(string objName)
        {
            _id = objName;
            Left = 0;
            Top = 0;
            Width = 0;
            Height = 0;
        }
    }
}
