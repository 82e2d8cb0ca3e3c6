/*
 * Reads an XML VSI artificial-insemination file from a stream and turns it into a list of
 * ImportBoarAIData, with one entry per accepted animal. Initialize hands over the stream, Check
 * verifies that the VSIGTTT root carries TypeInfo "CIA", and ReadBoarAIs walks the ANI elements
 * and their nested INFOCIA elements, merging each animal's centre entries into its record. Both
 * public read methods share _xmlReader and _currentReadState and drive the walk through ReadNode.
 * Both also rewind the stream to its start, so Check can be followed by ReadBoarAIs on the same
 * stream, which must therefore be seekable. Errors are collected in BusinessResult objects rather
 * than thrown.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Common.DataExchange;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Boars.Imports.Readers
{
    /// <summary>
    /// Lecteur d'un fichier VSI d'IA (ovin, bovin, porcin)
    /// </summary>
    public class BoarAIVSIReader : IBoarAIReader, IDataExchangeReader, IDisposable
    {
        #region Destructor
        /// <summary>
        /// Libère les ressources allouées au composant
        /// </summary>
        public void Dispose()
        {
            // Performs the managed cleanup, then tells the garbage collector that no finalizer run
            // is needed for this instance.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Libère les ressources allouées au composant
        /// </summary>
        /// <param name="disposing">Indique si on libère aussi les resource .NET</param>
        protected virtual void Dispose(bool disposing)
        {
            // The reader owns the stream given to Initialize, so the stream is closed here and the
            // field cleared; a second Dispose call then does nothing.
            if (disposing && _stream != null)
            {
                _stream.Close();
                _stream = null;
            }
        }
        #endregion

        #region Fields
        /// <summary>
        /// Only a VSIGTTT root whose TypeInfo equals this value passes Check. In the same way, only
        /// ANI elements with Sexe "M" and StatutRep "C" are imported by ReadAnimal.
        /// </summary>
        private const string AuthorizedMovementKindValue = "CIA";
        private const string AuthorizedSexValue = "M";
        private const string AuthorizedBoarStateValue = "C";
        private const string VSIHeaderElement = "VSIGTTT";
        private const string AnimalElement = "ANI";
        private const string CenterAIElement = "INFOCIA";
        private const string MovementKindAttribute = "TypeInfo";
        private const string AdditionalNoAttribute = "NoNat";
        private const string BirthDateAttribute = "DateNaiss";
        private const string OriginNoAttribute = "NoOrig";
        private const string SpecificNoAttribute = "NoCplt";
        private const string SexAttribute = "Sexe";
        private const string BreedAttribute = "Ctg";
        private const string BreederBreedAttribute = "CtgRep";
        private const string FatherAdditionalNoAttribute = "NoNatPere";
        private const string FatherBreedAttribute = "CtgPere";
        private const string MotherAdditionalNoAttribute = "NoNatMere";
        private const string MotherBreedAttribute = "CtgMere";
        private const string NameAttribute = "Nom";
        private const string StartProductionDateAttribute = "DateDeb";
        private const string EndProductionDateAttribute = "DateFin";
        private const string CenterAICodeAttribute = "NoCIA";
        private const string FarmAISiteNumberAttribute = "SousCentre";
        private const string BoarStateAttribute = "StatutRep";
        private const int AdditionalNoMaxLength = 16;
        private const int OriginNoMaxLength = 20;
        private const int BreedCodeMaxLength = 5;
        private const int NameMaxLength = 20;
        private const int CenterAICodeMaxLength = 7;
        private const int FarmAISiteNumberMaxLength = 7;
        /// <summary>
        /// Each public read method creates this anew and disposes it at the end of its using block.
        /// The private Read methods rely on it being positioned on the node that ReadNode has just
        /// reached.
        /// </summary>
        private XmlReader _xmlReader;
        /// <summary>
        /// Kind of the node last returned by ReadNode; ReadAnimal and ReadBoarCenterAI check it
        /// before reading any attributes.
        /// </summary>
        private VSIReadState _currentReadState;
        private Stream _stream;
        #endregion

        #region Properties
        /// <summary>
        /// Nom de l'éditeur de référentiel
        /// </summary>
        public string RepositoryEditorName
        {
            // No editor name is provided for this format, so the property always yields an empty
            // string.
            get { return string.Empty; }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Initialize the reader
        /// </summary>
        /// <param name="stream">Vsi Stream</param>
        public void Initialize(Stream stream)
        {
            // Replacing the stream closes the previous one, which keeps a single owned stream for
            // Dispose to close.
            if (_stream != null)
            {
                _stream.Close();
            }
            _stream = stream;
        }

        /// <summary>
        /// Check the file format
        /// </summary>
        /// <returns>a BusinessResult</returns>
        public BusinessResult Check()
        {
            var result = new BusinessResult();
            // Comments, processing instructions and whitespace are skipped, so in a normal file
            // ReadNode only meets declaration, element and end-element nodes; any other node kind
            // is reported as an error.
            var readerSettings = new XmlReaderSettings() { IgnoreComments = true, IgnoreProcessingInstructions = true, IgnoreWhitespace = true };
            // An XmlReader created over a stream with these settings leaves the stream open when
            // it is disposed, which is what allows the Seek after this block.
            using (_xmlReader = XmlReader.Create(_stream, readerSettings))
            {
                var readResult = ReadNode();
                result.Merge(readResult);
                if (result.IsSuccess)
                {
                    _currentReadState = readResult.Value;
                    // Passes over the declaration and any earlier nodes until the VSIGTTT start
                    // tag is reached, the input ends, or a read error is merged.
                    while (result.IsSuccess && (_currentReadState != VSIReadState.VSI && _currentReadState != VSIReadState.End))
                    {
                        readResult = ReadNode();
                        result.Merge(readResult);
                        if (result.IsSuccess)
                        {
                            _currentReadState = readResult.Value;
                        }
                    }
                    if (result.IsSuccess)
                    { 
                        // Stopping on End instead means no VSIGTTT start tag was found, and that
                        // is reported as invalid data.
                        if (_currentReadState == VSIReadState.VSI)
                        {
                            if (_xmlReader.GetAttribute(MovementKindAttribute) == AuthorizedMovementKindValue)
                            {
                                // Si on est sur VSIGTTT avec le bon TypeInfo, on est bon
                            }
                            else
                            {
                                // Si on est sur VSIGTTT avec le mauvais TypeInfo, on n'est pas bon
                                result.AddError(BusinessErrorKindsCore.BoarAI.ImportDataInvalid, "Core.Breeding.Boars.Errors.ImportInvalid");
                            }
                        }
                        else
                        {
                            // Si on n'est pas sur le VSIGTTT, on n'est pas bon
                            result.AddError(BusinessErrorKindsCore.BoarAI.ImportDataInvalid, "Core.Breeding.Boars.Errors.ImportInvalid");
                        }
                    }
                }
            }
            // Rewinds so that ReadBoarAIs can parse the same stream from its start after a check.
            _stream.Seek(0, SeekOrigin.Begin);
            return result;
        }

        /// <summary>
        /// Read the BoarAI
        /// </summary>
        /// <param name="setting">BoarAI setting</param>
        /// <returns>the list of BoarAI</returns>
        public BusinessResult<List<ImportBoarAIData>> ReadBoarAIs(ImportBoarAISetting setting)
        {
            var result = new BusinessResult<List<ImportBoarAIData>>();
            result.Value = new List<ImportBoarAIData>();

            // The animal currently receiving centre entries. It is null outside an accepted ANI
            // element, so the INFOCIA entries of a skipped animal are attached nowhere.
            ImportBoarAIData currentXmlAIData = null;
            // Centre entries of the current animal; the list is recreated for each accepted animal
            // and combined into it at the animal's end tag.
            List<BoarCenterAIData> boarCenterAIDataList = null;

            var readerSettings = new XmlReaderSettings() { IgnoreComments = true, IgnoreProcessingInstructions = true, IgnoreWhitespace = true };
            using (_xmlReader = XmlReader.Create(_stream, readerSettings))
            {
                var readResult = ReadNode();
                result.Merge(readResult);
                if (result.IsSuccess)
                {
                    _currentReadState = readResult.Value;
                    // Each iteration handles the node reached by the previous ReadNode call and
                    // then advances once. The walk stops at the VSIGTTT end tag, at the end of
                    // input, or at the first error.
                    while (result.IsSuccess && _currentReadState != VSIReadState.End)
                    {
                        if (_currentReadState == VSIReadState.Animal)
                        {
                            // Cleared first so that a rejected animal leaves no target for the
                            // INFOCIA entries that follow it.
                            currentXmlAIData = null;
                            var animalResult = ReadAnimal();
                            result.Merge(animalResult);
                            // A null Value without an error means the animal was filtered out and
                            // is skipped silently. This happens for a wrong sex or state, a blank
                            // number, or a birth date that cannot be parsed.
                            if (result.IsSuccess && animalResult.Value != null)
                            {
                                currentXmlAIData = animalResult.Value;
                                // The animal is added to the result at once. If it has no usable
                                // INFOCIA entries, it stays in the list without a name, centre
                                // code or production dates from this method.
                                boarCenterAIDataList = new List<BoarCenterAIData>();
                                result.Value.Add(currentXmlAIData);
                            }
                        }
                        // Centre entries are collected into the list of the current accepted animal.
                        // They are ignored once its end tag has finalised it, or a new animal
                        // starts, and currentXmlAIData is null.
                        if (_currentReadState == VSIReadState.BoarCenterIA && currentXmlAIData != null)
                        {
                            // A missing NoCIA or SousCentre attribute produces an error here,
                            // which ends the whole read rather than skipping the entry.
                            var boarCenterAIResult = ReadBoarCenterAI();
                            result.Merge(boarCenterAIResult);
                            if (result.IsSuccess && boarCenterAIResult.Value != null)
                            {
                                boarCenterAIDataList.Add(boarCenterAIResult.Value);
                            }
                        }
                        if (_currentReadState == VSIReadState.EndAnimal && currentXmlAIData != null && !boarCenterAIDataList.IsNullOrEmpty())
                        {
                            // Si la liste des centres IA n'est pas vide, on initialise les données du reproducteur avec les infos 
                            // du centre IA le plus ancien pour StartProductionDate
                            // les infos du centre IA le plus récent pour Name, FarmAINumber, CenterAICode et EndProductionDate
                            var boarCenterAIOrderedList = boarCenterAIDataList.OrderBy(item => item.StartProductionDate);
                            // OrderBy on a nullable date places entries without a start date
                            // first, so a single such entry makes the animal's StartProductionDate
                            // null. Example: entries starting at A and at B, with A before B, give
                            // the animal A as its start date.
                            currentXmlAIData.StartProductionDate = boarCenterAIOrderedList.First().StartProductionDate;
                            // The entry with the latest start date supplies the remaining fields,
                            // so its end date is used even when it is null. With one entry, first
                            // and last are the same entry.
                            var firstOrLast = boarCenterAIOrderedList.Last();
                            currentXmlAIData.Name = firstOrLast.Name;
                            currentXmlAIData.FarmAINumber = firstOrLast.FarmAISiteNumber;
                            currentXmlAIData.CenterAICode = firstOrLast.CenterAICode;
                            currentXmlAIData.EndProductionDate = firstOrLast.EndProductionDate;
                            // Detaching the finished record stops later INFOCIA elements outside
                            // this ANI from changing it.
                            currentXmlAIData = null;
                        }
                        // Advances only while no error has been merged, so a failure leaves the
                        // state unchanged and the loop condition ends the walk.
                        if (result.IsSuccess)
                        {
                            readResult = ReadNode();
                            result.Merge(readResult);
                        }
                        if (result.IsSuccess)
                        {
                            _currentReadState = readResult.Value;
                        }
                    }
                }
            }

            _stream.Seek(0, SeekOrigin.Begin);

            return result;
        }

        #endregion Public Methods

        #region Methods

        /// <summary>
        /// Read an animal element
        /// </summary>
        /// <returns>the read boar AI</returns>
        private BusinessResult<ImportBoarAIData> ReadAnimal()
        {
            var result = new BusinessResult<ImportBoarAIData>();

            // Guard for a call made on any node other than an ANI start tag: it returns an empty
            // result with neither a value nor an error.
            if (_currentReadState != VSIReadState.Animal)
            {
                return result;
            }

            // A missing NoNat, DateNaiss or Sexe attribute makes the file invalid and ends the
            // import. Values that are present but unsuitable, checked below, only skip the animal.
            if (_xmlReader.GetAttribute(AdditionalNoAttribute) == null
                || _xmlReader.GetAttribute(BirthDateAttribute) == null
                || _xmlReader.GetAttribute(SexAttribute) == null)
            {
                result.AddError(BusinessErrorKindsCore.BoarAI.ImportDataInvalid, "Core.Breeding.Boars.Errors.ImportInvalid");
                return result;
            }

            // Skips the animal without an error when its number or birth date is blank, its sex is
            // not "M", or its StatutRep is not "C". A missing StatutRep also fails this test,
            // since null differs from "C".
            if (String.IsNullOrWhiteSpace(_xmlReader.GetAttribute(AdditionalNoAttribute))
                   || String.IsNullOrWhiteSpace(_xmlReader.GetAttribute(BirthDateAttribute))
                   || _xmlReader.GetAttribute(SexAttribute) != AuthorizedSexValue
                   || _xmlReader.GetAttribute(BoarStateAttribute) != AuthorizedBoarStateValue)
            {
                return result;
            }

            var xmlAIData = new ImportBoarAIData();
            xmlAIData.AdditionalNo = _xmlReader.GetAttribute(AdditionalNoAttribute);
            DateTime tmp;
            // The birth date is parsed with the invariant culture, and text that does not parse
            // skips the animal without an error.
            if (DateTime.TryParse(_xmlReader.GetAttribute(BirthDateAttribute), CultureInfo.InvariantCulture, DateTimeStyles.None, out tmp))
            {
                xmlAIData.BirthDate = tmp;
            }
            else
            {
                // On ne lit la boar que si BirthDate est bien renseignée
                return result;
            }
            // Optional attributes are copied as read, and an absent one yields null.
            xmlAIData.OriginNo = _xmlReader.GetAttribute(OriginNoAttribute);
            xmlAIData.SpecificNo = _xmlReader.GetAttribute(SpecificNoAttribute);
            xmlAIData.FatherAdditionalNo = _xmlReader.GetAttribute(FatherAdditionalNoAttribute);
            xmlAIData.FatherBreedCode = _xmlReader.GetAttribute(FatherBreedAttribute);
            xmlAIData.MotherAdditionalNo = _xmlReader.GetAttribute(MotherAdditionalNoAttribute);
            xmlAIData.MotherBreedCode = _xmlReader.GetAttribute(MotherBreedAttribute);
            // Alimentation de la race sur l'attribut "BreedAttribute" sauf si celui-ci est vide
            // on initialise alors avec l'attribut "BreederBreedAttribute"
            if (String.IsNullOrWhiteSpace(_xmlReader.GetAttribute(BreedAttribute)))
            {
                // Example: with Ctg blank or missing and CtgRep set to X, BreedCode becomes X.
                // When both are unusable, BreedCode takes whatever CtgRep holds, possibly null.
                xmlAIData.BreedCode = _xmlReader.GetAttribute(BreederBreedAttribute);
            }
            else
            {
                xmlAIData.BreedCode = _xmlReader.GetAttribute(BreedAttribute);
            }

            result.Value = xmlAIData;

            return result;
        }


        /// <summary>
        /// Read a BoarCenterAI element
        /// </summary>
        /// <returns>the read BoarCenterAI</returns>
        private BusinessResult<BoarCenterAIData> ReadBoarCenterAI()
        {
            var result = new BusinessResult<BoarCenterAIData>();

            if (_currentReadState != VSIReadState.BoarCenterIA)
            {
                return result;
            }

            // NoCIA and SousCentre must be present, even if empty, or the whole import fails; Nom
            // and both dates are optional.
            if (_xmlReader.GetAttribute(CenterAICodeAttribute) == null
                || _xmlReader.GetAttribute(FarmAISiteNumberAttribute) == null)
            {
                result.AddError(BusinessErrorKindsCore.BoarAI.ImportDataInvalid, "Core.Breeding.Boars.Errors.ImportInvalid");
                return result;
            }

            var xmlAIData = new BoarCenterAIData();
            xmlAIData.Name = _xmlReader.GetAttribute(NameAttribute);
            xmlAIData.CenterAICode = _xmlReader.GetAttribute(CenterAICodeAttribute);
            xmlAIData.FarmAISiteNumber = _xmlReader.GetAttribute(FarmAISiteNumberAttribute);
            DateTime tmp;
            // A blank or unparsable start date is left null rather than failing, and that null
            // then affects the ordering done when the animal ends.
            if (!String.IsNullOrWhiteSpace(_xmlReader.GetAttribute(StartProductionDateAttribute))
                && DateTime.TryParse(_xmlReader.GetAttribute(StartProductionDateAttribute), CultureInfo.InvariantCulture, DateTimeStyles.None, out tmp))
            {
                xmlAIData.StartProductionDate = tmp;
            }
            if (!String.IsNullOrWhiteSpace(_xmlReader.GetAttribute(EndProductionDateAttribute))
                && DateTime.TryParse(_xmlReader.GetAttribute(EndProductionDateAttribute), CultureInfo.InvariantCulture, DateTimeStyles.None, out tmp))
            {
                xmlAIData.EndProductionDate = tmp;
            }
            result.Value = xmlAIData;

            return result;
        }


        /// <summary>
        /// Read the next XML node
        /// </summary>
        /// <returns>The read result containing the node type</returns>
        private BusinessResult<VSIReadState> ReadNode()
        {
            var result = new BusinessResult<VSIReadState>();

            bool reading = false;
            try
            {
                // Read throws XmlException on malformed input. The exception is turned into an
                // import error, and reading stays false, so the result below is marked End.
                reading = _xmlReader.Read();
            }
            catch (XmlException)
            {
                result.AddError(BusinessErrorKindsCore.BoarAI.ImportDataInvalid, "Core.Breeding.Boars.Errors.ImportInvalid");
            }

            if (reading && result.IsSuccess)
            {
                switch (_xmlReader.NodeType)
                {
                    // Both header node kinds map to Header, which the read loops pass over.
                    case XmlNodeType.Document:
                        result.Value = VSIReadState.Header;
                        break;

                    case XmlNodeType.XmlDeclaration:
                        result.Value = VSIReadState.Header;
                        break;

                    // Elements are told apart by local name only, so a namespace prefix does not
                    // matter. Unknown elements become Other and are passed over.
                    case XmlNodeType.Element:
                        if (_xmlReader.LocalName.Equals(VSIHeaderElement))
                        {
                            result.Value = VSIReadState.VSI;
                        }
                        else if (_xmlReader.LocalName.Equals(AnimalElement))
                        {
                            result.Value = VSIReadState.Animal;
                        }
                        else if (_xmlReader.LocalName.Equals(CenterAIElement))
                        {
                            result.Value = VSIReadState.BoarCenterIA;
                        }
                        else
                        {
                            result.Value = VSIReadState.Other;
                        }
                        break;

                    // The VSIGTTT end tag maps to End, which stops both read loops in the same way
                    // as the end of input.
                    case XmlNodeType.EndElement:
                    {
                        if (_xmlReader.LocalName.Equals(CenterAIElement))
                        {
                            result.Value = VSIReadState.EndBoarCenterIA;
                        }
                        else if (_xmlReader.LocalName.Equals(AnimalElement))
                        {
                            result.Value = VSIReadState.EndAnimal;
                        }
                        else if (_xmlReader.LocalName.Equals(VSIHeaderElement))
                        {
                            result.Value = VSIReadState.End;
                        }
                        else
                        {
                            result.Value = VSIReadState.EndOther;
                        }
                        break;
                    }

                    // Any other node kind, such as text or CDATA content inside an element, fails
                    // the read.
                    default:
                    {
                        result.AddError(BusinessErrorKindsCore.BoarAI.ImportDataInvalid, "Core.Breeding.Boars.Errors.ImportInvalid");
                        break;
                    }
                }
            }
            else
            {
                // The end of input, or a read error, is reported as End so that the callers' loops
                // terminate. After an error, the result also carries that error.
                result.Value = VSIReadState.End;
            }

            return result;
        }

        #endregion Methods

        /// <summary>
        /// VSI "reader" state
        /// </summary>
        internal enum VSIReadState
        {
            Header = 0,
            VSI = 1,
            Animal = 2,
            BoarCenterIA = 3,
            Other = 4,
            EndAnimal = 5,
            EndBoarCenterIA = 6,
            EndOther = 7,
            End = 8
        }

        /// <summary>
        /// Datas relative to a boar's IA center entry
        /// </summary>
        private class BoarCenterAIData
        {
            /// <summary>
            /// Name of the boar
            /// </summary>
            public string Name { get; set; }

            /// <summary>
            /// Start date of production
            /// </summary>
            public DateTime? StartProductionDate { get; set; }

            /// <summary>
            /// End date of production
            /// </summary>
            public DateTime? EndProductionDate { get; set; }

            /// <summary>
            /// IA center code
            /// </summary>
            public string CenterAICode { get; set; }

            /// <summary>
            /// Farm IA site number code
            /// </summary>
            public string FarmAISiteNumber { get; set; }
        }
    }
}
