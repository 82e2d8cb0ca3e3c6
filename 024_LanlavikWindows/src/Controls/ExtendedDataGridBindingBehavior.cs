namespace Lanlavik.Windows.Controls
{
  using System;
  using System.Windows;
  using System.Windows.Controls.Primitives;

  /// <summary>
  /// Comportement de l'élément de liaison <see cref="ExtendedDataGrid" /> : sa valeur est la ligne sélectionnée ; les
  /// cellules ont le comportement de leurs propres éléments.
  /// </summary>
  internal class ExtendedDataGridBindingBehavior : ControlBindingBehavior
  {
    protected override Type InternalGetType()
    {
      return typeof(ExtendedDataGrid);
    }

    protected override DependencyProperty[] MainBindingProperties
    {
      get { return new[] { Selector.SelectedItemProperty }; }
    }
  }
}
