namespace Lanlavik.Porc.Core.Genetic.Exports.Deliveries
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics.CodeAnalysis;
  using System.Globalization;
  using System.IO;
  using System.Linq;
  using System.Text;
  using System.Xml;

  using Lanlavik.Data;
  using Lanlavik.Porc.Core.Breeding;
  using Lanlavik.Porc.Core.Company;
  using Lanlavik.Porc.Core.Thirds;

  /// <summary>
  ///   Export des livraisons au format XML - VSI.
  /// </summary>
  public class DeliveryVSIWriter : IGeneticWriter
  {
    #region Constants and Fields

    /// <summary>
    ///   Balise de document VSI
    /// </summary>
    private const string DocumentTag = "VSIGTTT";

    /// <summary>
    ///   Balise de livraison
    /// </summary>
    private const string DeliveryTag = "BRD";

    /// <summary>
    ///   Balise d'animal
    /// </summary>
    private const string BreederTag = "ANI";

    /// <summary>
    ///   Balise d'animal dans livraison
    /// </summary>
    private const string DeliveryBreederTag = "BRDANI";

    /// <summary>
    ///   Attribut des fichiers de sortie : Xmlns
    /// </summary>
    private const string DocumentXmlnsAttribute = "xmlns";

    /// <summary>
    ///   Attribut des fichiers de sortie : Valeur de xmlns
    /// </summary>
    private const string DocumentXmlnsEditorAttribute = "bellatro";

    /// <summary>
    ///   Attribut des dossiers : Version VSI
    /// </summary>
    private const string DocumentVersionAttribute = "VersVsi";

    /// <summary>
    ///   Attribut des dossiers : Nom du concepteur du fichier
    /// </summary>
    private const string DocumentEditorAttribute = "Concepteur";

    /// <summary>
    ///   Attribut des dossiers : Version du concepteur du fichier
    /// </summary>
    private const string DocumentEditorVersionAttribute = "VersConcept";

    /// <summary>
    ///   Attribut des dossiers : Type d'envoi
    /// </summary>
    private const string DocumentSendKindAttribute = "TypeEnvoi";

    /// <summary>
    ///   Attribut des dossiers : Type des informations
    /// </summary>
    private const string DocumentInformationKindAttribute = "TypeInfo";

    /// <summary>
    ///   Attribut des dossiers : Type de validation
    /// </summary>
    private const string DocumentValidationTypeAttribute = "Module";

    /// <summary>
    ///   Attribut des dossiers : Date de préparation
    /// </summary>
    private const string DocumentDateAttribute = "DtHrPrepar";

    /// <summary>
    ///   Attribut des livraisons : Type du site d'origine
    /// </summary>
    private const string DeliverySiteFromAttribute = "TypeOri";

    /// <summary>
    ///   Attribut des livraisons : Pays du site d'origine (utile si envoi à l'étranger)
    /// </summary>
    private const string DeliveryCountryFromAttribute = "PaysOri";

    /// <summary>
    ///   Attribut des livraisons : Identifiant du site d'origine
    /// </summary>
    private const string DeliverySiteNumberFromAttribute = "IdentifOri";

    /// <summary>
    ///   Attribut des livraisons : Type du site de destination
    /// </summary>
    private const string DeliverySiteToAttribute = "TypeDest";

    /// <summary>
    ///   Attribut des livraisons : Pays du site de destination
    /// </summary>
    private const string DeliveryCountryToAttribute = "PaysDest";

    /// <summary>
    ///   Attribut des livraisons : Identifiant du site de destination
    /// </summary>
    private const string DeliverySiteNumberToAttribute = "IdentifDest";

    /// <summary>
    ///   Attribut des livraisons : Date de la livraison
    /// </summary>
    private const string DeliveryDateAttribute = "DateMvt";

    /// <summary>
    ///   Attribut des livraisons : Numéro du bordereau
    /// </summary>
    private const string DeliveryNoAttribute = "NoBordereau";

    /// <summary>
    ///   Attribut des livraisons : Type de mouvement
    /// </summary>
    private const string DeliveryMovementKindAttribute = "TypeMvt";

    /// <summary>
    ///   Attribut des livraisons : Nombre d'animaux tatoués
    /// </summary>
    private const string DeliveryTattooedNumberAttribute = "Nb";

    /// <summary>
    ///   Attribut des reproducteurs : Numéro national
    /// </summary>
    private const string BreederAdditionalNoAttribute = "NoNat";

    /// <summary>
    ///   Attribut des reproducteurs : Date de naissance
    /// </summary>
    private const string BreederBirthDateAttribute = "DateNaiss";

    /// <summary>
    ///   Attribut des reproducteurs : Sexe du reproducteur
    /// </summary>
    private const string BreederSexAttribute = "Sexe";

    /// <summary>
    ///   Attribut des reproducteurs : Numéro spécifique
    /// </summary>
    private const string BreederSpecificNoAttribute = "NoCplt";

    /// <summary>
    ///   Attribut des reproducteurs : Code race
    /// </summary>
    private const string BreederBreedAttribute = "Ctg";

    /// <summary>
    ///   Attribut des reproducteurs : Numéro national du père
    /// </summary>
    private const string BreederFatherAdditionalNoAttribute = "NoNatPere";

    /// <summary>
    ///   Attribut des reproducteurs : Code race du père
    /// </summary>
    private const string BreederFatherBreedAttribute = "CtgPere";

    /// <summary>
    ///   Attribut des reproducteurs : Numéro national de la mère
    /// </summary>
    private const string BreederMotherAdditionalNoAttribute = "NoNatMere";

    /// <summary>
    ///   Attribut des reproducteurs : Code race de la mère
    /// </summary>
    private const string BreederMotherBreedAttribute = "CtgMere";

    /// <summary>
    ///   Attribut des reproducteurs : Nombre de tétines totales
    /// </summary>
    private const string BreederGoodTeatsAttribute = "TetinesB";

    /// <summary>
    ///   Attribut des reproducteurs : Nombre de tétines à droite
    /// </summary>
    private const string BreederGoodRightTeatsAttribute = "TetinesDB";

    /// <summary>
    ///   Attribut des reproducteurs : Nombre de tétines à gauche
    /// </summary>
    private const string BreederGoodLeftTeatsAttribute = "TetinesGB";

    /// <summary>
    ///   Attribut des reproducteurs : Catégorie du reproducteur
    /// </summary>
    private const string BreederBreederStatusAttribute = "StatutRep";

    /// <summary>
    ///   Attribut des reproducteurs : Numéro de puce
    /// </summary>
    private const string BreederEarTagNoAttribute = "NoPuce";

    /// <summary>
    ///   Attribut des reproducteur by livraisons : No d'enregistrement
    /// </summary>
    private const string BreederRegisterNoAttriBute = "NoTag";

    /// <summary>
    ///   Format de date des fichiers VSI
    /// </summary>
    private const string DateFormat = "yyyy-MM-dd";

    #endregion

    #region Public Methods and Operators

    /// <summary>
    ///   Format les données
    /// </summary>
    /// <param name="data">
    ///   Les données à formater
    /// </param>
    /// <returns>
    ///   Les données formatées
    /// </returns>
    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
    public Stream FormatData(ExportGeneticData data)
    {
      if (data == null)
      {
        throw new ArgumentNullException("data");
      }

      // tempResult is owned here until the document is complete; result only takes the stream on
      // success, so the finally block closes a half-written stream and the caller receives a
      // finished one.
      MemoryStream tempResult = null;
      MemoryStream result = null;

      // Les reproducteurs utilisés
      HashSet<Guid> indexSows = new HashSet<Guid>();
      // Both sets are declared outside the production unit and delivery loops and are cleared at
      // the start of each delivery; being sets, each breeder id is held once however many
      // tattooings refer to it.
      HashSet<Guid> indexBoars = new HashSet<Guid>();

      try
      {
        tempResult = new MemoryStream();

        // WriteEndDocumentOnClose closes any elements still open when the writer is disposed, so
        // an early exit inside the using block still leaves balanced XML.
        XmlWriterSettings settings = new XmlWriterSettings { Encoding = Encoding.UTF8, Indent = true, WriteEndDocumentOnClose = true };
        using (XmlWriter writer = XmlWriter.Create(tempResult, settings))
        {
          writer.WriteStartDocument();
          // Every element written without its own namespace, BRD and ANI included, inherits this
          // default namespace from the root.
          writer.WriteStartElement(DocumentTag, "http://www.ifip.asso.fr/Ageporc/2012/Vsigttt");
          CreateDocumentAttributes(writer, data);

          foreach (ProductionUnit productionUnit in data.ProductionUnits)
          {
            // Deliveries are grouped by production unit id, so each unit's deliveries are written
            // one after another under the root.
            foreach (ExportGeneticDelivery delivery in data.Deliveries[productionUnit.Id])
            {
              writer.WriteStartElement(DeliveryTag);
              CreateDeliveryAttribute(writer, delivery, data);
              indexSows.Clear();
              indexBoars.Clear();

              // Tatouages de la livraison
              foreach (ExportGeneticTattooing tattooing in data.Tattooings.ContainsKey(delivery.Id) ? data.Tattooings[delivery.Id] : Enumerable.Empty<ExportGeneticTattooing>())
              {
                // Every tattooing must point to a known farrowing and every farrowing to a known
                // sow; nothing here tolerates a missing entry.
                ExportGeneticBirthEvent birthEvent = data.BirthEvents[tattooing.FarrowingId];
                ExportGeneticBreeder sow = data.Sows[birthEvent.SowId];
                indexSows.Add(sow.Id);

                ExportGeneticBreeder boar = null;
                // The father number comes only from the first boar of the farrowing, and only when
                // that boar is in this unit's boar list; otherwise boar stays null and the father
                // number is not written.
                if (birthEvent.BoarIds.Count >= 1 && data.Boars[delivery.ProductionUnitId].ContainsKey(birthEvent.BoarIds.First()))
                {
                  boar = data.Boars[delivery.ProductionUnitId][birthEvent.BoarIds.First()];
                  indexBoars.Add(boar.Id);
                }

                string fatherRepositoryBreedCode = string.Empty;
                // The father breed code is kept only when all known boars of the farrowing agree,
                // compared case-insensitively. With "LW" then "lw" the result is "lw"; with "LW"
                // then "P" it is cleared and the loop stops.
                foreach (Guid boarId in birthEvent.BoarIds)
                {
                  ExportGeneticBreeder searchBoard = data.Boars[delivery.ProductionUnitId].ContainsKey(boarId) ? data.Boars[delivery.ProductionUnitId][boarId] : null;
                  if (searchBoard != null)
                  {
                    if (fatherRepositoryBreedCode.IsNotNullOrEmpty() && !string.Equals(fatherRepositoryBreedCode, searchBoard.RepositoryBreedCode, StringComparison.CurrentCultureIgnoreCase))
                    {
                      fatherRepositoryBreedCode = string.Empty;
                      break;
                    }

                    fatherRepositoryBreedCode = searchBoard.RepositoryBreedCode;
                  }
                }

                // When no code was found or the boars disagree, the code stored on the farrowing
                // is used instead, which may itself be empty.
                if (string.IsNullOrWhiteSpace(fatherRepositoryBreedCode))
                {
                  // Le code est spécifié, on le prend, sinon on récupère les info sur le verrat
                  fatherRepositoryBreedCode = birthEvent.FatherRepositoryBreedCode;
                }

                // ANI holds the tattooed animal; BRDANI is nested inside it and holds the
                // delivery-specific register number.
                writer.WriteStartElement(BreederTag);
                CreateTattooingAttribute(writer, tattooing, birthEvent, sow, boar, fatherRepositoryBreedCode);
                writer.WriteStartElement(DeliveryBreederTag);
                CreateBrdAniAttribute(writer, tattooing);

                // The first call closes BRDANI and the second closes ANI; the order must match the
                // two start calls above.
                writer.WriteEndElement();
                writer.WriteEndElement();
              }

              // Reproducteurs
              foreach (Guid breederId in indexBoars)
              {
                ExportGeneticBreeder breeder = data.Boars[productionUnit.Id][breederId];
                writer.WriteStartElement(BreederTag);
                CreateBreederAttribute(writer, breeder);
                writer.WriteEndElement();
              }

              // Reproducteurs
              foreach (Guid breederId in indexSows)
              {
                ExportGeneticBreeder breeder = data.Sows[breederId];
                writer.WriteStartElement(BreederTag);
                CreateBreederAttribute(writer, breeder);
                writer.WriteEndElement();
              }

              // Closes the BRD element opened for this delivery.
              writer.WriteEndElement();
            }
          }

          writer.WriteEndElement();
          writer.WriteEndDocument();
          // Flushing before the handoff makes sure all buffered bytes are in the memory stream
          // that is returned.
          writer.Flush();

          // Moving the stream to result and clearing tempResult keeps the finally block from
          // closing the stream handed to the caller.
          result = tempResult;
          tempResult = null;
        }

        // The stream is rewound so the caller reads from the first byte instead of from the end of
        // what was written.
        result.Seek(0, SeekOrigin.Begin);
      }
      finally
      {
        if (tempResult != null)
        {
          tempResult.Close();
        }
      }

      return result;
    }

    #endregion

    #region Methods

    /// <summary>
    ///   Crée les attributs du document
    /// </summary>
    /// <param name="writer">
    ///   L'écrivain XMl
    /// </param>
    /// <param name="data">
    ///   Les données d'export
    /// </param>
    private static void CreateDocumentAttributes(XmlWriter writer, ExportGeneticData data)
    {
      // Declares the "bellatro" namespace prefix on the root element.
      writer.WriteAttributeString(DocumentXmlnsAttribute, DocumentXmlnsEditorAttribute, null, "www.lanlavik.fr");
      writer.WriteAttributeString(DocumentVersionAttribute, "04.03");
      writer.WriteAttributeString(DocumentEditorAttribute, "BELLATRO");
      writer.WriteAttributeString(DocumentEditorVersionAttribute, data.ApplicationVersion.ToString(2));
      writer.WriteAttributeString(DocumentSendKindAttribute, "BRT");
      writer.WriteAttributeString(DocumentInformationKindAttribute, DeliveryVSIWriter.DeliveryTag);
      writer.WriteAttributeString(DocumentValidationTypeAttribute, "GTTT");
      // Local time with invariant culture, so the separators and the digits do not depend on the
      // machine's regional settings.
      writer.WriteAttributeString(DocumentDateAttribute, DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture));
    }

    /// <summary>
    ///   Crée les attributs de la livraison
    /// </summary>
    /// <param name="writer">
    ///   L'écrivain XMl
    /// </param>
    /// <param name="delivery">
    ///   Les données à formater
    /// </param>
    /// <param name="data">
    ///   Les données d'export
    /// </param>
    private static void CreateDeliveryAttribute(XmlWriter writer, ExportGeneticDelivery delivery, ExportGeneticData data)
    {
      writer.WriteAttributeString(DeliverySiteFromAttribute, "ELV");
      writer.WriteAttributeString(DeliveryCountryFromAttribute, data.LicenceCountry);
      // The delivery's production unit must be in the exported list; FirstOrDefault returns null
      // otherwise and the next line reads its site number.
      ProductionUnit productionUnitFrom = data.ProductionUnits.FirstOrDefault(item => item.Id.IsEqual(delivery.ProductionUnitId));
      // The country prefix is removed case-insensitively when the site number carries it:
      // "FR12345" with country "FR" gives "12345"; any other number is written unchanged.
      if (productionUnitFrom.SiteNumber.StartsWith(productionUnitFrom.Address.CountryCodeISO, StringComparison.OrdinalIgnoreCase))
      {
        writer.WriteAttributeString(DeliverySiteNumberFromAttribute, productionUnitFrom.SiteNumber.Substring(productionUnitFrom.Address.CountryCodeISO.Length));
      }
      else
      {
        writer.WriteAttributeString(DeliverySiteNumberFromAttribute, productionUnitFrom.SiteNumber);
      }

      // An empty third stands for an unknown recipient; its Id is empty, so no destination type,
      // country or number is written.
      ExportGeneticThird recipientThird = new ExportGeneticThird();
      if (!delivery.RecipientThirdId.IsNullOrEmpty() && data.Thirds.ContainsKey(delivery.RecipientThirdId.Value))
      {
        recipientThird = data.Thirds[delivery.RecipientThirdId.Value];
      }

      if (!recipientThird.Id.IsNullOrEmpty())
      {
        // An artificial insemination centre is typed "CIA" and identified by its centre number;
        // any other recipient is a farm, typed "ELV" and identified by its site number.
        if (recipientThird.ThirdFunctions.Contains(ThirdFunction.IACenter))
        {
          writer.WriteAttributeString(DeliverySiteToAttribute, "CIA");
        }
        else
        {
          writer.WriteAttributeString(DeliverySiteToAttribute, "ELV");
        }

        // The country is upper-cased for the file; a recipient without a country would fail here.
        writer.WriteAttributeString(DeliveryCountryToAttribute, recipientThird.Country.ToUpper());

        if (recipientThird.ThirdFunctions.Contains(ThirdFunction.IACenter))
        {
          if (!string.IsNullOrWhiteSpace(recipientThird.CenterAINumber))
          {
            writer.WriteAttributeString(DeliverySiteNumberToAttribute, recipientThird.CenterAINumber);
          }
        }
        else if (!string.IsNullOrWhiteSpace(recipientThird.SiteNumber))
        {
          // Retirer le code pays du numéro du site (inclut dans le numéro)
          if (recipientThird.SiteNumber.StartsWith(recipientThird.Country, StringComparison.OrdinalIgnoreCase))
          {
            writer.WriteAttributeString(DeliverySiteNumberToAttribute, recipientThird.SiteNumber.Substring(recipientThird.Country.Length));
          }
          else
          {
            writer.WriteAttributeString(DeliverySiteNumberToAttribute, recipientThird.SiteNumber);
          }
        }
      }

      writer.WriteAttributeString(DeliveryDateAttribute, delivery.DeliveryDate.ToString(DateFormat, CultureInfo.InvariantCulture));
      writer.WriteAttributeString(DeliveryNoAttribute, delivery.DeliveryNo);
      writer.WriteAttributeString(DeliveryMovementKindAttribute, "REPRO");
      // The count is the number of tattooings listed for this delivery, 0 when it has none; "##0"
      // still writes "0" for zero.
      writer.WriteAttributeString(DeliveryTattooedNumberAttribute, (data.Tattooings.ContainsKey(delivery.Id) ? data.Tattooings[delivery.Id].Count : 0).ToString("##0", CultureInfo.InvariantCulture));
    }

    /// <summary>
    ///   Crée les attributs du tatouage
    /// </summary>
    /// <param name="writer">
    ///   L'écrivain XML
    /// </param>
    /// <param name="tattooing">
    ///   Le tatouage
    /// </param>
    /// <param name="birthEvent">
    ///   La mise bas
    /// </param>
    /// <param name="sow">
    ///   La truie
    /// </param>
    /// <param name="boar">
    ///   Le verrat
    /// </param>
    /// <param name="fatherRepositoryBreedCode">
    ///   Le code race du verrat.
    /// </param>
    private static void CreateTattooingAttribute(XmlWriter writer, ExportGeneticTattooing tattooing, ExportGeneticBirthEvent birthEvent, ExportGeneticBreeder sow, ExportGeneticBreeder boar, string fatherRepositoryBreedCode)
    {
      Requires.NotNull(tattooing, "tattooing");
      writer.WriteAttributeString(BreederAdditionalNoAttribute, tattooing.TattooingNo);
      writer.WriteAttributeString(BreederBirthDateAttribute, birthEvent.BirthDate.ToString(DateFormat, CultureInfo.InvariantCulture));
      // Any value other than female, including an unset sex, is written as "M".
      if (tattooing.Sex == Sex.Female)
      {
        writer.WriteAttributeString(BreederSexAttribute, "F");
      }
      else
      {
        writer.WriteAttributeString(BreederSexAttribute, "M");
      }

      if (!string.IsNullOrWhiteSpace(tattooing.SpecificNo))
      {
        writer.WriteAttributeString(BreederSpecificNoAttribute, tattooing.SpecificNo);
      }

      // The animal's breed comes from the farrowing, not from its parents.
      if (!string.IsNullOrWhiteSpace(birthEvent.RepositoryBreedCode))
      {
        writer.WriteAttributeString(BreederBreedAttribute, birthEvent.RepositoryBreedCode);
      }

      // The father number is written only when a boar was resolved from the first boar of the
      // farrowing.
      if (boar != null && !string.IsNullOrWhiteSpace(boar.AdditionalNo))
      {
        writer.WriteAttributeString(BreederFatherAdditionalNoAttribute, boar.AdditionalNo);
      }

      if (!string.IsNullOrWhiteSpace(fatherRepositoryBreedCode))
      {
        writer.WriteAttributeString(BreederFatherBreedAttribute, fatherRepositoryBreedCode);
      }

      if (sow != null && !string.IsNullOrWhiteSpace(sow.AdditionalNo))
      {
        writer.WriteAttributeString(BreederMotherAdditionalNoAttribute, sow.AdditionalNo);
      }

      if (sow != null && !string.IsNullOrWhiteSpace(sow.RepositoryBreedCode))
      {
        writer.WriteAttributeString(BreederMotherBreedAttribute, sow.RepositoryBreedCode);
      }

      // Teat counts are optional; each is written only when it has a value, "#0" giving "0" for
      // zero and no padding.
      if (tattooing.GoodTeatsNumber.HasValue)
      {
        writer.WriteAttributeString(BreederGoodTeatsAttribute, tattooing.GoodTeatsNumber.Value.ToString("#0", CultureInfo.InvariantCulture));
      }

      if (tattooing.GoodRightTeatsNumber.HasValue)
      {
        writer.WriteAttributeString(BreederGoodRightTeatsAttribute, tattooing.GoodRightTeatsNumber.Value.ToString("#0", CultureInfo.InvariantCulture));
      }

      if (tattooing.GoodLeftTeatsNumber.HasValue)
      {
        writer.WriteAttributeString(BreederGoodLeftTeatsAttribute, tattooing.GoodLeftTeatsNumber.Value.ToString("#0", CultureInfo.InvariantCulture));
      }

      if (!string.IsNullOrWhiteSpace(tattooing.EarTagNo))
      {
        writer.WriteAttributeString(BreederEarTagNoAttribute, tattooing.EarTagNo);
      }
    }

    /// <summary>
    ///   Crée les attributs de la ligne BRD / ANI
    /// </summary>
    /// <param name="writer">
    /// L'écrivain XMl
    /// </param>
    /// <param name="tattooing">
    /// Le reproducteur à écrire.
    /// </param>
    private static void CreateBrdAniAttribute(XmlWriter writer, ExportGeneticTattooing tattooing)
    {
      Requires.NotNull(writer, "writer");

      // The register number is optional; without it BRDANI is written with no attributes.
      if (!string.IsNullOrWhiteSpace(tattooing.RegisterNo))
      {
        writer.WriteAttributeString(BreederRegisterNoAttriBute, tattooing.RegisterNo);
      }
    }

    /// <summary>
    ///   Crée les attributs du reproducteur
    /// </summary>
    /// <param name="writer">
    /// L'écrivain XMl
    /// </param>
    /// <param name="breeder">
    /// Le reproducteur à écrire.
    /// </param>
    private static void CreateBreederAttribute(XmlWriter writer, ExportGeneticBreeder breeder)
    {
      Requires.NotNull(breeder, "breeder");
      // The national number is always written, even when empty, since ANI identifies the breeder
      // by it.
      writer.WriteAttributeString(BreederAdditionalNoAttribute, breeder.AdditionalNo);

      if (breeder.BirthDate.HasValue)
      {
        writer.WriteAttributeString(BreederBirthDateAttribute, breeder.BirthDate.Value.ToString(DateFormat, CultureInfo.InvariantCulture));
      }

      // Any value other than female is written as "M", so a breeder with no sex set still gets
      // "M".
      if (breeder.Sex == Sex.Female)
      {
        writer.WriteAttributeString(BreederSexAttribute, "F");
      }
      else
      {
        writer.WriteAttributeString(BreederSexAttribute, "M");
      }

      if (!string.IsNullOrWhiteSpace(breeder.RepositoryBreedCode))
      {
        writer.WriteAttributeString(BreederBreedAttribute, breeder.RepositoryBreedCode);
      }

      if (!string.IsNullOrWhiteSpace(breeder.FatherAdditionalNo))
      {
        writer.WriteAttributeString(BreederFatherAdditionalNoAttribute, breeder.FatherAdditionalNo);
      }

      if (!string.IsNullOrWhiteSpace(breeder.FatherRepositoryBreedCode))
      {
        writer.WriteAttributeString(BreederFatherBreedAttribute, breeder.FatherRepositoryBreedCode);
      }

      if (!string.IsNullOrWhiteSpace(breeder.MotherAdditionalNo))
      {
        writer.WriteAttributeString(BreederMotherAdditionalNoAttribute, breeder.MotherAdditionalNo);
      }

      if (!string.IsNullOrWhiteSpace(breeder.MotherRepositoryBreedCode))
      {
        writer.WriteAttributeString(BreederMotherBreedAttribute, breeder.MotherRepositoryBreedCode);
      }

      // Only males carry a breeder status: "C" for an insemination boar, "E" otherwise.
      if (breeder.Sex == Sex.Male)
      {
        // Male breeders must have IsBoarAI set; reading Value on an empty nullable throws.
        if (breeder.IsBoarAI.Value)
        {
          writer.WriteAttributeString(BreederBreederStatusAttribute, "C");
        }
        else
        {
          writer.WriteAttributeString(BreederBreederStatusAttribute, "E");
        }
      }
    }
    #endregion
  }
}
