/*
 * Reads VSI XML exchange files forward-only and turns each XML node into a VSIReadState, so
 * callers can walk a document as a stream of start and end states. Initialize gives the reader a
 * stream, and the reader then owns it: a later Initialize or Dispose closes it. Check scans from
 * the start of that stream until it meets the VSIGTTT element or the end of input, and rewinds the
 * stream afterwards. ReadImportBreedingProductionUnits scans several streams, collects COORD
 * elements into a deduplicated list of production units, and marks the current unit as genetic
 * when a TAT element is read. The fields _stream, _xmlReader and _currentReadState hold the
 * position shared by ReadNode and the element readers, so those methods only work while one of the
 * using blocks has a reader open.
 */
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.DataExchange;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers
{
    /// <summary>
    /// Lecteur des fichiers d'échanges VSI
    /// </summary>
    public partial class ImportBreedingVSIReader : IImportBreedingReader
    {
        #region Champs
        /// <summary>
        /// The names ending in _Header are the XML element names that ReadNode compares against the
        /// current node's local name; the other constants name attributes read from those elements
        /// while the reader is positioned on them.
        /// </summary>
        const string _visGTTT_Header = "VSIGTTT";
        const string _coord_Header = "COORD";
        const string _coord_Pays = "Pays";
        const string _coord_Identif = "Identif";
        const string _coord_RaisonSoc = "RaisonSoc";
        const string _coord_Address = "Adresse1";
        const string _coord_PostalCode = "CdPostal";
        const string _coord_City = "ComLibelle";

        const string _ani_Header = "ANI";
        const string _ani_AdditionalNo = "NoNat";
        const string _ani_BirthDate = "DateNaiss";
        const string _ani_Sex = "Sexe";
        const string _ani_NoOrig = "NoOrig";
        const string _ani_NoCplt = "NoCplt";
        const string _ani_Breed = "Ctg";
        const string _ani_FatherAdditionalNo = "NoNatPere";
        const string _ani_FatherBreed = "CtgPere";
        const string _ani_MotherAdditionalNo = "NoNatMere";
        const string _ani_MotherBreed = "CtgMere";
        const string _ani_GoodTeats = "TetinesB";
        const string _ani_GoodRightTeats = "TetinesDB";
        const string _ani_GoodLeftTeats = "TetinesGB";
        const string _ani_Status = "StatutRep";

        const string _brdAni_Header = "BRDANI";
        const string _infoCIA_Header = "INFOCIA";
        const string _infoCIA_Nom = "Nom";
        const string _infoCIA_StartDate = "DateDeb";
        const string _infoCIA_EndDate = "DateFin";
        const string _ide_Header = "IDE";
        const string _ide_NoOrig = "NoOrig";
        const string _ide_NoCplt = "NoCplt";
        const string _ent_Header = "ENT";
        const string _ent_DeliveryDate = "DateLivrais";
        const string _ent_EntryDate = "DateEntrRep";
        const string _ent_RegisterNo = "NoTravail";
        const string _ent_Nom = "Nom";
        const string _ent_Parity = "NoCycleEntr";
        const string _idPuce_Header = "IDPUCE";
        const string _idPuce_No = "NoPuce";
        const string _ref_Header = "REF";
        const string _ref_OutputDate = "DateRef";
        const string _ref_LeavingReason = "ModeSortie";
        const string _ref_PregnancyState = "StatutGest";
        const string _ref_CullingCause = "CauseRef";
        const string _cyc_Header = "CYC";
        const string _cyc_Parity = "NoCyc";

        const string _sai_Header = "SAI";
        const string _sai_CoveringDate = "DateSai";
        const string _sai_CoveringType = "TypeSai";
        const string _saiver_Header = "SAIVER";
        const string _saiver_No = "NoSaiVer";
        const string _saiver_AdditionalNo = "NoNatVer";
        const string _saiver_Breed = "CtgVer";

        const string _echo_Header = "ECHO";
        const string _echo_UltrasonoDate = "DateEcho";
        const string _echo_UltrasonoResult = "ResultEcho";

        const string _reg_Header = "REG";
        const string _reg_Date = "DateFinReg";

        const string _mba_Header = "MBA";
        const string _mba_FarrowingDate = "DateMba";
        const string _mba_Liveborn = "NbNv";
        const string _mba_Stillborn = "NbMn";
        const string _mba_Mummified = "NbMom";
        const string _mba_Adopted = "MbaNbAd";
        const string _mba_Removed = "MbaNbRe";

        const string _weight_Header = "PESP";
        const string _weight_Date = "DatePeses";
        const string _weight_Pds = "PdsPeses";
        const string _weight_Type = "TypePeses";

        const string _tat_Header = "TAT";
        const string _tat_AdditionalNo = "NoPclt";
        const string _tat_TypeTat = "TypeTat";
        const string _tat_Sexe = "Sexe";
        const string _tat_Breed = "Ctg";
        const string _tat_NoPuce = "NoPuce";
        const string _tat_NoCplt = "NoCplt";

        const string _avo_Header = "AVO";
        const string _avo_AbortionDate = "DateAvo";
        const string _avo_Runts = "NbAvo";

        const string _sev_Header = "SEV";
        const string _sev_WeaningNo = "NoSev";
        const string _sev_WeaningDate = "DateSev";
        const string _sev_Weaned = "NbSev";
        const string _sev_Age = "AgeSev";
        const string _sev_Adopted = "NbAd";
        const string _sev_Removed = "NbRe";
        const string _sev_Weight = "PdsSev";

        const string _svp_Header = "SVP";
        const string _svp_Id = "PoupCode";
        const string _svp_WeaningDate = "DateSev";
        const string _svp_Weaned = "NbSev";
        const string _svp_Age = "AgeSev";
        const string _svp_Adopted = "NbAd";
        const string _svp_Removed = "NbRe";
        const string _svp_AdoptedDate = "DateAd";
        /// <summary>
        /// Shares the weaning weight attribute name, so SVP and SEV elements both carry their
        /// weight in "PdsSev".
        /// </summary>
        const string _svp_Weight = _sev_Weight;

        const string _weight2_Header = "PESPORTE";
        const string _weight2_Date = "DatePeses";
        const string _weight2_Pds = "PdsPeses";
        const string _weight2_Type = "TypePeses";

        /// <summary>
        /// Input owned by this reader: Initialize closes any previous stream before storing a new
        /// one, and Dispose closes it. XmlReader.Create leaves CloseInput false by default, so
        /// disposing _xmlReader does not close this stream, and it can still be rewound afterwards.
        /// </summary>
        System.IO.Stream _stream;
        /// <summary>
        /// Assigned by the using statements in Check and ReadImportBreedingProductionUnits. The
        /// field keeps pointing to the disposed reader after those blocks end, so ReadNode and
        /// ReadProductionUnit are only valid inside them.
        /// </summary>
        XmlReader _xmlReader;
        /// <summary>
        /// State of the last node that was read successfully; it is updated only when the merged
        /// result is still a success, so after an error it keeps the previous state.
        /// </summary>
        VSIReadState _currentReadState;

        #endregion

        #region Propriétés

        /// <summary>
        /// Nom de l'éditeur de référentiel (aucun)
        /// </summary>
        public string RepositoryEditorName
        {
            // VSI files have no repository editor, so an empty name is returned.
            get { return string.Empty; }
        }


        #endregion

        #region Dispose

        /// <summary>
        /// Appelé lors de la destruction de l'objet
        /// </summary>
        public void Dispose()
        {
            // Standard dispose pattern: the real work is in Dispose(bool), and finalization is
            // suppressed because no finalizer cleanup is left to do.
            Dispose(true);

            //On supprime la surcharge du finaliseur dans la mesure où le nettoyage est incorporée à l'opération Dispose
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Appelé lors de la destruction de l'objet
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            //S'il ne s'agit pas d'une self destruction...
            if (disposing)
            {

                // Closes the owned stream once and nulls the field, so a second Dispose call does
                // nothing.
                if (_stream != null)
                    _stream.Close();
                _stream = null;
            }
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// Initialiser avec le flux d'entrée
        /// </summary>
        /// <param name="stream"></param>
        public void Initialize(System.IO.Stream stream)
        {
            // Closes the stream held before this call, because replacing the field would otherwise
            // leave it open. The new stream must be seekable, because Check and
            // ReadImportBreedingProductionUnits call Seek on it.
            if (_stream != null)
                _stream.Close();
            _stream = stream;
        }

        /// <summary>
        /// Check des données
        /// </summary>
        public BusinessResult Check()
        {
            // Valid only when the document reaches a VSIGTTT element before the end of input and
            // no read error occurs.
            BusinessResult checkResult =  new BusinessResult();

            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreComments = true;
            settings.IgnoreProcessingInstructions = true;
            settings.IgnoreWhitespace = true;

            // Rewinds first, because an earlier read may have left the position anywhere in the
            // stream.
            _stream.Seek(0, System.IO.SeekOrigin.Begin);
            using (_xmlReader = XmlReader.Create(_stream, settings))
            {
                BusinessResult<VSIReadState> readState = ReadNode(); ;
                checkResult.Merge(readState);
                if (checkResult.IsSuccess)
                    _currentReadState = readState.Value;

                // Stops on the first error, on the VSIGTTT element, or at the end. Example: an XML
                // declaration gives Header and <VSIGTTT> then gives VSI, so the loop ends after
                // two reads. For a file whose root is <FOO>, the loop reads Other and its children
                // until End.
                while (checkResult.IsSuccess && _currentReadState != VSIReadState.VSI && _currentReadState != VSIReadState.End)
                {
                    readState = ReadNode();
                    checkResult.Merge(readState);
                    if (checkResult.IsSuccess)
                        _currentReadState = readState.Value;
                }

                // Reaching End without ever seeing VSI means the file has no VSIGTTT element, so
                // it is rejected as invalid import data.
                if (checkResult.IsSuccess && _currentReadState != VSIReadState.VSI)
                    checkResult.AddError(BusinessErrorKindsCore.BoarAI.ImportDataInvalid, "Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.ImportInvalid");

            }

            // Rewinds again so the next reader of the stream starts at the beginning whatever
            // Check consumed.
            _stream.Seek(0, System.IO.SeekOrigin.Begin);
            return checkResult;
        }

        #region Lecture d'un noeud XML

        /// <summary>
        /// Lecture d'un noeud, détermination du type et de la valeur
        /// </summary>
        /// <returns></returns>
        private BusinessResult<VSIReadState> ReadNode()
        {
            //Le résultat de cette méthode est, selon l'élément lu
            //o une indicateur de success ou d'échec
            //o l'état de lecture correspondant au noeud

            BusinessResult<VSIReadState> result = new BusinessResult<VSIReadState>();
            // Stays false when Read throws, so a malformed document takes the End branch below
            // with the error already recorded.
            bool elementFound = false;

            try
            {
                // Read returns false at the end of input. Comments, processing instructions and
                // insignificant whitespace never reach the switch, because the reader settings
                // skip them.
                elementFound = _xmlReader.Read();
            }
            catch (XmlException)
            {
                // Malformed XML becomes a business error instead of an exception, so every caller
                // loop simply stops on IsSuccess.
                result.AddError(BusinessErrorKindsCore.BoarAI.ImportDataInvalid, "Core.Breeding.Boars.Errors.ImportInvalid");
            }

            if (elementFound && result.IsSuccess)
            {
                //Lecture du contenu suivant le type de Noeud

                switch (_xmlReader.NodeType)
                {
                    // Both document-level node kinds map to Header, which callers treat as a state
                    // to read past.
                    case XmlNodeType.Document:
                        result.Value = VSIReadState.Header;
                        break;
                    case XmlNodeType.XmlDeclaration:
                        result.Value = VSIReadState.Header;
                        break;
                    // Matching uses LocalName with string.Equals, so it is ordinal and
                    // case-sensitive and ignores any namespace prefix. The reader stays on the
                    // element, so its attributes can still be read by the element readers. Any
                    // unknown element becomes Other and is skipped by the callers.
                    case XmlNodeType.Element:

                        //Déterminer le type d'élément

                        if (_xmlReader.LocalName.Equals(_visGTTT_Header))
                            result.Value = VSIReadState.VSI;
                        else if (_xmlReader.LocalName.Equals(_coord_Header))
                            result.Value = VSIReadState.ProductionUnit;
                        else if (_xmlReader.LocalName.Equals(_ani_Header))
                            result.Value = VSIReadState.Ani;
                        else if (_xmlReader.LocalName.Equals(_brdAni_Header))
                            result.Value = VSIReadState.BrAni;
                        else if (_xmlReader.LocalName.Equals(_infoCIA_Header))
                            result.Value = VSIReadState.InfoCIA;
                        else if (_xmlReader.LocalName.Equals(_ide_Header))
                            result.Value = VSIReadState.Identification;
                        else if (_xmlReader.LocalName.Equals(_ent_Header))
                            result.Value = VSIReadState.Entry;
                        else if (_xmlReader.LocalName.Equals(_idPuce_Header))
                            result.Value = VSIReadState.EarTagNo;
                        else if (_xmlReader.LocalName.Equals(_ref_Header))
                            result.Value = VSIReadState.Output;
                        else if (_xmlReader.LocalName.Equals(_cyc_Header))
                            result.Value = VSIReadState.Cycle;
                        else if (_xmlReader.LocalName.Equals(_sai_Header))
                            result.Value = VSIReadState.Covering;
                        else if (_xmlReader.LocalName.Equals(_saiver_Header))
                            result.Value = VSIReadState.CoveringBoar;
                        else if (_xmlReader.LocalName.Equals(_echo_Header))
                            result.Value = VSIReadState.Ultrasonography;
                        else if (_xmlReader.LocalName.Equals(_reg_Header))
                            result.Value = VSIReadState.Heat;
                        else if (_xmlReader.LocalName.Equals(_mba_Header))
                            result.Value = VSIReadState.Farrowing;
                        else if (_xmlReader.LocalName.Equals(_tat_Header))
                            result.Value = VSIReadState.Tattooing;
                        else if (_xmlReader.LocalName.Equals(_avo_Header))
                            result.Value = VSIReadState.Abortion;
                        else if (_xmlReader.LocalName.Equals(_sev_Header))
                            result.Value = VSIReadState.Weaning;
                        else if (_xmlReader.LocalName.Equals(_weight_Header))
                            result.Value = VSIReadState.Weight;
                        else if (_xmlReader.LocalName.Equals(_weight2_Header))
                            result.Value = VSIReadState.Weight2;
                        else if (_xmlReader.LocalName.Equals(_svp_Header))
                            result.Value = VSIReadState.NursingRobot;
                        else
                            result.Value = VSIReadState.Other;
                        // An empty element such as <COORD .../> produces no EndElement node in
                        // XmlReader, so the matching End state below appears only for elements
                        // that have content.
                        break;

                    // The closing VSIGTTT tag maps to End, the same state as the end of input, so
                    // caller loops stop at the root's closing tag even if data follows it.
                    case XmlNodeType.EndElement:
                        //Déterminer le type d'élément
                        if (_xmlReader.LocalName.Equals(_weight_Header))
                            result.Value = VSIReadState.EndWeight;
                        else if (_xmlReader.LocalName.Equals(_weight2_Header))
                            result.Value = VSIReadState.EndWeight2;
                        else if (_xmlReader.LocalName.Equals(_svp_Header))
                            result.Value = VSIReadState.EndNursingRobot;
                        else if (_xmlReader.LocalName.Equals(_sev_Header))
                            result.Value = VSIReadState.EndWeaning;
                        else if (_xmlReader.LocalName.Equals(_avo_Header))
                            result.Value = VSIReadState.EndAbortion;
                        else if (_xmlReader.LocalName.Equals(_tat_Header))
                            result.Value = VSIReadState.EndTattooing;
                        else if (_xmlReader.LocalName.Equals(_mba_Header))
                            result.Value = VSIReadState.EndFarrowing;
                        else if (_xmlReader.LocalName.Equals(_echo_Header))
                            result.Value = VSIReadState.EndUltrasonography;
                        else if (_xmlReader.LocalName.Equals(_reg_Header))
                            result.Value = VSIReadState.EndHeat;
                        else if (_xmlReader.LocalName.Equals(_saiver_Header))
                            result.Value = VSIReadState.EndCoveringBoar;
                        else if (_xmlReader.LocalName.Equals(_sai_Header))
                            result.Value = VSIReadState.EndCovering;
                        else if (_xmlReader.LocalName.Equals(_cyc_Header))
                            result.Value = VSIReadState.EndCycle;
                        else if (_xmlReader.LocalName.Equals(_ref_Header))
                            result.Value = VSIReadState.EndOutput;
                        else if (_xmlReader.LocalName.Equals(_idPuce_Header))
                            result.Value = VSIReadState.EndEarTagNo;
                        else if (_xmlReader.LocalName.Equals(_ent_Header))
                            result.Value = VSIReadState.EndEntry;
                        else if (_xmlReader.LocalName.Equals(_ide_Header))
                            result.Value = VSIReadState.EndIdentification;
                        else if (_xmlReader.LocalName.Equals(_infoCIA_Header))
                            result.Value = VSIReadState.EndInfoCIA;
                        else if (_xmlReader.LocalName.Equals(_brdAni_Header))
                            result.Value = VSIReadState.EndBrAni;
                        else if (_xmlReader.LocalName.Equals(_ani_Header))
                            result.Value = VSIReadState.EndAni;
                        else if (_xmlReader.LocalName.Equals(_coord_Header))
                            result.Value = VSIReadState.EndProductionUnit;
                        else if (_xmlReader.LocalName.Equals(_visGTTT_Header))
                            result.Value = VSIReadState.End;
                        else
                            result.Value = VSIReadState.EndOther;
                        break;
                    // Any other node type, such as text inside an element, CDATA or a DOCTYPE,
                    // makes the whole file invalid.
                    default:
                        result.AddError(BusinessErrorKindsCore.BoarAI.ImportDataInvalid, "Core.Breeding.Boars.Errors.ImportInvalid");
                        break;
                }
            }
            else
            {
                // Reached at the end of input or after a read exception; End lets loops terminate,
                // and on failure the error added above stays on the result.
                result.Value = VSIReadState.End;
            }

            return result;
        }
        #endregion


        #region Lecture des unités de production
        /// <summary>
        /// Lit et retourne les unités de production à sélectionner pour l'import selon l'unité de production cible.
        /// </summary>
        /// <param name="streams"></param>
        /// <returns></returns>
        public BusinessResult<List<ImportBreedingProductionUnitSelect>> ReadImportBreedingProductionUnits(Dictionary<string, System.IO.Stream> streams, Resources.CountryCode countryCode)
        {
            // A null dictionary is a programming error and throws; an empty one returns an empty
            // list.
            if (streams == null)
                throw new ArgumentNullException("streams");

            BusinessResult<List<ImportBreedingProductionUnitSelect>> result = new BusinessResult<List<ImportBreedingProductionUnitSelect>>();
            result.Value = new List<ImportBreedingProductionUnitSelect>();

            // Declared outside the stream loop, so the unit read last carries over from one stream
            // to the next until another COORD element replaces it.
            ImportBreedingProductionUnitSelect currentProductionUnit = null;

            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreComments = true;
            settings.IgnoreProcessingInstructions = true;
            settings.IgnoreWhitespace = true;

            //Pour chaque fichier
            foreach (string streamKey in streams.Keys)
            {
                // Each stream is read from its current position and rewound at the end of its
                // iteration.
                _stream = streams[streamKey];
                using (_xmlReader = XmlReader.Create(_stream, settings))
                {
                    //Lire le premier noeud et déterminer le type d'import selon le noeud d'en-tête
                    BusinessResult<VSIReadState> readState = ReadNode();
                    // Once any error is merged, the while condition fails for this stream and for
                    // every later stream, so those streams are only opened and rewound, and the
                    // partial list is returned together with the error.
                    result.Merge(readState);
                    if (result.IsSuccess)
                        _currentReadState = readState.Value;

                    //Lire jusqu'à la fin du fichier
                    while (result.IsSuccess && _currentReadState != VSIReadState.End)
                    {
                        if (_currentReadState == VSIReadState.ProductionUnit)
                        {
                            // The dictionary key becomes the unit's FileName.
                            BusinessResult<ImportBreedingProductionUnitSelect> importResult = ReadProductionUnit(streamKey);
                            result.Merge(importResult);
                            //Y insérer les unités de production
                            if (result.IsSuccess && importResult.Value != null)
                            {
                                currentProductionUnit = importResult.Value;
                                // Units are identified by country, site code and site name
                                // together. Example: two files that each contain COORD Pays="FR"
                                // Identif="123" RaisonSoc="X" yield one entry, and that entry
                                // keeps the FileName of the first file.
                                ImportBreedingProductionUnitSelect existingProductionUnit = result.Value.FirstOrDefault(item =>
                                    POStringHelper.AreEqual(item.SourceCountry, currentProductionUnit.SourceCountry)
                                    && POStringHelper.AreEqual(item.SourceSiteCode, currentProductionUnit.SourceSiteCode)
                                    && POStringHelper.AreEqual(item.SourceSiteName, currentProductionUnit.SourceSiteName));
                                if (existingProductionUnit == null)
                                {
                                    result.Value.Add(currentProductionUnit);
                                }
                                else
                                {
                                    // Switches to the listed instance so that a later TAT element
                                    // flags the unit that is actually in the result.
                                    currentProductionUnit = existingProductionUnit;
                                }
                            }

                        }

                        // A tattooing element seen after a production unit marks that unit as
                        // genetic. Because currentProductionUnit carries across streams, this
                        // applies to the last unit read even if the TAT comes from a later file.
                        if (_currentReadState == VSIReadState.Tattooing && currentProductionUnit != null)
                        {
                            currentProductionUnit.IsGenetic = true;
                        }

                        // Advances only while successful; the state is also stored only on
                        // success, so an error ends the loop with the last good state.
                        if (result.IsSuccess)
                        {
                            readState = ReadNode();
                            result.Merge(readState);
                        }
                        if (result.IsSuccess)
                            _currentReadState = readState.Value;
                    }
                }

                // Rewinds after reading so a later import pass can read the same stream from the
                // beginning. The stream itself is left open.
                _stream.Seek(0, System.IO.SeekOrigin.Begin);

            }

            return result;
        }

        /// <summary>
        /// Lit une unité de production
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private BusinessResult<ImportBreedingProductionUnitSelect> ReadProductionUnit(string fileName)
        {
            // An empty result with no error and a null Value tells the caller there is nothing to
            // add.
            BusinessResult<ImportBreedingProductionUnitSelect> result = new BusinessResult<ImportBreedingProductionUnitSelect>();

            // Guards against being called when the reader is not on a COORD element.
            if (_currentReadState != VSIReadState.ProductionUnit)
                return result;

            //Contrôle de la structure de l'unité de production : pays et id sont obligatoires
            if (_xmlReader.GetAttribute(_coord_Pays) == null || _xmlReader.GetAttribute(_coord_Identif) == null)
            {
                // A COORD element without Pays or Identif is structurally invalid and fails the
                // import.
                result.AddError(BusinessErrorKindsCore.ImportBreeding.ImportDataInvalid, "Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.ImportInvalid");
                return result;
            }

            // Attributes that are present but blank are not an error: the unit is skipped, because
            // the caller ignores a null Value.
            if (string.IsNullOrWhiteSpace(_xmlReader.GetAttribute(_coord_Pays)) || string.IsNullOrWhiteSpace(_xmlReader.GetAttribute(_coord_Identif)))
            {
                return result;
            }

            ImportBreedingProductionUnitSelect importedProductionUnit = new ImportBreedingProductionUnitSelect();

            // Both attributes are known to be non-blank here. RaisonSoc is optional and becomes an
            // empty string when absent, which keeps the three-way equality used for deduplication
            // comparable.
            importedProductionUnit.SourceCountry = _xmlReader.GetAttribute(_coord_Pays) ?? string.Empty;
            importedProductionUnit.SourceSiteCode = _xmlReader.GetAttribute(_coord_Identif) ?? string.Empty;
            importedProductionUnit.SourceSiteName = _xmlReader.GetAttribute(_coord_RaisonSoc) ?? string.Empty;
            importedProductionUnit.FileName = fileName;
            // New units always start as not valid.
            importedProductionUnit.IsValid = false;

            // Activity and specialization are fixed defaults; nothing in the COORD element is read
            // for them.
            importedProductionUnit.FarmActivity = Porc.Core.Company.FarmActivity.BreedingPigProduction;
            importedProductionUnit.ProductionUnitActivity = Porc.Core.Company.ProductionUnitActivity.BreedingPigProduction;
            importedProductionUnit.Specialization = Porc.Core.Company.ProductionUnitSpecialization.Conventional;
            // CountryId takes the same raw Pays attribute as SourceCountry.
            importedProductionUnit.CountryId = _xmlReader.GetAttribute(_coord_Pays);
            // City, address and postal code are optional; GetAttribute returns null when they are
            // absent, and they are kept as null.
            importedProductionUnit.CityName = _xmlReader.GetAttribute(_coord_City);
            importedProductionUnit.Address = _xmlReader.GetAttribute(_coord_Address);
            importedProductionUnit.PostalCode = _xmlReader.GetAttribute(_coord_PostalCode);
            result.Value = importedProductionUnit;

            return result;
        }

        #endregion

        #endregion
    }
}
