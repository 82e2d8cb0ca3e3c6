  /*
   * Builds the text shown by a data grid information cell that is tied to a grid column by name.
   * The cell takes its text type and report formatting from that column. GetDisplayedData returns
   * the text already rendered in an ExtendedTextBlock, or else rebuilds it from Text, a linked
   * data total and the format settings.
   */
  using System.ComponentModel;
  using System.Windows;
  using System.Windows.Controls;
  using Lanlavik.Data.Totalization;
  using Lanlavik.Windows.Automation.Peers;
  using Lanlavik.Windows.Data;
  using Lanlavik.Windows.Data.Internal;

  namespace Lanlavik.Windows.Controls
  {

  public class ExtendedDataGridInformationCell : ExtendedDataGridInformationComponent
  {

    public ExtendedDataGridInformationCell()
      : base()
    {

    }

    public string ColumnName
    {
      get { return (string)GetValue(ColumnNameProperty); }
      set { SetValue(ColumnNameProperty, value); }
    }

    public static readonly DependencyProperty ColumnNameProperty =
        DependencyProperty.Register("ColumnName", typeof(string), typeof(ExtendedDataGridInformationComponent), new FrameworkPropertyMetadata(null, ColumnNamePropertyChanged));

    private static void ColumnNamePropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
    {
    }

    /// <summary>
    /// When the cell's own TextType is Default, it takes the TextType of the
    /// ExtendedDataGridTextColumn named by ColumnName. A non-Default value on the cell, or no such
    /// text column, returns the base value.
    /// </summary>
    public sealed override TextType TextType
    {
      get
      {
        if (base.TextType == TextType.Default)
        {
          ExtendedDataGridTextColumn extendedDataGridTextColumn = DataGridOwner.GetColumnByName(ColumnName) as ExtendedDataGridTextColumn;
          if (extendedDataGridTextColumn != null)
            return extendedDataGridTextColumn.TextType;
        }
        return base.TextType;
      }
      set
      {
        base.TextType = value;
      }
    }

    /// <summary>
    /// The criteria are used only when the text has to be rebuilt, where they are passed on to the
    /// total lookup.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public string GetDisplayedData(params object[] criterias)
    {
      string currentTextValue;
      if (!TryGetTextValueOnTextBlock(out currentTextValue))
        currentTextValue = BuildDisplayedText(criterias);

      return currentTextValue;
    }
    /// <summary>
    /// Returns false with an empty string when InformationControl is not an ExtendedTextBlock,
    /// which sends GetDisplayedData on to BuildDisplayedText.
    /// </summary>
    private bool TryGetTextValueOnTextBlock(out string strValue)
    {
      bool tryGetText = false;
      strValue = string.Empty;

      ExtendedTextBlock extendedTextBlock = InformationControl as ExtendedTextBlock;
      if (extendedTextBlock != null)
      {
        strValue = extendedTextBlock.Text;
        tryGetText = true;
      }

      return tryGetText;
    }

    private string BuildDisplayedText(params object[] criterias)
    {
      string currentTextValue = Text ?? string.Empty;

      // When Text is linked to a data total, the total for the link's key and the given criteria
      // replaces Text. This requires the owner grid's ItemsSource to be an IListView whose
      // DataTotal is a DataTotalBase.
      DataTotalLink dataTotalLink = GetDataTotalLink(ExtendedDataGridInformationComponent.TextProperty);

      if (dataTotalLink != null)
      {
        currentTextValue = ((DataTotalBase)((IListView)DataGridOwner.ItemsSource).DataTotal).GetTotal(dataTotalLink.TotalKey, criterias).ToString();
      }

      // An explicit FormatText takes priority and uses the TextType resolved above. Otherwise the
      // named column formats the value, if it provides data-report formatting.
      if (!string.IsNullOrEmpty(FormatText))
      {
        currentTextValue = VisualStringFormatHelper.BuildFormatedText(currentTextValue, FormatText, this.TextType);
      }
      else
      {
        IDataReportProvider dataReportProvider = DataGridOwner.GetColumnByName(ColumnName) as IDataReportProvider;
        if (dataReportProvider != null)
          currentTextValue = dataReportProvider.FormatDataReport(currentTextValue).ToString();
      }

      return currentTextValue;
    }
  }
}
