/*
 * Parses an XML delivery file of breeding animals into ImportDeliveryBreeder records, pulling
 * nodes one at a time from an XmlReader built over the stream given to Initialize. ReadNode turns
 * each node into a VSIReadState. Check uses it to verify that the element right after the root is
 * a delivery header. ReadImportDeliveryBreeders walks the whole file and sends delivery, animal
 * and animal-data elements to ReadDelivery, ReadAnimal and ReadAnimalData. The current delivery,
 * the pending animal and two working lists carry over between nodes, so element order decides the
 * result, and CreateGenealogy finally links animals to parent records. Both passes share
 * _xmlReader and _stream and seek the stream back to its start, so Check can be followed by a full
 * read.
 */
namespace Lanlavik.Porc.Core.Breeding.ImportDeliveries.Readers
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml;

    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Porc.Core.Common.DataExchange;
    using Lanlavik.Porc.Core.Company;
    using Lanlavik.Porc.Core.Thirds;
    using Lanlavik.Progiciel.ServiceModel;
    using Lanlavik.Resources;
    using Lanlavik.Windows;

    /// <summary>
    /// Lecture des fichiers VSI V2
    /// </summary>
    public class ImportDeliveryVSIReader : IImportDeliveryReader
    {
        #region Private constants
        // GTTT
        private const string _visGTTT_Header = "VSIGTTT";
        /// <summary>
        /// Attribute names read from the root element; none of them is read by any method shown
        /// here.
        /// </summary>
        private const string _vsiGTTT_EditorName = "Concepteur";
        private const string _vsiGTTT_Version = "VersConcept";

        private const string _vsiGTTT_SendingType = "TypeEnvoi";
        private const string _vsiGTTT_DataType = "TypeInfo";
        private const string _vsiGTTT_Module = "Module";

        // BRD
        private const string _brd_Header = "BRD";
        /// <summary>
        /// Attribute names on a delivery element; ReadDelivery reads them with GetAttribute on the
        /// current element.
        /// </summary>
        private const string _brd_OriginCountry = "PaysOri";
        private const string _brd_OriginNo = "IdentifOri";
        private const string _brd_TargetCountry = "PaysDest";
        private const string _brd_TargetNo = "IdentifDest";
        private const string _brd_DeliveryDate = "DateMvt";
        private const string _brd_DeliveryNo = "NoBordereau";
        private const string _brd_DeliveryType = "TypeMvt";
        /// <summary>
        /// The only movement type value ReadDelivery accepts; any other value, or a missing
        /// attribute, fails the delivery with an invalid-type error.
        /// </summary>
        private const string _brd_DeliveryTypeRepro = "REPRO";
        /// <summary>
        /// Lot count and lot weight give the fallback individual weight in ReadAnimalData when an
        /// animal-data element has no weight of its own.
        /// </summary>
        private const string _brd_BreedersNb = "Nb";
        private const string _brd_BreedersWeight = "PdsLot";

        // ANI
        private const string _ani_Header = "ANI";
        /// <summary>
        /// Attribute names on an animal element, read by ReadAnimal; the parent number and breed
        /// attributes fill the Mother and Father records.
        /// </summary>
        private const string _ani_AdditionalNo = "NoNat";
        private const string _ani_BirthDate = "DateNaiss";
        private const string _ani_Sex = "Sexe";
        private const string _ani_OriginNo = "NoOrig";
        private const string _ani_SpecificNo = "NoCplt";
        private const string _ani_EarTagNo = "NoPuce";
        /// <summary>
        /// The total teat count is used first; the left and right counts are only summed when the
        /// total is missing or not an integer.
        /// </summary>
        private const string _ani_TeatsNumber = "TetinesB";
        private const string _ani_TeatsLeftNumber = "TetinesGB";
        private const string _ani_TeatsRightNumber = "TetinesDB";
        private const string _ani_Breed = "Ctg";
        private const string _ani_AdditionalNoFather = "NoNatPere";
        private const string _ani_BreedFather = "CtgPere";
        private const string _ani_AdditionalNoMother = "NoNatMere";
        private const string _ani_BreedMother = "CtgMere";
        /// <summary>
        /// Breed attribute read only when _ani_Breed is missing or empty.
        /// </summary>
        private const string _ani_GeneticBreed = "CtgRep";

        // ANI/BRDANI
        private const string _brdAni_Header = "BRDANI";
        /// <summary>
        /// Attribute names on the animal-data element nested in an animal, read by ReadAnimalData.
        /// </summary>
        private const string _brdAni_Weight = "PdsIndiv";
        private const string _brdAni_CoveringParity = "NoCyc";
        private const string _brdAni_CoveringDate = "DateSai";
        private const string _brdAni_CoveringType = "TypeSai";
        private const string _brdAni_CoveringBoarAdditionalNo = "NoNatVer";
        private const string _brdAni_RegisterNo = "NoTag";
        #endregion Private constants

        #region Private variables
        /// <summary>
        /// Reader over _stream, recreated by each public pass inside a using block, so ReadNode and
        /// the Read* helpers only work while Check or ReadImportDeliveryBreeders is running.
        /// </summary>
        private XmlReader _xmlReader;
        /// <summary>
        /// Last state returned by a successful ReadNode; it drives the loops and keeps its old
        /// value when a read fails.
        /// </summary>
        private VSIReadState _currentReadState;
        /// <summary>
        /// Stream owned by this reader once passed to Initialize: it is closed when replaced or
        /// disposed, and it must support Seek because both passes rewind it.
        /// </summary>
        private Stream _stream;
        #endregion Private variables

        #region Public properties
        /// <summary>
        /// Gets le nom de l'éditeur utilisé pour l'authentification
        /// </summary>
        public string RepositoryEditorName
        {
            // Always returns String.Empty.
            get
            {
                return String.Empty;
            }
        }
        #endregion Public properties

        #region Public methods
        /// <summary>
        /// Initialiser le lecteur avec le flux de données à lire
        /// </summary>
        /// <param name="stream">Flux de données à lire</param>
        public void Initialize(Stream stream)
        {
            // A stream passed in earlier is closed before being replaced, so each reader holds at
            // most one open stream.
            if (_stream != null)
            {
                _stream.Close();
            }

            _stream = stream;
        }

        /// <summary>
        /// Libération des resources de l'objet
        /// </summary>
        public void Dispose()
        {
            // Releases the stream through the virtual overload, then skips finalization since the
            // managed resources are already released.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Liberation des resources de l'objet
        /// </summary>
        /// <param name="disposing">indique si la libération est faite par l'implementation</param>
        protected virtual void Dispose(bool disposing)
        {
            // Only the managed stream is released, and only on an explicit Dispose; the field is
            // nulled so that a second call does nothing.
            if (disposing)
            {
                if (_stream != null)
                {
                    _stream.Close();
                    _stream = null;
                }
            }
        }

        /// <summary>
        /// Vérifie le ficher d'import animal
        /// </summary>
        /// <returns>retourne le résultat de la vérification</returns>
        public BusinessResult Check()
        {
            // Errors from every step are merged into this one result; the read state is only
            // updated while it is still a success.
            var businessResult = new BusinessResult();

            var settings = new XmlReaderSettings();
            settings.IgnoreComments = true;
            settings.IgnoreProcessingInstructions = true;
            settings.IgnoreWhitespace = true;

            // XmlReaderSettings leaves CloseInput false by default, so disposing the reader at the
            // end of the block leaves _stream open for the Seek that follows.
            using (_xmlReader = XmlReader.Create(_stream, settings))
            {
                var businessResultRead = ReadNode();

                businessResult.Merge(businessResultRead);

                if (businessResult.IsSuccess)
                {
                    _currentReadState = businessResultRead.Value;
                }

                // Skips the XML declaration and any other nodes until the root element is reached
                // or input ends. A text node in this stretch makes ReadNode report an error, which
                // stops the loop.
                while (businessResult.IsSuccess && (_currentReadState != VSIReadState.VsiGTTT)
                    && (_currentReadState != VSIReadState.End))
                {
                    businessResultRead = ReadNode();

                    businessResult.Merge(businessResultRead);

                    if (businessResult.IsSuccess)
                    {
                        _currentReadState = businessResultRead.Value;
                    }
                }

                if (businessResult.IsSuccess)
                {
                    // Reaching End here means the file had no root element of the expected name,
                    // which is reported as an invalid format.
                    if (_currentReadState == VSIReadState.VsiGTTT)
                    {
                        // The node right after the root start tag must be a delivery element; any
                        // other element, an end tag, or a failed read adds the format error. For
                        // example, a root element followed directly by an animal element is
                        // rejected.
                        businessResultRead = ReadNode();
                        businessResult.Merge(businessResultRead);

                        if (businessResult.IsSuccess)
                        {
                            _currentReadState = businessResultRead.Value;
                        }

                        if (_currentReadState != VSIReadState.Delivery)
                        {
                            businessResult.AddError(BusinessErrorKindsCore.ImportDelivery.ImportDeliveryInvalidFormat, "Core.Breeding.ImportDeliveries.Errors.ImportDeliveryInvalidFormat");
                        }
                    }
                    else
                    {
                        businessResult.AddError(BusinessErrorKindsCore.ImportDelivery.ImportDeliveryInvalidFormat, "Core.Breeding.ImportDeliveries.Errors.ImportDeliveryInvalidFormat");
                    }
                }
            }

            // Rewinds so that a later ReadImportDeliveryBreeders starts from the first byte again.
            // This runs even when the check failed.
            _stream.Seek(0, SeekOrigin.Begin);
            return businessResult;
        }

        /// <summary>
        /// Lit le noeud courant dans le flux
        /// </summary>
        /// <returns>l'état de lecture correspondant au noeud lu</returns>
        private BusinessResult<VSIReadState> ReadNode()
        {
            // Value stays at its default unless a branch below sets it; callers only copy it when
            // IsSuccess holds.
            var businessResult = new BusinessResult<VSIReadState>();

            bool result = false;
            try
            {
                // Read returns false once input is exhausted; malformed XML throws XmlException,
                // which is turned into a format error instead of escaping.
                result = _xmlReader.Read();
            }
            catch (XmlException)
            {
                businessResult.AddError(BusinessErrorKindsCore.ImportDelivery.ImportDeliveryInvalidFormat, "Core.Breeding.ImportDeliveries.Errors.ImportDeliveryInvalidFormat");
            }

            // Attributes are never visited by Read, so only element starts and ends, declarations
            // and other node kinds reach this switch.
            if (result && businessResult.IsSuccess)
            {
                switch (_xmlReader.NodeType)
                {
                    case XmlNodeType.Document:
                        {
                            businessResult.Value = VSIReadState.Header;
                            break;
                        }

                    case XmlNodeType.XmlDeclaration:
                        {
                            businessResult.Value = VSIReadState.Header;
                            break;
                        }

                    // Element names are compared case-sensitively with the header constants;
                    // unknown elements map to Other and the read loops ignore them.
                    case XmlNodeType.Element:
                        {
                            if (_xmlReader.LocalName.Equals(_visGTTT_Header))
                            {
                                businessResult.Value = VSIReadState.VsiGTTT;
                            }
                            else if (_xmlReader.LocalName.Equals(_brd_Header))
                            {
                                businessResult.Value = VSIReadState.Delivery;
                            }
                            else if (_xmlReader.LocalName.Equals(_ani_Header))
                            {
                                businessResult.Value = VSIReadState.Animal;
                            }
                            else if (_xmlReader.LocalName.Equals(_brdAni_Header))
                            {
                                businessResult.Value = VSIReadState.AnimalData;
                            }
                            else
                            {
                                businessResult.Value = VSIReadState.Other;
                            }

                            break;
                        }

                    // End tags map to their own closing states. Only EndDelivery triggers work in
                    // ReadImportDeliveryBreeders, and the root's end tag maps to End, which stops
                    // both loops.
                    case XmlNodeType.EndElement:
                        {
                            if (_xmlReader.LocalName.Equals(_brdAni_Header))
                            {
                                businessResult.Value = VSIReadState.EndAnimalData;
                            }
                            else if (_xmlReader.LocalName.Equals(_ani_Header))
                            {
                                businessResult.Value = VSIReadState.EndAnimal;
                            }
                            else if (_xmlReader.LocalName.Equals(_brd_Header))
                            {
                                businessResult.Value = VSIReadState.EndDelivery;
                            }
                            else if (_xmlReader.LocalName.Equals(_visGTTT_Header))
                            {
                                businessResult.Value = VSIReadState.End;
                            }
                            else
                            {
                                businessResult.Value = VSIReadState.EndOther;
                            }

                            break;
                        }

                    // Text, CDATA and any other node kind not ignored by the reader settings are
                    // reported as invalid data, which ends the surrounding read loop with a
                    // failure.
                    default:
                        {
                            businessResult.AddError(BusinessErrorKindsCore.ImportDelivery.ImportDataInvalid, "Core.Breeding.ImportDeliveries.Errors.ImportInvalid");
                            break;
                        }
                }
            }
            else
            {
                // Covers both end of input and a parse error: returning End stops the caller's
                // loop, while a parse error is still visible through IsSuccess.
                businessResult.Value = VSIReadState.End;
            }

            return businessResult;
        }

        /// <summary>
        /// Lis les animaux d'un fichier d'import VSI
        /// </summary>
        /// <param name="productionUnitId">unite de production des animaux de l'import</param>
        /// <param name="setting">parametres de l'import</param>
        /// <param name="siteNumber">numéro de l'exploitation en cours</param>
        /// <param name="country">pays de l'exploitiaton en cours</param>
        /// <returns>Retourne l'import des animaux</returns>
        public BusinessResult<List<ImportDeliveryBreeder>> ReadImportDeliveryBreeders(Guid productionUnitId, ImportDeliverySetting setting, string siteNumber, string country)
        {
            // The working lists below are separate from the returned Value, which is only filled
            // after the loop and only on success.
            var businessResult = new BusinessResult<List<ImportDeliveryBreeder>> { Value = new List<ImportDeliveryBreeder>() };
            BusinessResult<ImportDelivery> businessResultDelivery = null;
            ImportDeliveryBreeder importDeliveryBreeder = null;
            ImportDeliveryGenealogy importDeliveryGenealogy = null;
            var currentImportDeliveryBreeders = new List<ImportDeliveryBreeder>();
            var currentImportDeliveryGenealogy = new List<ImportDeliveryGenealogy>();
            // Becomes true at the first delivery whose origin number equals siteNumber; it is
            // never reset within the pass.
            var siteExist = false;

            var settings = new XmlReaderSettings();
            settings.IgnoreComments = true;
            settings.IgnoreProcessingInstructions = true;
            settings.IgnoreWhitespace = true;

            // Rebuilds the reader over the rewound stream and reads every node once, acting only
            // on delivery, animal, animal-data and end-of-delivery states.
            using (_xmlReader = XmlReader.Create(_stream, settings))
            {
                var businessResultRead = ReadNode();
                businessResult.Merge(businessResultRead);

                if (businessResult.IsSuccess)
                {
                    _currentReadState = businessResultRead.Value;
                }

                while (businessResult.IsSuccess && (_currentReadState != VSIReadState.End))
                {
                    switch (_currentReadState)
                    {
                        case VSIReadState.Delivery:
                            {
                                businessResultDelivery = ReadDelivery(siteExist, siteNumber, country);

                                // The first successful delivery whose origin matches the current
                                // site discards everything gathered so far. Example: in a file
                                // with deliveries from sites A, then B, then A again, when
                                // siteNumber is B the animals of the first A delivery are dropped,
                                // while those of B and of the second A are kept.
                                if (businessResultDelivery.IsSuccess && !siteExist && businessResultDelivery.Value.OriginNo == siteNumber)
                                {
                                    currentImportDeliveryBreeders = new List<ImportDeliveryBreeder>();
                                    currentImportDeliveryGenealogy = new List<ImportDeliveryGenealogy>();
                                    siteExist = true;
                                }
                                
                                break;
                            }

                        case VSIReadState.Animal:
                            {
                                // Animals count only under a delivery that ReadDelivery accepted;
                                // those under a rejected delivery are skipped.
                                if (businessResultDelivery.IsSuccess)
                                {
                                    // Cas des erreurs...
                                    if (importDeliveryBreeder != null && importDeliveryBreeder.ErrorKind == ImportDeliveryErrorKind.None)
                                    {
                                        // A pending animal that received no animal-data child
                                        // before the next animal started is not kept as a breeder;
                                        // its identity becomes a genealogy record instead.
                                        // ReadAnimal always sets ErrorKind to None, so any pending
                                        // animal passes this test.
                                        importDeliveryGenealogy = ReadParent(importDeliveryBreeder);
                                        if (importDeliveryGenealogy != null)
                                        {
                                            currentImportDeliveryGenealogy.Add(importDeliveryGenealogy);
                                        }

                                        importDeliveryGenealogy = null;

                                        importDeliveryBreeder = null;
                                    }

                                    // Lecture de l'animal
                                    importDeliveryBreeder = ReadAnimal(productionUnitId, businessResultDelivery.Value);
                                }

                                break;
                            }

                        case VSIReadState.AnimalData:
                            {
                                if (businessResultDelivery.IsSuccess)
                                {
                                    // Only the first animal-data child of an animal is used,
                                    // because the pending animal is cleared below; a second one
                                    // finds null and is ignored.
                                    if (importDeliveryBreeder != null)
                                    {
                                        importDeliveryBreeder = ReadAnimalData(importDeliveryBreeder, businessResultDelivery.Value);

                                        if (importDeliveryBreeder != null)
                                        {
                                            // Le pourquoi du comment doublon Date + N° Boucle
                                            // on ajoute qu'un seul animal par boucle.
                                            // Car Galal prend l'anim suivant en fonction de la date de dernier exploit
                                            // a egalite il prend le dernier, pour x raison pas clair.
                                            // Il peut a priori y avoir des animaux avec même boucle et dates de naissance
                                            // différentes, jamais de doublons selon cette regle.
                                            // Comportement différent Espagne, car N° adh peut être identique
                                            // à N° specifique sur deux animaux différents.
                                            if (POCountryHelper.GetCountryCode(ClientContext.Current.InstalledLicence.Country) == CountryCode.France)
                                            {
                                                // The first animal read with a given AdditionalNo is
                                                // kept and later ones are dropped.
                                                if (currentImportDeliveryBreeders.FindAll(item => item.AdditionalNo == importDeliveryBreeder.AdditionalNo).Count == 0)
                                                {
                                                    currentImportDeliveryBreeders.Add(importDeliveryBreeder);
                                                }
                                            }
                                            else
                                            {
                                                // Here an animal counts as a duplicate only if
                                                // AdditionalNo, origin site, breed code and sex all
                                                // match and the birth dates fall on the same day or
                                                // are both missing.
                                                if (currentImportDeliveryBreeders.FindAll(
                                                    item =>
                                                    item.AdditionalNo == importDeliveryBreeder.AdditionalNo &&
                                                    item.OriginSiteNumber == importDeliveryBreeder.OriginSiteNumber &&
                                                    item.BreedCode == importDeliveryBreeder.BreedCode &&
                                                    item.Sex == importDeliveryBreeder.Sex &&
                                                    ((item.BirthDate == null && importDeliveryBreeder.BirthDate == null)
                                                     || DateHelper.IsEqualTo(item.BirthDate, importDeliveryBreeder.BirthDate, DateComparisonType.Day))).Count == 0)
                                                {
                                                    currentImportDeliveryBreeders.Add(importDeliveryBreeder);
                                                }
                                            }
                                        }

                                        // Cleared whether or not the animal was added, so a
                                        // dropped duplicate never becomes a genealogy record
                                        // either.
                                        importDeliveryBreeder = null;
                                    }
                                }

                                break;
                            }

                        // The end of a delivery flushes the last pending animal without animal
                        // data into the genealogy list, the same way the start of the next animal
                        // does.
                        case VSIReadState.EndDelivery:
                            {
                                if (businessResultDelivery.IsSuccess)
                                {
                                    // Cas des erreurs...
                                    if (importDeliveryBreeder != null && importDeliveryBreeder.ErrorKind == ImportDeliveryErrorKind.None)
                                    {
                                        importDeliveryGenealogy = ReadParent(importDeliveryBreeder);
                                        if (importDeliveryGenealogy != null)
                                        {
                                            currentImportDeliveryGenealogy.Add(importDeliveryGenealogy);
                                        }

                                        importDeliveryGenealogy = null;

                                        importDeliveryBreeder = null;
                                    }
                                }

                                break;
                            }
                    }

                    // Moves to the next node; on a failed read the state is left unchanged, and
                    // the loop condition then stops on IsSuccess.
                    businessResultRead = ReadNode();
                    businessResult.Merge(businessResultRead);

                    if (businessResult.IsSuccess)
                    {
                        _currentReadState = businessResultRead.Value;
                    }
                }

                // A delivery error is surfaced only when the last delivery read failed and no
                // breeder was kept. With earlier accepted deliveries, a later rejected one only
                // makes its animals disappear.
                if (businessResultDelivery != null && currentImportDeliveryBreeders.IsNullOrEmpty() && !businessResultDelivery.IsSuccess)
                {
                    businessResult.Merge(businessResultDelivery);
                }
            }

            // Rewinds the stream as Check does, even when reading failed.
            _stream.Seek(0, SeekOrigin.Begin);

            if (businessResult.IsSuccess)
            {
                // Parent linking only runs when at least one animal without animal data was
                // collected; otherwise the Mother and Father objects built by ReadAnimal stay as
                // they are.
                businessResult.Value = currentImportDeliveryGenealogy.IsNullOrEmpty() ? currentImportDeliveryBreeders :  CreateGenealogy(currentImportDeliveryBreeders, currentImportDeliveryGenealogy);
            }

            return businessResult;
        }

        /// <summary>
        /// Retourne un lecteur de genealogie
        /// </summary>
        /// <param name="importDeliveryBreeder">le reproducteur correspondant à la genealogie</param>
        /// <returns>le lecteur de genealogie</returns>
        private static ImportDeliveryGenealogy ReadParent(ImportDeliveryBreeder importDeliveryBreeder)
        {
            // Copies the identity fields of the animal into a new genealogy record with a fresh
            // Id; its own parents and delivery data are not carried over.
            return new ImportDeliveryGenealogy
                       {
                           Id = Guid.NewGuid(), 
                           ProductionUnitId = importDeliveryBreeder.ProductionUnitId, 
                           AdditionalNo = importDeliveryBreeder.AdditionalNo, 
                           OriginSiteNumber = importDeliveryBreeder.OriginSiteNumber, 
                           BirthDate = importDeliveryBreeder.BirthDate, 
                           BreedCode = importDeliveryBreeder.BreedCode, 
                           Sex = importDeliveryBreeder.Sex
                       };
        }

        /// <summary>
        /// Crée une liste d'import des genealogies
        /// </summary>
        /// <param name="currentImportDeliveryBreeders">liste de lecteur des reproducteurs importés</param>
        /// <param name="currentImportDeliveryGenealogy">liste de lecteur des genelogies importés</param>
        /// <returns>la liste des lecteurs de genealogie</returns>
        private static List<ImportDeliveryBreeder> CreateGenealogy(List<ImportDeliveryBreeder> currentImportDeliveryBreeders, List<ImportDeliveryGenealogy> currentImportDeliveryGenealogy)
        {
            // Links each breeder's parents to shared genealogy records, matching by AdditionalNo,
            // and adds unmatched parents to the same list so that later breeders can share them.
            ImportDeliveryGenealogy importDeliveryGenealogy = null;

            foreach (ImportDeliveryBreeder breeder in currentImportDeliveryBreeders)
            {
                // Parent records always exist after ReadAnimal, but their number is missing when
                // the file has no parent attribute; those are skipped.
                if (breeder.Mother != null && !breeder.Mother.AdditionalNo.IsEmpty())
                {
                    // Only the first record with that number is considered. If it is not female or
                    // has another breed, no later record is tried and the breeder keeps its own
                    // Mother.
                    importDeliveryGenealogy = currentImportDeliveryGenealogy.FirstOrDefault(item => item.AdditionalNo == breeder.Mother.AdditionalNo);
                    // Example: if a breeder's Mother number matches a genealogy record with
                    // Sex.Female and the same breed code, Mother is replaced by that shared
                    // record; a breed mismatch leaves the breeder's own Mother and appends it to
                    // the list.
                    if (importDeliveryGenealogy != null && importDeliveryGenealogy.Sex == Lanlavik.Porc.Core.Breeding.Sex.Female && (breeder.Mother.BreedCode == importDeliveryGenealogy.BreedCode))
                    {
                        breeder.Mother = importDeliveryGenealogy;
                    }
                    else
                    {
                        // Appending while iterating the breeders is allowed because the list being
                        // changed is the genealogy list, not the enumerated one; a second breeder
                        // with the same mother number can then match this record.
                        currentImportDeliveryGenealogy.Add(breeder.Mother);
                    }
                }

                if (breeder.Father != null && !breeder.Father.AdditionalNo.IsEmpty())
                {
                    importDeliveryGenealogy = currentImportDeliveryGenealogy.FirstOrDefault(item => item.AdditionalNo == breeder.Father.AdditionalNo);
                    // Same rule as for the mother but with Sex.Male; the list checked now also
                    // holds mothers appended above, and the sex test keeps them from matching.
                    if (importDeliveryGenealogy != null && importDeliveryGenealogy.Sex == Lanlavik.Porc.Core.Breeding.Sex.Male && (breeder.Father.BreedCode == importDeliveryGenealogy.BreedCode))
                    {
                        breeder.Father = importDeliveryGenealogy;
                    }
                    else
                    {
                        currentImportDeliveryGenealogy.Add(breeder.Father);
                    }
                }
            }

            // The list passed in is returned with its breeders changed in place.
            return currentImportDeliveryBreeders;
        }

        /// <summary>
        /// Lit les informations générales d'un fichier d'import VSI
        /// </summary>
        /// <param name="siteExist">L'exploitaiton est dejà traitée dans le fichier d'import</param>
        /// <param name="siteNumber">numéro de l'exploitation</param>
        /// <param name="country">code pays de l'exploitation</param>
        private BusinessResult<ImportDelivery> ReadDelivery(bool siteExist, string siteNumber, string country)
        {
            // Value stays null unless no error was added, so callers must check IsSuccess before
            // reading Value.
            var businessResult = new BusinessResult<ImportDelivery> { Value = null };
            ImportDelivery importDelivery = null;

            // Attributes are read from the delivery element the reader is positioned on; this must
            // run before the reader moves past that element.
            if (_xmlReader.GetAttribute(_brd_DeliveryType) == _brd_DeliveryTypeRepro)
            {
                importDelivery = new ImportDelivery();
                importDelivery.OriginCountry = _xmlReader.GetAttribute(_brd_OriginCountry);
                importDelivery.OriginNo = _xmlReader.GetAttribute(_brd_OriginNo);
                // Origin number is stored with the country code prefixed, for example country "XX"
                // and number "123" give "XX123". This prefixed form is what
                // ReadImportDeliveryBreeders compares with siteNumber and what each animal
                // receives as its origin site.
                importDelivery.OriginNo = importDelivery.OriginCountry + importDelivery.OriginNo;
                importDelivery.TargetCountry = _xmlReader.GetAttribute(_brd_TargetCountry);
                importDelivery.TargetNo = _xmlReader.GetAttribute(_brd_TargetNo);
                importDelivery.DeliveryNo = _xmlReader.GetAttribute(_brd_DeliveryNo);

                DateTime dateTime;

                // An empty, missing or unparsable date all leave DeliveryDate null rather than
                // failing the delivery; parsing follows the current culture.
                if (String.IsNullOrEmpty(_xmlReader.GetAttribute(_brd_DeliveryDate)))
                {
                    importDelivery.DeliveryDate = null;
                }
                else if (DateTime.TryParse(_xmlReader.GetAttribute(_brd_DeliveryDate), out dateTime))
                {
                    importDelivery.DeliveryDate = dateTime;
                }
                else
                {
                    importDelivery.DeliveryDate = null;
                }

                // With both parts missing the concatenation gives an empty string, which lands
                // here.
                if (businessResult.IsSuccess && String.IsNullOrEmpty(importDelivery.OriginNo))
                {
                    businessResult.AddError(BusinessErrorKindsCore.ImportDelivery.ImportDeliveryInvalidSiteNumber, "Core.Breeding.ImportDeliveries.Errors.ImportDeliveryMandatorySiteNumber");
                }

                // The prefixed origin number must also pass the company site-number rule for the
                // origin country, and gives the same error when it does not.
                if (businessResult.IsSuccess && !CompanyRule.CheckSiteNumber(importDelivery.OriginNo, POCountryHelper.GetCountryCode(importDelivery.OriginCountry)).IsSuccess)
                {
                    businessResult.AddError(BusinessErrorKindsCore.ImportDelivery.ImportDeliveryInvalidSiteNumber, "Core.Breeding.ImportDeliveries.Errors.ImportDeliveryMandatorySiteNumber");
                }

                if (businessResult.IsSuccess)
                {
                    // siteNumberError ends up true when the target is accepted; a false value adds
                    // the invalid-target error below.
                    var siteNumberError = false;
                    if (POCountryHelper.GetCountryCode(importDelivery.TargetCountry) == CountryCode.France)
                    {
                        // For a French target, an empty number or an exact match of country plus
                        // number with siteNumber, ignoring case, is accepted, and no confirmation
                        // is offered.
                        siteNumberError = String.IsNullOrEmpty(importDelivery.TargetNo) || siteNumber.Equals(importDelivery.TargetCountry + importDelivery.TargetNo, StringComparison.CurrentCultureIgnoreCase);
                        if (siteNumberError)
                        {
                            // An accepted target is stored prefixed, so an empty number becomes
                            // the country code alone.
                            importDelivery.TargetNo = importDelivery.TargetCountry + importDelivery.TargetNo;
                        }
                    }
                    else
                    {
                        // For other countries the prefixed form is tried first; if it does not
                        // match, the bare number or an empty one is accepted, and that bare number
                        // is left unprefixed.
                        siteNumberError = siteNumber.Equals(importDelivery.TargetCountry + importDelivery.TargetNo, StringComparison.CurrentCultureIgnoreCase);
                        if (siteNumberError)
                        {
                            importDelivery.TargetNo = importDelivery.TargetCountry + importDelivery.TargetNo;
                        }
                        else
                        {
                            siteNumberError = String.IsNullOrEmpty(importDelivery.TargetNo) || siteNumber.Equals(importDelivery.TargetNo, StringComparison.CurrentCultureIgnoreCase);
                        }

                        if (!siteNumberError)
                        {
                            // When no form matches, a confirmation dialog shows the file's target
                            // and the current site, and only an OK answer accepts the delivery.
                            // File reading therefore stops until the user answers.
                            siteNumberError = DialogBox.Confirm("Core.Breeding.ImportDeliveries.ImportDeliveryFileControl.ConfirmWithDifferentSiteNumber", importDelivery.TargetNo, siteNumber) == System.Windows.MessageBoxResult.OK;
                        }
                    }

                    if (!siteNumberError)
                    {
                        businessResult.AddError(BusinessErrorKindsCore.ImportDelivery.ImportDeliveryInvalidTarget, "Core.Breeding.ImportDeliveries.Errors.ImportDeliveryInvalidTarget");
                    }
                }

                // Lot count and weight are parsed even when an error was added, but the delivery
                // object is only returned on success. Numbers follow the current culture, and
                // unparsable values stay null.
                String breedersNb = _xmlReader.GetAttribute(_brd_BreedersNb);

                int resultInt;
                if (!breedersNb.IsNullOrEmpty() && Int32.TryParse(breedersNb, out resultInt))
                {
                    importDelivery.BreedersNb = resultInt;
                }

                String breedersWeight = _xmlReader.GetAttribute(_brd_BreedersWeight);

                decimal resultDecimal;
                if (!breedersWeight.IsNullOrEmpty() && Decimal.TryParse(breedersWeight, out resultDecimal))
                {
                    importDelivery.BreedersWeight = resultDecimal;
                }
            }
            else
            {
                businessResult.AddError(BusinessErrorKindsCore.ImportDelivery.ImportDeliveryInvalidFormat, "Core.Breeding.ImportDeliveries.Errors.ImportDeliveryInvalidTypeMvt");
            }

            if (businessResult.IsSuccess)
            {
                businessResult.Value = importDelivery;
            }

            return businessResult;
        }

        /// <summary>
        /// Lit les informations d'un animal d'un fichier d'import VSI
        /// </summary>
        /// <param name="productionUnitId">unité de production de l'animal</param>
        /// <param name="importDelivery">Livraison associée</param>
        private ImportDeliveryBreeder ReadAnimal(Guid productionUnitId, ImportDelivery importDelivery)
        {
            // Built from the current animal element's attributes plus data inherited from the
            // delivery; ErrorKind always starts as None here.
            var importDeliveryBreeder = new ImportDeliveryBreeder();
            importDeliveryBreeder.ErrorKind = ImportDeliveryErrorKind.None;
            importDeliveryBreeder.OriginSiteNumber = importDelivery.OriginNo;

            // Exploitation
            importDeliveryBreeder.AdditionalNo = _xmlReader.GetAttribute(_ani_AdditionalNo);

            // Sexe
            String sex = _xmlReader.GetAttribute(_ani_Sex);

            // Sex is left unset when the attribute is missing or the helper cannot parse it.
            if (!sex.IsNullOrEmpty())
            {
                Lanlavik.Porc.Core.Breeding.Sex sexValue;
                if (EnumHelper.Parse(sex, out sexValue))
                {
                    importDeliveryBreeder.Sex = sexValue;
                }
            }

            String birhtDate = _xmlReader.GetAttribute(_ani_BirthDate);

            DateTime dateTimeValue;
            if (!birhtDate.IsNullOrEmpty() && DateTime.TryParse(birhtDate, out dateTimeValue))
            {
                importDeliveryBreeder.BirthDate = dateTimeValue;
            }

            importDeliveryBreeder.ProductionUnitId = productionUnitId;

            // Code race
            importDeliveryBreeder.BreedCode = _xmlReader.GetAttribute(_ani_Breed);
            // Fallback breed attribute is used when the main breed attribute is empty.
            if (importDeliveryBreeder.BreedCode.IsNullOrEmpty())
            {
                // galak
                importDeliveryBreeder.BreedCode = _xmlReader.GetAttribute(_ani_GeneticBreed);
            }

            importDeliveryBreeder.OriginNo = _xmlReader.GetAttribute(_ani_OriginNo);
            importDeliveryBreeder.SpecificNo = _xmlReader.GetAttribute(_ani_SpecificNo);
            importDeliveryBreeder.EarTagNo = _xmlReader.GetAttribute(_ani_EarTagNo);

            String teatsNumber = _xmlReader.GetAttribute(_ani_TeatsNumber);

            int resultInt;
            if (!String.IsNullOrEmpty(teatsNumber) && Int32.TryParse(teatsNumber, out resultInt))
            {
                importDeliveryBreeder.TeatsNumber = resultInt;
            }

            // Example: no total, left "7" and right "6" give 13; only a right count "6" gives 6;
            // no usable value leaves TeatsNumber null.
            if (!importDeliveryBreeder.TeatsNumber.HasValue)
            {
                teatsNumber = _xmlReader.GetAttribute(_ani_TeatsLeftNumber);
                if (!String.IsNullOrEmpty(teatsNumber) && Int32.TryParse(teatsNumber, out resultInt))
                {
                    importDeliveryBreeder.TeatsNumber = resultInt;
                }

                teatsNumber = _xmlReader.GetAttribute(_ani_TeatsRightNumber);
                if (!String.IsNullOrEmpty(teatsNumber) && Int32.TryParse(teatsNumber, out resultInt))
                {
                    if (importDeliveryBreeder.TeatsNumber.HasValue)
                    {
                        importDeliveryBreeder.TeatsNumber = importDeliveryBreeder.TeatsNumber + resultInt;
                    }
                    else
                    {
                        importDeliveryBreeder.TeatsNumber = resultInt;
                    }
                }
            }

            // Both parent records are always created, with fixed sexes and the animal's production
            // unit, even when their numbers are missing; CreateGenealogy later skips those with an
            // empty number.
            importDeliveryBreeder.Mother = new ImportDeliveryGenealogy
                                               {
                                                   Id = Guid.NewGuid(), 
                                                   AdditionalNo = _xmlReader.GetAttribute(_ani_AdditionalNoMother), 
                                                   BreedCode = _xmlReader.GetAttribute(_ani_BreedMother), 
                                                   ProductionUnitId = productionUnitId,
                                                   Sex = Lanlavik.Porc.Core.Breeding.Sex.Female
                                               };

            importDeliveryBreeder.Father = new ImportDeliveryGenealogy
                                               {
                                                   Id = Guid.NewGuid(), 
                                                   AdditionalNo = _xmlReader.GetAttribute(_ani_AdditionalNoFather), 
                                                   BreedCode = _xmlReader.GetAttribute(_ani_BreedFather), 
                                                   ProductionUnitId = productionUnitId,
                                                   Sex = Lanlavik.Porc.Core.Breeding.Sex.Male
                                               };
            // Copies delivery date and number onto the animal; the caller passes the accepted
            // delivery's Value.
            if (importDelivery != null)
            {
                importDeliveryBreeder.DeliveryDate = importDelivery.DeliveryDate;
                importDeliveryBreeder.DeliveryNo = importDelivery.DeliveryNo;
            }

            return importDeliveryBreeder;
        }

        /// <summary>
        /// Lit les informations complementaires sur un animal d'un fichier d'import VSI
        /// </summary>
        /// <param name="importDeliveryBreeder">l'animal améliorer</param>
        /// <param name="importDelivery">la livraison associée</param>
        private ImportDeliveryBreeder ReadAnimalData(ImportDeliveryBreeder importDeliveryBreeder, ImportDelivery importDelivery)
        {
            // Clears covering and weight data first so that attributes missing on this element
            // leave them null.
            importDeliveryBreeder.Weight = null;
            importDeliveryBreeder.CoveringParity = null;
            importDeliveryBreeder.CoveringDate = null;
            importDeliveryBreeder.CoveringType = null;
            importDeliveryBreeder.CoveringBoarAdditionalNo = null;
            // The register number is read from the animal-data element and replaces any earlier
            // value, possibly with null.
            importDeliveryBreeder.RegisterNo = _xmlReader.GetAttribute(_brdAni_RegisterNo);

            String weight = _xmlReader.GetAttribute(_brdAni_Weight);

            decimal decimalValue;
            // Individual weight is parsed with the current culture and rounded through the helper
            // to one decimal place.
            if (!weight.IsNullOrEmpty() && Decimal.TryParse(weight, out decimalValue))
            {
                importDeliveryBreeder.Weight = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Decimal1, decimalValue, 1);
            }

            if (!importDeliveryBreeder.Weight.HasValue)
            {
                // Without a usable individual weight, the lot average is used. Example: lot weight
                // 250 for 2 animals gives 125, and 301 for 3 gives 100.333..., which is rounded to
                // one decimal. A zero or missing count leaves Weight null.
                if (importDelivery.BreedersNb.HasValue
                    && importDelivery.BreedersNb.Value != 0
                    && importDelivery.BreedersWeight.HasValue)
                {
                    importDeliveryBreeder.Weight = Lanlavik.Math.Round(
                        Lanlavik.Math.RoundKind.Decimal1,
                        (importDelivery.BreedersWeight / importDelivery.BreedersNb).Value,
                        1);
                }
            }

            String coveringParity = _xmlReader.GetAttribute(_brdAni_CoveringParity);

            int intValue;
            // Covering parity and date stay null when missing or unparsable; type and boar number
            // are copied as raw strings.
            if (!coveringParity.IsNullOrEmpty() && Int32.TryParse(coveringParity, out intValue))
            {
                importDeliveryBreeder.CoveringParity = intValue;
            }

            String coveringDate = _xmlReader.GetAttribute(_brdAni_CoveringDate);

            DateTime dateTimeValue;
            if (!coveringDate.IsNullOrEmpty() && DateTime.TryParse(coveringDate, out dateTimeValue))
            {
                importDeliveryBreeder.CoveringDate = dateTimeValue;
            }
            
            importDeliveryBreeder.CoveringType = _xmlReader.GetAttribute(_brdAni_CoveringType);
            importDeliveryBreeder.CoveringBoarAdditionalNo = _xmlReader.GetAttribute(_brdAni_CoveringBoarAdditionalNo);

            // The same instance is returned, now filled in, so the caller's null check after this
            // call always passes.
            return importDeliveryBreeder;
        }
        #endregion Public methods

        #region Intern class
        /// <summary>
        /// Delivery data read from one delivery element and shared with ReadAnimal and
        /// ReadAnimalData for each animal under it.
        /// </summary>
        private class ImportDelivery
        {
            public string OriginCountry
            {
                get;
                set;
            }

            public string OriginNo
            {
                get;
                set;
            }

            public string TargetCountry
            {
                get;
                set;
            }

            public string TargetNo
            {
                get;
                set;
            }

            public DateTime? DeliveryDate
            {
                get;
                set;
            }

            public string DeliveryNo
            {
                get;
                set;
            }

            public int? BreedersNb
            {
                get;
                set;
            }

            public decimal? BreedersWeight
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Read states returned by ReadNode: one per recognised element start and end, Other and
        /// EndOther for any other element, Header for declaration nodes, and End for the root's end
        /// tag, end of input or a parse error.
        /// </summary>
        internal enum VSIReadState
        {
            Header, VsiGTTT, Delivery, Animal, AnimalData, Other, EndAnimalData, EndAnimal, EndDelivery, EndOther, End
        }
        #endregion Intern class
    }
}
