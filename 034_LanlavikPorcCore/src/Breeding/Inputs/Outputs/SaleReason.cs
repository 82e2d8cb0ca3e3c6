using System;
using System.Diagnostics.CodeAnalysis;

using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Outputs
{
  /// <summary>
  /// Vente vif/carcasse.
  /// </summary>
  [Serializable]
  [EnumDescription("Core.Breeding.Inputs.Outputs.SaleReason")]
  public enum SaleReason
  {    
    /// <summary>
    /// Vente vif.
    /// </summary>
    [EnumValueDescription("Live", "L")]
    Live,
    /// <summary>
    /// Vente Carcasse.
    /// </summary>
    [EnumValueDescription("Carcase", "C")]
    Carcase,
    [EnumValueDescription("Negotiated", "N")]
    Negotiated,
    [EnumValueDescription("Unknown", "U", VisibleInLookup = false)]
    Unknow,
    /// <summary>
    /// Vente à l'export
    /// </summary>
    [EnumValueDescription("ExportSale", "E")]
    ExportSale = 4,
    /// <summary>
    /// Vente locale
    /// </summary>
    [EnumValueDescription("LocalSale", "D")]
    LocalSale = 5,
    None = Unknow,
    Unspecified = Unknow,
    Domestic = LocalSale,
    Export = ExportSale,
    Breeding = 6,
    Slaughter = 7,
    RecordCommercialization = 8,
    RecordPrivateSale = 9,
  }
}
