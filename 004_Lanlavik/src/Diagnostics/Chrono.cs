using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace Lanlavik.Diagnostics
{
	/// <summary>
	/// Totalisateur de temps.
	/// </summary>
	/// <remarks>
	/// Cet objet peut etre utilise pour effectuer des mesures detaillees de performance au sein d'une application.
	/// Une instance de cet objet peut etre recuperee par l'indexeur de <see cref="Chronos"/>.
	/// </remarks>
	public class Chrono
	{
		#region Variable de classes

		/// <summary>
		/// Dotted name; the part before the last dot is the parent chrono, used by ParentId and
		/// ChildMilliseconds.
		/// </summary>
		private string _id;

		/// <summary>
		/// Nesting depth of Start calls; only the outermost Start/Stop pair records an interval, so
		/// recursive or re-entrant timing of the same section counts once.
		/// </summary>
		private int		_semaphore;
		private DateTime _dtDebut;
		private TimeSpan _ts;

		/// <summary>
		/// Environment.TickCount is an int in milliseconds and wraps about every 24.9 days; a wrap
		/// between Start and Stop makes the interval negative.
		/// </summary>
		private long _tickDeb;

		private long _tickTotal;
		private long _tickTotalCarre;

		private long _tickMin;
		private long _tickMax;

		private int _nbCall;

		private Chronos _owner;

		#endregion Variable de classes

		#region Constructeurs

		/// <summary>
		/// Instancie un nouvel objet Chrono
		/// </summary>
		/// <param name="id">Nom du chrono</param>
		public Chrono(string id)
		{
			_id = id;
			_ts = new TimeSpan(0);
			// Min starts at Int64.MaxValue so the first interval always replaces it; with no call
			// yet MinMilliSeconds still returns that value.
			_tickMin = Int64.MaxValue;
		}

		#endregion Constructeurs

		#region Properties

		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal Chronos Owner
		{
			get { return _owner; }
			set { _owner = value; }
		}

		/// <summary>
		/// Propriété ID
		/// </summary>
		public string Id {
			get { return  _id;  }
		}

		/// <summary>
		/// Nom du chronomètre père
		/// </summary>
		public string ParentId {
			get { 
				int pos = _id.LastIndexOf('.');
				// A dot at position 0 or no dot at all means no parent, e.g. "A.B.C" gives "A.B"
				// and "A" gives "".
				if (pos < 1)
					return "";
				return _id.Substring(0, pos);
			}
		}

		#endregion Properties

		#region Methodes

		/// <summary>
		/// Démarrage du chronomètre
		/// On peut ainsi cumuler plusieurs valeurs sur cette instance
		/// </summary>
		public void Start()
		{
			// Only the first Start of a nested run records the start time and notifies the owner.
			if (_semaphore == 0)
			{
				_tickDeb = Environment.TickCount;
				_dtDebut = DateTime.Now;
				if (_owner != null)
				{
					_owner.Start(Id);
				}
			}
			_semaphore++;
		}


		/// <summary>
		/// Methode Stop
		/// </summary>
		public void Stop()
		{
			// Stop without a matching Start drives the depth below zero, and later Start/Stop
			// pairs then never reach zero again.
			_semaphore--;
			if (_semaphore == 0)
			{
				long tick = Environment.TickCount;
				DateTime dt = DateTime.Now;

				_ts += (dt - _dtDebut);

				long tickPartiel = tick - _tickDeb;
				_tickTotal += tickPartiel;

				// Sum of squares feeds the standard deviation; e.g. intervals 10 and 20 ms give
				// 100 + 400 = 500.
				_tickTotalCarre  = _tickTotalCarre + (tickPartiel * tickPartiel);
				_nbCall++;
				if (tickPartiel < _tickMin)
					_tickMin = tickPartiel;
				if (tickPartiel > _tickMax)
					_tickMax = tickPartiel;
				if (_owner != null)
				{
					// The owner is notified after the totals are updated, matching the Start
					// order.
					_owner.Stop(Id);
				}
			}
		}


		/// <summary>
		/// Temps cumule des appels de cette instance en milli-secondes
		/// </summary>
		public long MilliSeconds
		{
			get { return _tickTotal; }
		}


		/// <summary>
		/// Temps minimum en milli-secondes de l'appel
		/// </summary>
		public long MinMilliSeconds
		{
			get { return  _tickMin;  }
		}

		/// <summary>
		/// Temps maximum en milli-secondes de l'appel
		/// </summary>
		public long MaxMilliSeconds
		{
			get { return  _tickMax;  }
		}

		/// <summary>
		/// Temps moyen en milli-secondes de l'appel
		/// </summary>
		public long AverageMilliSeconds {
			get {
				if (_nbCall == 0)
					return 0;
				// Integer division truncates, e.g. 25 ms over 2 calls gives 12.
				return _tickTotal / _nbCall;
			}
		}


		/// <summary>
		/// Ecart type du temps mis en milli-secondes
		/// </summary>
		public double StandardDeviationMilliSeconds {
			get {
				if (_nbCall == 0)
					return 0;
				// Variance as mean of squares minus square of mean, both truncated to whole
				// milliseconds; e.g. 10 and 20 ms give sqrt(250 - 15*15) = 5.
				return Math.Sqrt(_tickTotalCarre / _nbCall - AverageMilliSeconds * AverageMilliSeconds);
			}
		}

		/// <summary>
		/// Durée des sous chronomètres en milli-secondes
		/// </summary>
		public long ChildMilliseconds {
			get {
				if (_owner != null)
				{
					long milliseconds = 0;

					foreach (DictionaryEntry dicEntry in _owner)
					{
						Chrono chrono = (Chrono) dicEntry.Value;
						// Keeps only direct children: the part after "Id." must hold no further
						// dot. The check starts at Id.Length + 2, one character past the dot, so
						// the first character of the child name is skipped.
						if (chrono.Id.StartsWith(Id + ".", StringComparison.Ordinal)
							&& (chrono.Id.Length >= (Id.Length + 2) && chrono.Id.Substring(Id.Length + 2).IndexOf('.') == -1))
							milliseconds += chrono.MilliSeconds;
					}
					return milliseconds;
				}
				return 0;

			}
		}

		/// <summary>
		/// Pourcentage du temps passé dans le code (sans les sous chrono)
		/// </summary>
		public double PercentInParent {
			get {
				string parentId = ParentId;
				if (!StringHelper.IsNullOrEmpty(parentId) && _owner != null)
				{
					Chrono parent = null;
					foreach (DictionaryEntry dicEntry in _owner)
					{
						Chrono chrono = (Chrono) dicEntry.Value;
						if (String.Equals(chrono.Id, parentId, StringComparison.Ordinal))
						{
							parent = chrono;
							break;
						}
					}
					if (parent != null && parent.MilliSeconds != 0)
						return MilliSeconds * 100 / parent.MilliSeconds;
				}
				return 0;
			}
		}

		/// <summary>
		/// Durée du chronomètre sans les sous chronomètre en milli-sencondes
		/// </summary>
		public long InnerMilliseconds {
			get {
				// Can be negative when the children overlap or run outside the parent's intervals.
				return MilliSeconds - ChildMilliseconds;
			}
		}

		/// <summary>
		/// Nombre de fois que le chronomètre a été appelé
		/// </summary>
		public int NBCall {
			get { return _nbCall; }
		}


		/// <summary>
		/// Méthode ToString()
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			string str;
			// From 100 ms upward the text shows seconds, e.g. 1234 ms gives "1.2 sec."; below it
			// shows whole milliseconds.
			if (MilliSeconds >= 100)
				str = String.Format(CultureInfo.CurrentCulture, "{0:F1} sec.", MilliSeconds / 1000.0);
			else
				str = String.Format(CultureInfo.CurrentCulture, "{0:D} msec.", MilliSeconds);

			str = str + String.Format(CultureInfo.CurrentCulture, "({0})", NBCall);

			// An empty Id gets a leading comma on its text.
			if (StringHelper.IsNullOrEmpty(Id))
				str = "," + str;
				
			return	str;
		}
		#endregion Methodes
	}
}
