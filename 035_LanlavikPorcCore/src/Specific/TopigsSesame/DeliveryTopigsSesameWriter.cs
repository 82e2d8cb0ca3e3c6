using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Diagnostics;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Genetic.Exports;
using Lanlavik.Porc.Core.Specific.Topigs;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Progiciel.Data.PostalAddress;

namespace Lanlavik.Porc.Core.Specific.TopigsSesame
{
  /// <summary>
  /// Export des livraisons Topigs Sésame
  /// </summary>
  public class DeliveryTopigsSesameWriter : IGeneticWriter, IDataExchangeWriter
  {
    /// <summary>
    /// Indique la séquence du fichier "/* SesameHeaderEOF */"
    /// </summary>
    private static readonly string SesameHeaderEndOfFile = "/* SesameHeaderEOF */";

    /// <summary>
    /// Indique le prefix du fichier d'entete suivit de "".txt""
    /// </summary>
    private static readonly string FileNameHeaderPrefix = "BEEN.";

    /// <summary>
    /// Indique le prefix du fichier de livraisons suivit de "".txt""
    /// </summary>
    private static readonly string FileNameDetailPrefix = "BEDE.";

    /// <summary>
    /// Format de date
    /// </summary>
    private static readonly string FileNameDateFormat = "yyyyMMddHHmmss";

    /// <summary>
    /// Indique la date de création du fichier Topigs Sésame
    /// </summary>
    public string CreateDate { get; private set; }

    /// <summary>
    /// Formater les données
    /// </summary>
    /// <param name="data">Données</param>
    /// <returns>Flux mémoire</returns>
    public Stream FormatData(ExportGeneticData data)
    {
      // This writer needs the Topigs Sésame data and authorised countries, so it supports only the
      // overload that takes them.
      throw new NotSupportedException();
    }

    /// <summary>
    /// Formater des donnees
    /// </summary>
    /// <param name="data">Données</param>
    /// <param name="exportTopigsSesameData">Données d'export Topigs Sésame</param>
    /// <param name="authorizedCountries">Pays autorisés pour l'export</param>
    /// <returns>Flux memoire</returns>
    public Stream FormatData(ExportGeneticData data, ExportTopigsSesameData exportTopigsSesameData, List<Country> authorizedCountries)
    {
      Requires.NotNull(exportTopigsSesameData, "exportTopigsSesameData");
      Requires.NotNull(data, "data");

      MemoryStream finalResult = null;
      MemoryStream resultHeader = null;
      MemoryStream resultDetails = null;

      // The output is the header lines, then the end marker, then the detail lines, all in one
      // stream; FtpExportlFiles splits it again at the marker.
      try
      {
        resultHeader = new MemoryStream();
        resultDetails = new MemoryStream();
        StreamWriter writerHeader = new StreamWriter(resultHeader);
        StreamWriter writerDetails = new StreamWriter(resultDetails);

        foreach (ProductionUnit productionUnit in data.ProductionUnits)
        {
          // Lecture du tatouage sur les livraisons
          foreach (ExportGeneticDelivery delivery in data.Deliveries[productionUnit.Id])
          {
            string topigsId = null;
            string topigsCode = null;
            // Units without Topigs data are skipped entirely, with no header and no detail lines.
            if (exportTopigsSesameData.TopigsSesameDatas.ContainsKey(productionUnit.Id))
            {
              topigsId = exportTopigsSesameData.TopigsSesameDatas[productionUnit.Id].TopigsId;
              topigsCode = exportTopigsSesameData.TopigsSesameDatas[productionUnit.Id].TopigsCode;

              writerHeader.WriteLine(DeliveryHeader(productionUnit, data, delivery, topigsId, topigsCode));
              if (data.Tattooings.ContainsKey(delivery.Id))
              {
                // Line numbers start again at 1 for each delivery.
                int lineNo = 0;
                foreach (ExportGeneticTattooing tattooing in data.Tattooings[delivery.Id])
                {
                  lineNo++;
                  writerDetails.WriteLine(DeliveryLine(productionUnit, data, delivery, tattooing, topigsId, topigsCode, authorizedCountries, lineNo));
                }
              }
            }
          }
        }

        // The marker is always written, even when nothing was exported, so the splitter can find
        // it at index 0.
        writerHeader.WriteLine(SesameHeaderEndOfFile);

        // Ecriture du fichier détail s'il existe
        writerDetails.Flush();
        // The detail stream is read back as text and appended after the marker.
        if (resultDetails.Length > 0)
        {
          string contentDetails = string.Empty;
          using (StreamReader readerDetails = new StreamReader(resultDetails))
          {
            resultDetails.Seek(0, SeekOrigin.Begin);
            // Disposing the reader also closes resultDetails; it was already flushed and is not
            // used afterwards.
            contentDetails = readerDetails.ReadToEnd().ToString();
          }
          writerHeader.WriteLine(contentDetails);
        }

        writerHeader.Flush();

        // Ownership passes to the caller; clearing the locals stops the finally block from closing
        // the returned stream.
        finalResult = resultHeader;
        resultHeader = null;
        resultDetails = null;
      }
      finally
      {
        if (resultHeader != null)
        {
          resultHeader.Close();
        }

        if (resultDetails != null)
        {
          resultDetails.Close();
        }
      }

      return finalResult;
    }

    #region Méthode privé

    /// <summary>
    /// Composé les éléments du l'entête de la livraison
    /// </summary>
    /// <param name="productionUnit">Site de production</param>
    /// <param name="data">Données en lecture sur la genetique</param>
    /// <param name="delivery">Livraison</param>
    /// <param name="topigsId">Topigs Id</param>
    /// <param name="topigsCode">Topigs code</param>
    /// <returns>Chaine de caractères</returns>
    private static string DeliveryHeader(ProductionUnit productionUnit, ExportGeneticData data, ExportGeneticDelivery delivery, string topigsId, string topigsCode)
    {
      Requires.NotNull(productionUnit, "productionUnit");
      Requires.NotNull(data, "data");
      Requires.NotNull(delivery, "delivery");
      // Fields start with ";" and are joined by ";"; fixed-width values come from GetLeftString
      // and GetRightString.
      string line = ";"; // 125 ou 20 caractères vides

      // Nom du tiers transporteur
      if (delivery.CarrierThirdId.HasValue)
      {
        if (data.Thirds.ContainsKey(delivery.CarrierThirdId.Value))
        {
          if (!string.IsNullOrWhiteSpace(data.Thirds[delivery.CarrierThirdId.Value].Name))
          {
            // Carrier name, truncated or padded to 10 characters; it is left empty when there is
            // no carrier or no name.
            line = line + GetLeftString(data.Thirds[delivery.CarrierThirdId.Value].Name, 10);
          }
        }
      }

      // No de livraison
      line = line + ";" + GetFormatedDeliveryNo(delivery.DeliveryNo, topigsId);
      // Each ";0", ";" and ";TOPIGS" here fills a fixed slot, so the field count must stay the
      // same for the receiver.
      line = line + ";0"; // identifiant livraison

      // No de camion (non utilisé)
      line = line + ";";

      // Code site Topigs émetteur (62 caractères vides non utilisé)
      line = line + ";" + GetLeftString(topigsCode, 10);

      line = line + ";"; // 62 caractères vides non utilisé

      // Code emetteur (code Topigs + code postal)
      if (data.Thirds.ContainsKey((Guid)delivery.RecipientThirdId))
      {
        // The recipient code is appended straight after the empty slot written above, with no
        // separator in between.
        line = line + GetFormatedRecipientThirdCode(data.Thirds[(Guid)delivery.RecipientThirdId], topigsCode);
      }

      string dateNow = DateTime.Now.ToString("yyyyMMdd", CultureInfo.InvariantCulture);

      // Date de livraison non planifiée non utilisé (date du jour)
      line = line + ";" + dateNow;
      line = line + ";"; // 118 caractères vides

      // Agrément entep non utilisé
      if (delivery.ThirdRegistrationId.HasValue)
      {
        if (delivery.CarrierThirdId.HasValue)
        {
          if (data.Thirds.ContainsKey(delivery.CarrierThirdId.Value))
          {
            // The registration is looked up among the carrier's own registrations.
            ThirdRegistration thirdRegistration = (from item in data.Thirds[(Guid)delivery.CarrierThirdId].ThirdRegistrations where item.Id.IsEqual(delivery.ThirdRegistrationId.Value) select item).FirstOrDefault();
            if (thirdRegistration != null && !string.IsNullOrWhiteSpace(thirdRegistration.RegistrationNumber))
            {
              line = line + GetLeftString(thirdRegistration.RegistrationNumber, 20);
            }
          }
        }
      }

      // 2 lignes de 120 caractères vides non utilisé
      line = line + ";" + dateNow;
      line = line + ";" + dateNow;

      // Date chargement
      line = line + ";" + ((DateTime)delivery.DeliveryDate).ToString("yyyyMMdd", CultureInfo.InvariantCulture);
      line = line + ";"; // 90 caractères vides non utilisé

      // Heure de chargement
      string loadingTime = null;
      if (delivery.LoadingTime.HasValue)
      {
        loadingTime = StringFormatHelper.GetFormatedStringFromMinutes(delivery.LoadingTime, StringFormatHelper.DefaultTimeFormatText);
      }

      if (string.IsNullOrWhiteSpace(loadingTime))
      {
        line = line + "0000";
      }
      else
      {
        // This takes the first two characters and characters 4–5 of the formatted time, e.g.
        // "07:45" becomes "0745"; it assumes a two-digit hour and minute with a one-character
        // separator.
        line = line + loadingTime.Substring(0, 2) + loadingTime.Substring(3, 2);
      }

      // Adresse du lot
      string address = string.Empty;
      if (!string.IsNullOrWhiteSpace(productionUnit.Name))
      {
        // The name is padded to 50 characters, so this field is always 50 wide when a name is
        // present.
        address = GetLeftString(productionUnit.Name, 50);
      }

      line = line + ";" + address; // nom + adresse du site de production

      line = line + ";0"; // Identifiant adresse lot
      line = line + ";TOPIGS"; // identifiant société Topigs

      line = line + ";"; // 176 caractères vides

      // Nom conducteur
      if (delivery.ThirdDriverId.HasValue)
      {
        if (delivery.CarrierThirdId.HasValue)
        {
          if (data.Thirds.ContainsKey(delivery.CarrierThirdId.Value))
          {
            // Drivers are looked up on the carrier as well, so a driver is written only when a
            // carrier is known.
            ThirdDriver thirdDriver = (from item in data.Thirds[(Guid)delivery.CarrierThirdId].ThirdDrivers where item.Id.IsEqual(delivery.ThirdDriverId.Value) select item).FirstOrDefault();
            if (thirdDriver != null && !string.IsNullOrWhiteSpace(thirdDriver.Name))
            {
              line = line + GetLeftString(thirdDriver.Name, 50);
            }
          }
        }
      }

      line = line + ";"; // 189 caractères vides
      // The production unit name is written a second time in the later slot.
      if (address != null)
      {
        line = line + address; // nom et adresse du lot alimentateur                                            
      }

      line = line + ";"; // Inséminateur + complément

      return line;
    }

    /// <summary>
    /// Composition les éléments d'une ligne de livraison
    /// </summary>
    /// <param name="productionUnit">Site de production</param>
    /// <param name="data">Données en lecture sur la genetique</param>
    /// <param name="delivery">Livraison</param>
    /// <param name="tattooing">Tatouage</param>
    /// <param name="topigsId">Topigs Id</param>
    /// <param name="topigsCode">Topigs code</param>
    /// <param name="authorizedCountries">Pays autorisés pour les exports</param>
    /// <param name="lineNo">No de la ligne</param>
    /// <returns>Chaine de caractères</returns>
    private static string DeliveryLine(ProductionUnit productionUnit, ExportGeneticData data, ExportGeneticDelivery delivery, ExportGeneticTattooing tattooing, string topigsId, string topigsCode, List<Country> authorizedCountries, int lineNo)
    {
      Requires.NotNull(productionUnit, "productionUnit");
      Requires.NotNull(data, "data");
      Requires.NotNull(delivery, "delivery");

      string line = null;

      // Code site Topigs émetteur (62 caractères vides non utilisé)
      line = line + ";" + GetLeftString(topigsCode, 10);

      // No de livraison
      line = line + ";" + GetFormatedDeliveryNo(delivery.DeliveryNo, topigsId);

      // No de ligne
      line = line + ";" + lineNo.ToString().Trim().PadLeft(8, '0');

      // No de tatouage
      line = line + ";" + GetFmtTattooingNoTopigsSesame(tattooing.TattooingNo, authorizedCountries);

      // Recuperer la fiche de naissance et les informations pour calculer les 3 derniers chiffres
      ExportGeneticBirthEvent birthEvent = null;
      if (data.BirthEvents.ContainsKey(tattooing.FarrowingId))
      {
        birthEvent = data.BirthEvents[tattooing.FarrowingId];
      }

      // No tatouage truit
      line = line + ";";
      string sowAdditionalNo = null;
      // birthEvent stays null if the farrowing is not found; its fields are then left empty.
      if (birthEvent != null && data.Sows.ContainsKey(birthEvent.SowId))
      {
        sowAdditionalNo = data.Sows[birthEvent.SowId].AdditionalNo;
      }

      if (!string.IsNullOrWhiteSpace(sowAdditionalNo))
      {
        line = line + GetFmtTattooingNoTopigsSesame(sowAdditionalNo, authorizedCountries);
      }

      // No tatouage verrat 
      line = line + ";";
      string boarAdditionalNo = null;
      // Only the first boar of the birth event is used, looked up within this production unit.
      if (birthEvent != null && birthEvent.BoarIds.Any() && data.Boars.ContainsKey(productionUnit.Id) && data.Boars[productionUnit.Id].ContainsKey(birthEvent.BoarIds.First()))
      {
        boarAdditionalNo = data.Boars[productionUnit.Id][birthEvent.BoarIds.First()].AdditionalNo;
      }

      if (!string.IsNullOrWhiteSpace(boarAdditionalNo))
      {
        line = line + GetFmtTattooingNoTopigsSesame(boarAdditionalNo, authorizedCountries);
      }

      // Date de naissance
      line = line + ";" + (birthEvent != null ? birthEvent.BirthDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture) : string.Empty);

      // Numero Ht
      line = line + ";";
      if (string.IsNullOrWhiteSpace(tattooing.RegisterNo))
      {
        // Falls back to the last 4 characters of the tattoo number when there is no register
        // number.
        line = line + GetRightString(tattooing.TattooingNo, 4);
      }
      else
      {
        line = line + GetRightString(tattooing.RegisterNo, 4);
      }

      // Format Reproducteur
      line = line + ";";
      if (birthEvent != null && !string.IsNullOrWhiteSpace(birthEvent.RepositoryBreedCode))
      {
        line = line + GetRightString(birthEvent.RepositoryBreedCode, 5);
      }

      line = line + ";";

      return line;
    }

    /// <summary>
    /// Récupérer le code formaté du destinataire de la livraison
    /// </summary>
    /// <param name="third">Tiers destinataire</param>
    /// <param name="TopigsCode">Code Topigs</param>
    /// <returns>Code formaté du destinataire : Code postal + Num Topigs (7 caractères)</returns>
    private static string GetFormatedRecipientThirdCode(ExportGeneticThird third, string TopigsCode)
    {
      Requires.NotNull(third, "third");

      // Code postal + code Topigs en 7 caractères
      string formatResult = null;

      // A 7-character site number drops its first two characters, e.g. "AB12345" becomes "12345";
      // other lengths are cut or padded to 5. The postal code is appended unpadded.
      if (third.SiteNumber.Length == 7)
      {
        formatResult = third.SiteNumber.Substring(2, 5) + third.PostalCode;
      }
      else
      {
        formatResult = GetLeftString(third.SiteNumber, 5) + third.PostalCode;
      }

      return formatResult;
    }

    /// <summary>
    /// Récupérer le tatouage au format topigs sesame
    /// </summary>
    /// <param name="additionalNo">Tatouage d'origine</param>
    /// <param name="authorizedCountries">Pays autorisés pour l'export</param>
    /// <returns>Tatouage au format topigs sesame</returns>
    private static string GetFmtTattooingNoTopigsSesame(string additionalNo, List<Country> authorizedCountries)
    {
      // Only numbers with the French full length are reformatted; anything else, or a number with
      // a non-numeric year or an unauthorised country prefix, is returned unchanged.
      if (additionalNo != null && additionalNo.Length == Constants.FrenchAdditionalNoLength)
      {
        //Les additionalNo que l'on reçois sont en XXYYYYYYYZOOOO si on est en france et 10 caractères si on n'y est pas.
        string country = additionalNo.Substring(0, 2).ToUpper(CultureInfo.CurrentCulture);
        int year;
        // The country prefix must be in the authorised list, compared ignoring case.
        if (int.TryParse(additionalNo.Substring(7, Constants.FrenchAdditionalNoYearLength), out year) && authorizedCountries.Exists(item => item.CodeISO.Equals(country, StringComparison.CurrentCultureIgnoreCase)))
        {
          // The country prefix is dropped, the rest of the site number is kept, only the last
          // digits of the year are kept, and the character after the year plus one order digit are
          // removed.
          additionalNo = additionalNo.Substring(2, Constants.FrenchAdditionalNoSiteNumberLength - 2)
                       + additionalNo.Substring(Constants.FrenchAdditionalNoSiteNumberLength + Constants.FrenchAdditionalNoYearLength - Constants.FrenchFormatedTattooingNoYearLength, Constants.FrenchFormatedTattooingNoYearLength)
                       + additionalNo.Substring(Constants.FrenchAdditionalNoSiteNumberLength + Constants.FrenchAdditionalNoYearLength + 1, Constants.FrenchAdditionalNoOrderNoLength - 1);
        }
      }

      return additionalNo;
    }

    /// <summary>
    /// Composer numéro de livraison topigs
    /// </summary>
    /// <param name="deliveryNo">No de livraison</param>
    /// <param name="topigsId">Topigs Id</param>
    /// <returns>Chaine de caractères</returns>
    private static string GetFormatedDeliveryNo(string deliveryNo, string topigsId)
    {
      // La chaine finale composée de topigsId et deliveryNo doit faire 8 caractères.
      // Topig spécifie pour Sésame 8 caractères 
      string result = topigsId.Trim() + GetRightString(deliveryNo, 6);
      // Pads to at least 8 but never truncates; a topigsId longer than 2 characters gives a longer
      // value. topigsId must not be null.
      result = result.PadRight(8);
      return result;
    }

    /// <summary>
    /// Récupérer une chaine avec tronature a gauche
    /// </summary>
    /// <param name="stringFrom">Chaine à tronquer</param>
    /// <param name="stringLength">Nombre de caractère à tronquer</param>
    /// <returns>Chaine de caractère</returns>
    private static string GetLeftString(string stringFrom, int stringLength)
    {
      // Si la longueur est inférieur à notre chaine de caractère, complete à droite
      if (stringFrom.Trim().Length < stringLength)
      {
        // Both helpers trim first and throw on null; GetLeftString keeps the first characters and
        // pads on the right.
        return stringFrom.Trim().PadRight(stringLength);
      }
      else
      {
        return stringFrom.Trim().Substring(0, stringLength);
      }
    }

    /// <summary>
    /// Récupérer une chaine avec tronature a droite
    /// </summary>
    /// <param name="stringFrom">Chaine à tronquer</param>
    /// <param name="stringLength">Nombre de caractère à tronquer</param>
    /// <returns>Chaine de caractère</returns>
    private static string GetRightString(string stringFrom, int stringLength)
    {
      string trimmed = stringFrom.Trim();

      // Si la longueur est inférieur à notre chaine de caractère, complete à gauche
      if (trimmed.Length < stringLength)
      {
        // GetRightString keeps the last characters and pads on the left, e.g. "12345" at 4 gives
        // "2345" and "12" gives "  12".
        return trimmed.PadLeft(stringLength);
      }
      else
      {
        return trimmed.Substring((trimmed.Length - stringLength), stringLength);
      }
    }

    #endregion

    #region Méthodes publiques

    /// <summary>
    /// Export en ftp du fichier de livraisons (dont le glob et les tatouages)
    /// </summary>
    /// <param name="parameters">Paramètres statiques de Topigs Sésame</param>
    /// <param name="exportDate">Date d'export des livraisons</param>
    /// <param name="exportDeliveriesStream">Stream contenant les fichiers de livraisons</param>
    /// <returns>Trace</returns>
    public BusinessResult FtpExportlFiles(TopigsPartnershipStaticParameter parameters, DateTime exportDate, Stream exportDeliveriesStream)
    {
      if (parameters == null)
      {
        throw new ArgumentNullException("parameters");
      }

      BusinessResult result = new BusinessResult();
      // Construction du chemin du serveur FTP
      string path = parameters.FTPServerAddress;
      if (!string.IsNullOrEmpty(parameters.FTPServerDestinationPath))
      {
        // Destination folder joined with "/" without checking for existing slashes.
        path = path + "/" + parameters.FTPServerDestinationPath;
      }

      FTPClient ftpClient = new FTPClient(path, parameters.FTPServerLogOn, parameters.FTPServerPassword, parameters.FTPServerUseSSL);

      Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Génération du fichier d'entête Topigs Sésame"), TraceLevel.Verbose);

      // Dans le cas ou il n'y a pas d'erreurs alors nous pouvons essayer d'envoyer le fichier
      if (result.IsSuccess)
      {
        // Nom du fichier complet XXXXXXX.YYYYMMDDHHMMSS.txt
        // Parcour le fichier d'export des idendifications Topigs Sésame pour le segmenter en fichier d'entête et de détail
        string exportDataKeyFile = string.Empty;
        // Disposing the reader also closes the caller's stream.
        using (StreamReader readerHeader = new StreamReader(exportDeliveriesStream))
        {
          exportDeliveriesStream.Seek(0, SeekOrigin.Begin);
          exportDataKeyFile = readerHeader.ReadToEnd().ToString();
        }

        int indexSesameHeaderEOF = exportDataKeyFile.IndexOf(SesameHeaderEndOfFile);

        // Index 0 means the marker is first, so there are no header lines. If the marker is
        // missing, IndexOf returns -1 and the Substring below throws.
        if (indexSesameHeaderEOF == 0)
        {
          Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Le fichier d'entête est vide"), TraceLevel.Verbose);
        }
        else
        {
          // Création du fichier d'entête idendifications
          string fileName = FileNameHeaderPrefix + exportDate.ToString(FileNameDateFormat, CultureInfo.InvariantCulture) + ".txt";
          // -2 removes the CRLF written by WriteLine before the marker; WriteLine adds it back.
          string headerContent = exportDataKeyFile.Substring(0, indexSesameHeaderEOF - 2);
          // ajout d'une ligne supplementaire -2 
          MemoryStream headerStream = new MemoryStream();
          StreamWriter headerWriter = new StreamWriter(headerStream);
          headerWriter.WriteLine(headerContent);
          headerWriter.Flush();
          headerStream.Seek(0, SeekOrigin.Begin);

          // Envoi en ftp avec le nom du fichier  XXXXXXXX.YYYYMMDDHHMMSS.txt
          Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Export FTP du fichier d'entête Topigs Sésame sur le serveur {0}", parameters.FTPServerAddress), TraceLevel.Verbose);
          BusinessResult headerResult = ftpClient.SendStream(fileName, headerStream);
          result.Merge(headerResult);
          // The detail file is sent only after the header upload succeeds.
          if (result.IsSuccess)
          {
            // Création du fichier détails
            fileName = FileNameDetailPrefix + exportDate.ToString(FileNameDateFormat, CultureInfo.InvariantCulture) + ".txt";
            Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Génération du fichier de détail Topigs Sésame"), TraceLevel.Verbose);
            // recupere la partie details le la sequence   +6 : 2" + constante de fin SesameHeaderEndOfFile lenth + 2 "
            headerContent = exportDataKeyFile.ToString().Substring(indexSesameHeaderEOF + SesameHeaderEndOfFile.Length + 2);
            // remove the last line
            headerContent = headerContent.Length >= 4 ? headerContent.Substring(0, (headerContent.Length - 4)) : string.Empty;
            headerStream = new MemoryStream();
            headerWriter = new StreamWriter(headerStream);
            headerWriter.WriteLine(headerContent);
            headerWriter.Flush();
            headerStream.Seek(0, SeekOrigin.Begin);

            // Envoi en ftp avec le nom du fichier XXXXXXXX.YYYYMMDDHHMMSS.txt
            Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Export FTP du fichier de détail Topigs Sésame sur le serveur {0}", parameters.FTPServerAddress), TraceLevel.Verbose);
            headerResult = ftpClient.SendStream(fileName, headerStream);
            result.Merge(headerResult);
          }
        }
      }

      return result;
    }
    #endregion
  }
}
