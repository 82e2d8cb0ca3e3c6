/*
 * Holds the scanner settings chosen for a source as a freezable, bindable object. Each setter
 * ignores an unchanged value, refuses a change once the object is frozen, then raises
 * PropertyChanged. Assign copies all three settings from another instance.
 */
using System;
using Lanlavik.Data;
using Lanlavik.Data.DocumentManagement.Scanner;

namespace Lanlavik.Windows.DocumentManagement.Scanner
{
	/// <summary>
	/// The scanner source: its driver, and whether its advanced properties and its progress gauge are shown.
	/// </summary>
	public class ScannerSource : FreezableBindableObjectBase<ScannerSource>
	{
		private ScannerDriver _driver;
		private bool _showAdvancedProperties;
		private bool _showGauge;

		public ScannerDriver Driver
		{
			get { return _driver; }
			set
			{
				if (!object.Equals(_driver, value))
				{
					// The frozen check runs only after the equality test, so setting a frozen
					// instance to the value it already has does not throw.
					CheckIsNotFrozen();
					_driver = value;
					RaisePropertyChanged("Driver");
				}
			}
		}

		public bool ShowAdvancedProperties
		{
			get { return _showAdvancedProperties; }
			set
			{
				if (_showAdvancedProperties != value)
				{
					CheckIsNotFrozen();
					_showAdvancedProperties = value;
					RaisePropertyChanged("ShowAdvancedProperties");
				}
			}
		}

		public bool ShowGauge
		{
			get { return _showGauge; }
			set
			{
				if (_showGauge != value)
				{
					CheckIsNotFrozen();
					_showGauge = value;
					RaisePropertyChanged("ShowGauge");
				}
			}
		}

		protected override void Assign(ScannerSource source)
		{
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}

			// Base state is copied first. The three assignments then go through the setters, so
			// each raises its own notification.
			base.Assign(source);

			Driver = source.Driver;
			ShowAdvancedProperties = source.ShowAdvancedProperties;
			ShowGauge = source.ShowGauge;
		}
	}
}
