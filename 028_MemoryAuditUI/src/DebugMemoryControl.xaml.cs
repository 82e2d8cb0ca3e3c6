/*
 * Shows heap statistics of an audited process in a WPF control, comparing heap snapshots and
 * plotting memory and object counts per snapshot. The constructor resets the audited process
 * through GCStatsUtils and then forces collections. Each Refresh click forces collections again,
 * takes a snapshot, keeps the first one as the baseline in PremSNAP and the latest in CourantSNAP,
 * and on later clicks fuses a copy of the baseline with the latest snapshot before passing it
 * through FilterObjects into ListeObjetsFiltree, which the XAML reaches through DataContext.
 * Selecting a type row lists its instances, and selecting an instance draws its references as
 * cells. Reset clears snapshots, graph series and bound values so the next Refresh starts a new
 * baseline. A converter colours grid cells by whether a type's count rose or fell.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Xml;
using System.Threading;

using Microsoft.Windows.Controls;
using MemoryAudit.Core;
using Cache;
using System.Windows.Data;
using System.Reflection;

namespace MemoryAudit.UI
{
    /// <summary>
    /// Logique d'interaction pour DebugMemoryControl.xaml
    /// </summary>
    public partial class DebugMemoryControl : UserControl
    {
        #region Champs

        /// <summary>
        /// Limits the empty-snapshot warning in xRefresh_Click to one showing; Reset clears it so
        /// the warning can appear again.
        /// </summary>
        private bool _messageDebugDejaAffiche = false;
        /// <summary>
        /// True until the first Refresh after construction or Reset; that Refresh sets the baseline
        /// and skips the fuse and the filters in FilterObjects.
        /// </summary>
        private bool _premierChargement = true;
        /// <summary>
        /// Number of Refresh calls since construction or the last Reset; it is the x value of graph
        /// points and, minus one, the value written into the multiple-filter box.
        /// </summary>
        private int _snapShotCount = 0; 
        /// <summary>
        /// Parallel graph series: index i of _ligneCount, _ligneMemoire and _ligneObjets together
        /// form point i, so AddPointsToGraph appends to all three and Reset clears all three.
        /// </summary>
        private List<int> _ligneMemoire = new List<int>();
        private List<int> _ligneObjets = new List<int>();
        private List<int> _ligneCount = new List<int>();
        #endregion

        #region Proprietes de Dependances

        /// <summary>
        /// The count strings hold digits grouped by GetFormatLong, e.g. "1 234 567"; Refresh strips
        /// the spaces again to parse them for the graph.
        /// </summary>
        public static readonly DependencyProperty TotalMemoryProperty =
            DependencyProperty.Register("TotalMemory", typeof(string), typeof(DebugMemoryControl), new PropertyMetadata("0"));

        public static readonly DependencyProperty ObjectNumberProperty =
            DependencyProperty.Register("ObjectNumber", typeof(string), typeof(DebugMemoryControl), new PropertyMetadata("0"));

        public static readonly DependencyProperty FilterProperty =
            DependencyProperty.Register("Filter", typeof(string), typeof(DebugMemoryControl), new PropertyMetadata(""));

        /// <summary>
        /// The collection given in the metadata is a single object used as the default by every
        /// instance of the control until a value is set.
        /// </summary>
        public static readonly DependencyProperty ListeObjetsFiltreeProperty =
            DependencyProperty.Register("ListeObjetsFiltree", typeof(DumpHeapStatObjectCollection), typeof(DebugMemoryControl), new FrameworkPropertyMetadata(new DumpHeapStatObjectCollection()));

        public static readonly DependencyProperty ListeObjetsProperty =
            DependencyProperty.Register("ListeObjets", typeof(DumpHeapStatObjectCollection), typeof(DebugMemoryControl), new FrameworkPropertyMetadata(new DumpHeapStatObjectCollection()));

        /// <summary>
        /// Registered without metadata, so the value is null until a type row is selected or Reset
        /// runs.
        /// </summary>
        public static readonly DependencyProperty ListeInstancesProperty =
            DependencyProperty.Register("ListeInstances", typeof(List<GCRootObject>), typeof(DebugMemoryControl), null);

        public static readonly DependencyProperty ListeReferencesProperty =
            DependencyProperty.Register("ListeReferences", typeof(List<GCRootObject>), typeof(DebugMemoryControl), null);

        public static readonly DependencyProperty TitreInstancesProperty =
            DependencyProperty.Register("TitreInstances", typeof(string), typeof(DebugMemoryControl), new PropertyMetadata(""));

        public static readonly DependencyProperty TitreArborescenceProperty =
            DependencyProperty.Register("TitreArborescence", typeof(string), typeof(DebugMemoryControl), new PropertyMetadata(""));

        #endregion

        #region Proprietes

        public string TotalMemory
        {
            get { return (string)GetValue(TotalMemoryProperty); }
            set { SetValue(TotalMemoryProperty, value); }
        }

        public string ObjectNumber
        {
            get { return (string)GetValue(ObjectNumberProperty); }
            set { SetValue(ObjectNumberProperty, value); }
        }

        public string Filter
        {
            get { return (string)GetValue(FilterProperty); }
            set { SetValue(FilterProperty, value); }
        }

        public DumpHeapStatObjectCollection ListeObjetsFiltree
        {
            get { return (DumpHeapStatObjectCollection)GetValue(ListeObjetsFiltreeProperty); }
            set { SetValue(ListeObjetsFiltreeProperty, value); }
        }

        public DumpHeapStatObjectCollection ListeObjets
        {
            get { return (DumpHeapStatObjectCollection)GetValue(ListeObjetsProperty); }
            set { SetValue(ListeObjetsProperty, value); }
        }

        public List<GCRootObject> ListeInstances
        {
            get { return (List<GCRootObject>)GetValue(ListeInstancesProperty); }
            set { SetValue(ListeInstancesProperty, value); }
        }

        public List<GCRootObject> ListeReferences
        {
            get { return (List<GCRootObject>)GetValue(ListeReferencesProperty); }
            set { SetValue(ListeReferencesProperty, value); }
        }

        public string TitreInstances
        {
            get { return (string)GetValue(TitreInstancesProperty); }
            set { SetValue(TitreInstancesProperty, value); }
        }

        public string TitreArborescence
        {
            get { return (string)GetValue(TitreArborescenceProperty); }
            set { SetValue(TitreArborescenceProperty, value); }
        }

        /// <summary>
        /// Baseline snapshot: null before the first Refresh and an empty collection after Reset,
        /// and Refresh treats both as no baseline yet. Filtrer clones it, so it needs a Refresh
        /// first.
        /// </summary>
        private DumpHeapStatObjectCollection PremSNAP
        { get; set;}

        /// <summary>
        /// Latest snapshot as returned by GetObjects; Filtrer and the empty-snapshot warning read
        /// it.
        /// </summary>
        private DumpHeapStatObjectCollection CourantSNAP
        { get; set;}

        private static Thread ThreadGC = new Thread(ForceGarbageCollection);

        #endregion

        #region Constructeur

        /// <summary>
        /// If resetting the audited process throws, the message is shown, application shutdown is
        /// requested and the constructor returns before DataContext is set and before collections
        /// are forced. Otherwise DataContext is the control itself, so the XAML bindings reach the
        /// dependency properties above.
        /// </summary>
        public DebugMemoryControl()
        {
            InitializeComponent();

            try
            {
                //Reinitialiser le processus audité
                GCStatsUtils.ResetProcess();
            }
            catch (Exception e)	
            {
                MessageBox.Show(e.Message);	
                System.Windows.Application.Current.Shutdown();
                return;
            }
            DataContext = this;

            //forcer l'appel des GC pour les valeurs de mémoires guarantis
            ForcerGarbageCollection();
        }

        #endregion

        #region Methodes

        /// <summary>
        /// Requests a collection in the audited process by signalling an auto-reset event whose
        /// session-local name contains that process name. The event is set only when it already
        /// existed (createdNew false); when this call created it, nothing was waiting on it, so it
        /// is just closed. The call does not wait for any collection to happen.
        /// </summary>
        private static void ForceGarbageCollection()
        {
            EventWaitHandle eventHandler = null;
            string forceGcCollectEventName = String.Format("Local\\{0}MemoryAuditGCCollect", GCStatsUtils.Processus.ProcessName);

            bool createdNew;
            using (eventHandler = new EventWaitHandle(false, EventResetMode.AutoReset, forceGcCollectEventName, out createdNew))
            {
                if (!createdNew)
                {
                    eventHandler.Set();
                }
            }
        }

        /// <summary>
        /// Repeats signal, 500 ms pause and object count until the count settles: the loop ends
        /// when the relative change between two counts is at most 0.0001, or when the previous
        /// count is zero. Example: 100000 then 99995 gives 0.00005 and stops; 100000 then 99980
        /// gives 0.0002 and loops again. It runs on the calling thread, so from a click it blocks
        /// the UI for at least 500 ms.
        /// </summary>
        private void ForcerGarbageCollection()
        {
            DumpHeapStatObjectCollection objetPrecedent;
            DumpHeapStatObjectCollection objetCourant = GCStatsUtils.GetObjects().Filter("", false, false);

            do
            {
                objetPrecedent = objetCourant;
                ForceGarbageCollection();

                Thread.Sleep(500);

                objetCourant = GCStatsUtils.GetObjects().Filter("", false, false);

            } while (objetPrecedent.CurrentObjectCount > 0 &&
                     (double)Math.Abs(objetPrecedent.CurrentObjectCount - objetCourant.CurrentObjectCount) / objetPrecedent.CurrentObjectCount > 0.0001);
        }

        /// <summary>
        /// Rebuilds both graphs from the three whole series on every call instead of appending one
        /// point, then refits both viewports so all points stay visible.
        /// </summary>
        private void RefreshGraph()
        {
            // Suppression des graphiques courants
            ResetGraph(xMemoryPlotter);
            ResetGraph(xNbObjectPlotter);

            //Creation des sources de données pour le graphique
            var xDataSource = new Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<int>(_ligneCount);
            xDataSource.SetXMapping(x => x);
            var y1DataSource = new Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<int>(_ligneMemoire);
            y1DataSource.SetYMapping(y => y);
            var y2DataSource = new Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<int>(_ligneObjets);
            y2DataSource.SetYMapping(y => y);
            // Create a *composite* data source
            var compositeDataSource1 = new Microsoft.Research.DynamicDataDisplay.DataSources.CompositeDataSource(xDataSource, y1DataSource);
            var compositeDataSource2 = new Microsoft.Research.DynamicDataDisplay.DataSources.CompositeDataSource(xDataSource, y2DataSource);

            // Add graph
            xMemoryPlotter.AddLineGraph(compositeDataSource1,
                new System.Windows.Media.Pen(Brushes.Blue, 2),
                new Microsoft.Research.DynamicDataDisplay.PointMarkers.CirclePointMarker { Size = 10.0, Fill = Brushes.Red },
                new Microsoft.Research.DynamicDataDisplay.PenDescription("Mémoire utilisée (Mo)"));

            xNbObjectPlotter.AddLineGraph(compositeDataSource2,
                new System.Windows.Media.Pen(Brushes.Green, 2),
                new Microsoft.Research.DynamicDataDisplay.PointMarkers.TrianglePointMarker
                {
                    Size = 10.0,
                    Pen = new System.Windows.Media.Pen(Brushes.Black, 2),
                    Fill = Brushes.GreenYellow
                },
                new Microsoft.Research.DynamicDataDisplay.PenDescription("Nbre d'objets GC"));

            //Rafraichir le graphique
            xMemoryPlotter.Viewport.FitToView();
            xNbObjectPlotter.Viewport.FitToView();
        }

        /// <summary>
        /// memory arrives in bytes and is stored in megabytes by integer division, e.g. 524288000 /
        /// 1024 / 1024 = 500. The x value is the already incremented snapshot count, so the first
        /// point after Reset lands at x = 1.
        /// </summary>
        private void AddPointsToGraph(int memory, int nbObject)
        {
            _ligneCount.Add(_snapShotCount);
            _ligneMemoire.Add(memory / 1024 / 1024);
            _ligneObjets.Add(nbObject);
            RefreshGraph();
        }

        /// <summary>
        /// Reads key/value pairs from the "add" children of a top-level "Settings" element into a
        /// Hashtable; a missing file yields an empty table. A duplicate key makes Hashtable.Add
        /// throw, and an "add" element lacking key or value fails on the null attribute.
        /// </summary>
        private static Hashtable GetSettings(string path)
        {
            Hashtable retVal = new Hashtable();

            // Chargement du fichier
            if (File.Exists(path))
            {
                FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                StreamReader sr = new StreamReader(fs);
                XmlDocument doc = new XmlDocument();
                // With no resolver, external resources referenced by the file are not fetched
                // while loading.
                doc.XmlResolver = null;

                string content = sr.ReadToEnd();
                sr.Close();
                doc.LoadXml(content);

                // On cherche nos settings
                foreach (XmlNode n in doc.ChildNodes)
                {
                    // Si une section de setting
                    if (n.Name.Equals("Settings"))
                    {
                        foreach (XmlNode childNode in n.ChildNodes)
                        {
                            if (childNode.Name.Equals("add"))
                            {
                                retVal.Add(childNode.Attributes["key"].Value, childNode.Attributes["value"].Value);
                            }
                        }
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Sets the value attribute of every "add" element with a matching key under a top-level
        /// "Settings", then writes the whole document back; when nothing matches, the document is
        /// still rewritten. A missing file is left alone.
        /// </summary>
        private static void SetSettings(string path, string key, string value)
        {
            // Modification du fichier
            if (File.Exists(path))
            {
                FileStream fs = new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
                StreamReader sr = new StreamReader(fs);
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;

                string content = sr.ReadToEnd();
                sr.Close();
                doc.LoadXml(content);

                foreach (XmlNode n in doc.ChildNodes)
                    // Si une section de setting
                    if (n.Name.Equals("Settings"))
                        foreach (XmlNode childNode in n.ChildNodes)
                            if (childNode.Name.Equals("add"))
                                // On cherche le nom de la propriété
                                if (childNode.Attributes["key"].Value == key)
                                    // On met a jour la valeur
                                    childNode.Attributes["value"].Value = value;

                // FileMode.Create truncates the file before the updated document is saved into it.
                using (fs = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.Write))
                    doc.Save(fs);
            }
        }

        /// <summary>
        /// Builds the string from the right, inserting a space before each third digit counted from
        /// the end. Example: 1234567 gives "1 234 567".
        /// </summary>
        private static string GetFormatLong(long number)
        {
            string retVal = number.ToString(System.Globalization.CultureInfo.CurrentCulture);
            string accu = "";
            int i = 1;
            for (int a = retVal.Length - 1; a >= 0; a--)
            {
                accu = retVal[a] + accu;
                if (i % 3 == 0)
                    accu = " " + accu;

                ++i;
            }

            return accu;
        }

        /// <summary>
        /// Counts objects as the collection loop does: full heap statistics passed through Filter
        /// with an empty text.
        /// </summary>
        private long GetObjectNumber()
        {
            DumpHeapStatObjectCollection Objets = GCStatsUtils.GetObjects();
            Objets = Objets.Filter(string.Empty, false, false);

            return Objets.CurrentObjectCount;
        }

        /// <summary>
        /// Takes one snapshot and updates, in order, the counter, the memory and object displays,
        /// the details text, the baseline and latest snapshots, the filtered list and the graphs.
        /// </summary>
        private void Refresh()
        {
            _snapShotCount++;
            // Writes the number of earlier snapshots into the multiple-filter box, e.g. "2" on the
            // third refresh; FilterObjects reads this value for FilterMultiple.
            xFiltreMultiple.Text = (_snapShotCount - 1).ToString();

            // Mise a jour de la memoire
            TotalMemory = GetFormatLong(GCStatsUtils.GetPhysicalMemory());

            // Mise a jour des objets
            string details = "";
            DumpHeapStatObjectCollection objets = GCStatsUtils.GetObjects(out details);
            xDetails.Text = details;

            objets = objets.Filter(string.Empty, false, false);
            // TotalMemory and ObjectNumber are parsed back to int after removing the grouping
            // spaces, so the graph points are taken from these display strings.
            ObjectNumber = GetFormatLong(objets.CurrentObjectCount);


            
            DumpHeapStatObjectCollection objetsCourants = new DumpHeapStatObjectCollection();
            // PremSNAP is null before the very first snapshot and empty after a Reset: the snapshot
            // then becomes the baseline. It is stored as is, and the working collection is cloned
            // from it so that later reductions never touch the baseline.
            if (PremSNAP == null || PremSNAP.Count == 0)
            {
                //copie pour pouvoir reduire la collection par la suite
                PremSNAP = objets;
                objetsCourants = objets.Clone();
            }
            else
            {
                objetsCourants = PremSNAP.Clone();
            }

            CourantSNAP = objets;

            // On refreshes after the first, Fuse merges the latest snapshot into the working copy
            // taken from the baseline, and the result goes through every filter in FilterObjects.
            if (!_premierChargement)
            {
                // Pour le filtre multiple
                objetsCourants.Fuse(objets);
                FilterObjects(objetsCourants);

            }
            //pour la creation du filtre vide
            else
            {
                // On the first refresh the list is replaced only when a text filter is already
                // set; otherwise ListeObjetsFiltree keeps its current value.
                _premierChargement = false;
                if (!String.IsNullOrEmpty(Filter))
                    ListeObjetsFiltree = objetsCourants.Filter(Filter, false, false);
            }

            // inscription des infos dans les graphiques
            AddPointsToGraph(int.Parse(TotalMemory.Replace(" ", "")), int.Parse(ObjectNumber.Replace(" ", "")));
        }

        /// <summary>
        /// Returns the control to its state before any snapshot. The baseline becomes an empty
        /// collection rather than null, which Refresh treats as no baseline, and the types tab is
        /// selected again.
        /// </summary>
        private void Reset()
        {
            //Reinitialiser le processus audité
            GCStatsUtils.ResetProcess();

            //Reinitialiser le compteur de snapshot
            _snapShotCount = 0;

            // Suppression des graphiques courants
            _ligneMemoire.Clear();
            _ligneObjets.Clear();
            _ligneCount.Clear();
            ResetGraph(xMemoryPlotter);
            ResetGraph(xNbObjectPlotter);

            // Mise a 0
            TotalMemory = "0";
            ObjectNumber = "0";
            ListeObjets = new DumpHeapStatObjectCollection();
            ListeObjetsFiltree = new DumpHeapStatObjectCollection();

            //vidage des snaps
            PremSNAP = new DumpHeapStatObjectCollection();
            CourantSNAP = new DumpHeapStatObjectCollection();
            ListeInstances = new List<GCRootObject>();
            ListeReferences = new List<GCRootObject>();

            xTabControl.SelectedItem = xTabItemTypes;

            //empecher d'afficher le message en cas de reset
            _premierChargement = true;
            _messageDebugDejaAffiche = false;
        }

        /// <summary>
        /// Compares baseline and latest snapshot again under the current filter settings without
        /// taking a new snapshot. It needs a Refresh since construction because PremSNAP and
        /// CourantSNAP start null.
        /// </summary>
        private void Filtrer()
        {
            // Recuperation du filtre
            DumpHeapStatObjectCollection ObjetsPrem = new DumpHeapStatObjectCollection();

            ObjetsPrem = PremSNAP.Clone().Filter(string.Empty, false, false);

            DumpHeapStatObjectCollection ObjetsActuels = new DumpHeapStatObjectCollection();

            ObjetsActuels = CourantSNAP.Clone().Filter(string.Empty, false, false);

            // Filtrage avec les filtres courants
            ObjetsPrem.Fuse(ObjetsActuels);

            xTabControl.SelectedItem = xTabItemTypes;
            FilterObjects(ObjetsPrem);
        }

        #endregion

        #region Evenements

        /// <summary>
        /// Forces collections synchronously, then queues the snapshot at SystemIdle, the lowest
        /// dispatcher priority, so it runs after pending input and rendering work. The wait cursor
        /// is restored inside that queued work.
        /// </summary>
        private void xRefresh_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Input.Cursor initCursor = Cursor;
            Cursor = System.Windows.Input.Cursors.Wait;

            ForcerGarbageCollection();

            Dispatcher.BeginInvoke(new Action(delegate
            {
                Refresh();

                // The warning appears only when the latest snapshot holds no objects and it has
                // not yet been shown since construction or the last Reset.
                if (!_messageDebugDejaAffiche && CourantSNAP.Count == 0)
                {
                    MessageBox.Show("Aucun objet récupéré : l'application est peut-être en mode débug dans Visual Studio.\nLancez l'application via \"Start without Debugging\"");
                    _messageDebugDejaAffiche = true;
                }

                Cursor = initCursor;
            }), System.Windows.Threading.DispatcherPriority.SystemIdle);
        }

        private void xReset_Click(object sender, RoutedEventArgs e)
        {
            Reset();
        }

        private void xFilter_Click(object sender, RoutedEventArgs e)
        {
            Filtrer();
        }

        private void xTypes_CurrentCellChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Loads the instances of the selected type row and switches to the second tab; the cursor
        /// is restored in finally even if loading throws.
        /// </summary>
        private void xTypes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            System.Windows.Input.Cursor initCursor = Cursor;
            Cursor = System.Windows.Input.Cursors.Wait;

            try
            {
                // on renitialise les details
                string details = "";

                //on recupere l'objet selectionné
                DumpHeapStatObject objSelectionne = xTypes.CurrentCell.Item as DumpHeapStatObject;

                //on recupere ses instances
                GCStatsUtils.GetInstances(objSelectionne, out details);

                //on modifie le titre selon le nom de l'objet selectionné
                if (objSelectionne != null)
                {
                    // The instance list is taken from the last entry of the type's Informations
                    // list.
                    ListeInstances = objSelectionne.Informations[objSelectionne.Informations.Count - 1].ObjectsList;
                    xArboPanel.Children.Clear();
                }

                //modification de l'affichage
                xTabControl.SelectedIndex = 1;
                xDetails.Text = details;
                TitreInstances = "Type : " + objSelectionne.TypeObject;
            }
            finally
            {
                Cursor = initCursor;
            }
        }

        private void xInstances_CurrentCellChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Draws the references of the selected instance as a flat sequence in xArboPanel: a
        /// TypeRefCell for each referenced type, then an Arrow followed by an ObjectCell for each
        /// object of that type. With no selection or no ReferenceList, the panel and tab stay as
        /// they were.
        /// </summary>
        private void xInstances_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            System.Windows.Input.Cursor initCursor = Cursor;
            Cursor = System.Windows.Input.Cursors.Wait;

            try
            {
                // on renitialise les details
                string details = "";

                //on recupere l'objet selectionné
                GCRootObject objSelectionne = xInstances.CurrentCell.Item as GCRootObject;
                //on recupere ses references
                GCStatsUtils.GetReferences(objSelectionne, out details);

                //on modifie le titre selon le nom de l'objet selectionné
                if (objSelectionne != null && objSelectionne.ReferenceList != null)
                {
                    xArboPanel.Children.Clear();
                    foreach (GCRootObject lstRefTypes in objSelectionne.ReferenceList)
                    {
                        //on cree une cellule pour chaque type                      
                        TypeRefCell typesRefCell = new TypeRefCell();
                        typesRefCell.MTAdress = lstRefTypes.Adress;
                        typesRefCell.TypeRef = lstRefTypes.TypeObject;
                        xArboPanel.Children.Add(typesRefCell);

                        foreach (GCRootObject refsObj in lstRefTypes.ReferenceList)
                        {
                            //on cree une cellule pour chaque objet
                            ObjectCell lstRefObjects = new ObjectCell();
                            lstRefObjects.Adress = refsObj.Adress;
                            lstRefObjects.ObjectName = refsObj.TypeObject;
                            xArboPanel.Children.Add(new Arrow());
                            xArboPanel.Children.Add(lstRefObjects);
                        }
                    }
                    //modification de l'affichage
                    xTabControl.SelectedIndex = 2;
                    xDetails.Text = details;
                    TitreArborescence = "Instance : " + objSelectionne.Adress;
                }
            }
            finally
            {
                Cursor = initCursor;
            }
        }

        private void xGC_Click(object sender, RoutedEventArgs e)
        {
            ForcerGarbageCollection();
        }

        /// <summary>
        /// Applies the filters in a fixed order, each step replacing the collection with the
        /// returned one, and publishes the last result in ListeObjetsFiltree.
        /// </summary>
        private void FilterObjects(DumpHeapStatObjectCollection objets)
        {
            // Filtre multiple
            if (!string.IsNullOrEmpty(xFiltreMultiple.Text))
            { 
                try
                {
                    // Text that is not a number throws FormatException, and only this step is
                    // skipped; the other filters still run.
                    objets = objets.FilterMultiple(Convert.ToInt32(xFiltreMultiple.Text));
                }
                catch (FormatException)
                { }
            }

            // Filtre .net
            if (xObjetsNet.IsChecked == null ||
                (xObjetsNet.IsChecked != null && !xObjetsNet.IsChecked.Value))
            {
                // When the first check box is unchecked or indeterminate, the collection goes
                // through Filter with a fixed name string and true as the third argument. The
                // second box below does the same with FilterExclude.
                objets = objets.Filter("Lanlavik", false, true);
            }

            //Filtre applicatif
            if (xObjetsLanlavik.IsChecked == null ||
                (xObjetsLanlavik.IsChecked != null && !xObjetsLanlavik.IsChecked.Value))
            {
                objets = objets.FilterExclude("Lanlavik", false, true);
            }

            // Filtre texte
            if (!string.IsNullOrEmpty(Filter))
            {
                objets = objets.Filter(Filter, false, false);
            }
            else
            {
                // With no text filter, Difference is applied instead of a text match.
                objets = objets.Difference();
            }

            ListeObjetsFiltree = objets;
        }

        /// <summary>
        /// Opens a fixed help address with the shell's default handler.
        /// </summary>
        private void xAide_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("http://intranet.example/sites/Coordination/SystemeDocumentaire/_layouts/DocIdRedir.aspx?ID=R6RHQAPNUWS3-23-677");
        }

        #endregion

    }

    /// <summary>
    /// Chooses a cell foreground from the row's counts: green when LastCount is above CurrentCount,
    /// red when it is below, and black when they are equal or the row item is not a
    /// DumpHeapStatObject. It expects values[0] to be a DataGridCell, and ConvertBack throws, so
    /// bindings that use it work one way only.
    /// </summary>
    public class CellForegroundConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (DataGridHelper.GetDataRowItem((Microsoft.Windows.Controls.DataGridCell)values[0]) is DumpHeapStatObject)
            {
                DumpHeapStatObject dataRowItem = (DumpHeapStatObject)DataGridHelper.GetDataRowItem((Microsoft.Windows.Controls.DataGridCell)values[0]);
                if(dataRowItem.LastCount > dataRowItem.CurrentCount)
                    return Brushes.Green;
                if (dataRowItem.LastCount < dataRowItem.CurrentCount)
                    return Brushes.Red;
            }
            return Brushes.Black;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Reads the row item of a cell through the non-public instance property RowDataItem by
    /// reflection. GetProperty returns null when the cell type has no such property.
    /// </summary>
    public static class DataGridHelper
    {
        public static object GetDataRowItem(Microsoft.Windows.Controls.DataGridCell dataGridCell)
        {
            PropertyInfo pi = dataGridCell.GetType().GetProperty("RowDataItem", BindingFlags.NonPublic | BindingFlags.Instance);
            return pi.GetValue(dataGridCell, null);
        }
    }
}
