/*
 * Holds six on/off requests for automatic processing by a TWAIN scanner as a freezable, bindable
 * object. Every setter follows the same pattern: skip an unchanged value, check that the object is
 * not frozen, store the value, and raise PropertyChanged with the property name. Assign copies all
 * six flags from another instance.
 */
using System;
using Lanlavik.Data;

namespace Lanlavik.Windows.DocumentManagement.Scanner
{
	/// <summary>
	/// The automatic processing a TWAIN scanner is asked for (all off unless set).
	/// </summary>
	public class ScannerTWAIN : FreezableBindableObjectBase<ScannerTWAIN>
	{
		private bool _autoBrightness;
		private bool _autoDeskew;
		private bool _autoDiscardBlankPages;
		private bool _autoFeed;
		private bool _autoScan;
		private bool _autoSplitPages;

		public bool AutoBrightness
		{
			get { return _autoBrightness; }
			set
			{
				if (_autoBrightness != value)
				{
					// The check is reached only when the value changes. A frozen instance silently
					// accepts a set to its current value, and CheckIsNotFrozen refuses any real
					// change.
					CheckIsNotFrozen();
					_autoBrightness = value;
					RaisePropertyChanged("AutoBrightness");
				}
			}
		}

		public bool AutoDeskew
		{
			get { return _autoDeskew; }
			set
			{
				if (_autoDeskew != value)
				{
					CheckIsNotFrozen();
					_autoDeskew = value;
					RaisePropertyChanged("AutoDeskew");
				}
			}
		}

		public bool AutoDiscardBlankPages
		{
			get { return _autoDiscardBlankPages; }
			set
			{
				if (_autoDiscardBlankPages != value)
				{
					CheckIsNotFrozen();
					_autoDiscardBlankPages = value;
					RaisePropertyChanged("AutoDiscardBlankPages");
				}
			}
		}

		public bool AutoFeed
		{
			get { return _autoFeed; }
			set
			{
				if (_autoFeed != value)
				{
					CheckIsNotFrozen();
					_autoFeed = value;
					RaisePropertyChanged("AutoFeed");
				}
			}
		}

		public bool AutoScan
		{
			get { return _autoScan; }
			set
			{
				if (_autoScan != value)
				{
					CheckIsNotFrozen();
					_autoScan = value;
					RaisePropertyChanged("AutoScan");
				}
			}
		}

		public bool AutoSplitPages
		{
			get { return _autoSplitPages; }
			set
			{
				if (_autoSplitPages != value)
				{
					CheckIsNotFrozen();
					_autoSplitPages = value;
					RaisePropertyChanged("AutoSplitPages");
				}
			}
		}

		protected override void Assign(ScannerTWAIN source)
		{
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}

			base.Assign(source);

			// The flags are copied through the setters after base.Assign. Only flags that differ
			// raise a notification, and a frozen target refuses any flag that differs.
			AutoBrightness = source.AutoBrightness;
			AutoDeskew = source.AutoDeskew;
			AutoDiscardBlankPages = source.AutoDiscardBlankPages;
			AutoFeed = source.AutoFeed;
			AutoScan = source.AutoScan;
			AutoSplitPages = source.AutoSplitPages;
		}
	}
}
