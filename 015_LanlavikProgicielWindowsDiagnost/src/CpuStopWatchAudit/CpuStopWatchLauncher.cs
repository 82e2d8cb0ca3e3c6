/*
 * Times repeated start/stop runs with a CPU stopwatch and shows each run, plus summary rows, in a
 * grid bound to the window's own Iterations collection. Start_Click resets and starts the shared
 * stopwatch after removing the previous summary rows. Stop_Click stops it, appends one measured
 * row and puts five rows back at the top: total, mean, standard deviation, the deviation-to-mean
 * ratio and a blank spacer. Clear empties the grid and Copy sends it to the clipboard with its
 * headers.
 */
using Lanlavik.Diagnostics;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Lanlavik.Progiciel.Windows.Diagnostics.CpuStopWatchAudit
{
    public partial class CpuStopWatchLauncher : Window
    {
        /// <summary>
        /// Dependency property behind Iterations, so that the grid bound to it sees the window's
        /// collection once the constructor assigns one.
        /// </summary>
        public static readonly DependencyProperty IterationsProperty =
            DependencyProperty.Register("Iterations", typeof(ObservableCollection<CpuStopWatchLauncherEntity>), typeof(CpuStopWatchLauncher), new PropertyMetadata(null));

        #region Private Fields

        /// <summary>
        /// The single stopwatch that every run reuses; Start_Click resets it, so one run's time
        /// never carries into the next.
        /// </summary>
        private CpuStopWatch sw = new CpuStopWatch();

        #endregion Private Fields

        #region Public Constructors

        public CpuStopWatchLauncher()
        {
            InitializeComponent();
            // Binding to the window itself lets the markup reach Iterations directly; the
            // collection is assigned just after, before any click can read its Count.
            DataContext = this;
            Iterations = new ObservableCollection<CpuStopWatchLauncherEntity>();
        }

        #endregion Public Constructors

        #region Public Properties

        public ObservableCollection<CpuStopWatchLauncherEntity> Iterations
        {
            get { return (ObservableCollection<CpuStopWatchLauncherEntity>)GetValue(IterationsProperty); }
            set { SetValue(IterationsProperty, value); }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Opens the window without blocking the caller, so several launchers can be open at once.
        /// </summary>
        public static void Execute()
        {
            CpuStopWatchLauncher launcher = new CpuStopWatchLauncher();
            launcher.Show();
        }

        #endregion Public Methods

        #region Private Methods

        private void Start_Click(object sender, RoutedEventArgs e)
        {
            this.BoutonStart.Visibility = System.Windows.Visibility.Collapsed;
            this.BoutonStop.Visibility = System.Windows.Visibility.Visible;
            sw.Reset();
            // After a Stop, the first five rows are the summary rows from the last Stop_Click.
            // Removing from index 4 down to 0 keeps the remaining indices valid, and leaves only
            // the measured runs before the next measurement.
            if (Iterations.Count > 5)
            {
                Iterations.RemoveAt(4);
                Iterations.RemoveAt(3);
                Iterations.RemoveAt(2);
                Iterations.RemoveAt(1);
                Iterations.RemoveAt(0);
            }
            sw.Start();
        }

        private void Stop_Click(object sender, RoutedEventArgs e)
        {
            sw.Stop();
            this.BoutonStart.Visibility = System.Windows.Visibility.Visible;
            this.BoutonStop.Visibility = System.Windows.Visibility.Collapsed;
            // Count holds only measured runs here, because Start_Click removed the summary rows.
            // After one run (6 rows, trimmed to 1), the next row is named "Exécution 2".
            CpuStopWatchLauncherEntity item = new CpuStopWatchLauncherEntity() { Id = "Exécution " + (Iterations.Count + 1) };
            item.Duration = sw.TotalDuration.TotalMilliseconds;
            item.ThreadUI = sw.TotalOwnerThreadTime.TotalMilliseconds;
            // Processor time outside the owner thread: total processor time minus the owner
            // thread's time.
            item.ThreadNonUI = (sw.TotalProcessorTime - sw.TotalOwnerThreadTime).TotalMilliseconds;
            Iterations.Add(item);
            CpuStopWatchLauncherEntity total = new CpuStopWatchLauncherEntity() { Id = "Total (en ms)" };
            CpuStopWatchLauncherEntity avg = new CpuStopWatchLauncherEntity() { Id = "Moyenne (en ms)" };
            // The mean is recomputed on every pass, but only the last pass counts, where it equals
            // total / Count rounded to 4 decimals.
            for (int i = 0; i < Iterations.Count; i++)
            {
                total.Duration += Iterations[i].Duration;
                avg.Duration = Math.Round(total.Duration / Iterations.Count, 4);
                total.ThreadUI += Iterations[i].ThreadUI;
                avg.ThreadUI = Math.Round(total.ThreadUI / Iterations.Count, 4);
                total.ThreadNonUI += Iterations[i].ThreadNonUI;
                avg.ThreadNonUI = Math.Round(total.ThreadNonUI / Iterations.Count, 4);
            }
            CpuStopWatchLauncherEntity standardDeviation = new CpuStopWatchLauncherEntity() { Id = "Ecart-Type (en ms)" };
            for (int i = 0; i < Iterations.Count; i++)
            {
                // Population variance: each squared deviation is divided by Count, not Count − 1.
                // For durations 10 and 20, the mean is 15 and the variance is (25 + 25) / 2 = 25.
                standardDeviation.Duration += Math.Pow(Iterations[i].Duration - avg.Duration, 2) / Iterations.Count;
                standardDeviation.ThreadUI += Math.Pow(Iterations[i].ThreadUI - avg.ThreadUI, 2) / Iterations.Count;
                standardDeviation.ThreadNonUI += Math.Pow(Iterations[i].ThreadNonUI - avg.ThreadNonUI, 2) / Iterations.Count;
            }
            // Square root of the variance; in the 10 and 20 example this gives 5.
            standardDeviation.Duration = Math.Round(Math.Sqrt(standardDeviation.Duration), 4);
            standardDeviation.ThreadUI = Math.Round(Math.Sqrt(standardDeviation.ThreadUI), 4);
            standardDeviation.ThreadNonUI = Math.Round(Math.Sqrt(standardDeviation.ThreadNonUI), 4);
            CpuStopWatchLauncherEntity standardDeviationOnAverage = new CpuStopWatchLauncherEntity() { Id = "Ecart-Type / Moyenne (en %)" };
            // Relative spread in percent; 5 / 15 * 100 gives 33.3333. A zero mean gives a
            // non-finite double, not an exception.
            standardDeviationOnAverage.Duration = Math.Round(standardDeviation.Duration / avg.Duration * 100, 4);
            standardDeviationOnAverage.ThreadUI = Math.Round(standardDeviation.ThreadUI / avg.ThreadUI * 100, 4);
            standardDeviationOnAverage.ThreadNonUI = Math.Round(standardDeviation.ThreadNonUI / avg.ThreadNonUI * 100, 4);
            // The summary rows go in at fixed indices 0–4, the positions that Start_Click later
            // removes.
            Iterations.Insert(0,total);
            Iterations.Insert(1,avg);
            Iterations.Insert(2,standardDeviation);
            Iterations.Insert(3,standardDeviationOnAverage);
            Iterations.Insert(4,new CpuStopWatchLauncherEntity());
        }

        private void xClear_Click(object sender, RoutedEventArgs e)
        {
            Iterations.Clear();
        }

        private void xCopy_Click(object sender, RoutedEventArgs e)
        {
            xDataGrid.SelectAllCells();
            // The headers are included so the pasted table has column names. All cells are
            // selected first because Copy takes only the selection.
            xDataGrid.ClipboardCopyMode = DataGridClipboardCopyMode.IncludeHeader;
            ApplicationCommands.Copy.Execute(null, xDataGrid);
            xDataGrid.UnselectAllCells();
        }

        #endregion Private Methods
    }
    public class CpuStopWatchLauncherEntity
    {
        #region Public Properties

        public double Duration
        {
            get;
            set;
        }

        public string Id
        {
            get;
            set;
        }

        public double ThreadNonUI
        {
            get;
            set;
        }

        public double ThreadUI
        {
            get;
            set;
        }

        #endregion Public Properties
    }
}
