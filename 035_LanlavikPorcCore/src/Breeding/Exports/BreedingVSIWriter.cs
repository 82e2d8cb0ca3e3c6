namespace Lanlavik.Porc.Core.Breeding.Exports
{
  using System;
  using System.Collections.Generic;
  using System.Globalization;
  using System.IO;
  using System.Linq;
  using System.Text;
  using System.Xml;

  using Lanlavik.Porc.Core.Company;

  /// <summary>
  ///   Export des données d'élevage au format XML - VSI.
  /// </summary>
  public class BreedingVSIWriter : IBreedingWriter
  {
    #region Constants

    private const string DocumentXmlnsAttribute = "xmlns";
    private const string DocumentXmlnsEditorAttribute = "bellatro";
    private const string DocumentVersionAttribute = "VersVsi";
    private const string DocumentEditorAttribute = "Concepteur";
    private const string DocumentEditorVersionAttribute = "VersConcept";
    private const string DocumentSendKindAttribute = "TypeEnvoi";
    private const string DocumentInformationKindAttribute = "TypeInfo";
    private const string DocumentValidationTypeAttribute = "Module";
    private const string DocumentDateAttribute = "DtHrPrepar";

    private const string ProductionUnitCountryAttribute = "Pays";
    private const string ProductionUnitSiteNumberAttribute = "Identif";
    private const string ProductionUnitNameAttribute = "RaisonSoc";
    private const string ProductionUnitAddressAttribute = "Adresse1";
    private const string ProductionUnitPostalCodeAttribute = "CdPostal";
    private const string ProductionUnitCityAttribute = "ComLibelle";

    private const string BreederAdditionalNoAttribute = "NoNat";
    private const string BreederBirthDateAttribute = "DateNaiss";
    private const string BreederSexAttribute = "Sexe";
    private const string BreederOriginNoAttribute = "NoOrig";
    private const string BreederSpecificNoAttribute = "NoCplt";
    private const string BreederBreedAttribute = "Ctg";
    private const string BreederFatherAdditionalNoAttribute = "NoNatPere";
    private const string BreederFatherBreedAttribute = "CtgPere";
    private const string BreederMotherAdditionalNoAttribute = "NoNatMere";
    private const string BreederMotherBreedAttribute = "CtgMere";
    private const string BreederGoodTeatsAttribute = "TetinesB";
    private const string BreederBreederStatusAttribute = "StatutRep";

    private const string BoarAINameAttribute = "Nom";
    private const string BoarAIStartDateAttribute = "DateDeb";
    private const string BoarAIEndDateAttribute = "DateFin";
    private const string BoarAICenterAINumberAttribute = "NoCIA";
    private const string BoarAIFarmAINumberAttribute = "SousCentre";

    private const string DateFormat = "yyyy-MM-dd";

    #endregion

    #region IBreedingWriter Membres

    /// <summary>
    ///   Formate la carrière des reproducteurs (un élément COORD par site, un ANI par reproducteur, un CYC par parité)
    /// </summary>
    /// <param name="data">Données à exporter</param>
    /// <returns>Données formatées</returns>
    public Stream FormatData(ExportBreedingData data)
    {
      Requires.NotNull(data, "data");

      // As in BoarAIVsiWriter, the stream is returned only once the document is complete.
      MemoryStream memoryStream = null;
      MemoryStream resultStream = null;
      try
      {
        memoryStream = new MemoryStream();
        XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
        xmlWriterSettings.Encoding = new UTF8Encoding(false);
        xmlWriterSettings.Indent = true;
        using (XmlWriter xmlWriter = XmlWriter.Create(memoryStream, xmlWriterSettings))
        {
          xmlWriter.WriteStartDocument();
          xmlWriter.WriteStartElement("VSIGTTT", "http://www.ifip.asso.fr/Ageporc/2012/Vsigttt");
          // The file is named VSIGTTT_BRT_GTTTP_<site>.xml, after the module and the information kind.
          CreateDocumentAttributes(xmlWriter, "04.03", data.ApplicationVersion, "GTTTP", "GTTT", null);

          foreach (KeyValuePair<Guid, Dictionary<Guid, ExportBreedingProductionUnitBreeder>> productionUnitBreeders in data.ProductionUnitBreeders)
          {
            // A unit or a farm that was not loaded gets no COORD (SendData reports a unit it cannot find).
            ProductionUnit productionUnit = data.ProductionUnits.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, productionUnitBreeders.Key));
            Farm farm = productionUnit == null ? null : data.Farms.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, productionUnit.FarmId));
            if (farm == null)
            {
              continue;
            }

            xmlWriter.WriteStartElement("COORD");
            CreateProductionUnitAttributes(xmlWriter, farm, productionUnit, data.LicenceCountry);

            foreach (ExportBreedingProductionUnitBreeder productionUnitBreeder in productionUnitBreeders.Value.Values)
            {
              ExportBreedingBreeder breeder;
              if (data.Breeders.TryGetValue(productionUnitBreeder.Id, out breeder))
              {
                WriteBreeder(xmlWriter, data, breeder, productionUnitBreeder);
              }
            }

            // The AI boars are written in each unit, so that the coverings' SAIVER find them there.
            foreach (ExportBreedingBoarAI boarAI in data.Breeders.Values.OfType<ExportBreedingBoarAI>().Where(item => !productionUnitBreeders.Value.ContainsKey(item.Id)))
            {
              xmlWriter.WriteStartElement("ANI");
              CreateBreederAttributes(xmlWriter, boarAI, data.Breeders, null);
              xmlWriter.WriteStartElement("INFOCIA");
              CreateBoarAIAttributes(xmlWriter, boarAI);
              xmlWriter.WriteEndElement(); // INFOCIA
              xmlWriter.WriteEndElement(); // ANI
            }

            xmlWriter.WriteEndElement(); // COORD
          }

          xmlWriter.WriteEndElement(); // VSIGTTT
          xmlWriter.WriteEndDocument();
          xmlWriter.Flush();
          resultStream = memoryStream;
          memoryStream = null;
        }

        resultStream.Seek(0, SeekOrigin.Begin);
      }
      finally
      {
        if (memoryStream != null)
        {
          memoryStream.Close();
        }
      }

      return resultStream;
    }

    #endregion

    #region Methods

    /// <summary>
    ///   Écrit un reproducteur du site (élément ANI) : son entrée, sa puce, ses cycles puis sa sortie
    /// </summary>
    private static void WriteBreeder(XmlWriter writer, ExportBreedingData data, ExportBreedingBreeder breeder, ExportBreedingProductionUnitBreeder productionUnitBreeder)
    {
      writer.WriteStartElement("ANI");
      CreateBreederAttributes(writer, breeder, data.Breeders, null);

      // The readers take the presence in the unit from ENT and REF: a breeder without an entry is not imported.
      if (productionUnitBreeder.Entry != null)
      {
        writer.WriteStartElement("ENT");
        writer.WriteAttributeString("DateEntrRep", FormatDate(productionUnitBreeder.Entry.EventDate));
        if (productionUnitBreeder.Entry.DeliveryDate.HasValue)
        {
          writer.WriteAttributeString("DateLivrais", FormatDate(productionUnitBreeder.Entry.DeliveryDate.Value));
        }

        WriteOptionalAttribute(writer, "NoTravail", productionUnitBreeder.RegisterNo);
        WriteOptionalAttribute(writer, "Nom", breeder.Name);
        writer.WriteAttributeString("NoCycleEntr", FormatNumber(productionUnitBreeder.Entry.Parity));
        writer.WriteEndElement(); // ENT
      }

      if (!string.IsNullOrWhiteSpace(productionUnitBreeder.EarTagNo))
      {
        writer.WriteStartElement("IDPUCE");
        writer.WriteAttributeString("NoPuce", productionUnitBreeder.EarTagNo);
        writer.WriteEndElement(); // IDPUCE
      }

      // The events come in career order; a CYC holds the events of one parity, its covering first, so that
      // the reader ties the farrowing to its covering and the weanings to their farrowing or abortion.
      int? parity = null;
      ExportBreedingFarrowing farrowing = null;
      foreach (ExportBreedingEvent breedingEvent in productionUnitBreeder.BreedingEvents.Where(item => !item.IsExclude))
      {
        if (parity != breedingEvent.Parity)
        {
          if (parity.HasValue)
          {
            writer.WriteEndElement(); // CYC
          }

          parity = breedingEvent.Parity;
          farrowing = null;
          writer.WriteStartElement("CYC");
          writer.WriteAttributeString("NoCyc", FormatNumber(breedingEvent.Parity));
        }

        if (breedingEvent is ExportBreedingFarrowing)
        {
          farrowing = (ExportBreedingFarrowing)breedingEvent;
        }

        WriteEvent(writer, data, breedingEvent, farrowing);
        if (breedingEvent is ExportBreedingWeaning)
        {
          farrowing = null;
        }
      }

      if (parity.HasValue)
      {
        writer.WriteEndElement(); // CYC
      }

      if (productionUnitBreeder.Output != null)
      {
        ExportBreedingOutput output = productionUnitBreeder.Output;
        writer.WriteStartElement("REF");
        writer.WriteAttributeString("DateRef", FormatDate(output.EventDate));
        // The readers read E as a deletion, M as a death and every other mode as a culling.
        writer.WriteAttributeString("ModeSortie", output.LeavingReason == LeavingMode.Death ? "M" : output.LeavingReason == LeavingMode.Euthanasia ? "E" : "R");
        if (output.PregnancyState == PregnancyState.Full || output.PregnancyState == PregnancyState.Empty)
        {
          writer.WriteAttributeString("StatutGest", output.PregnancyState == PregnancyState.Full ? "1" : "2");
        }

        WriteOptionalAttribute(writer, "CauseRef", output.RepositoryCullingCauseCode);
        writer.WriteEndElement(); // REF
      }

      writer.WriteEndElement(); // ANI
    }

    /// <summary>
    ///   Écrit un événement de la carrière (SAI, ECHO, REG, MBA, AVO ou SEV)
    /// </summary>
    /// <param name="farrowing">La mise-bas du cycle tant qu'elle n'est pas sevrée : le premier sevrage en reprend les adoptés et les retirés</param>
    private static void WriteEvent(XmlWriter writer, ExportBreedingData data, ExportBreedingEvent breedingEvent, ExportBreedingFarrowing farrowing)
    {
      ExportBreedingCovering covering = breedingEvent as ExportBreedingCovering;
      if (covering != null)
      {
        writer.WriteStartElement("SAI");
        writer.WriteAttributeString("DateSai", FormatDate(covering.EventDate));
        WriteOptionalAttribute(writer, "TypeSai", covering.RepositoryCoveringTypeCode);
        foreach (Guid boarId in covering.BoarIds)
        {
          ExportBreedingBreeder boar;
          if (data.Breeders.TryGetValue(boarId, out boar) && !string.IsNullOrWhiteSpace(boar.AdditionalNo))
          {
            writer.WriteStartElement("SAIVER");
            writer.WriteAttributeString("NoNatVer", boar.AdditionalNo);
            WriteOptionalAttribute(writer, "CtgVer", boar.RepositoryBreedCode ?? covering.RepositoryBoarBreedCode);
            writer.WriteEndElement(); // SAIVER
          }
        }

        // Without a known boar, only the boars' breed is given.
        if (covering.BoarIds.Count == 0 && !string.IsNullOrWhiteSpace(covering.RepositoryBoarBreedCode))
        {
          writer.WriteStartElement("SAIVER");
          writer.WriteAttributeString("CtgVer", covering.RepositoryBoarBreedCode);
          writer.WriteEndElement(); // SAIVER
        }

        writer.WriteEndElement(); // SAI
        return;
      }

      if (breedingEvent is ExportBreedingUltrasonography)
      {
        writer.WriteStartElement("ECHO");
        writer.WriteAttributeString("DateEcho", FormatDate(breedingEvent.EventDate));
        writer.WriteAttributeString("ResultEcho", breedingEvent.Nature == BreedingEventNature.UltrasonographyPositive ? "P" : breedingEvent.Nature == BreedingEventNature.UltrasonographyNegative ? "N" : "I");
        writer.WriteEndElement(); // ECHO
        return;
      }

      if (breedingEvent is ExportBreedingHeat)
      {
        writer.WriteStartElement("REG");
        writer.WriteAttributeString("DateFinReg", FormatDate(breedingEvent.EventDate));
        writer.WriteEndElement(); // REG
        return;
      }

      if (breedingEvent is ExportBreedingFarrowing)
      {
        writer.WriteStartElement("MBA");
        writer.WriteAttributeString("DateMba", FormatDate(farrowing.EventDate));
        writer.WriteAttributeString("NbNv", FormatNumber(farrowing.LivebornNumber));
        writer.WriteAttributeString("NbMn", FormatNumber(farrowing.StillbornNumber));
        if (farrowing.MummifiedNumber.HasValue)
        {
          writer.WriteAttributeString("NbMom", FormatNumber(farrowing.MummifiedNumber.Value));
        }

        writer.WriteAttributeString("MbaNbAd", FormatNumber(farrowing.AdoptedNumber));
        writer.WriteAttributeString("MbaNbRe", FormatNumber(farrowing.RemovedNumber));
        if (farrowing.LivebornTotalWeight.HasValue)
        {
          writer.WriteStartElement("PESP");
          writer.WriteAttributeString("DatePeses", FormatDate(farrowing.EventDate));
          writer.WriteAttributeString("PdsPeses", farrowing.LivebornTotalWeight.Value.ToString(CultureInfo.InvariantCulture));
          writer.WriteAttributeString("TypePeses", "NV");
          writer.WriteEndElement(); // PESP
        }

        foreach (ExportBreedingTattooing tattooing in farrowing.Tattooings)
        {
          writer.WriteStartElement("TAT");
          writer.WriteAttributeString("NoPclt", tattooing.TattooingNo ?? string.Empty);
          writer.WriteAttributeString("TypeTat", tattooing.IsStillborn ? "MN" : "NV");
          writer.WriteAttributeString("Sexe", tattooing.IsCastrated ? "C" : tattooing.Sex == Sex.Female ? "F" : "M");
          WriteOptionalAttribute(writer, "Ctg", tattooing.RepositoryBreedCode);
          WriteOptionalAttribute(writer, "NoPuce", tattooing.EarTagNo);
          WriteOptionalAttribute(writer, "NoCplt", tattooing.SpecificNo);
          writer.WriteEndElement(); // TAT
        }

        writer.WriteEndElement(); // MBA
        return;
      }

      ExportBreedingAbortion abortion = breedingEvent as ExportBreedingAbortion;
      if (abortion != null)
      {
        writer.WriteStartElement("AVO");
        writer.WriteAttributeString("DateAvo", FormatDate(abortion.EventDate));
        if (abortion.Runt.HasValue)
        {
          writer.WriteAttributeString("NbAvo", FormatNumber(abortion.Runt.Value));
        }

        writer.WriteEndElement(); // AVO
        return;
      }

      ExportBreedingWeaning weaning = breedingEvent as ExportBreedingWeaning;
      if (weaning != null)
      {
        // The reader books the adopted and removed piglets of the first weaning on the farrowing.
        writer.WriteStartElement("SEV");
        writer.WriteAttributeString("DateSev", FormatDate(weaning.EventDate));
        writer.WriteAttributeString("NbSev", FormatNumber(weaning.WeanedByNumber));
        writer.WriteAttributeString("AgeSev", FormatNumber((int)Math.Round(weaning.WeanedAverageAge, MidpointRounding.AwayFromZero)));
        if (farrowing != null)
        {
          writer.WriteAttributeString("NbAd", FormatNumber(farrowing.AdoptedNumber));
          writer.WriteAttributeString("NbRe", FormatNumber(farrowing.RemovedNumber));
        }

        if (weaning.WeanedTotalWeight.HasValue)
        {
          writer.WriteAttributeString("PdsSev", weaning.WeanedTotalWeight.Value.ToString(CultureInfo.InvariantCulture));
        }

        writer.WriteEndElement(); // SEV
        return;
      }

      ExportBreedingAdoptiveWeaning adoptiveWeaning = breedingEvent as ExportBreedingAdoptiveWeaning;
      if (adoptiveWeaning != null)
      {
        writer.WriteStartElement("SEV");
        writer.WriteAttributeString("DateSev", FormatDate(adoptiveWeaning.EventDate));
        writer.WriteAttributeString("NbSev", FormatNumber(adoptiveWeaning.WeanedByNumber));
        writer.WriteAttributeString("AgeSev", FormatNumber(adoptiveWeaning.WeanedAverageAge));
        writer.WriteAttributeString("NbAd", FormatNumber(adoptiveWeaning.AdoptedNumber));
        writer.WriteAttributeString("NbRe", FormatNumber(adoptiveWeaning.RemovedNumber));
        if (adoptiveWeaning.WeanedTotalWeight.HasValue)
        {
          writer.WriteAttributeString("PdsSev", adoptiveWeaning.WeanedTotalWeight.Value.ToString(CultureInfo.InvariantCulture));
        }

        writer.WriteEndElement(); // SEV
      }
    }

    private static void WriteOptionalAttribute(XmlWriter writer, string name, string value)
    {
      if (!string.IsNullOrWhiteSpace(value))
      {
        writer.WriteAttributeString(name, value);
      }
    }

    private static string FormatDate(DateTime value)
    {
      return value.ToString(DateFormat, CultureInfo.InvariantCulture);
    }

    private static string FormatNumber(int value)
    {
      return value.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    ///   Crée les attributs du document (élément VSIGTTT)
    /// </summary>
    /// <param name="writer">L'écrivain XML</param>
    /// <param name="vsiVersion">La version du format VSI</param>
    /// <param name="applicationVersion">La version de l'application</param>
    /// <param name="informationKind">Le type d'information (TypeInfo)</param>
    /// <param name="validationType">Le module de validation (Module)</param>
    /// <param name="preparationDate">La date de préparation, maintenant si null</param>
    public static void CreateDocumentAttributes(XmlWriter writer, string vsiVersion, Version applicationVersion, string informationKind, string validationType, DateTime? preparationDate)
    {
      Requires.NotNull(writer, "writer");
      Requires.NotNull(applicationVersion, "applicationVersion");

      writer.WriteAttributeString(DocumentXmlnsAttribute, DocumentXmlnsEditorAttribute, null, "www.lanlavik.fr");
      writer.WriteAttributeString(DocumentVersionAttribute, vsiVersion);
      writer.WriteAttributeString(DocumentEditorAttribute, "BELLATRO");
      writer.WriteAttributeString(DocumentEditorVersionAttribute, applicationVersion.ToString(2));
      writer.WriteAttributeString(DocumentSendKindAttribute, "BRT");
      writer.WriteAttributeString(DocumentInformationKindAttribute, informationKind);
      writer.WriteAttributeString(DocumentValidationTypeAttribute, validationType);
      writer.WriteAttributeString(DocumentDateAttribute, (preparationDate ?? DateTime.Now).ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture));
    }

    /// <summary>
    ///   Crée les attributs de l'élevage (élément COORD)
    /// </summary>
    /// <param name="writer">L'écrivain XML</param>
    /// <param name="farm">L'élevage</param>
    /// <param name="mainProductionUnit">Le site principal, null s'il n'y en a pas</param>
    /// <param name="licenceCountry">Le pays de la licence</param>
    public static void CreateProductionUnitAttributes(XmlWriter writer, Farm farm, ProductionUnit mainProductionUnit, string licenceCountry)
    {
      Requires.NotNull(writer, "writer");
      Requires.NotNull(farm, "farm");

      writer.WriteAttributeString(ProductionUnitCountryAttribute, licenceCountry);

      // Identif is always written, empty without a main site: the readers reject a COORD without
      // it and skip one where it is blank.
      string siteNumber = mainProductionUnit != null ? mainProductionUnit.SiteNumber ?? string.Empty : string.Empty;
      // The country prefix is removed from the site number, as Pays already carries it.
      if (!string.IsNullOrEmpty(licenceCountry) && siteNumber.StartsWith(licenceCountry, StringComparison.OrdinalIgnoreCase))
      {
        siteNumber = siteNumber.Substring(licenceCountry.Length);
      }

      writer.WriteAttributeString(ProductionUnitSiteNumberAttribute, siteNumber);

      if (!string.IsNullOrWhiteSpace(farm.Name))
      {
        writer.WriteAttributeString(ProductionUnitNameAttribute, farm.Name);
      }

      if (farm.Address != null)
      {
        if (!string.IsNullOrWhiteSpace(farm.Address.Address))
        {
          writer.WriteAttributeString(ProductionUnitAddressAttribute, farm.Address.Address);
        }

        if (!string.IsNullOrWhiteSpace(farm.Address.PostalCode))
        {
          writer.WriteAttributeString(ProductionUnitPostalCodeAttribute, farm.Address.PostalCode);
        }

        if (!string.IsNullOrWhiteSpace(farm.Address.CityName))
        {
          writer.WriteAttributeString(ProductionUnitCityAttribute, farm.Address.CityName);
        }
      }
    }

    /// <summary>
    ///   Crée les attributs du reproducteur (élément ANI)
    /// </summary>
    /// <param name="writer">L'écrivain XML</param>
    /// <param name="breeder">Le reproducteur</param>
    /// <param name="breeders">Les reproducteurs exportés, où sont cherchés le père et la mère</param>
    /// <param name="breederStatus">Le statut du reproducteur ; si null, "C" pour un verrat IA, "E" pour un autre mâle</param>
    public static void CreateBreederAttributes(XmlWriter writer, ExportBreedingBreeder breeder, Dictionary<Guid, ExportBreedingBreeder> breeders, string breederStatus)
    {
      Requires.NotNull(writer, "writer");
      Requires.NotNull(breeder, "breeder");
      Requires.NotNull(breeders, "breeders");

      // The national number is always written, since ANI identifies the breeder by it.
      writer.WriteAttributeString(BreederAdditionalNoAttribute, breeder.AdditionalNo ?? string.Empty);

      if (breeder.BirthDate.HasValue)
      {
        writer.WriteAttributeString(BreederBirthDateAttribute, breeder.BirthDate.Value.ToString(DateFormat, CultureInfo.InvariantCulture));
      }

      writer.WriteAttributeString(BreederSexAttribute, breeder.Sex == Sex.Female ? "F" : "M");

      if (!string.IsNullOrWhiteSpace(breeder.OriginNo))
      {
        writer.WriteAttributeString(BreederOriginNoAttribute, breeder.OriginNo);
      }

      if (!string.IsNullOrWhiteSpace(breeder.SpecificNo))
      {
        writer.WriteAttributeString(BreederSpecificNoAttribute, breeder.SpecificNo);
      }

      if (!string.IsNullOrWhiteSpace(breeder.RepositoryBreedCode))
      {
        writer.WriteAttributeString(BreederBreedAttribute, breeder.RepositoryBreedCode);
      }

      // Parents are written only when they are among the exported breeders.
      ExportBreedingBreeder father;
      if (breeder.FatherId.HasValue && breeders.TryGetValue(breeder.FatherId.Value, out father))
      {
        if (!string.IsNullOrWhiteSpace(father.AdditionalNo))
        {
          writer.WriteAttributeString(BreederFatherAdditionalNoAttribute, father.AdditionalNo);
        }

        if (!string.IsNullOrWhiteSpace(father.RepositoryBreedCode))
        {
          writer.WriteAttributeString(BreederFatherBreedAttribute, father.RepositoryBreedCode);
        }
      }

      ExportBreedingBreeder mother;
      if (breeder.MotherId.HasValue && breeders.TryGetValue(breeder.MotherId.Value, out mother))
      {
        if (!string.IsNullOrWhiteSpace(mother.AdditionalNo))
        {
          writer.WriteAttributeString(BreederMotherAdditionalNoAttribute, mother.AdditionalNo);
        }

        if (!string.IsNullOrWhiteSpace(mother.RepositoryBreedCode))
        {
          writer.WriteAttributeString(BreederMotherBreedAttribute, mother.RepositoryBreedCode);
        }
      }

      if (breeder.TeatsNumber.HasValue)
      {
        writer.WriteAttributeString(BreederGoodTeatsAttribute, breeder.TeatsNumber.Value.ToString("#0", CultureInfo.InvariantCulture));
      }

      // Only males carry a breeder status unless one is given.
      if (breederStatus == null && breeder.Sex == Sex.Male)
      {
        breederStatus = breeder is ExportBreedingBoarAI ? "C" : "E";
      }

      if (!string.IsNullOrWhiteSpace(breederStatus))
      {
        writer.WriteAttributeString(BreederBreederStatusAttribute, breederStatus);
      }
    }

    /// <summary>
    ///   Crée les attributs du verrat IA (élément INFOCIA)
    /// </summary>
    /// <param name="writer">L'écrivain XML</param>
    /// <param name="boarAI">Le verrat IA</param>
    public static void CreateBoarAIAttributes(XmlWriter writer, ExportBreedingBoarAI boarAI)
    {
      Requires.NotNull(writer, "writer");
      Requires.NotNull(boarAI, "boarAI");

      if (!string.IsNullOrWhiteSpace(boarAI.Name))
      {
        writer.WriteAttributeString(BoarAINameAttribute, boarAI.Name);
      }

      if (boarAI.StartDate.HasValue)
      {
        writer.WriteAttributeString(BoarAIStartDateAttribute, boarAI.StartDate.Value.ToString(DateFormat, CultureInfo.InvariantCulture));
      }

      if (boarAI.EndDate.HasValue)
      {
        writer.WriteAttributeString(BoarAIEndDateAttribute, boarAI.EndDate.Value.ToString(DateFormat, CultureInfo.InvariantCulture));
      }

      // The centre and sub-centre numbers identify the insemination centre and are always written.
      writer.WriteAttributeString(BoarAICenterAINumberAttribute, boarAI.CenterAINumber ?? string.Empty);
      writer.WriteAttributeString(BoarAIFarmAINumberAttribute, boarAI.FarmAINumber ?? string.Empty);
    }

    #endregion
  }
}
