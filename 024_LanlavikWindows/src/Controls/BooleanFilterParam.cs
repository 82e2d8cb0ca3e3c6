/*
 * Supplies a fixed yes/no filter list for a column instead of values read from the data.
 * Optionally adds a leading "no value" entry. Each entry is created once, on first use, and then
 * reused. This keeps its Id and IsSelected state across rebuilds, so the base class's selection
 * snapshot, keyed by Id, still matches after SetDataList runs again.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Collections.Generic;

namespace Lanlavik.Windows.Controls
{
    public class BooleanFilterParam : ListFilterParam
    {
        private FilterParamElement _nullValueElement;
        private FilterParamElement _trueValueElement;
        private FilterParamElement _falseValueElement;

		/// <summary>
		/// When true, the list built by SetDataList starts with the null entry, giving three
		/// choices instead of two.
		/// </summary>
		public bool IsThreeState { get; set; }

		/// <summary>
		/// The dataList argument is ignored; the list is always rebuilt from the cached elements,
		/// in the order null (if three-state), true, false. Because the same instances are
		/// re-added, a user's earlier ticks survive the rebuild.
		/// </summary>
		public override void SetDataList(System.Collections.Generic.IList<FilterParamElement> dataList)
        {
            DataList.Clear();
			if (IsThreeState)
				DataList.Add(NullValueElement);

            DataList.Add(TrueValueElement);
            DataList.Add(FalseValueElement);
        }

        /// <summary>
        /// Created lazily and cached in the field; it starts selected, matches rows whose value is
        /// null and shows a localized label.
        /// </summary>
        private FilterParamElement NullValueElement
        {
            get
            {
                if (_nullValueElement == null)
                {
                    _nullValueElement =
                        new FilterParamElement()
                        {
                            IsSelected = true,
                            OriginalValue = null,
                            VisualValue = FrameworkResources.Instance.GetString("ExtendedDataGridColumns.NullCheckBoxValueLabel")
                        };
                        
                }
                return _nullValueElement;

            }
        }

        private FilterParamElement TrueValueElement
        {
            get
            {
                if (_trueValueElement == null)
                {
                    _trueValueElement =
                        new FilterParamElement()
                        {
                            IsSelected = true,
                            OriginalValue = true,
                            VisualValue = FrameworkResources.Instance.GetString("ExtendedDataGridColumns.TrueValueLabel")
                        };

                }
                return _trueValueElement;

            }
        }

        private FilterParamElement FalseValueElement
        {
            get
            {
                if (_falseValueElement == null)
                {
                    _falseValueElement =
                        new FilterParamElement()
                        {

                            IsSelected = true,
                            OriginalValue = false,
                            VisualValue = FrameworkResources.Instance.GetString("ExtendedDataGridColumns.FalseValueLabel")
                        };
                        
                }
                return _falseValueElement;

            }

        }
    }
}
