namespace Lanlavik.Progiciel.Windows.Diagnostics.ProviderVisualizer
{
  using System;
  using System.Diagnostics.CodeAnalysis;

  using Lanlavik.ComponentModel;
  using Lanlavik.ComponentModel.Internal;

  /// <summary>
  /// Classe de base pour les items du <see cref="ObjectProviderVisualizer"/>.
  /// </summary>
  public abstract class ItemObjectBase : ItemBase
  {
    #region Properties

    /// <inheritdoc/>
    public abstract Type OwnerType { get; }

    /// <summary>
    /// L'objet <see cref="IDescriptableObject.AssociatedDescription"/> ou null si l'instance n'est pas un <see cref="IDescriptableObject"/>.
    /// </summary>
    /// <value>La description ou null.</value>
    public virtual IObjectDescription InnerDescription
    {
      get
      {
        // A collected target gives null here, so the description is null as well rather than an
        // exception.
        IDescriptableObject descriptable = this.InnerObject as IDescriptableObject;
        return descriptable == null ? null : descriptable.AssociatedDescription;
      }
    }

    /// <summary>
    /// Indique si l'item est visible dans le visualizer. (En mode filter par description, seul les items qui expose le pate filtre sont visibles)
    /// </summary>
    /// <value>La visibilité.</value>
    /// <remarks>Méthode virtual pour les optimisations en surchargeant parfois la méthode <see cref="ItemBase.IsVisible"/>.</remarks>
    public override bool IsVisible
    {
      get
      {
        // Without a description filter, or with no description selected, every item is shown.
        if (!Visualizer.ContextIsFilterByDescription || Visualizer.CurrentDescription == null)
          return true;

        // Items whose object carries no description are never hidden by the filter; only a
        // different description hides them.
        IObjectDescription desc = this.InnerDescription;
        if (desc == null)
          return true;

        // Identity is compared, not Equals, so two equal but distinct description instances do not
        // match.
        if (object.ReferenceEquals(desc, Visualizer.CurrentDescription.Description))
          return true;

        return false;
      }
    }

    /// <summary>
    /// Le type de l'objet <see cref="InnerObject"/>.
    /// </summary>
    /// <value>Le type.</value>
    public virtual Type InnerType
    {
      // Throws once the weak target is collected, because InnerObject is then null.
      get { return this.InnerObject.GetType(); }
    }

    /// <summary>
    /// L'instance de de travaille.
    /// </summary>
    /// <value>L'instance référencée par le <see cref="WeakReference.Target"/>.</value>
    public object InnerObject
    {
      // May return null at any time after construction; callers that dereference it assume the
      // object is still alive.
      get { return _innerObject.Target; }
    }

    /// <inheritdoc/>
    public override object ToolTip
    {
      get { return this.InnerType.Namespace + '.' + TypeHelper.GetSimpleName(this.InnerType); }
    }

    #region fields

    private WeakReference _innerObject;

    #endregion fields
    #endregion Properties
    #region Methods

    /// <summary>
    /// Construction classique.
    /// </summary>
    /// <param name="visualizer">Le visualizer auquel se rapporte cet item.</param>
    /// <param name="innerObject">L'instance de l'objet que super.</param>
    [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "object")]
    protected ItemObjectBase(ObjectProviderVisualizer visualizer, object innerObject) : base(visualizer)
    {
      // The item holds the object only weakly, so the tree never keeps the inspected object alive.
      _innerObject = new WeakReference(innerObject);
    }

    #endregion Methods
  }
}
