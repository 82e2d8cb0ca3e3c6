using System;
using System.Windows;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Progiciel.Windows.Diagnostics.TraceListener
{
	/// <summary>
	/// Interaction logic for TraceListenerDialog.xaml
	/// </summary>
	public partial class TraceListenerDialog : Window
	{
		private static TraceListenerDialog _instance = null;

		/// <summary>
		/// Gets the instance.
		/// </summary>
		/// <value>The instance.</value>
		public static TraceListenerDialog Instance
		{
			get
			{
				// The instance is created, shown and hooked on first access only; later calls
				// return the same open window until it closes.
				if (_instance == null)
				{
					_instance = new TraceListenerDialog();

					// Bizarre, oblige ? faire ça pour eviter d'avoir le message d'essai d'initialisation de la trace par le namespace...
					QTTraceListener.Instance.Active = true;

					// The Closed handler is attached after Show, so a window that closes during
					// Show would leave _instance set and Active true.
					_instance.Show();

					_instance.Closed += new EventHandler(_instance_Closed);
				}

				return _instance;
			}
		}

		/// <summary>
		/// Handles the Closed event of the _instance control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private static void _instance_Closed(object sender, EventArgs e)
		{
            MessageBox.Show("RQ : la fermeture de cette fenetre entraine la déactivation interne du Listener de Trace QualityTools\n\rDu coup, QTTraceListener.Instance.DescriptionsWithoutNum (par exemple) ne mémorise plus les evenements émis\n\r(important de le savoir pour TestComplete)");
			// Capture is switched off before the slot is cleared, so the next access builds a new
			// window and turns capture back on.
			QTTraceListener.Instance.Active = false;
			_instance = null;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TraceListenerDialog"/> class.
		/// </summary>
		private TraceListenerDialog()
		{
			InitializeComponent();
		}
	}
}
