/*
 * Exposes a breeder identifier and a nullable parity as typed properties of a view over a
 * body-condition detail key entity. Each property reads and writes through the inherited GetValue
 * and SetValue helpers. It passes the matching static descriptor field, so the value is held by
 * the base class rather than in a backing field here. The descriptors carry the string names
 * "BreederId" and "Parity", and a separate static descriptor stands for the view instance itself.
 */
namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition
{
  /// <summary>
  /// The generic argument ties this view to BodyConditionDetailKey, and every descriptor below
  /// repeats that entity type and this view type, so an added property needs a descriptor built
  /// with the same pair.
  /// </summary>
  public class BodyConditionDetailKeyView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionDetailKey>
  {
    /// <summary>Identifiant de l'éleveur.</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public global::System.Guid BreederId
    {
      get
      {
        // Resolves through BreederIdProperty; static field initializers run before this getter can
        // touch the field, so the descriptor is already set even though it is declared further
        // down.
        return this.GetValue<global::System.Guid>(Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition.BodyConditionDetailKeyView.BreederIdProperty);
      }
      set
      {
        // Uses the same descriptor as the getter; if the two pointed at different descriptors, a
        // stored value would not be read back by this property.
        this.SetValue<global::System.Guid>(Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition.BodyConditionDetailKeyView.BreederIdProperty, value);
      }
    }
    
    /// <summary>Parité</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public int? Parity
    {
      get
      {
        // The int? type argument matches the third generic argument of ParityProperty, so this
        // property can carry null and callers must handle a parity with no value.
        return this.GetValue<int?>(Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition.BodyConditionDetailKeyView.ParityProperty);
      }
      set
      {
        // Null is an accepted value here, unlike for the Guid-typed BreederId.
        this.SetValue<int?>(Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition.BodyConditionDetailKeyView.ParityProperty, value);
      }
    }
    
    /// <summary>Instance courante de BodyConditionDetailKeyView.</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionDetailKey, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition.BodyConditionDetailKeyView> BodyConditionDetailKeyViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionDetailKey, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition.BodyConditionDetailKeyView>();
    
    /// <summary>Identifiant de l'éleveur.</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionDetailKey, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition.BodyConditionDetailKeyView, global::System.Guid> BreederIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionDetailKey, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition.BodyConditionDetailKeyView, global::System.Guid>("BreederId");
    
    /// <summary>Parité</summary>
    [global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionDetailKey, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition.BodyConditionDetailKeyView, int?> ParityProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.BodyConditionDetailKey, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition.BodyConditionDetailKeyView, int?>("Parity");
  }
}
