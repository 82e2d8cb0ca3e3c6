using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.Progiciel.Windows.Diagnostics.ServiceAudit
{
	/// <summary>
	/// Appel tracé
	/// </summary>
	public class TracedCallView : EntityViewBase<TracedCall>
	{
		#region "Propriétés"

		/// <summary>
		/// Temps écoulé pour l'execution de l'appel
		/// </summary>
		public static readonly EntityValueProperty<TracedCall, TracedCallView, double> EllapsedTimeProperty = new EntityValueProperty<TracedCall, TracedCallView, double>("EllapsedTime");

		/// <summary>
		/// Temps écoulé pour l'execution de l'appel
		/// </summary>
		public double EllapsedTime
		{
			get { return this.GetValue(EllapsedTimeProperty); }
			set { this.SetValue(EllapsedTimeProperty, value); }
		}

		/// <summary>
		/// Temps écoulé pour l'execution de l'appel en secondes
		/// </summary>
		[DependOn("EllapsedTime")]
		public double EllapsedTimeInSecond
		{
			// EllapsedTime is treated as milliseconds here: 1500 gives 1.5. The DependOn attribute
			// makes a change to EllapsedTime also notify this property.
			get { return this.EllapsedTime / 1000.0; }
		}

		/// <summary>
		/// Taille de la requête
		/// </summary>
		public static readonly EntityValueProperty<TracedCall, TracedCallView, long> SizeRequestProperty = new EntityValueProperty<TracedCall, TracedCallView, long>("SizeRequest");

		/// <summary>
		/// Taille de la requête
		/// </summary>
		public long SizeRequest
		{
			get { return this.GetValue(SizeRequestProperty); }
			// Request and response sizes are long, so values beyond the int range are kept.
			set { this.SetValue(SizeRequestProperty, value); }
		}

		/// <summary>
		/// Taille de la réponse
		/// </summary>
		public static readonly EntityValueProperty<TracedCall, TracedCallView, long> SizeResponseProperty = new EntityValueProperty<TracedCall, TracedCallView, long>("SizeResponse");

		/// <summary>
		/// Taille de la réponse
		/// </summary>
		public long SizeResponse
		{
			get { return this.GetValue(SizeResponseProperty); }
			set { this.SetValue(SizeResponseProperty, value); }
		}

		/// <summary>
		/// Nom du service
		/// </summary>
		public static readonly EntityValueProperty<TracedCall, TracedCallView, string> ServiceNameProperty = new EntityValueProperty<TracedCall, TracedCallView, string>("ServiceName");

		/// <summary>
		/// Nom du service
		/// </summary>
		public string ServiceName
		{
			get { return this.GetValue(ServiceNameProperty); }
			set { this.SetValue(ServiceNameProperty, value); }
		}

		/// <summary>
		/// Nom de la méthode
		/// </summary>
		public static readonly EntityValueProperty<TracedCall, TracedCallView, string> MethodNameProperty = new EntityValueProperty<TracedCall, TracedCallView, string>("MethodName");

		/// <summary>
		/// Nom de la méthode
		/// </summary>
		public string MethodName
		{
			get { return this.GetValue(MethodNameProperty); }
			set { this.SetValue(MethodNameProperty, value); }
		}

		/// <summary>
		/// Numéro de l'appel
		/// </summary>
		public static readonly EntityValueProperty<TracedCall, TracedCallView, int> NumCallProperty = new EntityValueProperty<TracedCall, TracedCallView, int>("NumCall");

		/// <summary>
		/// Numéro de l'appel
		/// </summary>
		public int NumCall
		{
			get { return this.GetValue(NumCallProperty); }
			set { this.SetValue(NumCallProperty, value); }
		}

		/// <summary>
		/// Date et heure de l'appel
		/// </summary>
		public static readonly EntityValueProperty<TracedCall, TracedCallView, DateTime> TimeProperty = new EntityValueProperty<TracedCall, TracedCallView, DateTime>("Time");

		/// <summary>
		/// Date et heure de l'appel
		/// </summary>
		public DateTime Time
		{
			get { return this.GetValue(TimeProperty); }
			set { this.SetValue(TimeProperty, value); }
		}

		/// <summary>
		/// ManagedThreadId
		/// </summary>
		public static readonly EntityValueProperty<TracedCallView, int> ManagedThreadIdProperty = new EntityValueProperty<TracedCallView, int>("ManagedThreadId");

		/// <summary>
		/// ManagedThreadId
		/// </summary>
		public int ManagedThreadId
		{
			// ManagedThreadId and the endpoint properties below are declared without the
			// TracedCall type argument, unlike the values above.
			get { return this.GetValue(ManagedThreadIdProperty); }
			set { this.SetValue(ManagedThreadIdProperty, value); }
		}

		/// <summary>
		/// EndPointUriPort
		/// </summary>
		public static readonly EntityValueProperty<TracedCallView, int> EndPointUriPortProperty = new EntityValueProperty<TracedCallView, int>("EndPointUriPort");

		/// <summary>
		/// EndPointUriPort
		/// </summary>
		public int EndPointUriPort
		{
			get { return this.GetValue(EndPointUriPortProperty); }
			set { this.SetValue(EndPointUriPortProperty, value); }
		}

		/// <summary>
		/// EndPointUriHost
		/// </summary>
		public static readonly EntityValueProperty<TracedCallView, string> EndPointUriHostProperty = new EntityValueProperty<TracedCallView, string>("EndPointUriHost");

		/// <summary>
		/// EndPointUriHost
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings")]
		public string EndPointUriHost
		{
			get { return this.GetValue(EndPointUriHostProperty); }
			set { this.SetValue(EndPointUriHostProperty, value); }
		}

		/// <summary>
		/// EndPointUriScheme
		/// </summary>
		public static readonly EntityValueProperty<TracedCallView, string> EndPointUriSchemeProperty = new EntityValueProperty<TracedCallView, string>("EndPointUriScheme");

		/// <summary>
		/// EndPointUriScheme
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings")]
		public string EndPointUriScheme
		{
			get { return this.GetValue(EndPointUriSchemeProperty); }
			set { this.SetValue(EndPointUriSchemeProperty, value); }
		}

		/// <summary>
		/// Adresse EndPoint
		/// </summary>
		public static readonly EntityValueProperty<TracedCallView, string> EndPointAddressProperty = new EntityValueProperty<TracedCallView, string>("EndPointAddress");

		/// <summary>
		/// Adresse EndPoint
		/// </summary>
		public string EndPointAddress
		{
			get { return this.GetValue(EndPointAddressProperty); }
			set { this.SetValue(EndPointAddressProperty, value); }
		}

		/// <summary>
		/// Vrai si la taille de la requête est supérieure à la taille maximale autorisée
		/// </summary>
		public static readonly ViewValueProperty<TracedCallView, bool> IsRequestSizeAlertedProperty = new ViewValueProperty<TracedCallView, bool>("IsRequestSizeAlerted");

		/// <summary>
		/// Vrai si la taille de la requête est supérieure à la taille maximale autorisée
		/// </summary>
		public bool IsRequestSizeAlerted
		{
			// The three alert flags are ViewValueProperty values with public setters. Nothing in
			// this class compares sizes or time against a threshold.
			get { return this.GetValue(IsRequestSizeAlertedProperty); }
			set { this.SetValue(IsRequestSizeAlertedProperty, value); }
		}

		/// <summary>
		/// Vrai si la taille de la réponse est supérieure à la taille maximale autorisée
		/// </summary>
		public static readonly ViewValueProperty<TracedCallView, bool> IsResponseSizeAlertedProperty = new ViewValueProperty<TracedCallView, bool>("IsResponseSizeAlerted");

		/// <summary>
		/// Vrai si la taille de la réponse est supérieure à la taille maximale autorisée
		/// </summary>
		public bool IsResponseSizeAlerted
		{
			get { return this.GetValue(IsResponseSizeAlertedProperty); }
			set { this.SetValue(IsResponseSizeAlertedProperty, value); }
		}

		/// <summary>
		/// Vrai si le temps écoulé est supérieure au temps maximal autorisé
		/// </summary>
		public static readonly ViewValueProperty<TracedCallView, bool> IsEllapsedTimeAlertedProperty = new ViewValueProperty<TracedCallView, bool>("IsEllapsedTimeAlerted");

		/// <summary>
		/// Vrai si le temps écoulé est supérieure au temps maximal autorisé
		/// </summary>
		public bool IsEllapsedTimeAlerted
		{
			get { return this.GetValue(IsEllapsedTimeAlertedProperty); }
			set { this.SetValue(IsEllapsedTimeAlertedProperty, value); }
		}

		/// <summary>
		/// Vrai si un des seuils de l'appel a été dépassé
		/// </summary>
		[DependOn("IsEllapsedTimeAlerted")]
		[DependOn("IsResponseSizeAlerted")]
		[DependOn("IsRequestSizeAlerted")]
		public bool IsAlerted
		{
			// True as soon as any one of the three flags is set. Each flag is listed in DependOn
			// above, so a change to any of them refreshes IsAlerted. A new flag needs both a term
			// here and its own DependOn entry.
			get { return (this.IsRequestSizeAlerted == true) || (this.IsResponseSizeAlerted == true) || (this.IsEllapsedTimeAlerted == true); }
		}

		/// <summary>
		/// Liste des traces Sql de l'appel
		/// </summary>
		public static readonly EntityListProperty<TracedCall, TracedCallView, Lanlavik.Data.SqlTrace, SqlTraceView> SqlTracesProperty = new EntityListProperty<TracedCall, TracedCallView, Lanlavik.Data.SqlTrace, SqlTraceView>("SqlTraces");

		/// <summary>
		/// Liste des traces Sql de l'appel
		/// </summary>
		public Lanlavik.Windows.Data.ListView<SqlTraceView> SqlTraces
		{
			get { return this.GetValue(SqlTracesProperty); }
		}

		/// <summary>
		/// Valeur textuelle à afficher pour le nombre de traces d'accès aux base de données
		/// </summary>
		[DependOn("SqlTraces.Count")]
		public string SqlTracesCountTextValue
		{
			// A null list means SQL tracing is off and shows "N/A", whereas an empty list shows
			// "0". InvariantCulture keeps the count free of the user's culture formatting.
			get { return (this.SqlTraces != null ? this.SqlTraces.Count.ToString(CultureInfo.InvariantCulture) : "N/A"); }
		}

		/// <summary>
		/// Vrai si les traces SQL sont activées
		/// </summary>
		[DependOn("SqlTraces.Count")]
		public bool HasSqlTracesEnabled
		{
			// Tracing counts as on whenever the list exists, even when it holds zero traces. The
			// dependency on SqlTraces.Count is what raises change notifications for this value.
			get { return (this.SqlTraces != null); }
		}

		#endregion
	}
}
