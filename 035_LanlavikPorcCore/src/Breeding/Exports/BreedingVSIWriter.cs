namespace Lanlavik.Porc.Core.Breeding.Exports
{
  using System;
  using System.Collections.Generic;
  using System.Globalization;
  using System.Xml;

  using Lanlavik.Porc.Core.Company;

  /// <summary>
  ///   Export des données d'élevage au format XML - VSI.
  /// </summary>
  public class BreedingVSIWriter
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

    #region Methods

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
