using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Health.Lists;

namespace Lanlavik.Porc.Core.Health.WorkSheets.Breeders
{
  /// <summary>
  /// WorkSheet Breeder Filter Health Treatment
  /// </summary>
  public class FilterWorkSheetBreederHealthTreatment : IProductionUnit
  {
    /// <summary>
    /// Indicate the user selected Production unit
    /// </summary>
    [DataMember]
    public Guid ProductionUnitId { get; set; }

    /// <summary>
    /// Indicate if batch is selected
    /// </summary>
    [DataMember]
    public bool IsBatchSelected { get; set; }
    /// <summary>
    /// Ids of batch selected
    /// </summary>
    [DataMember]
    [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
    public List<Guid> BatchIds { get; set; }
    /// <summary>
    /// Indicate if period is selected
    /// </summary>
    [DataMember]
    public bool IsPeriodSelected { get; set; }
    /// <summary>
    /// Starting date for period filter
    /// </summary>
    [DataMember]
    public DateTime? DateFrom { get; set; }
    /// <summary>
    /// Ending date for period filter
    /// </summary>
    [DataMember]
    public DateTime? DateTo { get; set; }

    /// <summary>
    /// Is Vaccine filter
    /// </summary>
    [DataMember]
    public bool IsVaccine { get; set; }
    /// <summary>
    /// Is Not Vaccine filter
    /// </summary>
    [DataMember]
    public bool IsNotVaccine { get; set; }
    /// <summary>
    /// Protocols selected
    /// </summary>
    [DataMember]
    [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
    public List<Guid> ProtocolIds { get; set; }
    /// <summary>
    /// Ids of Proiducts selected
    /// </summary>
    [DataMember]
    [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
    public List<Guid> VeterinaryProductIds { get; set; }
    /// <summary>
    /// Ids of sows groups selected
    /// </summary>
    [DataMember]
    [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
    public List<Guid> SowsGroupIds { get; set; }

    /// <summary>
    /// Localizations where stay the breeders
    /// </summary>
    [DataMember]
    [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
    public List<Guid> LocalizationIds { get; set; }
    /// <summary>
    /// If current or Free worksheet, the number of FreeLine
    /// </summary>
    [DataMember]
    public int FreeLineNumber { get; set; }
    /// <summary>
    /// Populations Used (distinct)
    /// </summary>
    [DataMember]
    [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
    public List<HealthProtocolPopulation> Populations { get; set; }


    /// <summary>
    /// Exclude the breeder treated
    /// </summary>
    [DataMember]
    public bool IsExcludedTreated { get; set; }

    /// <summary>
    /// Exclude the breeder to cull
    /// </summary>
    [DataMember]
    public bool IsExcludedToCull { get; set; }

    /// <summary>
    /// Entry date from
    /// </summary>
    [DataMember]
    public DateTime? EntryDateFrom { get; set; }

    /// <summary>
    /// Entry date to
    /// </summary>
    [DataMember]
    public DateTime? EntryDateTo { get; set; }
    /// <summary>
    /// Current country code
    /// </summary>
    [DataMember]
    public string CountryCode { get; set; }

    /// <summary>
    /// Worksheet date must be today (for slaughter date calculate)
    /// </summary>
    [DataMember]
    public DateTime Today { get; set; }

    /// <summary>
    /// Contructeur
    /// </summary>
    public FilterWorkSheetBreederHealthTreatment()
    {
      // Every list filter starts empty, never null, so filter code can iterate or test Count
      // without null checks. An empty list here means nothing was selected for that criterion;
      // whether it then means no restriction depends on the flags IsBatchSelected and
      // IsPeriodSelected and on the consumer. Lists replaced through the public setters after
      // construction may be null again, so this guarantee holds only for values left as built.
      // Today is not set here and keeps DateTime's default until a caller fills it, which matters
      // for any slaughter date computed from it. DateFrom, DateTo, EntryDateFrom and EntryDateTo
      // likewise stay null until set.
      BatchIds = new List<Guid>();
      VeterinaryProductIds = new List<Guid>();
      ProtocolIds = new List<Guid>();
      Populations = new List<HealthProtocolPopulation>();
      SowsGroupIds = new List<Guid>();
      LocalizationIds = new List<Guid>();
    }
  }
}
