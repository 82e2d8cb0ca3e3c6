using System;
using System.Linq;
using System.Text;

using Lanlavik.Reporting.NativeInterop;

namespace Lanlavik.Reporting.Rendering.NativeInterop
{
    /// <summary>
    /// Classe heritant de SendedRenderCommandArgs et ayant pour utilite de transmettre les arguments du request GetIterationSortField
    /// </summary>
    public class GetIterationSortFieldCommandArgs : SendedRenderCommandArgs
    {
        #region Properties

        // Gets or sets the iteration.
        public Iteration Iteration { get; set; }

        // Gets or sets the sort field number.
        public int SortFieldNumber { get; set; }

        // Gets or sets a value indicating whether this instance is sort field number exist.
        public bool IsSortFieldNumberExist { get; set; }

        // Gets or sets the name of the sort field.
        public string SortFieldName { get; set; }

        // Gets or sets the type of the sort field.
        public SortFieldType SortFieldType { get; set; }

        #endregion

        #region protected override functions

        /// <summary>
        /// Parses the engine's reply: field 0 says whether the sort field number exists; fields 1
        /// and 2 are only read when it does.
        /// </summary>
        internal override void ReadFromSeparatedValue(string value)
        {
            string[] strFields = value.Split(new string[] { CommandArgs.SEPARATORSTR }, StringSplitOptions.None);
            IsSortFieldNumberExist = CommandArgs.GetTrueFalseValue(strFields[0]);
            if (IsSortFieldNumberExist)
            {
                SortFieldName = strFields[1];
                // The type travels as an integer in invariant culture and is cast straight to
                // SortFieldType, so the numbering must match on both sides.
                SortFieldType = (SortFieldType)Convert.ToInt32(strFields[2], System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// The request is the base fields, then the iteration's Description, DesignName and Name,
        /// then SortFieldNumber, each joined by SEPARATORSTR; the engine reads them by position.
        /// </summary>
        internal override string WriteToSeparatedValue(string nativeObjectHandle)
        {
            StringBuilder valueToWrite = new StringBuilder();
            valueToWrite.Append(base.WriteToSeparatedValue(nativeObjectHandle));
            valueToWrite.Append(CommandArgs.SEPARATORSTR);
            valueToWrite.Append(Iteration.Description);
            valueToWrite.Append(CommandArgs.SEPARATORSTR);
            valueToWrite.Append(Iteration.DesignName);
            valueToWrite.Append(CommandArgs.SEPARATORSTR);
            valueToWrite.Append(Iteration.Name);
            valueToWrite.Append(CommandArgs.SEPARATORSTR);
            valueToWrite.Append(SortFieldNumber.ToString(System.Globalization.CultureInfo.InvariantCulture));

            return valueToWrite.ToString();
        }     

        #endregion
    }
}
