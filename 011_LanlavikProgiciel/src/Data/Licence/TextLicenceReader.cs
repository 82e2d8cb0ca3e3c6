/*
 * Turns the blocks and values read by the inherited Parse into text, passing it three callbacks:
 * one when a block begins, one when it ends and one for each value. ToHumanText indents by nesting
 * depth and labels each value from a table keyed by block kind and value position, ToText prints
 * kinds and raw values only, and ExtractValuesIn collects the values inside one block kind as
 * comma-separated lines, with ExtractModules and ExtractVolumes as shortcuts. Each method keeps
 * its state in locals captured by its lambdas, so this class carries nothing over from one call to
 * the next.
 */
using Lanlavik.Progiciel.Data.Licence.IO.BinaryBlock;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Lanlavik.Progiciel.Data.Licence
{
    /// <summary>
    /// Lecture d'une licence en version Text
    /// </summary>
    internal class TextLicenceReader : BinaryBlockReader
    {
        #region Fields

        /// <summary>
        /// Dictionnaire de correspondance bloc / valeur 
        /// </summary>
        private readonly Dictionary<BinaryBlockKind, Dictionary<int, string>> blockKindDataDescription = 
            new Dictionary<BinaryBlockKind, Dictionary<int, string>>
            {
                { 
                    BinaryBlockKind.Header,             
                    new Dictionary<int, string> {
                        { 0, "Numéro de version de la licence" },
                        { 1, "Position bloc fixe" },
                        { 2, "Position bloc variable" }
                    }
                },
                { 
                    BinaryBlockKind.LicenceInformations,
                    new Dictionary<int, string> {
                        { 0, "Identifiant du client" },
                        { 1, "Nom de l'application" },
                        { 2, "Typologie de la cible" },
                        { 3, "Date d'expiration de la licence" },
                        { 4, "Activation requise ?" },
                        { 5, "Identifiant du prestataire" },
                        { 6, "Licence interne ?" },
                        { 7, "Numéro de licence" },
                        { 8, "Licence démo ?" },
                        { 9, "Pays" },
                        { 10, "Licence secondaire" }
                    }
                },
                { 
                    BinaryBlockKind.DomainDescription,  
                    new Dictionary<int, string> {
                        { 0, "Identifiant du domaine" },
                        { 1, "Nom du domaine" }
                    }
                },
                { 
                    BinaryBlockKind.Activity,           
                    new Dictionary<int, string> {
                        { 0, "Code de l'activité" },
                    }
                },
                { 
                    BinaryBlockKind.Module,             
                    new Dictionary<int, string> {
                        { 0, "Code du module" },
                    }
                },
                { 
                    BinaryBlockKind.Activation,         
                    new Dictionary<int, string> {
                        { 0, "Application" },
                        { 1, "Date d'activation" },
                        { 2, "Version" },
                        { 3, "Version maximale autorisée" },
                        { 4, "Identifiant machine" }
                    }
                },
                { 
                    BinaryBlockKind.LockingData,        
                    new Dictionary<int, string> {
                        { 0, "Date de blocage" },
                        { 1, "Raison du blocage" }
                    }
                },
                { 
                    BinaryBlockKind.TermsOfUse,         
                    new Dictionary<int, string> {
                        { 0, "Conditions d'utilisation acceptées par l'utilisateur" }
                    }
                },
                { 
                    BinaryBlockKind.ActivationExpirationInformation,            
                    new Dictionary<int, string> {
                        { 0, "Date limite pour activer" }
                    }
                },
                { 
                    BinaryBlockKind.Volume,         
                    new Dictionary<int, string> {
                        { 0, "Volumétrie" },{ 1, "Volume autorisé" }
                    }
                }
            };

        #endregion

        /// <summary>
        /// The stream goes to the base reader, whose Parse walks it for every method below.
        /// </summary>
        internal TextLicenceReader(Stream stream) : base(stream)
        { }

        #region Méthodes protected virtual

        /// <summary>
        /// Permet de trouver la description des données en fonction du type de bloc.
        /// </summary>
        protected virtual string FindDescription(BinaryBlockKind kind, int currentLine)
        {
            // A kind absent from the table, or a position past its entries, yields an empty label
            // rather than an exception; e.g. Modules has no entry and position 2 of
            // DomainDescription has none, so both print ''.
            try
            {
                return this.blockKindDataDescription[kind][currentLine];
            }
            catch (KeyNotFoundException)
            {
                return "";
            }
        }

        #endregion

        #region Méthodes public virtual

        /// <summary>
        /// Lit une licence avec la gestion de l'indentation
        /// </summary>
        /// <returns>une chaine avec les données hors valeurs brutes (dates crypte ...)</returns>
        public virtual string ToHumanText()
        {
            // The stack keeps, for each block entered with a new kind, how many values were
            // labelled in it, so the count can resume when a child block closes; currentLine and
            // currentBlockKind mirror the state on top.
            Stack<BlockReaderState> stackState = new Stack<BlockReaderState>();
            StringBuilder buffer = new StringBuilder();
            int indent = 0;
            int currentLine = 0;
            BinaryBlockKind currentBlockKind = BinaryBlockKind.Undefined;

            // The begin line is written at the parent's indent, two spaces per level, before the
            // depth grows.
            BlockHandler handleBeginBlock = (kind, size) =>
                {
                    buffer.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0}Début d'un bloc de type {1} de {2} octets", new string(' ', indent * 2), kind, size));
                    indent++;
                    // Entering a block of a different kind restarts the count at 0 and pushes it;
                    // e.g. entering Activity inside Activities pushes (Activity, 0).
                    if (currentBlockKind != kind)
                    {
                        currentBlockKind = kind;
                        currentLine = 0;
                        stackState.Push(new BlockReaderState(kind, currentLine));
                    }
                };

            // Depth shrinks before writing so the end line aligns with its begin line.
            BlockHandler handleEndBlock = (kind, size) =>
                {
                    indent--;
                    buffer.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0}Fin d'un bloc de type {1} de {2} octets", new string(' ', indent * 2), kind, size));
                    // After popping, the parent's kind and saved count come back so its later
                    // values keep the right labels: with values in the order LicenceDataContainer
                    // writes them, LicenceInformations fills positions 0 to 9, a DomainDescription
                    // block follows, and the next value resumes at 10, the secondary licence
                    // entry.
                    currentLine = 0;
                    stackState.Pop();
                    if (stackState.Count != 0)
                    {
                        var state = stackState.Peek();
                        currentLine = state.CurrentLine;
                        currentBlockKind = state.BlockKind;
                    }
                };

            // Each value is labelled from the current kind and position, then the count is
            // advanced in the local and in the top state so it survives nested blocks; a value
            // arriving before any block begins would make Peek throw InvalidOperationException.
            ValueHandler handleValue = (kind, data) =>
            {
                buffer.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0}'{1}' : {2} => {3}", new string(' ', indent * 2), this.FindDescription(currentBlockKind, currentLine), kind, data));
                currentLine++;
                stackState.Peek().CurrentLine = currentLine;
            };

            this.Parse(handleBeginBlock, handleEndBlock, handleValue);
            return buffer.ToString();
        }
        /// <summary>
        /// Lit une licence avec le mode debug (Indentation + valeurs brutes)
        /// </summary>
        /// <returns>une chaine avec les valeurs brutes et l'identation</returns>
        public virtual string ToText()
        {
            // Same walk as ToHumanText with no labels, sizes or stack: every begin, end and value
            // is written at two spaces per nesting level.
            StringBuilder buffer = new StringBuilder();
            int indent = 0;
            BlockHandler handleBeginBlock = (kind, size) =>
                {
                    buffer.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0}begin {1}", new string(' ', indent * 2), kind));
                    indent++;
                };

            BlockHandler handleEndBlock = (kind, size) =>
                {
                    indent--;
                    buffer.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0}end {1}", new string(' ', indent * 2), kind));
                };

            ValueHandler handleValue = (kind, data) =>
                {
                    buffer.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0} : {1} = {2}", new string(' ', indent * 2), kind, data));
                };

            this.Parse(handleBeginBlock, handleEndBlock, handleValue);
            return buffer.ToString();
        }

        #region On hook ?
        /// <summary>
        /// Permet d'extraire les valeurs d'un bloc spécifique.
        /// </summary>
        /// <param name="blocKind">Le Kind du bloc</param>
        /// <returns>Les valeurs demandées</returns>
        public virtual string ExtractValuesIn(BinaryBlockKind blocKind)
        {
            StringBuilder buffer = new StringBuilder(); ;
            StringBuilder currentLine = new StringBuilder();

            // inTheGoodBlock is set inside a block of the requested kind; startNewLine is set at
            // every block end, so the first value after any end opens a new line and later values
            // are appended after commas.
            bool inTheGoodBlock = false;
            bool startNewLine = true;
            BlockHandler handleBeginBlock = (kind, size) =>
            {
                // Child blocks of other kinds leave the flag set, so values nested below the
                // requested block, such as each Module inside Modules, are collected.
                if (kind == blocKind)
                    inTheGoodBlock = true;
            };

            BlockHandler handleEndBlock = (kind, size) =>
            {
                startNewLine = true;
                if (kind == blocKind)
                {
                    inTheGoodBlock = false;
                    // Text reaches the result only when the requested block closes, followed by a
                    // line break; an empty block adds nothing, and a kind that never appears
                    // returns an empty string.
                    if (currentLine.Length > 0)
                    {
                        buffer.Append(currentLine);
                        buffer.AppendLine();
                        currentLine.Clear();
                    }
                }
            };

            ValueHandler handleValue = (kind, data) =>
            {
                // Example for Volumes: a Volume with code C, value 100 and an Activity A gives
                // C,100,A, because the Activity begin does not set startNewLine; the Volume end
                // does, so the next volume starts a new line.
                if (inTheGoodBlock)
                {
                    if (startNewLine)
                    {
                        // The line break between entries goes into currentLine, not buffer, since
                        // buffer only receives the block's whole text when it closes.
                        if (currentLine.Length != 0)
                        {
                            currentLine.Append(Environment.NewLine);
                        }
                        currentLine.Append(string.Format(CultureInfo.InvariantCulture, "{0}", data));
                        startNewLine = false;
                    }
                    else
                        currentLine.Append(string.Format(CultureInfo.InvariantCulture, ",{0}", data));
                }
            };

            this.Parse(handleBeginBlock, handleEndBlock, handleValue);
            return buffer.ToString();
        }

        /// <summary>
        /// Permet d'extraire les valeurs du bloc module.
        /// </summary>
        /// <returns>Les valeurs demandées</returns>
        public virtual string ExtractModules()
        {
            // Each module's code ends up on its own line, since every Module block end starts a
            // new line.
            return ExtractValuesIn(BinaryBlockKind.Modules);
        }

        /// <summary>
        /// Permet d'extraire les valeurs du bloc volume.
        /// </summary>
        /// <returns>Les valeurs demandées</returns>
        public virtual string ExtractVolumes()
        {
            // Each volume yields its code, value and any activity code on one comma-separated
            // line.
            return ExtractValuesIn(BinaryBlockKind.Volumes);
        }
        #endregion
        #endregion
    }
}
