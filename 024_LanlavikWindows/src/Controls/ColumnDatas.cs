namespace Lanlavik.Windows.Controls
{
	using Lanlavik.Data.FormatState;
	using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Data for the <see cref="ColumnGenerator"/>.
    /// </summary>
    public sealed class ColumnDatas : IExtendedDataGridOrderedColumn
    {
        /// <summary>
        /// Column Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Visibility of the child in the menu.
        /// </summary>
        public bool CanDisplay
        {
            get { return _canDisplay; }
            set { _canDisplay = value; }
        }
        /// <summary>
        /// Columns are shown in the menu by default.
        /// </summary>
        private bool _canDisplay = true;

        /// <summary>
        /// Indique si l'utilisateur peut grouper la colonne
        /// </summary>
        public bool CanUserGroup { get; set; }

        /// <summary>
        /// Indique si l'utilisateur peut réordonner la colonne
        /// </summary>
        public bool CanUserReorder { get; set; }
        
        /// <summary>
        /// Indique si l'utilisateur peut trier la colonne
        /// </summary>
        public bool CanUserSort { get; set; }
        
        /// <summary>
        /// Indique si la colonne est obligatoire
        /// </summary>
        public bool IsRequired { get; set; }
        
        /// <summary>
        /// Indique si la colonne est visible
        /// </summary>
        public bool IsVisible { get; set; }

        /// <summary>
        /// Indique si la colonne est figée
        /// </summary>
        public bool? IsFrozen { get; set; }

        /// <summary>
        /// Texte d'entete
        /// </summary>
        public object LongHeader { get; set; }

        /// <summary>
        /// Nom affiché
        /// </summary>
        public object Header { get; set; }

        /// <summary>
        /// Ordre de visualisation
        /// </summary>
        public int VisualOrder { get; set; }

        /// <summary>
        /// Ordre de visualisation
        /// </summary>
        public int Order { get; set; }
		
        /// <summary>
        /// Colonnes de secours
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public System.Collections.Generic.List<ColumnDatas> SubColumns { get; set; }

        /// <summary>
        /// Gestion du tri alphabétique sur le Header
        /// </summary>
        /// <param name="x">colonne 1</param>
        /// <param name="y">colonne 2</param>
        /// <returns>résultat du IComparer</returns>
        internal static int classementAlphabetique(ColumnDatas x, ColumnDatas y)
        {
            // Header must be non-null on both columns, or ToString throws. The comparison uses the
            // current culture.
            return string.Compare(x.Header.ToString(), y.Header.ToString());
        }

        /// <summary>
        /// The interface's Order is an explicit pass-through to the public Order, so both always
        /// hold the same value.
        /// </summary>
        int IExtendedDataGridOrderedColumn.Order
		{
			get { return Order; }
			set { Order = value; }
		}

        /// <summary>
        /// La colonne contenait le type NONE auparavant
        /// </summary>
        public bool IsRightTypeNone { get; set; }
	}
}
