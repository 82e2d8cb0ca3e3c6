namespace Lanlavik.Progiciel.Windows.Diagnostics.ProviderVisualizer
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Diagnostics.CodeAnalysis;

  using Lanlavik.ComponentModel;
  using Lanlavik.ComponentModel.Internal;
  using Lanlavik.Data;

  /// <summary>
  /// Item pour <see cref="IObjectProviderOwner"/>.
  /// </summary>
  public class ItemObjectContext : ItemObjectBase
  {
    #region Constructors

    /// <summary>
    /// Construction classique.
    /// </summary>
    /// <param name="visualizer">Le visualizer.</param>
    /// <param name="context">Le context associé</param>
    public ItemObjectContext(ObjectProviderVisualizer visualizer, IObjectProviderOwner context)
      : base(visualizer, context)
    {
    }
    #endregion Constructors

    #region Properties

    /// <inheritdoc/>
    public override IObjectDescription InnerDescription
    {
      get
      {
        // Uses the owner of the context, not the context itself, to find the description; gives
        // no description when the context is missing or is not an ObjectContext.
        ObjectContext context = this.Context as ObjectContext;
        IDescriptableObject descriptable = context == null ? null : context.Owner as IDescriptableObject;
        return descriptable == null ? null : descriptable.AssociatedDescription;
      }
    }

    /// <inheritdoc/>
    public override bool IsVisible
    {
      get
      {
        // A context stays visible while any child is visible, even when its own description does
        // not match.
        foreach (object child in this.Childs)
        {
          ItemBase item = (ItemBase)child;

          if (item.IsVisible)
            return true;
        }

        // Sinon on utilise le champ bool issue de IsVisible
        if (base.IsVisible)
          return true;

        return false;
      }
    }

    /// <summary>
    /// Renvoie le context.
    /// </summary>
    public IObjectProviderOwner Context
    {
      get
      {
        return (IObjectProviderOwner)this.InnerObject;
      }
    }

    /// <inheritdoc/>
    public override Type OwnerType
    {
      get
      {
        ObjectContext context = this.Context as ObjectContext;
        // Null for the application context with no owner, which gives the label "Context
        // applicatif".
        return context != null && context.Owner != null ? context.Owner.GetType() : null;
      }
    }

    #region Libelle

    /// <inheritdoc/>
    public override object Label
    {
      get { return this.OwnerType == null ? "Context applicatif" : this.OwnerType.Name; }
    }

    #endregion
    #endregion Properties

    #region Methods
    #endregion Methods

    #region Overriddes

    // Propriété surchargées pour optimiser

    /// <inheritdoc/>
    public override IEnumerable Childs
    {
      get
      {
        // In OwnerType mode a context shows no children.
        if (this.Visualizer.ContextMode != ObjectProviderVisualizerContextMode.OwnerType)
        {
          IObjectProviderOwner context = this.Context;
          // Méthode bloc langage ...
          if (context != null)
          {
            List<object> subContextOwners = new List<object>();
            foreach (ItemBase item in this.Visualizer.Items)
            {
              ItemObjectContext subContext = item as ItemObjectContext;
              // Reference equality matches the exact parent context instance.
              if (subContext != null && subContext.Context != null && subContext.Context.Context == this.Context) // Pas de redéfinition d'operator == et on ne veux pas des Equals (IM, on ne compare pas des instances)
              {
                // Dans ce cas on ne veux pas l'afficher dans les enfants classique mais dans les enfants sous la branche (car il y a des cas ou le context ne se contient pas tout seul)
                subContextOwners.Add(((ObjectContext)subContext.Context).Owner);
                yield return subContext;
              }
            }

            // Permet de mattre en commun ce context et son context (Cas de champ ObjectProvider interne a une classe ObjectProvider)
            foreach (object res in ((IDiagnosticableObjectContext)context).Contents)
            {
              if (subContextOwners.Contains(res))
                continue;

              ItemBase toAdd = null;
              // Caches get their own item type so that the clear command is offered.
              if (res is ICache)
              {
                toAdd = new ItemCache(this.Visualizer, (ICache)res);
              }
              else
              {
                toAdd = new ItemContent(this.Visualizer, res);
              }

              yield return toAdd;
            }
          }
        }
      }
    }
    #endregion
  }
}
