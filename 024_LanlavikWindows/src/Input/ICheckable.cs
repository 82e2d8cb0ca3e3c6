using System;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.ComponentModel;

namespace Lanlavik.Windows.Input
{
  /// <summary>
  /// Contrat d'une classe supportant la définition de l'état d'une sélection si celle-ci est possible.
  /// </summary>
  /// <remarks>L'interface permet la création de groupe sélectionnable en groupe où un seul élément
  /// peut être sélectionné à la fois ou des collections d'éléments sélectionnables où chacun est
  /// indépendant des autres.</remarks>
  public interface ICheckable
  {
    /// <summary>
    /// Gets or sets a value indicating whether this <see cref="T:System.Windows.Controls.Primitives.ToggleButton"/> is checked.
    /// </summary>
    /// <value></value>
    /// <returns>Une valeur booléenne nullable.</returns>
    /// <exception cref="ArgumentException">La valeur n'est pas <see langword="null"/> et la valeur n'est pas <see langword="True"/> et la valeur n'est pas <see langword="False"/>.</exception>
    Nullable<bool> IsChecked { get; set; }
    
    /// <summary>
    /// Occurs when the <see cref="IsChecked"/> property value has changed.
    /// </summary>
    event EventHandler<ValueChangedEventArgs> IsCheckedChanged;
  }
}
