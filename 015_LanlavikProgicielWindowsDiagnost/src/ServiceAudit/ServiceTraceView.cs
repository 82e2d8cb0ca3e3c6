using System.ComponentModel;
using System.Linq;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Progiciel.Windows.Diagnostics.ServiceAudit
{
	#region "ServiceTraceView"
	/// <summary>
	/// Contient la liste de tous les appels tracés d'un serveur(service wcf), aussi appellés (TracedCall).
	/// Mais également toutes les données d'aggrégat (moyenne, min, max, etc...) pour chaque serveur, service et méthode (TracedCallAggregate)
	/// </summary>
	public class ServiceTraceView : EntityViewBase<ServiceTrace>
	{
		#region "Propriétés"

		/// <summary>
		/// La liste des appels
		/// </summary>
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<ServiceTrace, ServiceTraceView, TracedCall, TracedCallView> CallsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<ServiceTrace, ServiceTraceView, TracedCall, TracedCallView>("Calls");

		/// <summary>
		/// La liste des appels
		/// </summary>
		public Lanlavik.Windows.Data.ListView<TracedCallView> Calls
		{
			get { return this.GetValue(CallsProperty); }
		}

		/// <summary>
		/// La liste des aggrégats (agrégations d'appels)
		/// </summary>
		public static readonly EntityListProperty<ServiceTrace, ServiceTraceView, TracedCallAggregate, TracedCallAggregateView> AggregatesProperty = new EntityListProperty<ServiceTrace, ServiceTraceView, TracedCallAggregate, TracedCallAggregateView>("Aggregates");

		/// <summary>
		/// La liste des aggrégats (agrégations d'appels)
		/// </summary>
		public Lanlavik.Windows.Data.ListView<TracedCallAggregateView> Aggregates
		{
			get { return this.GetValue(AggregatesProperty); }
		}

		#endregion

		#region "Méthodes"

		/// <summary>
		/// Initialise <see cref="ServiceTraceView"/>
		/// </summary>
		static ServiceTraceView()
		{
			// These handlers go on static descriptors shared by every ServiceTraceView, so they are
			// attached once, here, and work on the view that owns the list.
			CallsProperty.Created += CallsProperty_Created;
			CallsProperty.AddItem += CallsProperty_AddItem;
		}

		/// <summary>
		/// Lors de la création de la liste des appels
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Propriété changée</param>
		private static void CallsProperty_Created(object sender, ListPropertyEventArgs<TracedCallView> e)
		{
			// Sorting by Time descending keeps the newest call at the top. It is added when the
			// list is created, so it applies before any call is shown. Using TimeProperty.Name
			// keeps the sort key in step with the property name.
			e.ListView.SortDescriptions.Add(new SortDescription(TracedCallView.TimeProperty.Name, ListSortDirection.Descending));
		}

		/// <summary>
		/// Lors de l'ajout d'un appel
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Propriété changée</param>
		private static void CallsProperty_AddItem(object sender, AddItemEventArgs<TracedCallView> e)
		{
			var view = e.ListView.Owner as ServiceTraceView;
			if (view == null)
				return;
			// Each incoming call updates the aggregate for its service and method. The aggregate
			// for a pair is created on the first call of that pair.
			view.GetCallAgregate(e.NewItem.Entity).UpdateValues(e.NewItem.Entity);
		}

		/// <summary>
		/// Récupère l'aggrégat associé à un appel
		/// </summary>
		/// <param name="call">Appel</param>
		/// <returns>Aggrégat associé</returns>
		private TracedCallAggregateView GetCallAgregate(TracedCall call)
		{
			return GetCallAgregate(call.ServiceName, call.MethodName);
		}

		/// <summary>
		/// Récupère l'agrégat associé à un service et une méthode
		/// </summary>
		/// <param name="serviceName">Nom du service</param>
		/// <param name="methodName">Nom de la méthode</param>
		/// <returns>L'agrégat associé</returns>
		public TracedCallAggregateView GetCallAgregate(string serviceName, string methodName)
		{
			TracedCallAggregateView agregat = null;
			// A pair matches only when both names are equal. String equality is ordinal and
			// case-sensitive, and null matches null.
			var existing = Aggregates.Where(x => x.ServiceName == serviceName).Where(x => x.MethodName == methodName).ToList();
			if (existing.Any())
			{
				// If several aggregates share the same pair, only the first is updated.
				agregat = existing.First();
			}
			else
			{
				int index = Aggregates.AddEntity(new TracedCallAggregate { ServiceName = serviceName, MethodName = methodName });
				// The index returned by AddEntity is used to fetch the view that wraps the new
				// aggregate.
				agregat = Aggregates.ElementAt(index);
			}
			return agregat;
		}

		#endregion
	}
	#endregion
}
