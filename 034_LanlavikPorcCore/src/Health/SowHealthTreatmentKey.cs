using System;
using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Health
{
  /// <summary>
  /// Sow health treatment key
  /// </summary>
  [DataContract]
  public struct SowHealthTreatmentKey
  {
    /// <summary>
    /// Sow Id
    /// </summary>
    [DataMember]
    public Guid SowId { get; set; }
    /// <summary>
    /// Date of treatment
    /// </summary>
    [DataMember]
    public DateTime TreatmentDate { get; set; }

    /// <summary>
    /// Hash code
    /// </summary>
    /// <returns></returns>
    public override int GetHashCode()
    {
      // Combines the two fields with XOR, so keys with equal SowId and TreatmentDate hash alike.
      // This only stays valid if the helpers used in Equals treat as equal only values whose own
      // hash codes also match.
      return SowId.GetHashCode() ^ TreatmentDate.GetHashCode();
    }

    /// <summary>
    /// Equals
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public override bool Equals(object obj)
    {
      // A boxed key of another type, or null, is never equal; the type test comes before the
      // unboxing cast so that cast cannot throw.
      if (obj == null || !(obj is SowHealthTreatmentKey))
        return false;

      SowHealthTreatmentKey target = (SowHealthTreatmentKey)obj;

      // Equality goes through the helpers rather than the built-in comparison, and both fields
      // must match.
      return GuidHelper.IsEqual(target.SowId, SowId) && DateHelper.IsEqualTo(target.TreatmentDate, TreatmentDate, DateComparisonType.DateOnly);

    }

    /// <summary>
    /// == Operator(with nullable globalkey)
    /// </summary>
    /// <param name="a">Operand A</param>
    /// <param name="b">Operand B</param>
    /// <returns>true, if equal</returns>
    public static bool operator ==(SowHealthTreatmentKey a, SowHealthTreatmentKey b)
    {
      // Both operators delegate to Equals, so == and != always agree with dictionary lookups.
      return a.Equals(b);
    }

    /// <summary>
    /// != Operator(with nullable globalkey)
    /// </summary>
    /// <param name="a">Operand A</param>
    /// <param name="b">Operand B</param>
    /// <returns>true, if diff</returns>
    public static bool operator !=(SowHealthTreatmentKey a, SowHealthTreatmentKey b)
    {
      return !(a.Equals(b));
    }

  }
}
