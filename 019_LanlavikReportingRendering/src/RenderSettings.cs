/*
 * Carries rendering options and page margins that are copied between settings objects before
 * rendering. PageMargins holds four optional, non-negative margins in 96-DPI pixels and converts
 * from centimeters when asked. RenderSettings creates its printer settings and non-printable
 * margins lazily and merges another instance into itself through ApplySettings. It also disposes
 * the printer settings it holds and forwards component-generated notifications to subscribers.
 */
using System;
using Lanlavik.Reporting.Behaviors;
using Lanlavik.Reporting.Rendering.NativeInterop;

namespace Lanlavik.Reporting.Rendering {

	/// <summary>
	/// A null margin means no value was given; every setter rejects negatives through CheckMargin.
	/// </summary>
	public class PageMargins {

		#region Field

		private double? _bottom;

		private double? _left;

		private double? _right;

		private double? _top;

		#endregion

		#region Property

		public double? Bottom {
			get { return _bottom; }
			set {
				CheckMargin(value, "Bottom");
				_bottom = value;
			}
		}

		public double? Left {
			get { return _left; }
			set {
				CheckMargin(value, "Left");
				_left = value;
			}
		}

		public double? Right {
			get { return _right; }
			set {
				CheckMargin(value, "Right");
				_right = value;
			}
		}

		public double? Top {
			get { return _top; }
			set {
				CheckMargin(value, "Top");
				_top = value;
			}
		}

		#endregion

		public PageMargins() { }

		/// <summary>
		/// Only bottom may be null. Centimeter values are converted, so 1 cm becomes 1 / 2.54 * 96,
		/// about 37.8 pixels. A unit other than the two handled leaves all four margins null.
		/// </summary>
		public PageMargins(GraphicUnity unity, double? bottom, double left, double right, double top) {
			switch (unity) {
				case GraphicUnity.PixelIn96Dpi:
					Bottom = bottom;
					Left = left;
					Right = right;
					Top = top;
					break;
				case GraphicUnity.Centimeter:
					Bottom = RenderSettings.ConvertCMToPixelIn96Dpi(bottom);
					Left = RenderSettings.ConvertCMToPixelIn96Dpi(left);
					Right = RenderSettings.ConvertCMToPixelIn96Dpi(right);
					Top = RenderSettings.ConvertCMToPixelIn96Dpi(top);
					break;
			}
		}

		#region Method

		private static void CheckMargin(double? margin, string name) {
			// Null passes, since the lifted comparison with zero is false for it.
			if (margin.HasValue && margin < 0) throw new ArgumentException("The value cannot be lower than zero", name);
		}

		/// <summary>
		/// Copies all four values including nulls, so an unset source margin clears the matching
		/// one here; a null argument changes nothing.
		/// </summary>
		internal void ApplySettings(PageMargins pageMargins) {
			if (pageMargins == null) return;
			Top = pageMargins.Top;
			Left = pageMargins.Left;
			Right = pageMargins.Right;
			Bottom = pageMargins.Bottom;
		}

		#endregion

	}

	public class RenderSettings : DisposableBase {

		#region Field(s)

		private PrinterSettings _printerSettings;

		private PageMargins _notPrintableMargins;

		#endregion

		#region Property

		/// <summary>
		/// Gets or sets
		/// </summary>
		public bool CanRenderDetail { get; set; }

		/// <summary>
		/// Gets or sets
		/// </summary>
		public bool CanRenderInDraftQuality { get; set; }

		/// <summary>
		/// Gets or sets
		/// </summary>
		public bool CanRenderInPrePrinted { get; set; }

		/// <summary>
		/// Gets or sets
		/// </summary>
		public FieldRenderType FieldRenderType { get; set; }

		/// <summary>
		/// Gets or sets
		/// </summary>
		public PrinterSettingsSelection PrinterSettingsSelection { get; set; }

		/// <summary>
		/// Gets or sets
		/// </summary>
		public PrinterSettings PrinterSettings {
			// Created on first read and again after null is assigned, so the getter never returns
			// null.
			get {
				if (_printerSettings == null) _printerSettings = new PrinterSettings();
				return _printerSettings;
			}
			set { _printerSettings = value; }
		}

		/// <summary>
		/// Gets or sets
		/// </summary>
		public RenderPassCount RenderPassCount { get; set; }

		/// <summary>
		/// Gets or sets
		/// </summary>
		internal string ReportFilePath { get; set; }

		/// <summary>
		/// Gets or sets
		/// </summary>
		public ShapeRenderType ShapeRenderType { get; set; }

		/// <summary>
		/// Gets or sets
		/// </summary>
		public string DocumentRenderTitle { get; set; }

		/// <summary>
		/// Gets or sets
		/// </summary>
		public bool UpdateRtfValue { get; set; }

		/// <summary>
		/// Gets or sets
		/// </summary>
		public bool DoNotForceExport { get; set; }

		/// <summary>
		/// Gets or sets
		/// </summary>
		internal string ReportLogDirectoryPath { get; set; }

		/// <summary>
		/// Gets or sets
		/// </summary>
		public FieldCurrencyType FieldCurrencyType { get; set; }

		/// <summary>
		/// Gets or sets
		/// </summary>
		public PageMargins NotPrintableMargins {
			get {
				// Same lazy creation as PrinterSettings; ApplySettings relies on it to merge into
				// an existing object.
				if (_notPrintableMargins == null) _notPrintableMargins = new PageMargins();
				return _notPrintableMargins;
			}
			set { _notPrintableMargins = value; }
		}

		/// <summary>
		/// Gets or sets
		/// </summary>
		public RenderManageMode RenderManageMode { get; set; }

		#endregion

		#region Override DisposableBase class

		/// <summary>
		/// Only the printer settings are disposed here. The field is cleared, so a later read of
		/// PrinterSettings builds a new instance.
		/// </summary>
		protected override void DisposeManagedResources() {
			if (_printerSettings != null) {
				_printerSettings.Dispose();
				_printerSettings = null;
			}
			base.DisposeManagedResources();
		}

		#endregion

		public NotifyComponentGeneratedTypes NotifyComponentGeneratedTypes { get; set; }

		public event EventHandler<ComponentGeneratedEventArgs> ComponentGenerated;

		internal void DoComponentGenerated(object sender, ComponentGeneratedEventArgs e) {
			if (ComponentGenerated != null) ComponentGenerated(sender, e);
		}

		public static double? ConvertPixelIn96DpiToCM(double? pixel) {
			// Converts pixels to inches, then inches to centimeters: 96 pixels gives 1 inch, which
			// is 2.54 cm. A null input yields null.
			double? px = (pixel / 96);
			return (px * 2.54);
		}

		public static double? ConvertCMToPixelIn96Dpi(double? cm) {
			// Reverse of the conversion above: 2.54 cm gives 1 inch, which is 96 pixels.
			double? px = (cm / 2.54);
			return (px * 96);
		}

		public RenderSettings() {
			// The only default here that is not the type's zero value.
			UpdateRtfValue = true;
		}

		/// <summary>
		/// Copies every setting from another instance into this one; a null argument changes
		/// nothing.
		/// </summary>
		public void ApplySettings(RenderSettings renderSettings) {
			if (renderSettings == null) return;
			CanRenderDetail = renderSettings.CanRenderDetail;
			CanRenderInDraftQuality = renderSettings.CanRenderInDraftQuality;
			CanRenderInPrePrinted = renderSettings.CanRenderInPrePrinted;
			// Assigning the delegate replaces this instance's subscribers with the source's
			// instead of adding to them.
			ComponentGenerated = renderSettings.ComponentGenerated;
			DocumentRenderTitle = renderSettings.DocumentRenderTitle;
			DoNotForceExport = renderSettings.DoNotForceExport;
			FieldCurrencyType = renderSettings.FieldCurrencyType;
			FieldRenderType = renderSettings.FieldRenderType;
			NotifyComponentGeneratedTypes = renderSettings.NotifyComponentGeneratedTypes;
			// Margins and printer settings are merged into this object's own instances rather than
			// shared. Reading the source's properties also creates empty ones on the source if it
			// had none.
			NotPrintableMargins.ApplySettings(renderSettings.NotPrintableMargins);
			PrinterSettings.ApplySettings(renderSettings.PrinterSettings);
			PrinterSettingsSelection = renderSettings.PrinterSettingsSelection;
			RenderManageMode = renderSettings.RenderManageMode;
			RenderPassCount = renderSettings.RenderPassCount;
			ReportFilePath = renderSettings.ReportFilePath;
			ReportLogDirectoryPath = renderSettings.ReportLogDirectoryPath;
			ShapeRenderType = renderSettings.ShapeRenderType;
			UpdateRtfValue = renderSettings.UpdateRtfValue;
		}

	}

}
