/*
 * Holds a print queue together with its print ticket and keeps the two consistent: assigning a
 * queue disposes the one it replaces, drops the cached capabilities and loads that queue's user or
 * default ticket, while assigning a ticket merges it into the current one through the queue's
 * validation. The instance owns its queue and releases it on dispose. SaveTo and the stream
 * constructor share one binary layout (an Int16 code, the queue's full name, another Int16 code,
 * then the ticket), so the two must change together. Static helpers find queues by local or UNC
 * name and convert tickets to and from a DevMode string; print system failures are traced and
 * yield null, false or unchanged state.
 */
using System;
using System.Globalization;
using System.IO;
using System.Printing;
using System.Printing.Interop;
using System.Text.RegularExpressions;
using Lanlavik.Diagnostics;
using Lanlavik.Reporting.Printing;

namespace Lanlavik.Reporting.Rendering
{
    /// <summary>
    /// Représente les paramètres d'une imprimante
    /// </summary>
    public sealed class PrinterSettings : DisposableBase
    {
        #region Serialization codes

        /// <summary>
        /// Int16 markers written before each section of the stream; the reader compares against
        /// them to know whether a queue name or a ticket follows.
        /// </summary>
        private const short SerializerCodeNone = 0;
        private const short SerializerCodePrintQueue = 1;
        private const short SerializerCodePrintTicket = 2;

        #endregion

        #region Members

        /// <summary>
        /// Owned by this instance: a replaced queue and the queue still held at dispose are both
        /// released through DisposePrintQueue.
        /// </summary>
        private PrintQueue _printQueue;
        /// <summary>
        /// Récupère ou définit la file d'impression
        /// </summary>
        public PrintQueue PrintQueue
        {
            get { return _printQueue; }
            set
            {
                // The previous queue is kept aside so it can be compared with the new one and
                // disposed once the new one is stored.
                PrintQueue backPrintQueue = _printQueue;
                _printQueue = value;

                if (_printQueue != backPrintQueue)
                {
                    // Clearing the cache makes the PrintCapabilities getter query the new queue on
                    // next access.
                    _printCapabilities = null;
                    PrintTicket = null;

                    if (backPrintQueue != null)
                    {
                        DisposePrintQueue(backPrintQueue);
                    }

                    // Goes through the PrintTicket setter, so when a ticket is already held it is
                    // merged with this one and validated against the new queue. Setting the queue
                    // to null ends here with an empty new PrintTicket.
                    PrintTicket = AcquireDefaultPrintTicket(PrintQueue);
                }
            }
        }

        private PrintCapabilities _printCapabilities;
        /// <summary>
        /// Récupère la liste des parametrages de la file d'impression
        /// </summary>
        public PrintCapabilities PrintCapabilities
        {
            get
            {
                try
                {
                    // Queried lazily and cached until the queue changes; stays null when there is
                    // no queue or the query throws.
                    if (_printCapabilities == null && _printQueue != null)
                    {
                        _printCapabilities = _printQueue.GetPrintCapabilities();
                    }
                }
                catch (PrintSystemException ex)
                {
                    Trace.Write(ex);
                }

                return _printCapabilities;
            }
        }

        private PrintTicket _printTicket;
        /// <summary>
        /// Récupère ou définit la fiche de parametrage de la file d'impression
        /// </summary>
        public PrintTicket PrintTicket
        {
            get
            {
                // The getter never returns null: with no queue it falls back to an empty ticket.
                if (_printTicket == null)
                {
                    _printTicket = AcquireDefaultPrintTicket(_printQueue);
                }

                return _printTicket;
            }
            set
            {
                // Reference comparison, so assigning the instance already held does nothing.
                if (value != _printTicket)
                {
                    if (_printTicket != null && _printQueue != null)
                    {
                        try
                        {
                            // The assigned ticket is applied as a delta over the current one and
                            // the validated result replaces it. On PrintSystemException the
                            // current ticket is kept.
                            ValidationResult backValidation = _printQueue.MergeAndValidatePrintTicket(
                                _printTicket,
                                value);

                            _printTicket = backValidation.ValidatedPrintTicket;
                        }
                        catch (PrintSystemException ex)
                        {
                            Trace.Write(ex);
                        }
                    }
                    else
                    {
                        // Without both a queue and a ticket the value is stored as is, null
                        // included, which the getter later replaces with a default.
                        _printTicket = value;
                    }
                }
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="PrinterSettings"/>
        /// </summary>
        public PrinterSettings()
            : base()
        {
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="PrinterSettings"/>
        /// </summary>
        /// <param name="stream">Flux depuis lequel sera initialisée l'instance</param>
        public PrinterSettings(System.IO.Stream stream)
            : base()
        {
            // C'est mieux de ne pas fermer ce stream

            BinaryReader binaryReader = new BinaryReader(stream);

            // Layout: Int16 code, then the queue's full name only when the code is
            // SerializerCodePrintQueue; any other code skips the name. The queue is restored
            // before the ticket so the ticket is merged against it. The reader is not disposed,
            // which would close the caller's stream.
            short codeType = binaryReader.ReadInt16();
            if (codeType == SerializerCodePrintQueue)
            {
                // GetPrintQueue returns null when the name cannot be resolved, leaving this
                // instance without a queue.
                PrintQueue = GetPrintQueue(binaryReader.ReadString());
            }

            codeType = binaryReader.ReadInt16();
            if (codeType == SerializerCodePrintTicket)
            {
                // The ticket is read straight from the underlying stream right after its code.
                PrintTicket = new PrintTicket(binaryReader.BaseStream);
            }
        }

        #endregion

        #region Static

        /// <summary>
        /// Prefers the queue's user ticket, then its default ticket; always returns a non-null
        /// ticket, an empty one when neither is available or reading them throws.
        /// </summary>
        private static PrintTicket AcquireDefaultPrintTicket(PrintQueue printQueue)
        {
            PrintTicket printTicket = null;

            try
            {
                if (printQueue != null)
                {
                    printTicket = printQueue.UserPrintTicket;
                    if (printTicket == null)
                    {
                        printTicket = printQueue.DefaultPrintTicket;
                    }
                }
            }
            catch (PrintSystemException ex)
            {
                printTicket = null;
                Trace.Write(ex);
            }

            if (printTicket == null)
            {
                printTicket = new PrintTicket();
            }

            return printTicket;
        }

        #endregion

        #region Private

        /// <summary>
        /// Libère les ressources de la file d'impression
        /// </summary>
        /// <param name="printQueue">File d'impression à libérer</param>
        private static void DisposePrintQueue(PrintQueue printQueue)
        {
            // Releases the ticket manager bound to the queue before disposing the queue itself.
            if (printQueue != null)
            {
                // Informe le gestionnaire de l'imprimante courante, qu'il ne doit pas utiliser de USERPREFERENCE
                PrintTicketManagerHelper.ReleasePrintTicketManager(printQueue);
                printQueue.Dispose();
                printQueue = null;
            }
        }

        #endregion

        #region Public

        /// <summary>
        /// Crée les paramètres de l'imprimante par défaut
        /// </summary>
        /// <returns><see cref="PrinterSettings"/></returns>
        public static PrinterSettings AcquireDefaultPrint()
        {
            try
            {
                // The queue is handed to the new instance, which then owns and disposes it.
                PrintQueue printQueue = LocalPrintServer.GetDefaultPrintQueue();
                if (printQueue != null)
                {
                    PrinterSettings printerSettings = new PrinterSettings();
                    printerSettings.PrintQueue = printQueue;
                    return printerSettings;
                }
            }
            catch (PrintSystemException ex)
            {
                Trace.Write(ex);
            }

            return null;
        }

        /// <summary>
        /// Effectue une obtention de la file d’impression par rapport à son nom
        /// </summary>
        /// <param name="name">Nom de la file d'impression</param>
        /// <returns><see cref="PrintQueue"/></returns>
        public static PrintQueue GetPrintQueue(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            try
            {
                Uri uri = null;
                if (Uri.TryCreate(name, UriKind.Absolute, out uri) && uri.IsUnc)
                {
                    // Splitting on the first character, a name such as "\\srv\q" gives the tokens
                    // "", "", "srv" and "q", so index 2 is the server and index 3 the queue.
                    string[] tokens = name.Split(name[0]);

                    PrintServer printServer = new PrintServer(
                        string.Format(
                            CultureInfo.InvariantCulture,
                            "\\\\{0}",
                            tokens[2]));

                    foreach (PrintQueue printQueue in printServer.GetPrintQueues())
                    {
                        // On a remote server only shared queues match; names compare without
                        // regard to case.
                        if (printQueue.IsShared && printQueue.Name.Equals(tokens[3], StringComparison.CurrentCultureIgnoreCase))
                        {
                            return printQueue;
                        }
                    }
                }
                else
                {
                    // Any local queue whose name matches ignoring case is returned, not only
                    // shared ones.
                    using (LocalPrintServer localPrintServer = new LocalPrintServer())
                    {
                        foreach (PrintQueue printQueue in localPrintServer.GetPrintQueues())
                        {
                            if (printQueue.Name.Equals(name, StringComparison.CurrentCultureIgnoreCase))
                            {
                                return printQueue;
                            }
                        }
                    }
                }
            }
            catch (PrintSystemException ex)
            {
                Trace.Write(ex);
            }

            try
            {
                // Reached when the lookup above found nothing or threw. The machine group is two
                // backslashes plus the shortest text up to the next backslash, the queue group is
                // the rest: "\\srv\q\x" gives machine "\\srv" and queue "q\x". Exceptions other
                // than PrintSystemException propagate.
                Match match = Regex.Match(name, @"(?<machine>\\\\.*?)\\(?<queue>.*)");
                if (match.Success)
                {
                    return new PrintServer(match.Groups["machine"].Value).GetPrintQueue(match.Groups["queue"].Value);
                }
            }
            catch (PrintSystemException ex)
            {
                Trace.Write(ex);
            }

            return null;
        }

        /// <summary>
        /// Sauvegarde l'instance dans le flux donné en argument
        /// </summary>
        /// <param name="stream">Flux dans lequel l'instance courante sera sauvegardée</param>
        public void SaveTo(Stream stream)
        {
            // C'est mieux de ne pas fermer ce stream

            BinaryWriter binaryWriter = new BinaryWriter(stream);

            // Mirrors the stream constructor; the name is written length-prefixed so ReadString
            // can read it back.
            if (PrintQueue != null && !string.IsNullOrEmpty(PrintQueue.FullName))
            {
                binaryWriter.Write(SerializerCodePrintQueue);
                binaryWriter.Write(PrintQueue.FullName);
            }
            else
            {
                binaryWriter.Write(SerializerCodeNone);
            }

            // The getter supplies a default ticket when none is held, so a ticket section is
            // written even if no ticket was set.
            if (PrintTicket != null)
            {
                binaryWriter.Write(SerializerCodePrintTicket);
                PrintTicket.SaveTo(binaryWriter.BaseStream);
            }
            else
            {
                binaryWriter.Write(SerializerCodeNone);
            }
        }
        #endregion

        #region DisposableBase overrides

        /// <summary>
        /// Libère les ressources managées
        /// </summary>
        protected override void DisposeManagedResources()
        {
            // Releases the queue still owned by this instance before the base cleanup.
            DisposePrintQueue(PrintQueue);

            base.DisposeManagedResources();
        }

        #endregion

        #region Convert

        /// <summary>
        /// Convertit le PrintTicket en DevModeAscii
        /// </summary>
        /// <param name="printerSettings">Enregistrement PrinterSettings à traiter</param>
        /// <returns>DevMode converti en string hexa</returns>
        public static string ConvertPrintTicketToAsciiStringDevMode(PrinterSettings printerSettings)
        {
            if ((printerSettings == null) || (printerSettings.PrintQueue == null))
            {
                return null;
            }

            byte[] devModeBits = null;
            // The converter is bound to the queue's full name and schema version and disposed as
            // soon as the conversion is done.
            using (PrintTicketConverter printTicketConv = new PrintTicketConverter(printerSettings.PrintQueue.FullName, printerSettings.PrintQueue.ClientPrintSchemaVersion))
            {
                devModeBits = printTicketConv.ConvertPrintTicketToDevMode(printerSettings.PrintTicket, BaseDevModeType.UserDefault);
            }

            if ((devModeBits == null) || (devModeBits.Length == 0))
            {
                return null;
            }

            // The DevMode bytes are returned as a hexadecimal string, or null when the conversion
            // produced no bytes.
            return Lanlavik.BaseConverter.HexaToAscii(devModeBits);
        }

        /// <summary>
        /// Convertit un DevMode en PrintTicket
        /// </summary>
        /// <param name="devModeAscii">Chaine de caractères contenant le DevMode à convertir en PrintTicket</param>
        /// <param name="printerSettings">Enregistrement PrinterSettings à modifier</param>
        /// <returns>True si la conversion a été effectuée</returns>
        public static bool ConvertAsciiStringDevModeToPrintTicket(string devModeAscii, PrinterSettings printerSettings)
        {
            if ((string.IsNullOrEmpty(devModeAscii)) || (printerSettings == null) || (printerSettings.PrintQueue == null))
            {
                return false;
            }

            // The string is upper-cased before conversion back to bytes.
            byte[] devModeBits = Lanlavik.BaseConverter.AsciiToHexa(devModeAscii.ToUpperInvariant());
            if ((devModeBits == null) || (devModeBits.Length == 0))
            {
                return false;
            }

            PrintTicket curPrintTicket = null;
            using (PrintTicketConverter converter = new PrintTicketConverter(printerSettings.PrintQueue.FullName, printerSettings.PrintQueue.ClientPrintSchemaVersion))
            {
                curPrintTicket = converter.ConvertDevModeToPrintTicket(devModeBits);
            }

            if (curPrintTicket != null)
            {
                // Assigned through the setter, so the converted ticket is merged with the current
                // one and validated by the queue.
                printerSettings.PrintTicket = curPrintTicket;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Effectue une copie du PrintTicket.
        /// </summary>
        /// <param name="printerSettings">Paramètres d'impression source.</param>
        internal void ApplySettings(PrinterSettings printerSettings)
        {
            if (printerSettings == null)
            {
                return;
            }

            if (printerSettings.PrintQueue != null)
            {
                try
                {
                    // A new PrintQueue is built on the same server and name so this instance owns
                    // its own queue, independent of the source's. The ticket is applied afterwards
                    // so it merges against that new queue; if it throws, the queue may already
                    // have been replaced.
                    PrintQueue = new PrintQueue(printerSettings.PrintQueue.HostingPrintServer, printerSettings.PrintQueue.Name);
                    PrintTicket = printerSettings.PrintTicket;
                }
                catch (PrintSystemException ex)
                {
                    Trace.Write(ex);
                }
            }
        }
        #endregion
    }
}
