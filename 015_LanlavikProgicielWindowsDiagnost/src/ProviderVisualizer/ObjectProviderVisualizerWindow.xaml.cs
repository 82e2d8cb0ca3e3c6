/*
 * Keeps a single visualizer window. Instance creates and shows it on first use, and the Closed
 * handler clears the field so that the next access builds a new window.
 */
using System;
using System.Windows;

namespace Lanlavik.Progiciel.Windows.Diagnostics.ProviderVisualizer
{
    public partial class ObjectProviderVisualizerWindow : Window
    {
        static ObjectProviderVisualizerWindow _instance;

        public static ObjectProviderVisualizerWindow Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ObjectProviderVisualizerWindow();
                    _instance.Show();
                    // A closed WPF window cannot be shown again, so clearing the field avoids
                    // handing one out.
                    _instance.Closed += _instance_Closed;
                }

                return _instance;
            }
        }

        static void _instance_Closed(object sender, EventArgs e)
        {
            _instance = null;
        }

        private ObjectProviderVisualizerWindow()
        {
            InitializeComponent();
        }
    }
}
