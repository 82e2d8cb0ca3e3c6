/*
 * Exposes Office integration for data grids through a static facade over OfficeHelperInternal. The
 * static constructor loads the Office assembly before any member is used, so the installation
 * flags are read afterwards. The Paste in Excel command has two halves, execute and can-execute.
 * Each half wraps the grid and data source in event args and raises an internal event that
 * subscribers handle. Reset methods drop every subscriber of one event at once.
 */
namespace Lanlavik.Windows
{
    using System;
    using System.ComponentModel;
    using Lanlavik.Windows.Controls;
    using Lanlavik;

    public static class OfficeHelper
    {
        #region Constructors

        /// <summary>
        /// The runtime runs this once, before the first access to any static member of the class,
        /// so both installed flags come after the assembly load.
        /// </summary>
        static OfficeHelper()
        {
            OfficeHelperInternal.LoadOfficeAssembly();
        }
        
        #endregion

        #region Properties

        public static bool IsExcelInstalled
        {
            get { return OfficeHelperInternal.IsExcelInstalled; }
        }

        public static bool IsOutlookInstalled
        {
            get { return OfficeHelperInternal.IsOutlookInstalled; }
        }

        #endregion

        #region PasteInExcel command

        [Browsable(false)]
        internal static event EventHandler<PasteInExcelEventArgs> PasteInExcelExecuteInternal;

        public static void PasteInExcelExecute(object sender, ExtendedDataGrid linkedDataGrid, object dataSource = null)
        {
            // With no subscriber the call does nothing, and the data source defaults to null when
            // omitted.
            if (PasteInExcelExecuteInternal != null)
            {
                var eventArgs = new PasteInExcelEventArgs(linkedDataGrid, dataSource);
                PasteInExcelExecuteInternal(sender, eventArgs);
            }
        }
        
        internal static void ResetPasteInExcelExecuteInternalEvent()
        {
            PasteInExcelExecuteInternal = null;
        }

        [Browsable(false)]
        internal static event EventHandler<PasteInExcelCanExecuteEventArgs> PasteInExcelCanExecuteInternal;

        public static Boolean PasteInExcelCanExecute(object sender, ExtendedDataGrid linkedDataGrid, object dataSource)
        {
            // When Excel is not installed the event is not raised at all, and the result is false.
            if (OfficeHelperInternal.IsExcelInstalled)
            {
                var eventArgs = new PasteInExcelCanExecuteEventArgs(linkedDataGrid, dataSource);

                if (PasteInExcelCanExecuteInternal != null)
                {
                    PasteInExcelCanExecuteInternal(sender, eventArgs);
                }

                // CanExecute is an auto property that starts false, since DefaultValue is metadata
                // only. It stays false unless a handler sets it to true, and with several handlers
                // the last assignment wins.
                return eventArgs.CanExecute;
            }
            else
            {
                return false;
            }
        }

        internal static void ResetPasteInExcelCanExecuteInternalEvent()
        {
            PasteInExcelCanExecuteInternal = null;
        }

        #endregion
    }

    /// <summary>
    /// Carries the grid and optional data source to Paste in Excel handlers. The parameterless
    /// constructor leaves both null.
    /// </summary>
    internal class PasteInExcelEventArgs : EventArgs
    {
        #region Private member variables

        private readonly ExtendedDataGrid _dataGrid;
        private readonly object _dataSource;

        #endregion

        #region Constructors

        public PasteInExcelEventArgs()
        {

        }

        public PasteInExcelEventArgs(ExtendedDataGrid dataGrid, object dataSource)
        {
            _dataGrid = dataGrid;
            _dataSource = dataSource;
        }

        #endregion

        #region Properties

        public ExtendedDataGrid DataGrid
        {
            get { return _dataGrid; }
        }

        public object DataSource
        {
            get { return _dataSource; }
        }

        #endregion
    }

    /// <summary>
    /// Handlers set CanExecute to report whether pasting is possible for the given grid and data
    /// source.
    /// </summary>
    internal class PasteInExcelCanExecuteEventArgs : PasteInExcelEventArgs
    {
        #region Constructors

        public PasteInExcelCanExecuteEventArgs()
        {

        }

        public PasteInExcelCanExecuteEventArgs(ExtendedDataGrid dataGrid, object dataSource)
            : base(dataGrid, dataSource)
        {

        }

        #endregion

        #region Properties

        [DefaultValue(false)]
        public Boolean CanExecute
        {
            get;
            set;
        }

        #endregion
    }
}
