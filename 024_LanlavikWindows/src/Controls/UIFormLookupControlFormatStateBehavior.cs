/*
 * Saves and restores whether a form lookup control's filter and slave panels are expanded.
 * GetFormatState copies the two flags. SetFormatState queues their assignment on the control's
 * dispatcher at Loaded priority.
 */
using System;
using System.Windows;
using Lanlavik.Data.FormatState;
using Lanlavik.Windows.Controls.Internal;
using System.Windows.Threading;

namespace Lanlavik.Windows.Controls
{
	/// <summary>
	/// UIFormLookupControl.FormatStateBehavior
	/// </summary>
	public class UIFormLookupControlFormatStateBehavior : FormatStateBehaviorBase
	{
		protected override Type InternalGetType()
		{
			return typeof(UIFormLookupControl);
		}

		public override void SetFormatState(DependencyObject obj, Lanlavik.Data.FormatState.FormatStateElementBase format)
		{
			System.Windows.Threading.Dispatcher dispatcher;
			UIFormLookupControl control = obj as UIFormLookupControl;
			UIFormLookupControlFormatState formatControl = format as UIFormLookupControlFormatState;

			if (formatControl != null)
			{
				// The control is dereferenced here, so when the format matches, obj must be a
				// UIFormLookupControl.
				dispatcher = control.Dispatcher;

                //Prise de phase sur layout
                dispatcher.BeginInvoke(DispatcherPriority.Loaded, new Action(() =>
                {
                    // Queuing at Loaded priority runs the assignment after pending layout work;
                    // formatControl's values are read when the callback runs.
                    try
                    {
                        // The flag is true only while the two properties are assigned; the finally
                        // block resets it even if a setter throws.
                        control.FormatStateChangingFilterOrDetail = true;

                        control.IsFilterExpanded = formatControl.IsFilterExpanded;
                        control.IsSlaveExpanded = formatControl.IsSlaveExpanded;
                    }
                    finally
                    {
                        control.FormatStateChangingFilterOrDetail = false;
                    }
                }
                ));
			}
		}

		public override FormatStateElementBase GetFormatState(DependencyObject obj)
		{
            UIFormLookupControlFormatState format = new UIFormLookupControlFormatState();
			UIFormLookupControl control = obj as UIFormLookupControl;
			// obj is cast without a check, so it must be a UIFormLookupControl.
			format.Name = control.Name;
			format.IsFilterExpanded = control.IsFilterExpanded;
			format.IsSlaveExpanded = control.IsSlaveExpanded;
			return format;
		}
	}
}
