using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Xml;
using System.Text;

namespace Lanlavik.Diagnostics
{
	/// <summary>
	/// Analyse de la performance avec gestion des compteurs systèmes à l'aide d'un fichier XML de Log.
	/// </summary>
	public class PerformanceAnalyse : IDisposable
    {
        private List<PerformanceCounter> _perfList;

        /// <summary>
        /// Written as attributes of each CurrentWork element; keys must be valid XML attribute
        /// names and must not be "DateTime" or "EnlapsedTime".
        /// </summary>
        private readonly Dictionary<string, string> _labelCurrentWorkList = new Dictionary<string, string>();

        private XmlTextWriter _xmlFile = null;

        private string _fileNameResult;

        /// <summary>
        /// Constructeur - PerformanceAnalyse
        /// </summary>
        public PerformanceAnalyse()
        {

            _perfList = new List<PerformanceCounter>();

        }

        /// <summary>
        /// Constructeur - PerformanceAnalyse
        /// </summary>
        /// <param name="fileName">Nom du fichier de log Xml </param>
        /// <param name="appendFile">Etat du fichier d'écriture </param>
        public PerformanceAnalyse(string fileName, bool appendFile): this()
        {
            _fileNameResult = fileName;

            _appendFile = appendFile;

        }

        private bool _appendFile;

        /// <summary>
        /// Indique le mode (ajout/reset) de l'écriture dans le fichier Xml
        /// </summary>
        public bool AppendFile
        {
            get { return _appendFile; }
            set { _appendFile = value; }
        }
        
        /// <summary>
        /// Indique le nom et le chemin du fichier de log Xml.
        /// </summary>
        public string FileNameResult
        {
            get { return _fileNameResult; }
            set
            {
				// Once the writer is open the file name is fixed; setting the same name again is
				// allowed.
				if (_xmlFile != null && !string.Equals(_fileNameResult, value, StringComparison.Ordinal))
				{
					throw new FileNotProvidedException("Le nom de fichier ne peut etre changer en cours de test");
				}

				_fileNameResult = value;
            }
        }

        /// <summary>
        ///  Fonction renvoyant la liste des propriétés de l'instance de la classe correspondant à un métier
        /// </summary>
        public Dictionary<string, string> LabelCurrentWorkList
        {
            get
            {
                return _labelCurrentWorkList;
            }
        }

		/// <summary>
		/// Méthode qui renvoie le nom d'instance d'un compteur de performance
		/// </summary>
		/// <param name="perf">Compteur de performance </param>
		/// <returns>Nom d'instance du compteur de performance</returns>
		private static string GetInstanceName(PerformanceCounter perf)
        {
            string instanceName = perf.MachineName + "\\";

            // Counters are grouped by "machine\instance"; counters with no instance share the
            // "None" group.
            return instanceName + (perf.InstanceName ?? "None");
        }

        
        /// <summary>
        /// Méthode de comparaison entre deux compteurs de performance.
        /// </summary>
        /// <param name="process1">Valeur du premier processus à comparer</param>
        /// <param name="process2">Valeur du second processus à comparer</param>
        /// <returns>Entier correspondant à la comparaison entre deux processus</returns>
        static int ComparePerfCounter(PerformanceCounter process1, PerformanceCounter process2)
        {
            string processName1 = GetInstanceName(process1);
            string processName2 = GetInstanceName(process2);
            
			return String.Compare(processName1, processName2, StringComparison.CurrentCulture);
        }   

        /// <summary>
        /// Ajout d'un compteur Windows
        /// </summary>
        /// <param name="globalCounter">Compteur Windows</param>
        public void AddCounter(PerformanceGlobalCounter globalCounter)
        {
            var counter = PerformanceCounters.CreatePerformanceCounter(globalCounter, ".");

            counter.Alias = PerformanceCounters.GetAliasProcess(globalCounter);

            _perfList.Add(counter);

			// Sorting keeps counters of the same instance next to each other, which WriteCounter
			// needs to open one Process element per group.
			_perfList.Sort(ComparePerfCounter);
        }

		/// <summary>
		/// Ajout d'un compteur Windows
		/// </summary>
		/// <param name="globalCounter">Compteur Windows</param>
		/// <param name="machineName">Nom de machine</param>
		public void AddCounter(PerformanceGlobalCounter globalCounter, string machineName)
		{
			var counter = PerformanceCounters.CreatePerformanceCounter(globalCounter, machineName);

			counter.Alias = PerformanceCounters.GetAliasProcess(globalCounter);

			_perfList.Add(counter);

			_perfList.Sort(ComparePerfCounter);
		}

		/// <summary>
		/// Ajout d'un compteur MS SQL server
		/// </summary>
		/// <param name="sqlCounter">Compteur MS SQL server</param>
		/// <param name="sqlType">Nom d'instance de la base SQL Server</param>
		public void AddCounter(PerformanceSqlServerCounter sqlCounter, string sqlType)
		{
			AddCounter(sqlCounter, sqlType, ".");
		}

		/// <summary>
		/// Ajout d'un compteur MS SQL server
		/// </summary>
		/// <param name="sqlCounter">Compteur MS SQL server</param>
		/// <param name="sqlType">Nom d'instance de la base SQL Server</param>
		/// <param name="machineName">Nom de machine</param>
		public void AddCounter(PerformanceSqlServerCounter sqlCounter, string sqlType, string machineName)
		{
			var counter = PerformanceCounters.CreatePerformanceCounter(sqlCounter, sqlType, machineName);

			// The machine name is set again after creation.
			counter.MachineName = machineName;

			counter.Alias = PerformanceCounters.GetAliasProcess(sqlCounter);

			_perfList.Add(counter);

			_perfList.Sort(ComparePerfCounter);
		}

		/// <summary>
		/// Ajout d'un compteur système d'un processus.
		/// </summary>
		/// <param name="processName">Nom du processus</param>
		/// <param name="processCounter">Compteur système Windows</param>
		public void AddCounter(string processName, PerformanceProcessusCounter processCounter)
        {
            AddCounter(processName, processCounter, ".");
        }

		/// <summary>
		/// Ajout d'un compteur système d'un processus.
		/// </summary>
		/// <param name="processName">Nom du processus</param>
		/// <param name="processCounter">Compteur système Windows</param>
		/// <param name="machineName">Nom de machine</param>
		public void AddCounter(string processName, PerformanceProcessusCounter processCounter, string machineName)
		{

			if (string.IsNullOrEmpty(processName))
			{
				throw new NullCounterNameException("Vous devez renseigner un nom de processus");
			}

			var counter = PerformanceCounters.CreatePerformanceCounter(processCounter,machineName);

			counter.Alias = PerformanceCounters.GetAliasProcess(processCounter);

			// Instance and machine are set after creation, so they override what the factory set.
			counter.InstanceName = processName;

			counter.MachineName = machineName;

			_perfList.Add(counter);

			_perfList.Sort(ComparePerfCounter);
		}

		/// <summary>
		/// Ecrit dans le fichier XML les informationts de compteurs systèmes récupérer.
		/// </summary>
		public void WriteCounter()
        {
            WriteCounter(DateTime.Now.ToString(CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// Ecrit dans le fichier XML les informationts de compteurs systèmes récupérer sur le temps.
        /// </summary>
        public void WriteCounter(string enlapsedTime)
        {
            List<string> valueList = new List<string>();

            foreach (var counter in _perfList)
            {
                try
                {
                    // Values are read before the file is opened, in _perfList order; the index in
                    // the writing loop depends on that order staying the same.
                    valueList.Add(counter.GetValue());
                }
                catch (InvalidOperationException)
                {
                    // Certaines des valeurs récupérées peuvent entrainer une erreur (processus arrêté par exemple)
                    valueList.Add("......");
                }
            }

            if (_xmlFile==null)
            {
                if (string.IsNullOrEmpty(FileNameResult))
                {
                    throw new FileNotProvidedException("Le nom du fichier n'est pas renseigner");
                }

                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;

                if (AppendFile && System.IO.File.Exists(FileNameResult))
                {
                    // Existing content is loaded before the writer truncates the same file, then
                    // written back inside the new root.
                    doc.Load(FileNameResult);
                }

                _xmlFile = new XmlTextWriter(FileNameResult, Encoding.Default)
                               {
                                   Formatting = Formatting.Indented,
                                   Indentation = 4
                               };

                // Standalone="yes" document; the root stays open until Close writes the end of the
                // document.
                _xmlFile.WriteStartDocument(true);

                _xmlFile.WriteStartElement("PerfAnalyse");
                // Flushing writes the root start tag before the old content is copied in.
                _xmlFile.Flush();

                if (AppendFile && doc.DocumentElement != null)
                {
                    doc.SelectNodes("/PerfAnalyse")[0].WriteContentTo(_xmlFile);
                }
            }
			// The lock covers writing only; opening the file above is done outside it.
			lock (this)
			{
				_xmlFile.WriteStartElement("CurrentWork");

				foreach (var label in _labelCurrentWorkList)
				{
					_xmlFile.WriteAttributeString(label.Key, label.Value);
				}

				_xmlFile.WriteAttributeString("DateTime", DateTime.Now.ToString(CultureInfo.CurrentCulture));
				_xmlFile.WriteAttributeString("EnlapsedTime", enlapsedTime);

				string lastProcName = "";

				if (_perfList.Count > 0)
				{
					int indice = 0;
					foreach (var p in _perfList)
					{
						string procName = GetInstanceName(p);
						// Works only because the list is sorted by group name; unsorted counters
						// would repeat Process elements.
						if (!string.Equals(lastProcName, procName, StringComparison.Ordinal))
						{
							if (!string.IsNullOrEmpty(lastProcName))
							{
								_xmlFile.WriteEndElement();
							}

							_xmlFile.WriteStartElement("Process");
							_xmlFile.WriteAttributeString("Name", procName);
							lastProcName = procName;
						}

			            _xmlFile.WriteStartElement("Perf");

			            _xmlFile.WriteAttributeString("Id", p.Alias);
			            _xmlFile.WriteAttributeString("Value", valueList[indice++]);

			            _xmlFile.WriteEndElement();
					}
					// Closes the last Process group.
					_xmlFile.WriteEndElement();
				}

				_xmlFile.WriteEndElement();

				// Each record is flushed so the file holds all records written so far even if
				// Close is never called, though the root end tag is then missing.
				_xmlFile.Flush();
			}            
        }

		/// <summary>
		/// Ferme le flux d'écriture XML
		/// </summary>
		public void Close()
        {
            if (_xmlFile != null)
            {
                // WriteEndDocument closes the open root, so the file becomes well-formed only
                // here.
                _xmlFile.WriteEndDocument();
                _xmlFile.Close();

				// After close a new WriteCounter opens the file again; without AppendFile it
				// starts over.
				_xmlFile = null;
            }
        }

		/// <summary>
		/// Dispose the object
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Actual Dispose method
		/// </summary>
		/// <param name="disposing"></param>
		private void Dispose(bool disposing)
		{
			if (disposing)
			{
				Close();
			}
		}
    }
}
