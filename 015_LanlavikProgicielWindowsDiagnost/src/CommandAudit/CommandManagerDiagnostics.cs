#region Using Directives

using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Input;
using Lanlavik.Windows.Diagnostics;
using Lanlavik.Windows;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Threading;
using System.ComponentModel.Design;
using System.Diagnostics;
using Lanlavik.Windows.Input;

#endregion

namespace Lanlavik.Progiciel.Windows.Diagnostics.CommandAudit
{
    [Description("Analyse et pilotage des Commandes en mise à jour automatique (RequeryCommandSuggested) afin de trouver celles qui posent des problèmes de permances dans la saisie.")]
    public partial class CommandManagerDiagnostics : Window
    {
        public CommandManagerDiagnostics()
        {
            InitializeComponent();
            DataContext = this; // active les binding

        }

        #region CommandManagerReferencesAsText : string

        public string CommandManagerReferencesAsText
        {
            get { return (string)GetValue(CommandManagerReferencesAsTextProperty); }
            set { SetValue(CommandManagerReferencesAsTextProperty, value); }
        }

        // Using a DependencyProperty as the backing store for CommandManagerReferencesAsText.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty CommandManagerReferencesAsTextProperty =
            DependencyProperty.Register("CommandManagerReferencesAsText", typeof(string), typeof(CommandManagerDiagnostics), new UIPropertyMetadata(string.Empty));

        #endregion

        #region CommandManagerReferences : List<CommandManagerReference>

        public List<CommandManagerReference> CommandManagerReferences
        {
            get { return (List<CommandManagerReference>)GetValue(CommandManagerReferencesProperty); }
            set { SetValue(CommandManagerReferencesProperty, value); }
        }

        /// <summary>
        /// Always emits the header line, even for a null or empty list, so the text view keeps its
        /// column layout.
        /// </summary>
        private static string GetCommandManagerReferencesAsText( List<CommandManagerReference> references )
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine(CommandManagerReference.ToCsvHeaderString());
            if( references != null )
            {
                foreach (CommandManagerReference cmr in references)
                {
                    sb.AppendLine(cmr.ToCsvString());
                }
            }
            return sb.ToString();
        }

        // Using a DependencyProperty as the backing store for CommandManagerReferences.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty CommandManagerReferencesProperty =
            DependencyProperty.Register("CommandManagerReferences", typeof(List<CommandManagerReference>), typeof(CommandManagerDiagnostics), new UIPropertyMetadata(null, delegate(DependencyObject sender, DependencyPropertyChangedEventArgs e)
            {
                // The callback is only registered for this class, so the cast cannot yield null
                // here.
                CommandManagerDiagnostics cmd = sender as CommandManagerDiagnostics;

                cmd.CommandManagerReferencesAsText = GetCommandManagerReferencesAsText(cmd.CommandManagerReferences);

            }));

        public static void Execute()
        {
            // s'ouvre en non modal

            CommandManagerDiagnostics window = new CommandManagerDiagnostics();

            window.Show();
        }

        #endregion

        #region internes GetRequerySuggestedList

        /// <summary>
        /// Reads the listeners of CommandManager.RequerySuggested through private WPF framework
        /// members, so any change in those internal names makes a lookup return null and the method
        /// throws. The result is never null; an empty list means no listener.
        /// </summary>
        private static List<WeakReference> GetRequerySuggestedList( )
        {
            // Pour avoir accès aux info de statistiques des appels de requerysuggested, il faut aller taper sur les structures internes, en particulier sur l'objet RequerySuggestedEventManager
            // 'RequerySuggestedEventManager' est membre de 'System.Windows.Input.CommandManager'.
            // donc : typeof(System.Windows.Input.CommandManager).GetNestedType("RequerySuggestedEventManager",BindingFlags.NonPublic)
            // Pour accéder à la liste des targets associés, on a besoin de transformer la liste d'activation des Requeries pour un "WeakEventManager"
            // L'objet RequerySuggestedEventManager hérite de WeakEventManager, et expose une propriété CurrentManager.
            // donc réflexion sur la propriété CurrentManager de l'objet RequerySuggestedEventManager pour avoir l'instance du WeakEventManager
            // qui gère les wakref de RequerySuggested (l'instance est partagé en toute application).
            // Le WeakEventManager s'organise en sortesde tables dont la clé est le "type de l'evenement" et la valeur est un objet "ManagerEntry" spécifique de l'objet owner du type de l'évènement (ici, l'objet RequerySuggestedEventManager).
            // Pour accéder à cette table, on fait une réflexion sur la propriété protected [Table] de wekenventManager en l'appliquant à l'instance de l'objet.
            // On voit qu'on a un objet de type "System.Windows.WeakEventManager+WeakEventTable" qu'on va interoger sur la propriété implicite "this"
            // Fort heureusement, même si le type "WeakEventTable" est protected, le fait qu'on manipule un type internal est transparent et on peut interroger directement la propriété Item.Il n'y a pas de conflits.
            // En passant en paramètre le type du l'evenement recherché, on obtient comem valeur un objet de type ManagerEntry
            // Et dans cet objet, on a un field "_list" qui permet d'avoir une liste wenk event.
            // La liste des targets associés est "List<WeakReference>" dont on peut récupéer le type soi-même avec un peu d'huile de coude en passant par un nested type dans "System.Windows.WeakEventManager".
            // Le nested type est "Listener" : typeof(WeakEventManager).GetNestedType("Listener",BindingFlags.NonPublic).
            // Pour finir, on explore la propriété privée du champ "_handler" du "listener" et on en fait une liste (en bourrain de méthode "ToArray()" effectivement).
            // Ouf...

            Type typeOfRequerySuggestedEventManager = typeof(CommandManager).GetNestedType("RequerySuggestedEventManager",BindingFlags.NonPublic);
            // CurrentManager is static, hence the null instance passed to GetValue below.
            PropertyInfo pi = typeOfRequerySuggestedEventManager.GetProperty("CurrentManager", BindingFlags.Static | BindingFlags.NonPublic );
            
            // Recupération de la table pour Requery
            object requerySuggestedEventManager;
            requerySuggestedEventManager = pi.GetValue(null, null);
            
            PropertyInfo pi1 = typeof(WeakEventManager).GetProperty("Table", BindingFlags.Instance|BindingFlags.NonPublic);
            // Recherche de la property "Item" en passant le premier paramètre sous forme de réflection. Le type n'est pas "public" mais la propriété est private n'a son type est accessible (avec les restreintes d'usage dûe à la réflexion)
            object weakEventManagerRequerySuggested_Table = pi1.GetValue(requerySuggestedEventManager);


            // The indexer takes the manager and the event source; RequerySuggested is a static
            // event, so the source is WeakEventManager.StaticSource.
            PropertyInfo pi2 = weakEventManagerRequerySuggested_Table.GetType().GetProperty("Item",BindingFlags.Instance|BindingFlags.NonPublic, null, typeof(object), new Type[] {typeof(WeakEventManager), typeof(object)},null);
            FieldInfo fi = typeof(WeakEventManager).GetField("StaticSource", BindingFlags.Static|BindingFlags.NonPublic);
            object staticSource = fi.GetValue(null);
            object itemManagerEntry = pi2.GetValue(weakEventManagerRequerySuggested_Table, new object[] { requerySuggestedEventManager, staticSource });

            // le type de la table est soit ManagerEntry soit MultiThreadManagerEntry (converti de base) qui a un field "_list" contenant la liste des Listener
            // D'où la recherche soit sur _list interne au type "MultiThreadManagerEntry", soit sur le champ hérité "_list" rappatrié de sa classe mère "ManagerEntry"
            // En remontant sur les classes hérités, cela ne fonctionne pas, il faut tester la présence du field (avec BindingFlags la restriction : Instance et NonPublic expliciement à ajouter)
            FieldInfo fiManagerEntry_list = itemManagerEntry.GetType().GetField("_list", BindingFlags.Instance | BindingFlags.NonPublic);
            // GetField does not return private fields declared on a base class, so the base type
            // is checked explicitly when the entry is a derived type.
            if (fiManagerEntry_list == null)
            {
                // La classe d'object est un "MultiThreadManagerEntry", on va donc prendre le champ "_list" de la classe de base.
                fiManagerEntry_list = itemManagerEntry.GetType().BaseType.GetField("_list", BindingFlags.Instance | BindingFlags.NonPublic);
            }
            object fiManagerEntry_list_value = fiManagerEntry_list.GetValue(itemManagerEntry);

            // Pour accèder à "ToArray()", c'est le cas d'un "List<WeakReference>" mais pour ne pas avoir à deviner le type, il vaut mieux acccéder à la méthode par Invoke
            MethodInfo toArray = fiManagerEntry_list_value.GetType().GetMethod("ToArray");
            // Application de la méthode et récupération du liste final sous forme de tableau.
            Array listenerArray = (Array)toArray.Invoke(fiManagerEntry_list_value, null);
            List<WeakReference> wr = new List<WeakReference>();
            // Pour accéder à l'interface privée de type "listener"
            Type listener = typeof(WeakEventManager).GetNestedType("Listener", BindingFlags.NonPublic);
            // Recupération du descripteur de la propriété privée dans le type "Listener" # "_handler"
            FieldInfo field_handler = listener.GetField("_handler", BindingFlags.NonPublic | BindingFlags.Instance);
            // Each listener holds its handler as a WeakReference; a collected handler still
            // appears here with a null Target, and callers must skip it.
            for (int i = 0; i < listenerArray.Length; i++)
            {
                wr.Add((WeakReference)field_handler.GetValue(listenerArray.GetValue(i)));
            }

            return wr;
        }

        /// <summary>
        /// Takes a snapshot of the live handlers; entries whose target has been collected are
        /// dropped, so the count can be lower than the raw listener count.
        /// </summary>
        private void xGo_Click(object sender, RoutedEventArgs e)
        {
            List<WeakReference> tagetEventList = GetRequerySuggestedList();
            // GetRequerySuggestedList never returns null, so an empty result shows an empty table
            // instead of this message.
            if( tagetEventList==null)
            {
                MessageBox.Show("pas de références existantes !");
                return; 
            }
            
            List<CommandManagerReference> cmr = new List<CommandManagerReference>();

            foreach (WeakReference wref in tagetEventList)
            {
                EventHandler eventHandler = (EventHandler)wref.Target;
                if (eventHandler != null)
                {
                    cmr.Add(new CommandManagerReference(eventHandler));
                }
            }
            // Assigning a new list raises the property callback, which rebuilds the text shown in
            // the window.
            CommandManagerReferences = cmr;
        }

        private void xGCCollect_Click(object sender, RoutedEventArgs e)
        {
            // Drops the window's own strong references to the handlers first, otherwise the
            // snapshot would keep them alive through the collection.
            CommandManagerReferences = null;
            // Collect, wait for finalizers, then collect again so objects freed by finalizers are
            // also reclaimed before counting.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
            MessageBox.Show(string.Format(System.Globalization.CultureInfo.InvariantCulture, "GC fini, il reste {0} RequerySuggested cablé.", GetRequerySuggestedList().Count));
        }

        #endregion

        private void xNbreCommandBindingsSurMainWindow_Click(object sender, RoutedEventArgs e)
        {
            if (Application.Current.MainWindow != null && Application.Current.MainWindow.CommandBindings != null)
            {
                MessageBox.Show(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Nbre de commandBinding sur MainWindow : {0}", Application.Current.MainWindow.CommandBindings.Count));
            }
            else
            {
                MessageBox.Show("Aucun commandBinding sur MainWindow");
            }
        }

        /// <summary>
        /// Réplique la méthode CommandManager.InvalidateRequerySuggested en mesurant le temps d'exécution
        /// </summary>
        private void xPerf_Click(object sender, RoutedEventArgs e)
        {
            ulong nbMs = 0;
            StringBuilder sb = new StringBuilder();
            // Empties pending Background work first so earlier queued requeries do not inflate the
            // first round.
            Dispatcher.Invoke(DispatcherPriority.Background, new System.Action(delegate { }));
            for (int i = 1; i <= 10; i++)
            {
                Stopwatch sw = new Stopwatch();
                sw.Start();
                for (int j = 0; j < 10; j++)
                {
                    CommandManager.InvalidateRequerySuggested();
                    // InvalidateRequerySuggested only queues the requery; waiting on a
                    // Background-priority no-op makes the handlers run inside the timed span.
                    Dispatcher.Invoke(DispatcherPriority.Background, new System.Action(delegate { }));
                }
                sw.Stop();
                sb.AppendLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Test {0} : {1:0.00} ms. / InvalidateRequerySuggested", i, sw.ElapsedMilliseconds));
                // ElapsedMilliseconds is whole milliseconds, so the "0.00" format always prints
                // .00 per round.
                nbMs += (ulong)(sw.ElapsedMilliseconds);
            }
            double nbMsMoyen = nbMs / 10.0;
            sb.AppendLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Le temps moyen d’exécution sur ce PC de 10 invalidations des commandes automatiques prend {0:0.00}ms. En dessous de 20 ms sur un micro de développeur, on est plutôt bien. Entre 20 et 40 ms, c’est moyen. Au dela de 40 ms, il faut appronfondir la chose pour tenter de l’améliorer.", nbMsMoyen));
            MessageBox.Show(sb.ToString());
            CommandManagerReferencesAsText = sb.ToString();
        }

        /// <summary>
        /// Mesure le temps d'exécution de chaque abonné à RequerySuggested, dans l'ordre puis dans l'ordre inverse.
        /// </summary>
        private void xPerfPerEvent_Click(object sender, RoutedEventArgs e)
        {
            this.Cursor = Cursors.Wait;
            try
            {
                StringBuilder sb = new StringBuilder();
                List<WeakReference> tagetEventList = GetRequerySuggestedList();
                if (tagetEventList == null)
                {
                    MessageBox.Show("pas de d'entrée dans l'event RequerySuggested !");
                }
                else
                {
                    string path = string.Empty;
                    Stopwatch swGlobal = new Stopwatch();
                    // The flag is set for the whole timed run and reset in finally, so an
                    // exception during a handler or the file write never leaves it on.
                    Lanlavik.Windows.Input.RoutedCommandCanExecuteManager._isInRequerySuggested = true;
                    try
                    {
                        sb.AppendLine("Id\tIndice\tOrdre\tNbCallPerTest\tmsPerCall\t"+CommandManagerReference.ToCsvHeaderString());
                        int iNum = 0;

                        swGlobal.Start();
                        iNum = xPerfPerEvent_Sub(sb, "Asc", tagetEventList, 100, iNum);
                        // The second pass runs in reverse order to expose handlers whose cost
                        // depends on what ran before them; Reverse changes the list in place.
                        tagetEventList.Reverse();
                        iNum = xPerfPerEvent_Sub(sb, "Dsc", tagetEventList, 100, iNum);
                        swGlobal.Stop();

                        // Relative path: the file lands in the process current directory and an
                        // existing one is overwritten. The content is tab-separated text despite
                        // the extension.
                        using (FileStream fs = new FileStream("mesures.csv.xls", FileMode.Create))
                        {
                            path = fs.Name;
                            using (StreamWriter sw = new StreamWriter(fs))
                            {
                                sw.Write(sb.ToString());
                            }
                        }
                        CommandManagerReferencesAsText = sb.ToString();
                    }
                    finally
                    {
                        Lanlavik.Windows.Input.RoutedCommandCanExecuteManager._isInRequerySuggested = false;
                    }
                    // path stays empty if the write failed before the stream opened, and then no
                    // result message is shown.
                    if (!string.IsNullOrEmpty(path))
                    {
                        ShowMessage(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Durée : {0} ms. \n Résultats écrit dans le fichier \n [{1}].",swGlobal.ElapsedMilliseconds,path));
                    }
                }
            }
            finally
            {
                this.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Uses a selectable TextBox instead of MessageBox so the file path can be copied; the call
        /// blocks until closed.
        /// </summary>
        private static void ShowMessage(string msg)
        {
            Window messageBox = new Window();
            messageBox.Height = 200;
            messageBox.Width = 700;
            DockPanel el=new DockPanel(){ HorizontalAlignment= HorizontalAlignment.Stretch,VerticalAlignment=VerticalAlignment.Stretch};
            el.LastChildFill = true;
            Button closeButton = new Button() {IsDefault=true, Content = "Fermer", Height=30};
            closeButton.Click += delegate(object sender, RoutedEventArgs e)
            {
                messageBox.Close();
            };
            TextBox textBlock = new TextBox() {Text=msg };
            el.Children.Add(closeButton);
            el.Children.Add(textBlock);
            DockPanel.SetDock(closeButton, Dock.Bottom);
            DockPanel.SetDock(textBlock, Dock.Top);
            messageBox.Content = el;
            messageBox.ShowDialog();
        }

        /// <summary>
        /// Teste les performances requerySuggested
        /// </summary>
        /// <param name="sb">Texte recevant les mesures</param>
        /// <param name="label">Libellé de l'ordre de parcours</param>
        /// <param name="subscribers">Abonnés à RequerySuggested</param>
        /// <param name="nbCallTest">Nombre d'appels par abonné</param>
        /// <param name="iNum">Numéro de la première mesure</param>
        /// <returns>Numéro de la mesure suivante</returns>
        private static int xPerfPerEvent_Sub(StringBuilder sb, string label, List<WeakReference> subscribers, int nbCallTest, int iNum)
        {
            // i counts only live handlers within one pass, while iNum keeps counting across both
            // passes.
            int i = 0;
            foreach (WeakReference eventHandlerWeakRef in subscribers)
            {
                
                EventHandler eventHandler = (EventHandler)eventHandlerWeakRef.Target;
                if (eventHandler != null)
                {
                    Stopwatch sw = new Stopwatch();
                    sw.Start();
                    for (int j = 0; j < nbCallTest; j++)
                    {
                        // Calls the handler directly with a null sender, outside the
                        // CommandManager dispatch.
                        eventHandler(null, EventArgs.Empty);
                    }
                    sw.Stop();
                    // Milliseconds per call from raw ticks: e.g. 50 000 ticks at a 10 MHz
                    // frequency over 100 calls is 0.050 ms.
                    sb.AppendLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}\t{1}\t{2}\t{3}\t{4:0.000}\t{5}", iNum, i, label, nbCallTest, sw.ElapsedTicks * 1000d / Stopwatch.Frequency / nbCallTest, new CommandManagerReference(eventHandler).ToCsvString()));
                    iNum++;
                    i++;
                }
            }
            return iNum;
        }

        private void StartListening_Click(object sender, RoutedEventArgs e)
        {
            Lanlavik.Windows.Diagnostics.PerformanceHelper.NoAutomaticRaiseRequerySuggested = false;
        }

        private void StopListening_Click(object sender, RoutedEventArgs e)
        {
            Lanlavik.Windows.Diagnostics.PerformanceHelper.NoAutomaticRaiseRequerySuggested = true;
        }

        /// <summary>
        /// Inverse view of PerformanceHelper.NoAutomaticRaiseRequerySuggested; both properties read
        /// and write the same flag.
        /// </summary>
        public static bool AutomaticRaiseRequerySuggested
        {
            get
            {
                return (!Lanlavik.Windows.Diagnostics.PerformanceHelper.NoAutomaticRaiseRequerySuggested);
            }
            set
            {
                Lanlavik.Windows.Diagnostics.PerformanceHelper.NoAutomaticRaiseRequerySuggested = !value;
            }
        }

        public static bool SimplifiedRoutedCommandsRouting
        {
            get { return RoutedCommandCanExecuteManager.IsInhibited; }
            set { RoutedCommandCanExecuteManager.IsInhibited = value; }
        }
    }

    /// <summary>
    /// Describes one RequerySuggested handler: its target object and, where found, the command it
    /// serves, as tab-separated columns.
    /// </summary>
    public class CommandManagerReference
    {
        private string _commandName;
        private string _commandTypeName;
        private string _commandOwnerName;
        private string _commandParameter;
        private string _targetTypeName;
        private string _targetToString;

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public CommandManagerReference(EventHandler handler)
        {
            if (!(handler.Target is null))
            {
                GetTargetInfo(handler);
            }
            else
            {

                SetTargetInfoToNull();
            }
            // Command columns stay null (empty in the CSV) when the target is neither a command
            // source nor a handler sink.
            if (handler.Target is ICommandSource targetAsSource)
            {
                GetInfoFromCommandSource(targetAsSource);
            }
            else if (Lanlavik.Windows.Input.HandlerSinkHelper.IsHandlerSink(handler))
            {
                GetInfoFromHandlerSink(handler);
            }
        }

        private void GetTargetInfo(EventHandler handler)
        {
            _targetTypeName = handler.Target.GetType().ToString();
            _targetToString = handler.Target.ToString();
        }

        private void SetTargetInfoToNull()
        {
            _targetTypeName = "null";
            _targetToString = "null";
        }

        private void GetInfoFromCommandSource(ICommandSource targetAsSource)
        {
            _commandName = "null";
            _commandTypeName = "null";
            _commandOwnerName = "null";
            _commandParameter = "null";
            if (targetAsSource.Command != null)
            {
                ICommand cmd = targetAsSource.Command;
                _commandName = cmd.GetType().Name;
                // A command that is itself a command source is shown as "outer(->inner)" and the
                // inner command supplies the type, name and owner.
                ICommandSource icmdSource = targetAsSource.Command as ICommandSource;
                if (icmdSource != null && icmdSource.Command != null)
                {
                    _commandName = _commandName + "(->" + icmdSource.Command.GetType().Name + ")";
                    cmd = icmdSource.Command;
                }
                _commandTypeName = cmd.GetType().Name;


                // Règle les soucis de domainCommands où on ne reçoit pas de bons messages
                RoutedCommand routedCmd = cmd as RoutedCommand;
                if (routedCmd != null)
                {
                    if (!String.IsNullOrEmpty(routedCmd.Name))
                    {
                        // For a routed command, e.g. "RoutedUICommand[Copy]" when its Name is set.
                        _commandName += '[' + routedCmd.Name + ']';
                    }
                    if (routedCmd.OwnerType != null)
                    {
                        _commandOwnerName = routedCmd.OwnerType.ToString();
                    }
                }
            }
            if(!(targetAsSource.CommandParameter is null))
            {
                _commandParameter = targetAsSource.CommandParameter.ToString();
            }
        }

        private void GetInfoFromHandlerSink(EventHandler handler)
        {

            if (Lanlavik.Windows.Input.HandlerSinkHelper.FindRealTargetFromHandlerSinkEventHandler(handler) is ICommandSource source)
            {
                GetInfoFromCommandSource(source);
            }
        }

        public string CommandName
        {
            get
            {
                return _commandName;
            }
        }

        public string CommandTypeName
        {
            get
            {
                return _commandTypeName;
            }
        }

        public string CommandOwnerName
        {
            get
            {
                return _commandOwnerName;
            }
        }

        public string CommandParameter
        {
            get
            {
                return _commandParameter;
            }
        }

        public string TargetTypeName
        {
            get
            {
                return _targetTypeName;
            }
        }

        public string TargetToString
        {
            get
            {
                return _targetToString;
            }
        }

        public override string ToString()
        {
            return String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0,-40}(\"{1}\") <=> [{2}({3})]", TargetTypeName, TargetToString, CommandName, CommandParameter);
        }

        public static string ToCsvHeaderString()
        {
            return string.Join("\t", new String[] { "TargetTypeName", "TargetToString", "CommandName", "CommandTypeName", "CommandParameter", "CommandOwnerName" });
        }

        /// <summary>
        /// Column order must match ToCsvHeaderString.
        /// </summary>
        public string ToCsvString()
        {
            return string.Join("\t", new String[] { TargetTypeName, TargetToString, CommandName, CommandTypeName, CommandParameter, CommandOwnerName });
        }
    }
}
