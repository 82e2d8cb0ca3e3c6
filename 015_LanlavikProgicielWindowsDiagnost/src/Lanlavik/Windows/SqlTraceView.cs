using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Windows
{
    using Lanlavik.Data;

	/// <summary>
	/// View model over a SqlTrace entity. The cost and usage figures are entity-backed properties,
	/// while the six alert flags are view-only values and are not stored on the entity.
	/// </summary>
	public class SqlTraceView : EntityViewBase<SqlTrace>
	{
        #region Propriétés

        /// <summary>
        /// Trace en cours d'exécution indicateur d'état de session
        /// </summary>
        public bool IsRunning
        {
            get { return base.GetValue<bool>(IsRunningProperty); }
            set { base.SetValue(IsRunningProperty, value); }
        }
        /// <summary>
        /// IsClosed is derived from IsRunning, so this attribute lets change notification for
        /// IsRunning also refresh bindings on IsClosed.
        /// </summary>
        [DependOn("IsRunning")]
        public bool IsClosed
        {
            get { return !IsRunning; }
        }

        /// <summary>
        /// Coût estimé d'après le plan de la requête (capacité de traitement impliquée au niveau processeur et d'entrées-sorties disque)
        /// </summary>
		public double EstimatedCost
		{
			get { return base.GetValue<double>(EstimatedCostProperty); }
			set { base.SetValue(EstimatedCostProperty, value); }
		}

        /// <summary>
        /// Cpu
        /// </summary>
		public double Cpu
		{
			get { return base.GetValue<double>(CpuProperty); }
			set { base.SetValue(CpuProperty, value); }
		}

        /// <summary>
        /// durée d'exécution de la requête
        /// </summary>
		public double Duration
		{
			get { return base.GetValue<double>(DurationProperty); }
			set { base.SetValue(DurationProperty, value); }
		}

        /// <summary>
        /// Nombre de pages lues de la mémoire cache
        /// </summary>
        public int Reads
        {
            get { return base.GetValue<int>(ReadsProperty); }
            set { base.SetValue(ReadsProperty, value); }
        }

        /// <summary>
        /// Nombre de lignes affectées par la requête
        /// </summary>
        public int RowCounts
        {
            get { return base.GetValue<int>(RowCountsProperty); }
            set { base.SetValue(RowCountsProperty, value); }
        }

        /// <summary>
        /// Nombre de pages écrites dans le cache ou sur le disque
        /// </summary>
        public int Writes
        {
            get { return base.GetValue<int>(WritesProperty); }
            set { base.SetValue(WritesProperty, value); }
        }

        /// <summary>
        /// Connexion à la base fermée, Propriété fonctionnelle
        /// </summary>
        public bool IsConnectionClosed
        {
            get { return base.GetValue<bool>(IsConnectionClosedProperty); }
            set { base.SetValue(IsConnectionClosedProperty, value); }
        }

        /// <summary>
        /// Alerte sur le coût, <see cref=" SqlTraceView.EstimatedCost"/>
        /// </summary>
        public bool IsEstimatedCostAlerted
        {
            get { return base.GetValue<bool>(IsEstimatedCostAlertedProperty); }
            set { base.SetValue(IsEstimatedCostAlertedProperty, value); }
        }
        
        /// <summary>
        /// Alerte sur le Cpu, <see cref=" SqlTraceView.Cpu"/>
        /// </summary>
        public bool IsCpuAlerted
        {
            get { return base.GetValue<bool>(IsCpuAlertedProperty); }
            set { base.SetValue(IsCpuAlertedProperty, value); }
        }

        /// <summary>
        /// Alerte sur la durée, <see cref=" SqlTraceView.Duration"/>
        /// </summary>
        public bool IsDurationAlerted
        {
            get { return base.GetValue<bool>(IsDurationAlertedProperty); }
            set { base.SetValue(IsDurationAlertedProperty, value); }
        }

        /// <summary>
        /// Alerte sur les lectures cache, <see cref=" SqlTraceView.Reads"/>
        /// </summary>
        public bool IsReadsAlerted
        {
            get { return base.GetValue<bool>(IsReadsAlertedProperty); }
            set { base.SetValue(IsReadsAlertedProperty, value); }
        }

        /// <summary>
        /// Alerte sur le nombre de lignes affectées
        /// </summary>
        public bool IsRowCountsAlerted
        {
            get { return base.GetValue<bool>(IsRowCountsAlertedProperty); }
            set { base.SetValue(IsRowCountsAlertedProperty, value); }
        }

        /// <summary>
        /// Alerte sur l'écriture du cache ou du disque
        /// </summary>
        public bool IsWritesAlerted
        {
            get { return base.GetValue<bool>(IsWritesAlertedProperty); }
            set { base.SetValue(IsWritesAlertedProperty, value); }
        }
		#endregion

		#region Propriétés de dépendance
		
        /// <summary>
        /// The seven properties registered with SqlTrace as the first type argument map to the
        /// entity's members of the same name. The string must match both the entity member and the
        /// CLR property above.
        /// </summary>
        public static readonly EntityValueProperty<SqlTrace, SqlTraceView, bool> IsRunningProperty =
            new EntityValueProperty<SqlTrace, SqlTraceView, bool>("IsRunning");

        public static readonly EntityValueProperty<SqlTrace, SqlTraceView, double> EstimatedCostProperty =
            new EntityValueProperty<SqlTrace, SqlTraceView, double>("EstimatedCost");

        public static readonly EntityValueProperty<SqlTrace, SqlTraceView, double> CpuProperty =
            new EntityValueProperty<SqlTrace, SqlTraceView, double>("Cpu");

        public static readonly EntityValueProperty<SqlTrace, SqlTraceView, double> DurationProperty =
            new EntityValueProperty<SqlTrace, SqlTraceView, double>("Duration");

        public static readonly EntityValueProperty<SqlTrace, SqlTraceView, int> ReadsProperty =
            new EntityValueProperty<SqlTrace, SqlTraceView, int>("Reads");

        public static readonly EntityValueProperty<SqlTrace, SqlTraceView, int> RowCountsProperty =
            new EntityValueProperty<SqlTrace, SqlTraceView, int>("RowCounts");

        public static readonly EntityValueProperty<SqlTrace, SqlTraceView, int> WritesProperty =
            new EntityValueProperty<SqlTrace, SqlTraceView, int>("Writes");

        /// <summary>
        /// Propriété de dépendance d'erreur critique
        /// </summary>
		public static readonly EntityValueProperty<SqlTraceView, bool> IsConnectionClosedProperty
			= new EntityValueProperty<SqlTraceView, bool>("IsConnectionClosed");

        /// <summary>
        /// The alert flags are ViewValueProperty, so they live on the view only. Whatever decides
        /// an alert has to set them; this class never computes them from the figures.
        /// </summary>
        public static readonly ViewValueProperty<SqlTraceView, bool> IsEstimatedCostAlertedProperty =
            new ViewValueProperty<SqlTraceView, bool>("IsEstimatedCostAlerted");

        public static readonly ViewValueProperty<SqlTraceView, bool> IsCpuAlertedProperty =
            new ViewValueProperty<SqlTraceView, bool>("IsCpuAlerted");

        public static readonly ViewValueProperty<SqlTraceView, bool> IsDurationAlertedProperty =
            new ViewValueProperty<SqlTraceView, bool>("IsDurationAlerted");

        public static readonly ViewValueProperty<SqlTraceView, bool> IsReadsAlertedProperty =
            new ViewValueProperty<SqlTraceView, bool>("IsReadsAlerted");

        public static readonly ViewValueProperty<SqlTraceView, bool> IsRowCountsAlertedProperty =
            new ViewValueProperty<SqlTraceView, bool>("IsRowCountsAlerted");

        public static readonly ViewValueProperty<SqlTraceView, bool> IsWritesAlertedProperty =
            new ViewValueProperty<SqlTraceView, bool>("IsWritesAlerted");
        #endregion
    }
}
