/*
 * Groups named grid columns under a shared header and drives their visibility together.
 * ColumnNames holds a comma-separated list parsed into a name set. Once the owning collection sets
 * DataGridOwner, Columns resolves those names against the grid and caches them, and
 * ColumnsCollectionChanged and ReloadColumn keep that cache in step as grid columns change. Hiding
 * the group saves each column's own Visibility in a private attached property and hides the
 * column; showing it restores the saved values. The owner also supplies the group's DataContext
 * and, when none is set, its resource context for the localized header.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Microsoft.Windows.Controls;
using Lanlavik.Windows.Rights;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using System.Windows.Markup;
using System.Collections.Specialized;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Lets XAML x:Name set the Name property, which is stored through ExtendedDataGridHelper.
    /// </summary>
    [RuntimeNameProperty("Name")]
    public class ExtendedDataGridColumnGroup : DependencyObject, IBindingOnUIModuleProvider, IComponentFunction
    {
        private ExtendedDataGrid _dataGridOwner;
        /// <summary>
        /// Parsed from ColumnNames; it is null until that property is set, and null again if the
        /// property is set to null.
        /// </summary>
        private HashSet<string> _columnNames;
        /// <summary>
        /// Lazy cache filled by Columns on first access once an owner is known; AddColumn and
        /// RemoveColumn then edit it in place.
        /// </summary>
        private HashSet<IExtendedDataGridColumn> _columns;
        private FrameworkElement _informationControl;

        public ExtendedDataGridColumnGroup()
        {
            _columnNames = null;
            _columns = null;
            _dataGridOwner = null;
        }

        #region Properties
        public string Name
        {
            get { return ExtendedDataGridHelper.GetName(this); }
            set { ExtendedDataGridHelper.SetName(this, value); }
        }

        public string Header
        {
            get { return (string)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        public static readonly DependencyProperty HeaderProperty =
          DependencyProperty.Register("Header", typeof(string), typeof(ExtendedDataGridColumnGroup), new FrameworkPropertyMetadata(null, HeaderPropertyChanged));

        /// <summary>
        /// Only a TextBlock information control has its text updated; any other control, or none,
        /// is left as is.
        /// </summary>
        private static void HeaderPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ExtendedDataGridColumnGroup group = sender as ExtendedDataGridColumnGroup;
            System.Windows.Controls.TextBlock displayTextBlock = group.InformationControl as System.Windows.Controls.TextBlock;
            if (displayTextBlock != null)
            {
                //Mise a jour de l'entête stocké sur le control qui
                //joue le rôle de l'entête.
                 displayTextBlock.Text = e.NewValue as string;
            }
        }

        public string HeaderImageSource
        {
            get { return (string)GetValue(HeaderImageSourceProperty); }
            set { SetValue(HeaderImageSourceProperty, value); }
        }

        public static readonly DependencyProperty HeaderImageSourceProperty =
          DependencyProperty.Register("HeaderImageSource", typeof(string), typeof(ExtendedDataGridColumnGroup), new FrameworkPropertyMetadata(null));

        public string ColumnNames
        {
            get { return (string)GetValue(ColumnNamesProperty); }
            set { SetValue(ColumnNamesProperty, value); }
        }

        public static readonly DependencyProperty ColumnNamesProperty =
          DependencyProperty.Register("ColumnNames", typeof(string), typeof(ExtendedDataGridColumnGroup), new FrameworkPropertyMetadata(null, ColumnNamesPropertyChanged));

        private static void ColumnNamesPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            string newNames = e.NewValue as string;
            ExtendedDataGridColumnGroup group = sender as ExtendedDataGridColumnGroup;
            group.InitializeColumns(newNames);

            // On the first assignment, the group's current Visibility is replayed as a change from
            // Visible, so a group already Hidden hides its columns. This has an effect only when
            // an owner is already set, since Columns is null before that. Only _columnNames is
            // replaced here; a _columns set already built keeps its members.
            if (e.OldValue == null)
            {
                group.SetVisibility(Visibility.Visible, group.Visibility);
            }
        }
        private void InitializeColumns(string namesString)
        {
            if (namesString != null)
            {
                // Example: " A, B,,A " gives {A, B}, because names are trimmed, empty entries are
                // dropped and the set merges duplicates.
                string[] names = namesString.Split(',');

                _columnNames = new HashSet<string>();
                string trimmedName = null;
                foreach (string name in names)
                {
                    trimmedName = name.Trim();
                    if (string.IsNullOrEmpty(trimmedName) == false)
                        _columnNames.Add(trimmedName);
                }
            }
            else
            {
                _columnNames = null;
            }
        }

        // Visibility
        public Visibility Visibility
        {
            get { return (Visibility)GetValue(VisibilityProperty); }
            set { SetValue(VisibilityProperty, value); }
        }

        public static readonly DependencyProperty VisibilityProperty =
          DependencyProperty.Register("Visibility", typeof(Visibility), typeof(ExtendedDataGridColumnGroup), new FrameworkPropertyMetadata(Visibility.Visible, VisibilityPropertyChanged));

        private static void VisibilityPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ExtendedDataGridColumnGroup group = sender as ExtendedDataGridColumnGroup;
            group.SetVisibility((Visibility)e.OldValue, (Visibility)e.NewValue);
        }

        private void SetVisibility(Visibility oldVisibility, Visibility newVisibility)
        {
            // Only crossings of the Visible boundary act; Hidden to Collapsed or back leaves the
            // columns untouched. For example, a Collapsed column in a group going from Visible to
            // Hidden is saved as Collapsed and set Hidden. It is set back to Collapsed when the
            // group turns Visible again.
            if (this.Columns != null)
            {
                if (newVisibility != Visibility.Visible && oldVisibility == Visibility.Visible)
                {
                    foreach (DataGridColumn column in this.Columns)
                    {
                        SetBackupVisibility(column, column.Visibility);
                        column.Visibility = Visibility.Hidden;
                    }
                }
                else if (newVisibility == Visibility.Visible && oldVisibility != Visibility.Visible)
                {
                    Visibility visibilityBackup;
                    foreach (DataGridColumn column in this.Columns)
                    {
                        visibilityBackup = GetBackupVisibility(column);
                        // A column made Visible by other code while the group was hidden keeps
                        // that value instead of its saved one.
                        if (column.Visibility != Visibility.Visible)
                            column.Visibility = visibilityBackup;
                    }
                }
            }
        }

        /// <summary>
        /// Defaults to Visible, so a column whose visibility was never saved is restored as
        /// Visible.
        /// </summary>
        private static readonly DependencyProperty BackupVisibilityProperty =
         DependencyProperty.RegisterAttached("BackupVisibility", typeof(Visibility), typeof(ExtendedDataGridColumnGroup), new UIPropertyMetadata(Visibility.Visible, BackupVisibilityPropertyChanged));

        private static Visibility GetBackupVisibility(DataGridColumn obj)
        {
            return (Visibility)obj.GetValue(BackupVisibilityProperty);
        }

        private static void SetBackupVisibility(DataGridColumn obj, Visibility value)
        {
            obj.SetValue(BackupVisibilityProperty, value);
        }

        private static void BackupVisibilityPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // does nothing
        }

        // ToolTip
        public object ToolTip
        {
            get { return GetValue(ToolTipProperty); }
            set { SetValue(ToolTipProperty, value); }
        }

        public static readonly DependencyProperty ToolTipProperty =
          DependencyProperty.Register("ToolTip", typeof(object), typeof(ExtendedDataGridColumnGroup));

        /// <summary>
        /// Display represents the control that should display the header, for a classic column it's a TextBlock,
        /// while for a multiple column, it's the itemsControl header
        /// We need this to trigger LocalizedResourceManager logic whenever we need
        /// </summary>
        protected internal FrameworkElement InformationControl
        {
            get { return _informationControl; }
            internal set { _informationControl = value; }
        }

        #endregion

        protected internal ExtendedDataGrid DataGridOwner
        {
            get
            {
                return _dataGridOwner;
            }
            internal set
            {
                // Work runs only when the owner actually changes, so assigning the same grid twice
                // does nothing.
                if (_dataGridOwner != value)
                {
                    _dataGridOwner = value;
                    if (_dataGridOwner != null)
                    {
                        // Copies the grid's current DataContext as a local value, so a later
                        // change of the grid's DataContext is not followed.
                        this.SetValue(FrameworkElement.DataContextProperty, _dataGridOwner.DataContext);

                        // A resource context set on the group itself wins. Otherwise the grid's
                        // context is taken and the Header resource is refreshed with it.
                        if (string.IsNullOrEmpty(LocalizedResourceManager.GetResourceContext(this)))
                        {
                            LocalizedResourceManager.SetResourceContext(this, LocalizedResourceManager.GetResourceContext(_dataGridOwner));
                            LocalizedResourceManager.RefreshResourceStringFrom(this, ExtendedDataGridColumnGroup.HeaderProperty.Name);
                        }
                    }
                    else
                    {
                        // Detaching clears both DataContext and the resource context, including a
                        // resource context set on the group itself.
                        this.ClearValue(FrameworkElement.DataContextProperty);
                        this.ClearValue(LocalizedResourceManager.ResourceContextProperty);
                    }
                }
            }
        }

        protected HashSet<IExtendedDataGridColumn> Columns
        {
            get
            {
                // Without an owner there is nothing to resolve names against, so callers get null.
                if (DataGridOwner == null)
                    return null;
                if (_columns == null)
                {
                    _columns = new HashSet<IExtendedDataGridColumn>();
                    if (_columnNames != null)
                    {
                        IExtendedDataGridColumn column;
                        foreach (string columnName in _columnNames)
                        {
                            // Names the grid does not know, and columns that are not
                            // IExtendedDataGridColumn, are skipped.
                            column = DataGridOwner.GetColumnByName(columnName) as IExtendedDataGridColumn;
                            if (column != null && (_columns.Contains(column) == false))
                            {
                                _columns.Add(column);
                            }
                        }
                    }
                }
                return _columns;
            }
        }


        public bool HasColumn(IExtendedDataGridColumn column)
        {
            var cols = Columns;
            return cols != null && cols.Contains(column);
        }

        internal void ColumnsCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                case NotifyCollectionChangedAction.Remove:
                case NotifyCollectionChangedAction.Replace:
                case NotifyCollectionChangedAction.Reset:
                    // Every action except Move is handled the same way: new items are offered to
                    // AddColumn, which keeps only listed names, and old items are removed. Move
                    // changes no membership. For Reset, the standard event args carry no item
                    // lists, so both loops are skipped.
                    if (e.NewItems != null && e.NewItems.Count > 0)
                    {
                        foreach (DataGridColumn column in e.NewItems)
                        {
                            AddColumn(column as IExtendedDataGridColumn);
                        }
                    }
                    if (e.OldItems != null && e.OldItems.Count > 0)
                    {
                        foreach (DataGridColumn column in e.OldItems)
                        {
                            RemoveColumn(column as IExtendedDataGridColumn);
                        }
                    }
                    break;
                case NotifyCollectionChangedAction.Move:
                    break;
            }
        }

        internal void ReloadColumn(IExtendedDataGridColumn column)
        {
            // Removing and re-adding makes AddColumn check the column's current name again, so a
            // renamed column joins or leaves the group.
            if (column != null)
            {
                this.RemoveColumn(column);
                this.AddColumn(column);
            }
        }

        private void AddColumn(IExtendedDataGridColumn extendedColumn)
        {
            // Reading Columns first builds _columns when it is still null, so the Add below has a
            // set to work on. A column is accepted only if its name is listed in ColumnNames and
            // it is not already present.
            if (extendedColumn != null && (this.Columns.Contains(extendedColumn) == false)
                && string.IsNullOrEmpty(extendedColumn.Name) == false
                && _columnNames != null
                && _columnNames.Contains(extendedColumn.Name))
            {
                _columns.Add(extendedColumn);
            }
        }

        private void RemoveColumn(IExtendedDataGridColumn extendedColumn)
        {
            if (extendedColumn != null && this.Columns.Contains(extendedColumn))
            {
                _columns.Remove(extendedColumn);
            }
        }


        BindingOnUIModule IBindingOnUIModuleProvider.GetBindingOnUIModule(IBindingLink dataLink, BindingOnUIModuleProviderParams parameters)
        {
            // Delegates to the grid utilities, passing the DataContext property name, since the
            // group has no binding logic of its own.
            return ExtendedDataGridUtils.GetBindingOnUIModule(dataLink, parameters, DataGrid.DataContextProperty.Name);
        }

        void IComponentFunction.SetDefaultState()
        {
            // Setting Hidden goes through VisibilityPropertyChanged, so member columns have their
            // visibility saved and are hidden.
            this.Visibility = Visibility.Hidden;
        }

        void IComponentFunction.UpdatedVisualRights(Lanlavik.Rights.RightType rightType)
        { }

        Visibility IComponentFunction.Visibility
        {
            get
            {
                return this.Visibility;
            }
            set
            {
                this.Visibility = value;
            }
        }

        internal Visibility GetControlVisibility()
        {
            // Hide column groups with less than 2 columns displayed
            Visibility ret = Visibility.Visible;
            // When the grid option is on, the group collapses unless at least two member columns
            // are Visible, and counting stops at two. With columns Visible, Collapsed, Visible,
            // the loop breaks on the third and the group stays Visible. With only one Visible
            // column, c is 1 and the result is Collapsed, as it is for a group with no columns.
            if (DataGridOwner.IsColumnGroupHiddenIfOnlyOneColumnVisible)
            {
                int c = 0;
                foreach(DataGridColumn col in this.Columns)
                {
                    if ( col.Visibility == Visibility.Visible)
                    {
                        c++;
                    }
                    if (c > 1)
                    {
                        break;
                    }
                }
                if (c <= 1)
                {
                    ret = Visibility.Collapsed;
                }
            }

            return ret;
        }
    }
}
