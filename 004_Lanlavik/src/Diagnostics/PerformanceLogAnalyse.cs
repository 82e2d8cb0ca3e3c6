using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Xml;
using System.Globalization;

namespace Lanlavik.Diagnostics
{
    /// <summary>
    /// Classe permettant de créer un log à partir d'un timer et de compteur de performance 
    /// </summary>
    public class PerformanceLogAnalyse : IDisposable
    {
        private PerformanceAnalyse _perfAnalyse;
        private XmlTextWriter _xmlFile;
        private string _currentEvent;
        /// <summary>
        /// Started by Start and stopped and reset by Close; events and counters record their
        /// ElapsedTime from it.
        /// </summary>
        private Stopwatch _enlapsedTimeTest = new Stopwatch(); //mesure le temps écoulé
        private bool _appendTimeToFileNames;
        private string _fileNameResult;
        private string _fileNameLogTask;
        private bool _closed;

        #region Properties
        /// <summary>
        /// Ajoute l'heure au nom du fichier d'enregistrement à chaque exécution
        /// </summary>
        public bool AppendTimeToFileNames
        {
            get { return _appendTimeToFileNames; }
            set
            {
                _appendTimeToFileNames = value;
                // The timestamp is added each time the property is set to true, so setting it
                // twice gives two time suffixes in the name.
                AppendTimeToFileName();
            }
        }

        /// <summary>
        /// Récupère ou définit le nom du fichier de log
        /// </summary>
        public string FileNameLogTask
        {
            get { return _fileNameLogTask; }
            set { _fileNameLogTask = value; }
        }

        /// <summary>
        /// Récupère ou définit le nom du fichier d'analyse
        /// </summary>
        public string FileNameResult
        {
            get { return _fileNameResult; }
            set
            {
                _fileNameResult = value;
                // The result file name is kept in step with the analyser, which writes the
                // counters.
                _perfAnalyse.FileNameResult = value;
            }
        }

        /// <summary>
        /// Append data to file or creation a new file
        /// </summary>
        public bool AppendFile
        {
            get { return _perfAnalyse.AppendFile; }
            set { _perfAnalyse.AppendFile = value; }
        }

        /// <summary>
        /// Dictionnaire des données
        /// </summary>
        public Dictionary<string, string> LabelCurrentWorkList
        {
            get { return _perfAnalyse.LabelCurrentWorkList; }
        }

        /// <summary>
        /// Name of the event
        /// </summary>
        public string CurrentEvent
        {
            get { return _currentEvent; }
            set
            {
                _currentEvent = value;
                WriteEvent();
            }
        }
        #endregion

        /// <summary>
        /// Ajouter un compteur
        /// </summary>
        public void AddCounter(PerformanceGlobalCounter globalCounter)
        {
            AddCounter(globalCounter, ".");
        }

        /// <summary>
        /// Ajoute un compteur de performance pour les compteurs pour Global
        /// </summary>
        public void AddCounter(PerformanceGlobalCounter globalCounter, string machineName)
        {
            _perfAnalyse.AddCounter(globalCounter, machineName);
        }

        /// <summary>
        /// Ajouter un compteur
        /// </summary>
        /// <example>
        /// Add the example above for add IIS performance
        /// <code>
        /// pla.AddCounter(PerformanceProcessusCounter.PercWebServiceTimeProcess);
        /// </code>
        /// </example>
        public void AddCounter(string processName, PerformanceProcessusCounter processCounter)
        {
            AddCounter(processName, processCounter, ".");
        }

        /// <summary>
        /// Ajoute un compteur de performance pour les compteurs pour Processus
        /// </summary>
        public void AddCounter(string processName, PerformanceProcessusCounter processCounter, string machineName)
        {
            _perfAnalyse.AddCounter(processName, processCounter, machineName);
        }

        /// <summary>
        /// Ajouter un compteur
        /// </summary>
        public void AddCounter(PerformanceSqlServerCounter sqlCounter, string sqlType)
        {
            AddCounter(sqlCounter, sqlType, ".");
        }

        /// <summary>
        /// Ajoute un compteur de performance pour les compteurs pour SQL Server
        /// </summary>
        public void AddCounter(PerformanceSqlServerCounter sqlCounter, string sqlType, string machineName)
        {
            _perfAnalyse.AddCounter(sqlCounter, sqlType, machineName);
        }

        /// <summary>
        /// Ajouter l'heure au nom du fichier d'enregistrement
        /// </summary>
        private void AppendTimeToFileName()
        {
            if (_appendTimeToFileNames)
            {
                // Contains is used but the last four characters are cut off, so the name is
                // expected to end with ".xml"; "a.xml.bak" would become "a.xml" plus the time and
                // ".xml".
                if (_fileNameResult != null && _fileNameResult.Contains(".xml"))
                {
                    _fileNameResult = _fileNameResult.Substring(0, _fileNameResult.Length - 4);
                    // Colons are replaced because they are not allowed in Windows file names; e.g.
                    // "res.xml" at 14:05:09 becomes "res_14_05_09.xml" (the time format follows
                    // the current culture).
                    _fileNameResult = _fileNameResult + "_" + DateTime.Now.ToLongTimeString().Replace(":", "_") + ".xml";
                    // This runs in the constructor before _perfAnalyse exists, so a null check is
                    // needed.
                    if (_perfAnalyse != null)
                    {
                        _perfAnalyse.FileNameResult = _fileNameResult;
                    }
                }

                if (_fileNameLogTask != null && _fileNameLogTask.Contains(".xml"))
                {
                    _fileNameLogTask = _fileNameLogTask.Substring(0, _fileNameLogTask.Length - 4);
                    _fileNameLogTask = _fileNameLogTask + "_" + DateTime.Now.ToLongTimeString().Replace(":", "_") + ".xml";
                }
            }
        }

        /// <summary>
        /// Initialisation de la classe
        /// </summary>
        /// <param name="fileNameResult">Nom du fichier de résultat</param>
        /// <param name="fileNameLogTask">Nom du fichier de log</param>
        /// <param name="appendTimeToFileNames">
        /// Ajoute l'heure et les minutes qu'il est au moment du démarrage de l'enregistrement des compteurs de performance aux noms des fichiers
        /// </param>
        public PerformanceLogAnalyse(string fileNameResult, string fileNameLogTask, bool appendTimeToFileNames)
        {
            _fileNameResult = fileNameResult;
            _fileNameLogTask = fileNameLogTask;
            _appendTimeToFileNames = appendTimeToFileNames;
            AppendTimeToFileName();

            // The analyser is created after the time suffix is added, so it receives the final
            // file name.
            _perfAnalyse = new PerformanceAnalyse(_fileNameResult, false);
        }

        /// <summary>
        /// Initialisation de la classe
        /// </summary>
        public PerformanceLogAnalyse(string fileNameResult, string fileNameLogTask)
            : this(fileNameResult, fileNameLogTask, false)
        {
        }

        /// <summary>
        /// Initialisation de la classe
        /// </summary>
        public PerformanceLogAnalyse()
        {
            // No file names are set here; they must be assigned before the first event, or
            // WriteEvent throws FileNotProvidedException.
            _perfAnalyse = new PerformanceAnalyse();
        }

        /// <summary>
        /// Démarrer le complément de données
        /// </summary>
        public void Start()
        {
            // The start event is written before the stopwatch starts, so it always shows an
            // elapsed time of zero.
            CurrentEvent = "--Start--";
            _enlapsedTimeTest.Start();
        }

        /// <summary>
        /// Enregistrer un évènement sur fichier
        /// </summary>
        private void WriteEvent()
        {
            // Events can be written from several threads; the lock keeps the lazy file creation
            // and each Event element in one piece.
            lock (this)
            {
                if (_xmlFile == null)
                {
                    if (string.IsNullOrEmpty(_fileNameLogTask))
                    {
                        throw new FileNotProvidedException("Le nom du fichier n'est pas renseigner");
                    }

                    var tempXml = new XmlDocument();
                    // A null resolver keeps the loaded log from fetching external DTDs or
                    // entities.
                    tempXml.XmlResolver = null;
                    if (AppendFile && System.IO.File.Exists(FileNameLogTask))
                    {
                        // The existing log has to be loaded before the XmlTextWriter opens and
                        // truncates the same file; in append mode a missing file starts a new log.
                        tempXml.Load(FileNameLogTask);
                    }

                    _xmlFile = new XmlTextWriter(FileNameLogTask, Encoding.Default);
                    _closed = false;
                    _xmlFile.Formatting = System.Xml.Formatting.Indented;
                    _xmlFile.Indentation = 4;

                    _xmlFile.WriteStartDocument(true);
                    _xmlFile.WriteStartElement("PerfLogEvents");
                    if (AppendFile && tempXml.DocumentElement != null)
                    {
                        // Earlier events are copied under the new root, so each run rewrites the
                        // whole file with the old content followed by a new CurrentWork element.
                        tempXml.SelectNodes("/PerfLogEvents")[0].WriteContentTo(_xmlFile);
                    }

                    _xmlFile.WriteStartElement("CurrentWork");
                    _xmlFile.WriteAttributeString("DateTime", DateTime.Now.ToString(CultureInfo.CurrentCulture));
                    // Labels become attributes of CurrentWork, so keys must be valid and distinct
                    // XML attribute names. Only labels present when the first event is written are
                    // included.
                    foreach (KeyValuePair<string, string> lab in LabelCurrentWorkList)
                    {
                        _xmlFile.WriteAttributeString(lab.Key, lab.Value);
                    }
                }

                _xmlFile.WriteStartElement("Event");
                _xmlFile.WriteAttributeString("Name", _currentEvent);
                _xmlFile.WriteAttributeString("ElapsedTime", _enlapsedTimeTest.Elapsed.ToString());
                _xmlFile.WriteEndElement();
                // The file is flushed after each event, so the log is readable on disk while the
                // run goes on.
                _xmlFile.Flush();
            }
        }

        /// <summary>
        /// Écrit l'enregistrement des compteurs
        /// </summary>
        public void WriteCounter()
        {
            _perfAnalyse.WriteCounter(_enlapsedTimeTest.Elapsed.ToString());
        }

        #region IDisposable Membres

        /// <summary>
        /// Arrêter le complément de données
        /// </summary>
        public void Close()
        {
            // Writing the stop event opens the file if no event has been written yet, so the
            // _xmlFile calls below do not meet a null.
            CurrentEvent = "--Stop--";

            _enlapsedTimeTest.Stop();
            _enlapsedTimeTest.Reset();

            // WriteEndDocument closes the open CurrentWork and PerfLogEvents elements.
            _xmlFile.WriteEndDocument();
            _xmlFile.Close();

            _perfAnalyse.Close();

            // After this the next event opens and rewrites the log file again.
            _xmlFile = null;
            _closed = true;
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Close also closes the analyser; it is skipped when the caller already closed.
                if (!_closed)
                {
                    Close();
                }
            }
        }
        #endregion
    }
}
