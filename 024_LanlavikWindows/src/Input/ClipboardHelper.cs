using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.Windows.Controls;
using Lanlavik.Data;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Input
{
    /// <summary>
    /// Classe utilitaire destinée à manipuler le contenu du presse-papiers.
    /// </summary>
    public static class ClipboardHelper
    {


        /// <summary>
        /// Retourne une valeur indiquant si une opération copier-tous peut être exécutée.
        /// Cette méthode est utilisée par le binding.
        /// </summary>
        /// <param name="target">Objet sur lequel on souhaite copier</param>
        /// <returns>true si la copie peut être exécutée, sinon false</returns>
        public static bool CanCopyAll(object target)
        {
            if (target == null)
            {
                throw new ArgumentNullException("target");
            }

            // Only an ExtendedDataGrid can block the copy; any other non-null target always
            // returns true.
            var extendedDataGrid = target as ExtendedDataGrid;

            // A grid whose default collection view is still deferring its refresh is refused,
            // since its rows are not in a stable state to be copied yet.
            return extendedDataGrid == null || (extendedDataGrid.ItemsSource == null || !CollectionViewHelper.GetIsRefreshDeferred(System.Windows.Data.CollectionViewSource.GetDefaultView(extendedDataGrid.ItemsSource)));
        }


        /// <summary>
        /// Copie le contenu d'un objet (DataGrid par ex) dans le presse-papiers.
        /// </summary>
        public static void CopyAll()
        {
            CopyAll(null);
        }

        /// <summary>
        /// Copie le contenu d'un objet dans le presse-papiers.
        /// </summary>
        /// <param name="target">Objet à copier</param>
        public static void CopyAll(object target)
        {
            // A target that is not an ExtendedDataGrid, including null, falls back to a copy of
            // the current selection only.
            var extendedDataGrid = target as ExtendedDataGrid;
            if (extendedDataGrid != null)
            {
                // A new helper is created for each call, because it keeps the grid state it saved
                // until the deferred copy has finished.
                var helper = new ClipBoardDataGridHelper();
                helper.CopyAll(extendedDataGrid);
            }
            else
            {
                Copy(target); // standard copy (selection)
            }
        }

        /// <summary>
        /// Copie le contenu sélectionné d'un objet (DataGrid par ex) dans le presse-papiers.
        /// </summary>
        public static void Copy()
        {
            Copy(null);
        }

        /// <summary>
        /// Copie le contenu sélectionné d'un objet dans le presse-papiers.
        /// </summary>
        /// <param name="target">Objet à copier</param>
        public static void Copy(object target)
        {
            ExecuteRoutedCommand(ApplicationCommands.Copy, target as IInputElement);
        }


        /// <summary>
        /// Colle le contenu du presse-papiers actif dans un objet (DataGrid par ex).
        /// </summary>
        public static void Paste()
        {
            Paste(null);
        }

        /// <summary>
        /// Colle le contenu du presse-papiers actif dans un objet.
        /// </summary>
        /// <param name="target">Objet dans lequel coller</param>
        public static void Paste(object target)
        {
            ExecuteRoutedCommand(ApplicationCommands.Paste, target as IInputElement);
        }


        /// <summary>
        /// Coupe le contenu sélectionné d'un objet (DataGrid par ex) et le place dans le presse-papiers.
        /// </summary>
        public static void Cut()
        {
            Cut(null);
        }

        /// <summary>
        /// Coupe le contenu sélectionné d'un objet et le place dans le presse-papiers.
        /// </summary>
        /// <param name="target">Objet à couper</param>
        public static void Cut(object target)
        {
            ExecuteRoutedCommand(ApplicationCommands.Cut, target as IInputElement);
        }


        private static void ExecuteRoutedCommand(RoutedCommand command, IInputElement target)
        {
            // With no target given, the command is routed to whichever element has keyboard focus,
            // so the overloads without parameters act on the focused control.
            IInputElement commandTarget = target ?? Keyboard.FocusedElement;
            if (command != null)
            {
                // Execute is called without checking CanExecute first; with a null command target
                // WPF simply does nothing.
                command.Execute(null, commandTarget);
            }
        }

        // fonctionnalité de copy pour la DataGrid
        private class ClipBoardDataGridHelper
        {
            private bool _selectAll;
            private bool _needToRestoreSelectedItem;
            private DataGridSelectionMode _selectionMode;
            private object _selectedItem;
            private ExtendedDataGrid _dataGrid;

            public void CopyAll(ExtendedDataGrid dataGrid)
            {
                // The order matters: the grid state is saved before the selection is changed, so
                // that RestoreDataGridState can put back the user's original selection.
                _dataGrid = dataGrid;
                SaveDataGridState();
                PrepareDataGridForCopy();

                // pour différer la copie dans le presse papier
                Dispatcher.CurrentDispatcher.BeginInvoke(new System.Action(() => {
                    // The copy is posted to the dispatcher so that the selection changes made
                    // above are applied by the grid before the Copy command reads them.
                    try
                    {
                        // pour copier le contenu de la grille entière
                        dataGrid.ClipboardCopyMode = DataGridClipboardCopyMode.IncludeHeader;

                        ClipboardHelper.Copy(dataGrid);
                    }
                    finally
                    {
                        // The finally block makes sure selection mode and selected item are
                        // restored even when the copy throws.
                        RestoreDataGridState();
                    }
                }), DispatcherPriority.Normal);
            }

            private void PrepareDataGridForCopy()
            {
                // If the grid is already in Extended mode and the user has rows selected, that
                // selection is copied as it is; otherwise every row is selected for the copy.
                if (_dataGrid.SelectionMode != DataGridSelectionMode.Extended || _dataGrid.RealSelectedItemsCount == 0)
                {
                    _dataGrid.UnselectAllCells();
                    _dataGrid.SelectedItem = null;
                    // The selected item is only put back when it was cleared here, and the
                    // selection mode is always restored.
                    _needToRestoreSelectedItem = true;
                    _dataGrid.SelectionMode = DataGridSelectionMode.Extended;

                    _dataGrid.IsSelectedAll = true;
                    _selectAll = true;
                }
            }

            private void SaveDataGridState()
            {
                // _selectAll is reset on every copy, so a select-all from an earlier call is not
                // undone a second time.
                _selectAll = false;
                _selectionMode = _dataGrid.SelectionMode;
                _selectedItem = _dataGrid.SelectedItem;
            }

            private void RestoreDataGridState()
            {
                if (_selectAll)
                {
                    _dataGrid.IsSelectedAll = false;
                }
                _dataGrid.SelectionMode = _selectionMode;

                // If the user was adding a new row, that row is rebuilt with AddNewLine rather
                // than reselected, which takes priority over restoring the saved item.
                if (IsAddingObject(_selectedItem))
                {
                    _dataGrid.AddNewLine();
                }
                else if (_needToRestoreSelectedItem)
                {
                    _dataGrid.SelectedItem = _selectedItem;
                    _needToRestoreSelectedItem = false;
                }
            }

            private static bool IsAddingObject(object selectedItem)
            {
                var editableAdapter = selectedItem as EditableAdapterBase;
                return editableAdapter != null && editableAdapter.IsAdding;
            }
        } 
    }
}
