/*
 * Describes one column of a TablePanel through three dependency properties: an int Width
 * defaulting to 1, a HorizontalAlignment defaulting to Left and a VerticalAlignment defaulting to
 * Top. Each CLR property reads and writes through internal static helpers, so the values live in
 * the dependency property system. TableColumnDefinitionCollection fills in TablePanelOwner when
 * the column is added, and every property change is forwarded to that owner once it is loaded.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace Lanlavik.Windows.Controls
{
   public class TableColumnDefinition : FrameworkContentElement
   {
      #region Propriétés

      /// <summary>
      /// Back-reference to the panel; it is null while the column belongs to no
      /// TableColumnDefinitionCollection, and only that collection's change handler assigns it.
      /// </summary>
      private TablePanel _tablePanelOwner;
      /// <summary>
      /// Registered as attached but only read and written on TableColumnDefinition instances; a
      /// change calls OnFirstWithChanged.
      /// </summary>
      public static DependencyProperty WidthProperty = DependencyProperty.RegisterAttached("Width",
                                                                                          typeof(int),
                                                                                          typeof(TableColumnDefinition),
                                                                                          new FrameworkPropertyMetadata(1, OnFirstWithChanged));

      /// <summary>
      /// All three properties share OnFirstWithChanged, so a change to any of them notifies the
      /// owner in the same way.
      /// </summary>
      public static DependencyProperty HorizontalAlignmentProperty = DependencyProperty.RegisterAttached("HorizontalAlignment",
                                                                                                          typeof(HorizontalAlignment),
                                                                                                          typeof(TableColumnDefinition),
                                                                                                          new FrameworkPropertyMetadata(HorizontalAlignment.Left, OnFirstWithChanged));
      public static DependencyProperty VerticalAlignmentProperty = DependencyProperty.RegisterAttached("VerticalAlignment",
                                                                                                        typeof(VerticalAlignment),
                                                                                                        typeof(TableColumnDefinition),
                                                                                                        new FrameworkPropertyMetadata(VerticalAlignment.Top, OnFirstWithChanged));
      #endregion

      #region Constructeurs

      public TableColumnDefinition()
      {
      }
      #endregion

      #region Getters / Setters

      internal TablePanel TablePanelOwner
      {
         get { return _tablePanelOwner; }
         set { _tablePanelOwner = value; }
      }

      [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
      internal static void SetWidth(TableColumnDefinition element, int value)
      {
         element.SetValue(WidthProperty, value);
      }

      [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
      internal static int GetWidth(TableColumnDefinition element)
      {
         return (int)element.GetValue(WidthProperty);
      }

      /// <summary>
      /// For example, setting Width = 3 stores 3 through SetWidth and raises OnFirstWithChanged,
      /// because the value moved away from the default 1.
      /// </summary>
      public int Width
      {
         get { return GetWidth(this); }
         set { SetWidth(this, value); }
      }

      [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
      internal static void SetHorizontalAlignment(TableColumnDefinition element, HorizontalAlignment value)
      {
         element.SetValue(HorizontalAlignmentProperty, value);
      }

      [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
      internal static HorizontalAlignment GetHorizontalAlignment(TableColumnDefinition element)
      {
         return (HorizontalAlignment)element.GetValue(HorizontalAlignmentProperty);
      }

      public HorizontalAlignment HorizontalAlignment
      {
         get { return GetHorizontalAlignment(this); }
         set { SetHorizontalAlignment(this, value); }
      }

      [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
      internal static void SetVerticalAlignment(TableColumnDefinition element, VerticalAlignment value)
      {
         element.SetValue(VerticalAlignmentProperty, value);
      }

      [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
      internal static VerticalAlignment GetVerticalAlignment(TableColumnDefinition element)
      {
         return (VerticalAlignment)element.GetValue(VerticalAlignmentProperty);
      }

      public VerticalAlignment VerticalAlignment 
      {
         get { return GetVerticalAlignment(this); }
         set { SetVerticalAlignment(this, value); }
      }
      #endregion

      #region Méthodes

      /// <summary>
      /// The hard cast throws InvalidCastException if one of these attached properties is set on a
      /// DependencyObject that is not a TableColumnDefinition.
      /// </summary>
      private static void OnFirstWithChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
      {
         TableColumnDefinition columnDefinition = (TableColumnDefinition)d;
         // Changes made while the column has no owner, or before the owner has loaded, are not
         // forwarded.
         if (columnDefinition.TablePanelOwner != null && columnDefinition.TablePanelOwner.IsLoaded)
         {
            // WidthProperty is passed whichever of the three properties changed, so the owner
            // cannot tell from the argument which one it was.
            columnDefinition.TablePanelOwner.NotifyPropertyChanged(WidthProperty);
         }
      }
      #endregion
   }
}
