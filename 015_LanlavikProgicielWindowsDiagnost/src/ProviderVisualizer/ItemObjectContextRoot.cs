namespace Lanlavik.Progiciel.Windows.Diagnostics.ProviderVisualizer
{
  using System.Collections;
  using System.Collections.Generic;
  using System.Linq;

  using Lanlavik.ComponentModel;
  using Lanlavik.Data;

  /// <summary>
  /// L'item de la racine pour les <see cref="ItemObjectContext"/> pour trier et ordonner les contextes dans le <see cref="ObjectProviderVisualizer"/>.
  /// </summary>
  // ReSharper disable SuggestBaseTypeForParameter
  public class ItemObjectContextRoot : ItemBase
  // ReSharper restore SuggestBaseTypeForParameter
  {

    #region Constructor

    /// <summary>
    /// Construction classique.
    /// </summary>
    /// <param name="visualizer">Le visualizer parent.</param>
    public ItemObjectContextRoot(ObjectProviderVisualizer visualizer)
      : base(visualizer)
    {

    }
    #endregion Constructor

    #region Properties

    /// <summary>
    /// Toutes les elements de contextes.
    /// </summary>
    /// <value>Les contextes.</value>
    public override System.Collections.IEnumerable Childs
    {
      get
      {
        // Sorted by label, whose values are strings for context items.
        return this.GetChildsInternals().OrderBy(item => item.Label);
      }
    }

    private IEnumerable<ItemObjectContext> GetChildsInternals()
    {
      // On commence par récupérer la racine
      foreach (ItemBase item in this.Visualizer.Items)
      {
        ItemObjectContext context = item as ItemObjectContext;
        // Only top-level contexts are kept: those with a live context that has no parent context.
        if (context == null || context.Context == null || context.Context.Context != null)
          continue;

        yield return context;
      }
    }

    #endregion Properties

    #region Libelle

    /// <inheritdoc/>
    public override object Label
    {
      get { return "Les différents contextes de l'application ..."; }
    }
    #endregion
  }
}
