  /*
   * Supplies event arguments for settings initialization and application, and a lookup that offers
   * only the columns not yet chosen. DatagridSettings mirrors the column list of a SettingExtended
   * as a flat collection of DatagridSettingsColumnVisibility rows. Load builds the rows, Read
   * refreshes them from the matching columns, and Update writes visibility and order back. Flush
   * writes back more fields and also inserts a new ColumnDatas for any row with no matching
   * column, shifting visual orders to make room.
   */
  using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.Data;
  using System.Linq;
  using System.Windows;
  using System.Windows.Automation.Peers;
  using System.Windows.Controls;
  using System.Windows.Data;
  using System.Windows.Resources;
  using Lanlavik.Data.FormatState;
  using Lanlavik.Windows.Data;
  using Lanlavik.Windows.Lookups;

  namespace Lanlavik.Windows.Controls
  {

  /// <summary>
  /// The setter lets a handler replace the group description. The private parameterless constructor
  /// leaves creation to the internal one.
  /// </summary>
  public class SettingFormGeneratingGroupDescriptionEventArgs : EventArgs
  {
    private System.Windows.Data.PropertyGroupDescription _propertyGroupDescription;

    private SettingFormGeneratingGroupDescriptionEventArgs()
      : base()
    {
    }

    internal SettingFormGeneratingGroupDescriptionEventArgs(System.Windows.Data.PropertyGroupDescription propertyGroupDescription)
    {
      _propertyGroupDescription = propertyGroupDescription;
    }

    public System.Windows.Data.PropertyGroupDescription PropertyGroupDescription
    {
      get { return _propertyGroupDescription; }
      set { _propertyGroupDescription = value; }
    }
  }

  internal class LookupColumnsParams
  {
    internal List<ColumnDatas> ColumnList { get; set; }
    internal List<string> SelectedColumnNames { get; set; }
  }

  /// <summary>
  /// Lookup keyed by column name over ColumnList. Names compare with ordinal, case-sensitive
  /// string.Equals, and on duplicates the first match wins.
  /// </summary>
  internal class LookupColumnFormatStateModule : UICustomLookupModule<LookupColumnFormatStateModule, ColumnDatas, string, LookupColumnsParams>
  {
    protected override ColumnDatas KeyToEntity(string key)
    {
      // A null ColumnList is replaced by an empty list, so the search below returns null.
      if (Params.Entity.ColumnList == null) Params.Entity.ColumnList = new List<ColumnDatas>();
      return Params.Entity.ColumnList.FirstOrDefault(o => string.Equals(o.Name, key));
    }

    protected override string EntityToKey(ColumnDatas entity)
    {
      return entity.Name;
    }

    protected override string ViewToText(EntityViewBase<ColumnDatas> view)
    {
      return view.Entity.Header.ToString();
    }

    /// <summary>
    /// Offers only the columns not already selected: for ColumnList A, B, C and SelectedColumnNames
    /// B, the result is A, C. Working on a copy leaves ColumnList itself unchanged.
    /// </summary>
    protected override IEnumerable<ColumnDatas> LoadEntities()
    {
      var values = new List<ColumnDatas>();
      values.AddRange(Params.Entity.ColumnList);
      {
        foreach (var columnName in Params.Entity.SelectedColumnNames)
          values.RemoveAll(o => string.Equals(o.Name, columnName));
      }

      return values;
    }

  }

  public class SettingsInitializationEventArgs : EventArgs
  {
    public DatagridSettings DatagridSettings { get; set; }
  }

  public class SettingsFormBeforeApplyEventArgs : EventArgs
  {
    /// <summary>
    /// The internal setter lets handlers read the settings being applied without swapping them.
    /// </summary>
    public DatagridSettings DatagridSettings { get; internal set; }
  }

  public class SettingsFormAfterApplyEventArgs : EventArgs
  {

  }
  internal class SettingExtended
  {
    public List<ColumnDatas> ColumnsVisibility { get; set; }
    public List<SortedColumn> SortedColumns { get; set; }
    public List<GroupedColumn> GroupedColumns { get; set; }

    public SettingExtended()
    {
      ColumnsVisibility = new List<ColumnDatas>();
      SortedColumns = new List<SortedColumn>();
      GroupedColumns = new List<GroupedColumn>();
    }
  }

  public class DatagridSettings
  {
    /// <summary>
    /// The column source that Load reads from and that Flush, Read and Update reconcile with.
    /// </summary>
    private SettingExtended _settingExtended;
    private readonly Collection<DatagridSettingsColumnVisibility> _datagridSettingsColumnsVisibility;

    internal DatagridSettings(SettingExtended settingExtended)
    {
      _settingExtended = settingExtended;
      _datagridSettingsColumnsVisibility = new Collection<DatagridSettingsColumnVisibility>();
    }

    public Collection<DatagridSettingsColumnVisibility> DatagridSettingsColumnsVisibility
    {
      get { return _datagridSettingsColumnsVisibility; }
    }

    /// <summary>
    /// A column without SubColumns yields one row. A column with SubColumns yields one row per
    /// sub-column and none for itself. Rows are appended to the collection without clearing it.
    /// </summary>
    internal void Load()
    {
      foreach (var columnVisibility in _settingExtended.ColumnsVisibility)
      {
        if (columnVisibility.SubColumns == null)
        {
          CreateDataGridSettingsColumnVisibility(columnVisibility);
        }
        else
        {
          foreach (ColumnDatas subColumn in columnVisibility.SubColumns)
          {
            CreateDataGridSettingsColumnVisibility(subColumn);
          }
        }
      }
    }

    /// <summary>
    /// Expects IsFrozen to have a value, since it is read with .Value.
    /// </summary>
    private void CreateDataGridSettingsColumnVisibility(ColumnDatas subColumn)
    {
      DatagridSettingsColumnsVisibility.Add(new DatagridSettingsColumnVisibility
      {
        Name = subColumn.Name,
        ColumnLabel = FindColumnHeader(subColumn),
        IsVisible = subColumn.IsVisible,
        Order = subColumn.Order,
        UserCanReorder = subColumn.CanUserReorder,
        IsFrozen = subColumn.IsFrozen.Value,
      });
    }

    internal void Flush()
    {
      foreach (var datagridSettingsColumnVisibility in DatagridSettingsColumnsVisibility)
      {
        var columnDatas = _settingExtended.GetCorrespondingColumn(datagridSettingsColumnVisibility);
        // A row with no matching column becomes a new column, with grouping, sorting and the
        // required flag turned off.
        if (columnDatas == null)
        {
          var newColDatas = new ColumnDatas
          {
            CanUserGroup = false,
            CanUserReorder = datagridSettingsColumnVisibility.UserCanReorder,
            CanUserSort = false,
            Name = datagridSettingsColumnVisibility.Name,
            Order = datagridSettingsColumnVisibility.Order,
            IsVisible = datagridSettingsColumnVisibility.IsVisible,
            Header = datagridSettingsColumnVisibility.ColumnLabel,
            IsRequired = false,
            IsFrozen = datagridSettingsColumnVisibility.IsFrozen,
          };

          // roll walks the positions in VisualOrder until it reaches the row's Order, counting
          // each sub-column of a group with more than one as its own position. Every top-level
          // column met after that point moves one place right. Example: for X, Y, Z at 0, 1, 2
          // with Order 2, X and Y bring roll to 2, Z becomes 3 and the new column takes 2. If
          // Order falls inside a group, the sub-column reached gets +1 and the loop stops.
          var roll = 0;
          var hasAdded = false;
          foreach (var orderedColumn in _settingExtended.ColumnsVisibility.OrderBy(c => c.VisualOrder))
          {
            if (roll < datagridSettingsColumnVisibility.Order)
            {
              if (orderedColumn.SubColumns != null && orderedColumn.SubColumns.Count > 1)
              {
                foreach (var subColumn in orderedColumn.SubColumns.OrderBy(c => c.VisualOrder))
                {
                  roll++;
                  if (roll >= datagridSettingsColumnVisibility.Order && !hasAdded)
                  {
                    hasAdded = true;
                    subColumn.VisualOrder += 1;
                  }
                }
              }
              else
                roll++;

              if (!hasAdded)
                continue;
              break;
            }
            if (!hasAdded)
              orderedColumn.VisualOrder += 1;
          }

          // roll can exceed Order when the insertion point lies inside a group, because the whole
          // group has been counted.
          newColDatas.VisualOrder = roll;
          _settingExtended.ColumnsVisibility.Add(newColDatas);
        }
        else
        {
          // An existing column takes the row's reorder flag, visibility, order and label.
          // VisualOrder and IsFrozen are left unchanged.
          columnDatas.CanUserReorder = datagridSettingsColumnVisibility.UserCanReorder;
          columnDatas.IsVisible = datagridSettingsColumnVisibility.IsVisible;
          columnDatas.Order = datagridSettingsColumnVisibility.Order;
          columnDatas.Header = datagridSettingsColumnVisibility.ColumnLabel;
        }
      }
    }

    /// <summary>
    /// Copies visibility, label, order and reorder flag from each matching column into its row.
    /// Unmatched rows and IsFrozen are left as they are.
    /// </summary>
    internal void Read()
    {
      foreach (var datagridSettingsColumnVisibility in DatagridSettingsColumnsVisibility)
      {
        ColumnDatas columnDatas = _settingExtended.GetCorrespondingColumn(datagridSettingsColumnVisibility);
        if (columnDatas != null)
        {
          datagridSettingsColumnVisibility.IsVisible = columnDatas.IsVisible;
          datagridSettingsColumnVisibility.ColumnLabel = FindColumnHeader(columnDatas);
          datagridSettingsColumnVisibility.Order = columnDatas.Order;
          datagridSettingsColumnVisibility.UserCanReorder = columnDatas.CanUserReorder;
        }
      }
    }

    /// <summary>
    /// Falls back to LongHeader when Header is null or renders as empty text.
    /// </summary>
    private static string FindColumnHeader(ColumnDatas col)
    {
      if (col.Header != null && !string.IsNullOrEmpty(col.Header.ToString()))
        return col.Header.ToString();
      return col.LongHeader.ToString();
    }

    /// <summary>
    /// Writes only visibility and order back, and unlike Flush adds nothing for unmatched rows.
    /// </summary>
    internal void Update()
    {
      foreach (var datagridSettingsColumnVisibility in DatagridSettingsColumnsVisibility)
      {
        ColumnDatas columnDatas = _settingExtended.GetCorrespondingColumn(datagridSettingsColumnVisibility);
        if (columnDatas != null)
        {
          columnDatas.IsVisible = datagridSettingsColumnVisibility.IsVisible;
          columnDatas.Order = datagridSettingsColumnVisibility.Order;
        }
      }
    }
  }

  public class DatagridSettingsColumnVisibility
  {
    public string Name { get; set; }
    public string ColumnLabel { get; set; }
    public bool IsVisible { get; set; }
    public int Order { get; set; }
    public bool UserCanReorder { get; set; }
    /// <summary>
    /// Internal, so outside code cannot set it. Load fills it, and Flush copies it only into newly
    /// created columns.
    /// </summary>
    internal bool IsFrozen { get; set; }
  }
}
