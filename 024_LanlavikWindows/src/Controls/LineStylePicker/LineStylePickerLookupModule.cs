/*
 * Supplies the values listed by the line-style picker. None comes first and Solid second, then
 * every other LineStyle value in the order Enum.GetValues returns them. The list is built on the
 * first call and reused for the life of the module instance.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Media;
namespace Lanlavik.Windows.Controls.LineStylePicker
{
    public class LineStylePickerLookupModule : EnumLookupModule<LineStylePickerLookupModule, LineStyle>
    {
        #region Fields

        /// <summary>
        /// Cache filled on the first LoadValues call; the same list instance is returned every time
        /// afterwards.
        /// </summary>
        private List<LineStyle> _lineStyles;

        #endregion

        protected override IEnumerable<LineStyle> LoadValues()
        {
            if (_lineStyles == null)
            {
                _lineStyles = new List<LineStyle>();

                _lineStyles.Add(LineStyle.None);
                _lineStyles.Add(LineStyle.Solid);

                // None and Solid were already added at the front, so they are skipped here to
                // avoid listing them twice.
                foreach (LineStyle lineStyle in Enum.GetValues(typeof(LineStyle)))
                {
                    switch (lineStyle)
                    {
                        case LineStyle.None:
                        case LineStyle.Solid:
                            break;
                        default:
                            _lineStyles.Add(lineStyle);
                            break;
                    }
                }
            }

            return _lineStyles;
        }
    }
}
