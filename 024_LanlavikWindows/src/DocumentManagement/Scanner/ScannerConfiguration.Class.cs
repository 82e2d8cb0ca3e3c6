using System;
using Lanlavik.Data;

namespace Lanlavik.Windows.DocumentManagement.Scanner
{
	/// <summary>
	/// The scanner configuration of the application (a UI context): source, quality, TWAIN processing, PDF and
	/// output settings.
	/// </summary>
	public class ScannerConfiguration : UIContextBase<ScannerConfiguration>
	{
		private ScannerSource _source = new ScannerSource();
		private ScannerQuality _quality = new ScannerQuality();
		private ScannerTWAIN _twain = new ScannerTWAIN();
		private ScannerPDF _pdf = new ScannerPDF();
		private ScannerOutput _output = new ScannerOutput();

		public ScannerSource Source
		{
			get { return _source; }
		}

		public ScannerQuality Quality
		{
			get { return _quality; }
		}

		public ScannerTWAIN TWAIN
		{
			get { return _twain; }
		}

		public ScannerPDF PDF
		{
			get { return _pdf; }
		}

		public ScannerOutput Output
		{
			get { return _output; }
		}

		/// <summary>
		/// Copies each part of the source.
		/// </summary>
		protected override void Assign(ScannerConfiguration source)
		{
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}

			base.Assign(source);

			_source = source.Source.Clone();
			_quality = source.Quality.Clone();
			_twain = source.TWAIN.Clone();
			_pdf = source.PDF.Clone();
			_output = source.Output.Clone();
		}

		/// <summary>
		/// Makes a default configuration the application's one when none is set yet.
		/// </summary>
		public static void InitializeIfNecessary()
		{
			if (!DefaultContextInitialized)
			{
				Change(new ScannerConfiguration());
			}
		}

		/// <summary>
		/// Gets a copy (not frozen) of the application's configuration, to be changed and handed on.
		/// </summary>
		public static ScannerConfiguration CloneDefault()
		{
			return DefaultContext.Clone();
		}

		/// <summary>
		/// Runs <paramref name="action"/> with <paramref name="configuration"/> as the application's configuration
		/// (the current one when null), then puts the previous one back.
		/// </summary>
		public static TResult Execute<TResult>(Func<TResult> action, ScannerConfiguration configuration) where TResult : BusinessResult
		{
			if (action == null)
			{
				throw new ArgumentNullException("action");
			}
			if (configuration == null)
			{
				return action();
			}

			ScannerConfiguration previous = CloneDefault();
			Change(configuration);
			try
			{
				return action();
			}
			finally
			{
				Change(previous);
			}
		}
	}
}
