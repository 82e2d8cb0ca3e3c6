/*
 * Wraps an IObjectDescription as an item of the provider visualizer tree, reaching it only through
 * the weak reference kept by ItemObjectBase. Its label is rebuilt from the visualizer's current
 * description mode: owner-based modes put the owner type's name first, and all other modes show
 * only name and scope. DescriptedType and OwnerType expose the description's two types, which the
 * namespace grouping items read to place this item in their hierarchy.
 */
namespace Lanlavik.Progiciel.Windows.Diagnostics.ProviderVisualizer
{
  using System;
  using System.Collections;
  using System.Diagnostics.CodeAnalysis;

  using Lanlavik.ComponentModel;

  /// <summary>
  /// Item pour les <see cref="IObjectDescription"/>.
  /// </summary>
  public class ItemObjectDescription : ItemObjectBase
  {
    #region Constructors

    /// <summary>
    /// Construction classique.
    /// </summary>
    /// <param name="visualizer">Le visualizer associé.</param>
    /// <param name="description">L'instance de l'objet <see cref="IObjectDescription"/>.</param>
    public ItemObjectDescription(ObjectProviderVisualizer visualizer, IObjectDescription description)
      : base(visualizer, description)
    {
    }
    #endregion Constructors

    #region Accesseurs

    /// <summary>
    /// Renvoie le descriptif.
    /// </summary>
    public IObjectDescription Description
    {
      get
      {
        // The cast works on the weak reference's target, so this yields null once the description
        // has been collected.
        return (IObjectDescription)this.InnerObject;
      }
    }

    /// <inheritdoc/>
    [SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId = "System.String.Format(System.String,System.Object,System.Object,System.Object)")]
    [SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId = "System.String.Format(System.String,System.Object,System.Object)")]
    public override object Label
    {
      get
      {
        // The mode is read on every request, so switching modes changes the text without
        // rebuilding the item.
        switch (this.Visualizer.DescriptionMode)
        {
          case (ObjectProviderVisualizerDescriptionMode.OwnerType):
          case (ObjectProviderVisualizerDescriptionMode.OwnerNamespaces):
            // Example: a description named N with scope S and owner type Foo gives "Foo : N[S]"; a
            // null owner gives "Owner non défini : N[S]".
            return string.Format("{0} : {1}[{2}]", Description.OwnerType == null ? "Owner non défini" : Description.OwnerType.Name, Description.Name, Description.Scope);
          case (ObjectProviderVisualizerDescriptionMode.DescriptedType):
          case (ObjectProviderVisualizerDescriptionMode.DescriptedNamespaces):
          default:
            // Any other mode value lands here and gives "N[S]".
            return string.Format("{0}[{1}]", Description.Name, Description.Scope);
        }
      }
    }

    /// <summary>
    /// Le type déclarant la description.
    /// </summary>
    /// <value>Le type du déclarant.</value>
    public Type DescriptedType
    {
      get { return ((IObjectDescription)InnerObject).DescriptedType; }
    }

    /// <inheritdoc/>
    public override Type OwnerType
    {
      // ItemObjectDescriptionNameSpacesByOwnerType falls back to DescriptedType when this is null.
      get { return ((IObjectDescription)this.InnerObject).OwnerType; }
    }

    /// <inheritdoc/>
    public override IEnumerable Childs
    {
      get
      {
        // Only forwards to the ItemBase implementation.
        return base.Childs;
      }
    }
    #endregion Accesseurs
  }
}
