/*
 * Text reader for the used-volumes binary format. It inherits the parsing from TextLicenceReader
 * and supplies only a French caption for each value position inside a block kind. Captions are
 * looked up by block kind and by the value's index within the block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Lanlavik.Progiciel.Data.Licence.IO.BinaryBlock;

namespace Lanlavik.Progiciel.Data.Licence.CheckVolumes
{
    internal class TextUsedVolumesReader : TextLicenceReader
    {
        /// <summary>
        /// Indexes follow the write order in UsedVolumesDataContainer.Write. The header holds the
        /// version and then the position, and the information block holds the check date and then
        /// the exhausted flag. UsedVolumes holds no values of its own, so its map is empty. For
        /// UsedVolume, indexes 0 to 3 match Code, Value, Exhausted and ResourceId. Indexes 4 and 5,
        /// ActivityResourceId and InstalledValue, have no caption. MutableData and CryptedData are
        /// not listed at all.
        /// </summary>
        private readonly Dictionary<BinaryBlockKind, Dictionary<int, String>> blockKindDataDescription =
            new Dictionary<BinaryBlockKind, Dictionary<int, String>>
                {
                    {
                        BinaryBlockKind.Header,
                        new Dictionary<int, String>
                            {
                                {0, "Numéro de version des volumétries utilisées"},
                                {1, "Position bloc variable"}
                            }
                    },
                    {
                        BinaryBlockKind.UsedVolumesInformations,
                        new Dictionary<int, String>
                            {
                                {0, "Date de dernière vérification"},
                                {1, "Volumétries dépassées ?"}
                            }
                    },
                    {BinaryBlockKind.UsedVolumes, new Dictionary<int, String>()},
                    {
                        BinaryBlockKind.Activity, new Dictionary<int, String>
                                                      {
                                                          {0, "Code de l'activité"}
                                                      }
                    },
                    {
                        BinaryBlockKind.UsedVolume,
                        new Dictionary<int, String>
                            {
                                {0, "Code de la volumétrie"},
                                {1, "Valeur de la volumétrie"},
                                {2, "Volumétrie dépassée ?"},
                                {3, "RessourceId de la volumétrie"}
                            }
                    }
                };

        internal TextUsedVolumesReader(Stream stream)
            : base(stream)
        {
        }


        /// <summary>
        /// A kind or index missing from either dictionary raises KeyNotFoundException, which is
        /// turned into an empty caption, so an unlisted block never stops the dump.
        /// </summary>
        protected override string FindDescription(BinaryBlockKind kind, int currentLine)
        {
            try
            {
                return blockKindDataDescription[kind][currentLine];
            }
            catch (KeyNotFoundException)
            {
                return "";
            }
        }
    }
}
