/*
 * Reads genealogy data from a VSI XML document in a stream, one node at a time, classifying each
 * node as a VSIReadState. Check scans forward to the VSIGTTT element and accepts the file only if
 * its TypeInfo attribute is one of three movement kinds. ReadGenealogies scans up to the closing
 * VSIGTTT tag, turning each ANI element's attributes into an ImportGenealogyData plus one entry
 * per named parent. Both methods share _xmlReader and _currentReadState, and they rewind the
 * stream at the end, so Check can be followed by ReadGenealogies on the same stream. Errors travel
 * through BusinessResult merges, and the first failure ends the scan.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

using Lanlavik.Data;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Genetic.Imports.Genealogies
{
    public class GenealogyVSIReader : IGenealogyReader
    {
        #region Attributes

        // Movement kind values
        private const string AuthorizedMovementKindValue1 = "CIA";
        private const string AuthorizedMovementKindValue2 = "BRD";
        private const string AuthorizedMovementKindValue3 = "GENEA";

        // Node kind values
        private const string VSIHeaderElement = "VSIGTTT";
        /// <summary>
        /// Each ANI start tag is read as one animal, its data taken entirely from attributes.
        /// </summary>
        private const string AnimalElement = "ANI";

        // Element attributes
        private const string MovementKindAttribute = "TypeInfo";
        /// <summary>
        /// This attribute must be present on every ANI element. If it is absent the read fails, and
        /// if it is blank the animal is skipped.
        /// </summary>
        private const string AdditionalNoAttribute = "NoNat";
        private const string BirthDateAttribute = "DateNaiss";
        private const string OriginNoAttribute = "NoOrig";
        private const string SpecificNoAttribute = "NoCplt";
        private const string SexAttribute = "Sexe";
        private const string BreedAttribute = "Ctg";

        // Parents
        private const string FatherAdditionalNoAttribute = "NoNatPere";
        private const string FatherBreedAttribute = "CtgPere";
        private const string MotherAdditionalNoAttribute = "NoNatMere";
        private const string MotherBreedAttribute = "CtgMere";

        // Read state
        private XmlReader _xmlReader;
        /// <summary>
        /// Holds the state of the node last returned by ReadNode. ReadAnimal reads attributes only
        /// when this is Animal, so the state must be set before calling it.
        /// </summary>
        private VSIReadState _currentReadState;
        
        private Stream _stream;

        /// <summary>
        /// Header covers document and declaration nodes. VSI and Animal mark the VSIGTTT and ANI
        /// start tags, and Other marks any other element. EndAnimal and EndOther mark closing tags.
        /// End marks the closing VSIGTTT tag, the end of input, or a read error.
        /// </summary>
        internal enum VSIReadState
        {
            Header,
            VSI,
            Animal,
            Other,
            EndAnimal,
            EndOther,
            End
        }

        #endregion

        #region Properties

        public string RepositoryEditorName
        {
            get { return string.Empty; }
        }

        #endregion

        #region Methods

        public void Initialize(Stream stream)
        {
            // Any previously held stream is closed before the new one is stored.
            if (_stream != null)
            {
                _stream.Close();
            }

            _stream = stream;
        }

        public BusinessResult Check()
        {
            BusinessResult result = new BusinessResult();
            // These settings matter because ReadNode rejects every node type except document,
            // declaration, element and end element, so unignored whitespace between tags would
            // fail the import.
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreComments = true;
            settings.IgnoreProcessingInstructions = true;
            settings.IgnoreWhitespace = true;

            // Disposing the XmlReader leaves the stream open, because CloseInput defaults to
            // false, which allows the Seek after the block.
            using (_xmlReader = XmlReader.Create(_stream, settings))
            {
                BusinessResult<VSIReadState> nodeResult = ReadNode();
                result.Merge(nodeResult);
                if (!result.IsSuccess)
                {
                    return result;
                }
                _currentReadState = nodeResult.Value;

                // Skips the declaration and unrelated nodes until the header element appears.
                // Reaching End first, meaning no VSIGTTT element, falls through to the error
                // below.
                while (result.IsSuccess && (_currentReadState != VSIReadState.VSI && _currentReadState != VSIReadState.End))
                {
                    nodeResult = ReadNode();
                    result.Merge(nodeResult);
                    if (result.IsSuccess)
                    {
                        _currentReadState = nodeResult.Value;
                    }
                }

                if (result.IsSuccess)
                {
                    if (_currentReadState == VSIReadState.VSI)
                    {
                        string movementKindValue = _xmlReader.GetAttribute(MovementKindAttribute);
                        // The comparison is exact and case-sensitive, so a lower-case "cia" is
                        // rejected.
                        if (!(string.Equals(movementKindValue, AuthorizedMovementKindValue1)
                            || string.Equals(movementKindValue, AuthorizedMovementKindValue2)
	                        || string.Equals(movementKindValue, AuthorizedMovementKindValue3)))
                        {
                            result.AddError(BusinessErrorKindsCore.ImportGenealogy.ImportDataInvalid, "Core.Genetic.Imports.Genealogies.Errors.ImportInvalid");
                        }
                    }
                    else
                    {
                        result.AddError(BusinessErrorKindsCore.ImportGenealogy.ImportDataInvalid, "Core.Genetic.Imports.Genealogies.Errors.ImportInvalid");
                    }
                }
            }

            // Reset the stream's position
            _stream.Seek(0, SeekOrigin.Begin);
            
            return result;
        }

        /// <summary>
        /// The header and TypeInfo are not checked here. ANI elements are read wherever they
        /// appear, up to the closing VSIGTTT tag or the end of input.
        /// </summary>
        public BusinessResult<List<ImportGenealogyData>> ReadGenealogies(ImportGenealogySetting setting)
        {
            BusinessResult<List<ImportGenealogyData>> result = new BusinessResult<List<ImportGenealogyData>>();
            result.Value = new List<ImportGenealogyData>();
            ImportGenealogyData importedGenealogy = null;

            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreComments = true;
            settings.IgnoreProcessingInstructions = true;
            settings.IgnoreWhitespace = true;

            using (_xmlReader = XmlReader.Create(_stream, settings))
            {
                BusinessResult<VSIReadState> nodeResult = ReadNode();
                result.Merge(nodeResult);
                if (!result.IsSuccess)
                {
                    return result;
                }
                _currentReadState = nodeResult.Value;

                while (result.IsSuccess && _currentReadState != VSIReadState.End)
                {
                    if (_currentReadState == VSIReadState.Animal)
                    {
                        BusinessResult<ImportGenealogyData> readAnimalResult = ReadAnimal();
                        result.Merge(readAnimalResult);
                        // A null Value with no error means ReadAnimal skipped the element, for a
                        // blank number or an unparseable date, so nothing is added.
                        if (result.IsSuccess && readAnimalResult.Value != null)
                        {
                            importedGenealogy = readAnimalResult.Value;
                            result.Value.Add(importedGenealogy);

                            // Each parent becomes its own ManualAdd entry with a fixed sex and
                            // only its number and breed. A parent shared by several animals is
                            // added once per animal, so the list can hold duplicates.
                            if (!string.IsNullOrEmpty(importedGenealogy.FatherAdditionalNo))
                            {
                                result.Value.Add(
                                    new ImportGenealogyData
                                    {
                                        AdditionalNo = importedGenealogy.FatherAdditionalNo,
                                        Sex = Sex.Male,
                                        BreedCode = importedGenealogy.FatherBreedCode,
                                        ManualAdd = true
                                    });
                            }

                            if (!string.IsNullOrEmpty(importedGenealogy.MotherAdditionalNo))
                            {
                                result.Value.Add(
                                    new ImportGenealogyData
                                    {
                                        AdditionalNo = importedGenealogy.MotherAdditionalNo,
                                        Sex = Sex.Female,
                                        BreedCode = importedGenealogy.MotherBreedCode,
                                        ManualAdd = true
                                    });
                            }
                        }
                    }

                    // ReadAnimal must run before this call because it reads the attributes while
                    // the reader is still on the ANI start tag. Advancing first would lose them.
                    if (result.IsSuccess)
                    {
                        nodeResult = ReadNode();
                        result.Merge(nodeResult);
                    }

                    if (result.IsSuccess)
                    {
                        _currentReadState = nodeResult.Value;
                    }
                }
            }

            // Reset the stream's position
            _stream.Seek(0, SeekOrigin.Begin);

            return result;
        }

        /// <summary>
        /// Builds one animal from the attributes of the current element. When the state is not
        /// Animal it returns a successful result with a null Value.
        /// </summary>
        private BusinessResult<ImportGenealogyData> ReadAnimal()
        {
            BusinessResult<ImportGenealogyData> result = new BusinessResult<ImportGenealogyData>();

            if (_currentReadState != VSIReadState.Animal)
            {
                return result;
            }
            // Additionnal no is required
            if (_xmlReader.GetAttribute(AdditionalNoAttribute) == null)
            {
                result.AddError(BusinessErrorKindsCore.ImportGenealogy.ImportDataInvalid, "Core.Genetic.Imports.Genealogies.Errors.ImportInvalid");
                return result;
            }

            // Empty AdditionalNo: the animal is skipped
            if (string.IsNullOrWhiteSpace(_xmlReader.GetAttribute(AdditionalNoAttribute)))
            {
                return result;
            }

            ImportGenealogyData animal = new ImportGenealogyData();

            // The number is stored exactly as read, without trimming or upper-casing.
            animal.AdditionalNo = _xmlReader.GetAttribute(AdditionalNoAttribute);

            string sexValue = _xmlReader.GetAttribute(SexAttribute);
            // The comparison ignores case in the current culture, so "m", "c" and "f" are
            // accepted. Any other or missing value leaves Sex null instead of failing.
            if (string.Equals(sexValue, "M", StringComparison.CurrentCultureIgnoreCase)
                || string.Equals(sexValue, "C", StringComparison.CurrentCultureIgnoreCase)) // C = castrated male
            {
                animal.Sex = Sex.Male;
            }
            else if (string.Equals(sexValue, "F", StringComparison.CurrentCultureIgnoreCase))
            {
                animal.Sex = Sex.Female;
            }
            else
            {
                animal.Sex = null;
            }

            DateTime birthDate;
            string birthDateString = _xmlReader.GetAttribute(BirthDateAttribute);
            if (!string.IsNullOrEmpty(birthDateString))
            {
                // The value is parsed with the invariant culture. An unparseable value drops the
                // whole animal without an error, while a missing or empty one only leaves
                // BirthDate unset.
                if (!DateTime.TryParse(birthDateString, CultureInfo.InvariantCulture, DateTimeStyles.None, out birthDate))
                {
                    // Invalid date: the animal is skipped
                    return result;
                }

                animal.BirthDate = birthDate;
            }

            // GetAttribute returns null for absent attributes, so a missing parent number leaves
            // its field null and no parent entry is created.
            animal.OriginNo = _xmlReader.GetAttribute(OriginNoAttribute);
            animal.SpecificNo = _xmlReader.GetAttribute(SpecificNoAttribute);
            animal.BreedCode = _xmlReader.GetAttribute(BreedAttribute);

            animal.FatherAdditionalNo = _xmlReader.GetAttribute(FatherAdditionalNoAttribute);
            animal.FatherBreedCode = _xmlReader.GetAttribute(FatherBreedAttribute);
            animal.MotherAdditionalNo = _xmlReader.GetAttribute(MotherAdditionalNoAttribute);
            animal.MotherBreedCode = _xmlReader.GetAttribute(MotherBreedAttribute);

            result.Value = animal;

            return result;
        }

        /// <summary>
        /// Advances exactly one node and maps it to a state. An XmlException from malformed input
        /// becomes an error, and in that case, as at the end of input, the state is End because
        /// success stays false.
        /// </summary>
        private BusinessResult<VSIReadState> ReadNode()
        {
            BusinessResult<VSIReadState> result = new BusinessResult<VSIReadState>();

            bool success = false;
            try
            {
                success = _xmlReader.Read();
            }
            catch (XmlException)
            {
                result.AddError(BusinessErrorKindsCore.ImportGenealogy.ImportDataInvalid, "Core.Genetic.Imports.Genealogies.Errors.ImportInvalid");
            }

            if (success && result.IsSuccess)
            {
                switch (_xmlReader.NodeType)
                {
                    case XmlNodeType.Document:
                        result.Value = VSIReadState.Header;
                        break;
                    case XmlNodeType.XmlDeclaration:
                        result.Value = VSIReadState.Header;
                        break;
                    case XmlNodeType.Element:
                        // Names are matched by LocalName, ignoring any namespace prefix, and
                        // case-sensitively.
                        if(_xmlReader.LocalName.Equals(VSIHeaderElement))
                        {
                            result.Value = VSIReadState.VSI;
                        }
                        else if(_xmlReader.LocalName.Equals(AnimalElement))
                        {
                            result.Value = VSIReadState.Animal;
                        }
                        else
                        {
                            result.Value = VSIReadState.Other;
                        }

                        break;
                    // The closing VSIGTTT tag maps to End, so ReadGenealogies stops there and
                    // nothing after it is read.
                    case XmlNodeType.EndElement:
                        if (_xmlReader.LocalName.Equals(AnimalElement))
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
                    // For example, an element with text content fails the whole import here.
                    default:
                        result.AddError(BusinessErrorKindsCore.ImportGenealogy.ImportDataInvalid, "Core.Genetic.Imports.Genealogies.Errors.ImportInvalid");
                        // Attribute and text values are read from their element, so such nodes are not expected here
                        break;
                }
            }
            else
            {
                result.Value = VSIReadState.End;
            }

            return result;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Clearing the field after closing makes a second Dispose call do nothing.
            if (disposing && _stream != null)
            {
                _stream.Close();
                _stream = null;
            }
        }

        #endregion
    }
}
