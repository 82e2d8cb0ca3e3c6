using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Lanlavik.Diagnostics
{
	/// <summary>
	/// Ensemble de chronomètres identifiés par leur nom.
	/// </summary>
	/// <remarks>
	/// Les noms contenant des points désignent des sous chronomètres ("Pere.Fils").
	/// </remarks>
	[SuppressMessage("Microsoft.Design", "CA1010:CollectionsShouldImplementGenericInterface")]
	[SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix")]
	public class Chronos : IEnumerable
	{
		/// <summary>
		/// Shared instance for the whole process; the class holds no lock, so concurrent use from
		/// several threads must be serialised by callers.
		/// </summary>
		private static readonly Chronos _instance = new Chronos();

		private Hashtable _chronos;

		/// <summary>
		/// Dotted path of the top-level chronos currently running, e.g. "Load.Parse" while "Parse"
		/// runs inside "Load".
		/// </summary>
		private string _context = "";

		private string _applicationName = "MyApplication";

		/// <summary>
		/// Constructeur.
		/// </summary>
		public Chronos()
		{
			_chronos = new Hashtable(20);
		}

		/// <summary>
		/// Instance partagée de l'application.
		/// </summary>
		public static Chronos Instance
		{
			get { return _instance; }
		}

		/// <summary>
		/// Entrée dans le contexte d'un chronomètre de premier niveau.
		/// </summary>
		/// <param name="id">Nom du chronomètre démarré</param>
		internal void Start(string id)
		{
			// Only top-level names (no dot) change the context; sub-chronos are reached through
			// the context path.
			if (id.IndexOf('.') != -1)
				return;

			if (!StringHelper.IsNullOrEmpty(_context))
				_context = _context + "." + id;
			else
				_context = id;

			// The composed path chrono, e.g. "Load.Parse", is started only when nested; it is
			// created on first use by the indexer.
			if (_context.IndexOf('.') != -1)
				this[_context].Start();
		}

		/// <summary>
		/// Sortie du contexte d'un chronomètre de premier niveau.
		/// </summary>
		/// <param name="id">Nom du chronomètre arrêté</param>
		[SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", MessageId = "System.String.EndsWith(System.String,System.StringComparison)")]
		internal void Stop(string id)
		{
			if (id.IndexOf('.') != -1)
				return;

			// Only the innermost context entry can be popped; a Stop for any other name leaves the
			// context unchanged.
			if (_context.EndsWith("." + id, StringComparison.InvariantCulture))
			{
				this[_context].Stop();
				// Removes ".id" from the end, e.g. "Load.Parse" less "Parse" gives "Load".
				_context = _context.Substring(0, _context.Length - id.Length - 1);
			}
			else if (string.Equals(_context, id, StringComparison.Ordinal))
			{
				// A lone top-level context has no composed chrono, so it is only cleared.
				_context = "";
			}
		}

		/// <summary>
		/// Renvoie le chronomètre du nom donné, créé au besoin.
		/// </summary>
		/// <param name="id">Nom du chronomètre</param>
		public Chrono this[string id]
		{
			get
			{
				// Missing names are created on read, so even a lookup adds an entry that then
				// shows up in Results.
				if (!_chronos.ContainsKey(id))
				{
					Chrono chrono = new Chrono(id);
					// The owner link lets the chrono drive the context path and find its children.
					chrono.Owner = this;
					_chronos.Add(id, chrono);
				}
				return (Chrono) _chronos[id];
			}
		}

		/// <summary>
		/// Résultats de tous les chronomètres sous forme de texte tabulé.
		/// </summary>
		/// <returns>Une ligne d'en-tête puis une ligne par chronomètre, triées</returns>
		public string Results()
		{
			ArrayList lines = new ArrayList();
			string osVersion = Environment.OSVersion.Version.ToString();
			string clrVersion = Environment.Version.ToString();

			foreach (DictionaryEntry dicEntry in _chronos)
			{
				Chrono chrono = (Chrono) dicEntry.Value;
				// Machine, version and scenario columns are fixed literals; only the application
				// name, OS and CLR version vary.
				lines.Add(String.Format(CultureInfo.CurrentCulture,
					"{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}\t{9}\t{10}\t{11:F0}\t{12}\t{13}\t{14:F1}\t{15}\t{16}\t{17:F2}",
					"MaMachine", ApplicationName, "1.0.?", osVersion, clrVersion,
					chrono.Id, chrono.ParentId, "Scenario1", "1",
					chrono.MilliSeconds, chrono.ChildMilliseconds, chrono.PercentInParent,
					chrono.InnerMilliseconds, chrono.NBCall, chrono.AverageMilliSeconds,
					chrono.MinMilliSeconds, chrono.MaxMilliSeconds, chrono.StandardDeviationMilliSeconds));
			}
			// Lines are sorted as text, so each starts with the same fixed prefix and the order
			// follows chrono Id then ParentId.
			lines.Sort();

			StringBuilder result = new StringBuilder();
			// Header column order must match the format string above.
			result.Append("MachineName\tApplication\tVersion\tOS\tNetCf\tKey\tParentKey\tScenario\tNum\tTotal\tChild\tPercentInParent\tInner\tNbCall\tMoy\tMin\tMax\tEcartT");
			foreach (string line in lines)
			{
				result.Append("\r\n");
				result.Append(line);
			}
			return result.ToString();
		}

		/// <summary>
		/// Nom de l'application reporté dans les résultats.
		/// </summary>
		public string ApplicationName
		{
			get { return _applicationName; }
			set { _applicationName = value; }
		}

		/// <summary>
		/// Enregistre les résultats dans un fichier texte.
		/// </summary>
		/// <param name="fileName">Chemin du fichier</param>
		public void SaveToFile(string fileName)
		{
			// File.CreateText overwrites an existing file.
			using (StreamWriter writer = File.CreateText(fileName))
			{
				writer.Write(Results());
			}
		}

		/// <summary>
		/// Supprime tous les chronomètres.
		/// </summary>
		public void Clear()
		{
			// Clears the chronos but not the context path.
			_chronos.Clear();
		}

		/// <summary>
		/// Enumère les chronomètres (DictionaryEntry : nom, Chrono).
		/// </summary>
		/// <returns>L'énumérateur</returns>
		public IEnumerator GetEnumerator()
		{
			return _chronos.GetEnumerator();
		}
	}

    /// <summary>
    /// Permet de chronometrer le temps CPU et le temps de réponse d'une portion de code tout en tenant compte des tâches exécutées pour le compte des autres threads d'une application.
    /// <see cref="CpuStopWatch.TotalProcessorTimeWithBiggestPriorityOfOwnerThread"/>
    /// </summary>
    public class CpuStopWatch
	{
		/// <summary>
		/// GetCurrentThreadId gives the OS thread id, which is what ProcessThread.Id reports,
		/// unlike the managed thread id.
		/// </summary>
		internal static class NativeMethods
		{
			/// <summary>
			/// https://msdn.microsoft.com/en-us/library/windows/desktop/ms683183(v=vs.85).aspx
			/// </summary>
			/// <returns>le current thread id</returns>
			[System.Runtime.InteropServices.DllImport("kernel32.dll")]
			internal static extern int GetCurrentThreadId();
		}

		private System.Diagnostics.Stopwatch _stopWatch;

		private readonly int _ownerThreadId;

		private CpuStopWatchInfo[] _startSnapShoot;

		private List<CpuStopWatchInfo> _infos = new List<CpuStopWatchInfo>();

		private TimeSpan _startProcessProcessorTime;

		private TimeSpan _totalProcessProcessorTime;

		/// <summary>
		/// Constructeur.
		/// </summary>
		public CpuStopWatch()
		{
			// The instance is tied to the creating thread; the per-thread times are matched
			// against this id.
			_ownerThreadId = NativeMethods.GetCurrentThreadId();
			_stopWatch = new System.Diagnostics.Stopwatch();
		}

		/// <summary>
		/// Identifiant système du thread qui a créé l'instance.
		/// </summary>
		public int OwnerThreadId
		{
			get { return _ownerThreadId; }
		}


		/// <summary>
		/// Permet d'obtenir la durée totale mesurée par l'ensemble des intervalles de temps exécutés.
		/// </summary>
		public TimeSpan TotalDuration
		{
			get
			{
				// Converts raw Stopwatch ticks to TimeSpan ticks; e.g. 3,000,000 ticks at
				// 3,000,000 Hz gives 10,000,000 TimeSpan ticks, one second.
				return System.Diagnostics.Stopwatch.IsHighResolution
			   ? new TimeSpan(_stopWatch.ElapsedTicks * TimeSpan.TicksPerSecond / System.Diagnostics.Stopwatch.Frequency)
			   : _stopWatch.Elapsed;
			}
		}



		private static CpuStopWatchInfo[] SnapShootThreadsInfo()
		{
			var process = System.Diagnostics.Process.GetCurrentProcess();
			// Threads.Count is read again on each loop turn and can differ from the array size if
			// the process's thread list changes during the loop.
			var result = new CpuStopWatchInfo[process.Threads.Count];
			for (int i = 0; i < process.Threads.Count; i++)
			{
				System.Diagnostics.ProcessThread processThread = process.Threads[i];
				try
				{
					result[i] = new CpuStopWatchInfo(processThread);
				}
				catch (System.InvalidOperationException)
				{
					// A thread that has ended between listing and reading is kept with zero CPU
					// time so the snapshot still covers it.
					result[i] = new CpuStopWatchInfo(processThread.Id, new TimeSpan(), processThread.CurrentPriority);
				}
			}
			return result;
		}

		/// <summary>
		/// Déclenche la mesure du temps écoulé.
		/// </summary>
		public void Start()
		{
			_stopWatch.Start(); 
			_startSnapShoot = SnapShootThreadsInfo();
			_startProcessProcessorTime = System.Diagnostics.Process.GetCurrentProcess().TotalProcessorTime;
		}

		/// <summary>
		/// Arrête la mesure du temps écoulé et cumule le temps CPU de chaque thread depuis le dernier <see cref="M:CpuStopWatch.Start"/>.
		/// Chaque appel à <see cref="M:CpuStopWatch.Start"/> nécessite un appel à <see cref="M:CpuStopWatch.Stop"/>.
		/// </summary>
		public void Stop()
		{
			// Process CPU time is read before the thread snapshot and the stopwatch is stopped
			// after it, so the snapshot cost is counted in the elapsed time.
			_totalProcessProcessorTime = System.Diagnostics.Process.GetCurrentProcess().TotalProcessorTime;
			var stopThreadsInfos = SnapShootThreadsInfo();
			_stopWatch.Stop();
			var currentTheadsInfosDifference = new List<CpuStopWatchInfo>();

			foreach (var endThreadInfo in stopThreadsInfos)
			{
				// Threads that did not exist at Start are ignored, so their CPU time is left out
				// of the per-thread totals.
				var startThreadInfo = _startSnapShoot.FirstOrDefault(t => t.Id == endThreadInfo.Id);
				if (startThreadInfo != null)
					currentTheadsInfosDifference.Add(new CpuStopWatchInfo(startThreadInfo.Id, endThreadInfo.TotalProcessorTime - startThreadInfo.TotalProcessorTime, startThreadInfo.Priority));
			}
			
			foreach (var threadInfoDifference in currentTheadsInfosDifference.ToArray())
			{
				// Repeated Start/Stop pairs add up per thread id.
				var info = _infos.FirstOrDefault(t => t.Id == threadInfoDifference.Id);
				if (info != null)
					info.Add(threadInfoDifference);
				else
					_infos.Add(threadInfoDifference);
			}
		}


		/// <summary>
		/// Un résumé d'exécution du <see cref="T:CpuStopWatch"/>
		/// </summary>
		public IReadOnlyList<CpuStopWatchInfo> Infos
		{
			get
			{
				return _infos;
			}
		}


		/// <summary>
		/// La plus grande priorité système utilisé par les threads.
		/// </summary>
		public int MaxPriority
		{
			get
			{
				// Throws when no Stop has recorded any thread yet.
				return Infos.Max(t => t.Priority);
			}
		}

		/// <summary>
		/// Le temps CPU des autres threads dont la priorité est supérieure à celle du thread propriétaire.
		/// </summary>
		public TimeSpan TotalProcessorTimeWithBiggestPriorityOfOwnerThread
		{
			get
			{
				TimeSpan result = new TimeSpan();
				// Throws a NullReferenceException when the owner thread was not captured in both
				// snapshots.
				int maxPriority = OnwerThreadInfo.Priority;
				int ownnerThreadId = OnwerThreadInfo.Id;
				foreach (var threadInfo in Infos)
				{
					if (threadInfo.Id != ownnerThreadId && threadInfo.Priority > maxPriority)
						result += threadInfo.TotalProcessorTime;
				}
				return result;
			}
		}

		/// <summary>
		/// Le temps CPU durant la durée de la mesure toute application et thread confondue.
		/// </summary>
		public TimeSpan TotalProcessorTime
		{
			get
			{
				TimeSpan result = new TimeSpan();
				foreach (var threadInfo in Infos)
				{
					result += threadInfo.TotalProcessorTime;
				}
				return result;
			}
		}

		private CpuStopWatchInfo OnwerThreadInfo
		{
			get
			{
				return Infos.FirstOrDefault(ti => ti.Id == _ownerThreadId);
			}
		}

		/// <summary>
		/// Le temps CPU passé dans le thread qui a démarré la mesure  (<see cref="Stop"/>).
		/// </summary>
		public TimeSpan TotalOwnerThreadTime
		{
			get
			{
				var onwerThreadInfo = OnwerThreadInfo;
				return onwerThreadInfo == null ? new TimeSpan() : onwerThreadInfo.TotalProcessorTime;
			}
		}

		/// <summary>
		/// Renvoi le temps total éxécution, (différence entre la fin et le début de l'appel)
		/// </summary>
		public TimeSpan TotalProcessProcessorTime
		{
			// Only covers the last Start/Stop pair, unlike the per-thread totals that add up over
			// every pair.
			get { return _totalProcessProcessorTime - _startProcessProcessorTime; }
		}

		/// <summary>
		/// Réinitialistion de la mesure de temps.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		public void Reset()
		{
			_stopWatch.Reset();
			_startSnapShoot = null;
			// A new list replaces the old one, so a list obtained earlier from Infos keeps the old
			// data.
			_infos = new List<CpuStopWatchInfo>();
			_startProcessProcessorTime = new TimeSpan();
			_totalProcessProcessorTime = new TimeSpan();
		}
	}
}
