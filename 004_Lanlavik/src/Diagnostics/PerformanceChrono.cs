using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Xml;
using System.Text;

namespace Lanlavik.Diagnostics
{
	/// <summary>
	/// Classe d'analyse de performance par le calcul d'un chronomètre enregistré dans un fichier XML de Log
	/// Reprend les mêmes fonctions que le compteur Windows Stopwatch
	/// </summary>
	public class PerformanceChrono
    {
        private Dictionary<string, Stopwatch> _counter = new Dictionary<string, Stopwatch>();

        private readonly Dictionary<string, string> _measureLabelList = new Dictionary<string, string>();

        /// <summary>
        /// Indique le nom et le chemin du fichier de log Xml.
        /// </summary>
        public string FileNameResult
        {
            get { return _fileNameResult; }
            set
            {
				// A new name means the next WriteLog starts a new file instead of merging.
				if (!string.Equals(_fileNameResult, value, StringComparison.Ordinal))
				{
					_fileNameResult = value;

					_firstWriteLog = true;
				}
            }
        }

        private string _fileNameResult = string.Empty;

        private bool _firstWriteLog = true;

        /// <summary>
        ///  Fonction renvoyant la liste des propriétés de l'instance de la classe correspondant à un métier
        /// </summary>
        public Dictionary<string, string> MeasureLabelList
        {
            get
            {
                return _measureLabelList;
            }
        }

		private XmlTextWriter createFileResult()
        {
            // Overwrites the file; WriteLog reads the old content first when it must be kept.
            XmlTextWriter xmlFile = new XmlTextWriter(_fileNameResult, Encoding.Default)
            {
                Formatting = Formatting.Indented,
                Indentation = 4
            };
        
            xmlFile.WriteStartDocument();

            xmlFile.WriteStartElement("PerfChrono");

            return xmlFile;
        }

		/// <summary>
		/// Méthode d'écriture des données de calcul de performance dans le fichier XML de Log
		/// </summary>
		/// <param name="taskName">Nom de la tache</param>
		/// <param name="xmlFile">Fichier de Log</param>
		private void WriteXml(string taskName, XmlTextWriter xmlFile)
        {
            xmlFile.WriteStartElement("Task");
            xmlFile.WriteAttributeString("Name", taskName);
            // Milliseconds written with the invariant culture; a task still running shows its time
            // so far.
            xmlFile.WriteAttributeString("ElapsedTime", _counter[taskName].ElapsedMilliseconds.ToString(CultureInfo.InvariantCulture));
            xmlFile.WriteEndElement();
        }

        /// <summary>
        /// Constructeur - PerformanceChrono
        /// </summary>
        public PerformanceChrono()
        {
        }

        /// <summary>
        /// Constructeur - PerformanceChrono
        /// </summary>
        /// <param name="fileNameResult">Nom du fichier de log Xml</param>
        public PerformanceChrono(string fileNameResult)
        {
            _fileNameResult = fileNameResult;
        }

        /// <summary>
        /// Ajout d'une tache à mesurer
        /// </summary>
        /// <param name="taskName">Nom de la tache</param>
        public void Start(string taskName)
        {
			// Start on a running task has no effect; on a stopped one it adds to the previous
			// time.
			if (_counter.ContainsKey(taskName))
			{
				_counter[taskName].Start();
			}
			else
			{
				_counter.Add(taskName, new Stopwatch());
				_counter[taskName].Start();
			}
		}

        
        /// <summary>
        /// Arrêt de mesure de la tache
        /// </summary>
        /// <param name="taskName">Nom de la tache</param>
        public void Stop(string taskName)
        {
			if (_counter.ContainsKey(taskName))
			{
				_counter[taskName].Stop();
			}
			else
			{
				throw new KeyNotExistException(taskName);
			}
		}

		/// <summary>
		/// Ecriture des données dans le Log
		/// </summary>
		public void WriteLog()
		{
			XmlTextWriter xmlFile;

			// The first write of a name overwrites any file from an earlier run.
			if (_firstWriteLog)
			{
				xmlFile = createFileResult();
				_firstWriteLog = false;
			}
			else
			{
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;

				// Later writes reload all previous measures and rewrite the whole file, so the
				// cost grows with each write.
				doc.Load(_fileNameResult);

				xmlFile = createFileResult();

				doc.SelectNodes("/PerfChrono")[0].WriteContentTo(xmlFile);
			}

			xmlFile.WriteStartElement("Measure");

			xmlFile.WriteAttributeString("DateTime", DateTime.Now.ToString(CultureInfo.CurrentCulture));

			foreach (var label in _measureLabelList)
			{
				xmlFile.WriteAttributeString(label.Key, label.Value);
			}

			// Every known task is written, including tasks that are reset or not yet stopped.
			foreach (string key in _counter.Keys)
			{
				WriteXml(key, xmlFile);
			}

			xmlFile.WriteEndElement();

			xmlFile.WriteEndDocument();

			xmlFile.Close();
		}

        /// <summary>
        /// Remise à zero du compteur
        /// </summary>
        /// <param name="taskName"></param>
        public void Reset(string taskName)
        {
			if (_counter.ContainsKey(taskName))
			{
				if (_counter[taskName].IsRunning)
				{
					// Stopping first is not needed for Stopwatch.Reset; it only keeps the call
					// path the same.
					Stop(taskName);
				}

				_counter[taskName].Reset();
			}
			else
			{
				throw new KeyNotExistException(taskName);
			}
		}

        
        /// <summary>
        /// Remise à zero des tous les compteurs
        /// </summary>
        public void ResetAll()
        {
			// Reset changes stopwatches, not the key set, so enumerating the keys while resetting
			// is allowed.
			foreach (string key in _counter.Keys)
			{
				Reset(key);
			}
		}
    }
}
