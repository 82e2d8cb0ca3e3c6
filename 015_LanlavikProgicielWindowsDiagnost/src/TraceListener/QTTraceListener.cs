using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using Lanlavik.Diagnostics;

#pragma warning disable 1591

namespace Lanlavik.Progiciel.Windows.Diagnostics.TraceListener
{
	/// <summary>
	/// Class to create a new listener of type <see cref="System.Diagnostics.TraceListener"/> which is going to log all Trace actions to a memory buffer, 
	/// ready to be analysed.
	/// </summary>
	public class QTTraceListener : System.Diagnostics.TraceListener, ICustomTraceListener
	{
		#region Champs
		
		private readonly ObservableCollection<TraceItemBase> _traces = new ObservableCollection<TraceItemBase>();
		private static QTTraceListener _instance;
		private bool _active;
		private string _buffer = "";
		private int _lastNum;
		private DateTime _lastTraceDate;
		private string _lastTraceMessage;
		private int _lastTraceMessageCount;
		private TimeSpan _lastTraceDelaiCumul;

		#endregion

		#region Propriétés

		/// <summary>
		/// Permet de récupérer les traces
		/// </summary>
		public ObservableCollection<TraceItemBase> Traces
		{
			get
			{
				return _traces;
			}
		}

		/// <summary>
		/// Get or set the break point, the debugger breaks if this word is detected in the code trace
		/// </summary>
		public string BreakPointCriteria
		{
		    get; set;
		}

		/// <summary>
		/// Méthode de retour de l'instance de la listener store membuffer
		/// </summary>
		/// <value>The instance.</value>
		public static QTTraceListener Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new QTTraceListener();
				}
				return _instance;
			}
		}

		/// <summary>
		/// Méthode de nettoyage
		/// </summary>
		public void Clear()
		{
			_traces.Clear();
			// The first entry's delay is measured from this reset.
			this._lastTraceDate = DateTime.Now;
			this._lastTraceMessage = string.Empty;
			this._lastTraceMessageCount = 0;
			this._lastTraceDelaiCumul = new TimeSpan(0L);
			this._lastNum = 0; 
		}

		/// <summary>
		/// Permet d'ajouter l'écouteur
		/// </summary>
		public bool Active
		{
			get
			{
				return _active;
			}
			set
			{
				// Adding or removing only on a change keeps the listener from being registered
				// twice.
				if (value != this._active)
				{
					this._active = value;
					if (value)
					{
						System.Diagnostics.Trace.Listeners.Add(_instance);
					}
					else
					{
						System.Diagnostics.Trace.Listeners.Remove(_instance);
					}
				}
			}
		}

		#endregion
		#region Constructeurs
		private QTTraceListener()
		{
			Clear();
		}

		#endregion
		#region Méthodes publiques
		/// <summary>
		/// Méthode de retour du compte de lignes
		/// </summary>
		public int LastNum
		{
			get
			{
				return this._lastNum;
			}
		}

		/// <summary>
		/// Méthode de retour de la date de la dernière trace
		/// </summary>
		public DateTime LastTraceDate
		{
			get
			{
				return this._lastTraceDate;
			}
		}

		/// <summary>
		/// Ecrit la chaîne de caractère dans le buffer
		/// </summary>
		/// <param name="message"></param>
		public override void Write(string message)
		{
			// Text accumulates until the next WriteLine and becomes the prefix of that message.
			_buffer += message;
		}

		/// <summary>
		/// Ajoute la ligne dans la collection de trace
		/// </summary>
		/// <param name="message"></param>
		[SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId = "System.String.Format(System.String,System.Object,System.Object)")]
		public override void WriteLine(string message)
		{
            if (!String.IsNullOrEmpty(BreakPointCriteria))
            {
                if (message.Contains(BreakPointCriteria) && Debugger.IsAttached)
                {
                    Debugger.Break();
                }
            }

            var mode = TraceHelper.ParseLineMode(message);

			// The indent level is carried by the last entry rather than by a field, so Clear
			// resets it to 0.
			var indentLevel = 0;
			TraceItemBase previous = null;
			if (Traces.Count > 0)
			{
				previous = Traces[Traces.Count - 1];
				indentLevel = previous.IndentLevel;
			}
			if (String.Equals(message, "-", StringComparison.Ordinal))
			{
                // Text pending from Write is flushed as its own entry through the non-separator
                // path, and this call then returns without adding the separator.
                if (!String.IsNullOrEmpty(_buffer))
                {
                    WriteLine(String.Empty);
                    return;
                }
				_lastNum++;
				Traces.Add(new TraceItemLine(_lastNum, new TimeSpan(0), indentLevel, previous));
			}
			else
			{
				_lastNum++;
				_buffer += message;
				var previoustraced = _lastTraceDate;
				_lastTraceDate = DateTime.Now;
				// This is the time since the previous non-separator line; separators do not move
				// _lastTraceDate.
				var timeDiff = _lastTraceDate - previoustraced;
				// Consecutive identical lines, compared ordinally and including any buffered Write
				// prefix, are counted instead of added, and their delays are summed.
				// Indent-changing lines are never merged, so block markers stay paired. The
				// summary is only added once a different line arrives. Example: A, A, A, B yields
				// "A", then "A, 2 fois" and "B", both numbered 4.
				if ((String.Equals(_lastTraceMessage, _buffer, StringComparison.Ordinal)
					&& mode != TraceAppendLineMode.IncreaseIndentLevel && mode != TraceAppendLineMode.ReduceIndentLevel))
				{
					_lastTraceDelaiCumul += timeDiff;
					_lastTraceMessageCount++;
				}
				else
				{
					if (_lastTraceMessageCount > 0)
					{
						previous = new TraceItem(_lastNum, _lastTraceDelaiCumul, String.Format("{0}, {1} fois", _lastTraceMessage, _lastTraceMessageCount), indentLevel, previous);
						Traces.Add(previous);
						_lastTraceMessageCount = 0;
						_lastTraceDelaiCumul = new TimeSpan(0L);
					}
                    // The end-of-block marker goes before the closing line, at the reduced level,
                    // so the closing line is written at the outer level.
                    if(mode == TraceAppendLineMode.ReduceIndentLevel)
                    {
                        indentLevel--;
                        previous = new TraceItemEndIndentedBloc(_lastNum, timeDiff, indentLevel, previous);
                        Traces.Add(previous);
                    }
                    previous = new TraceItem(_lastNum, timeDiff, _buffer, indentLevel, previous);
					Traces.Add(previous);
					_lastTraceMessage = _buffer;
                    // The begin marker follows the opening line, so the opening line stays at the
                    // outer level.
                    if (mode == TraceAppendLineMode.IncreaseIndentLevel)
                    {
                        indentLevel++;
						previous = new TraceItemBeginIndentedBloc(_lastNum, timeDiff, indentLevel, previous);
						Traces.Add(previous);
					}
				}
			}

			_buffer = string.Empty;
		}

		/// <summary>
		/// Get the list of traces with number of item, duration and description
		/// </summary>
		public string DescriptionsWithNumAndDuration
		{
			get
			{
                var sb = new StringBuilder();
				foreach (var trace in Traces.OfType<TraceItem>())
				{
					// AppendFormat uses the current culture, so the decimal separator varies; 12.5
					// ms prints as 12.500.
					sb.AppendFormat("{0}\t{1}\t{2:0.000}\r\n", trace.Num, trace.Description, trace.PreviousTotalMilliseconds);
				}
				return sb.ToString();
			}
		}

		/// <summary>
		/// Get the list of traces with only descriptions
		/// </summary>
		public string DescriptionsWithoutNum
		{
			get
			{
                var sb = new StringBuilder();
				foreach (var trace in Traces.OfType<TraceItem>())
				{
					sb.AppendFormat("{0}\r\n", trace.Description);
				}
				return sb.ToString();
			}
		}

		#endregion
	}
}
