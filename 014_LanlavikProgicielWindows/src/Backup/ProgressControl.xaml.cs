/*
 * Shows the progress of a backup or restore job as a gauge with a subtitle and detail text, and in
 * display mode also plays an animation chosen from the job's arguments. A caller drives it through
 * the wait-service methods: Start records the display mode, resets the gauge and keeps the first
 * status object. The Loaded handler later reads that object to pick a storyboard, so Start has to
 * run before the control is loaded for any animation to play. Progress, ProgressTo and ProgressOne
 * move the gauge and then refresh texts and bounds from Status. Stop halts the animation and shows
 * the gauge as full.
 */
using Lanlavik.Data.Backup;
using Lanlavik.Data.Process;
using Lanlavik.Progiciel.Backup;
using Lanlavik.Windows.Rights;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media.Animation;
using Lanlavik.Windows.Controls;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Progiciel.Windows.Backup
{
    /// <summary>
    /// Contrôle d'avancement UI
    /// </summary>
    public partial class ProgressControl : Lanlavik.Windows.UIControl, IWaitService
    {
        #region Private variables
        /// <summary>
        /// Mode d'affichage du dialog
        /// </summary>
        private WaitDialogMode _dialogMode;

        /// <summary>
        /// 1er status
        /// </summary>
        private Object _firstStatus;

        /// <summary>
        /// Storyboard lancé
        /// </summary>
        private Storyboard _storyboardLaunched;

        /// <summary>
        /// Element du storyboard
        /// </summary>
        private FrameworkElement _storyboardElement;

        /// <summary>
        /// Animation mono poste
        /// </summary>
        private FrameworkElement AnimateBackupMonoPoste;

        /// <summary>
        /// Animation réseau
        /// </summary>
        private FrameworkElement AnimateBackupReseau;

        /// <summary>
        /// Etat du process
        /// </summary>
        private ProcessStatus ProcessStatus
        {
            get
            {
                // Null whenever Status is unset or holds some other type; Stop and
                // UpdateDatasFromStatus both check for null before reading it.
                return Status as ProcessStatus;
            }
        }
        /// <summary>
        /// provider de données UI
        /// </summary>
        public IBackupDataProvider DataProvider { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// Constructeur
        /// </summary>
        public ProgressControl()
        {
            // Chargement
            InitializeComponent();

            // Evènment Loaded
            Loaded += new RoutedEventHandler(ProgressControl_Loaded);

            // Context
            DataContext = this;

            // Mode d'affichage
            _dialogMode = WaitDialogMode.Progress;

            // Initialize variables
            _storyboardLaunched = null;
            // No animation is running yet; StartStoryboard and Stop rely on these being null until
            // a storyboard has actually begun.
            _storyboardElement = null;

            // Ajouté données pour le libellé de sous-titre
            CreateDataLink(xProgressSubTitle, TextBlock.TextProperty, "SubTitle");

            // Ajouté données pour le libellé de détail
            CreateDataLink(xProgressDetails, TextBlock.TextProperty, "Details");

            // Valeur de la jauge 
            CreateDataLink(xProgressBar, RangeBase.ValueProperty, "CurrentStep");

            // Valeur maximum de la jauge 
            CreateDataLink(xProgressBar, RangeBase.MaximumProperty, "Maximum");

            // Valeur minimum de la jauge 
            CreateDataLink(xProgressBar, RangeBase.MinimumProperty, "Minimum");

            // Indicateur 
            CreateDataLink(xProgressBar, ProgressBar.IsIndeterminateProperty, "IsIndeterminated");
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Looks up the storyboard by key in the application resources, stops any storyboard this
        /// control started earlier, then begins the new one on the given element. The fields keep
        /// the new pair so that a later Stop can halt it. Only one storyboard is tracked at a time.
        /// </summary>
        private void StartStoryboard(FrameworkElement animatedElement, string storyboardName)
        {
            // Accès à la ressource
            Storyboard storyboard = Application.Current.Resources[storyboardName] as Storyboard;

            // When the key is missing or is not a Storyboard, nothing changes and any storyboard
            // already running keeps playing.
            if (storyboard != null)
            {
                // Arrêt du storyboard en cours
                if (_storyboardLaunched != null)
                {
                    // The previous storyboard is halted and detached from its element before the
                    // fields are overwritten, so two animations never stay linked to the control
                    // at once.
                    _storyboardLaunched.Stop();
                    if (_storyboardElement != null)
                        _storyboardLaunched.Remove(_storyboardElement);
                }
                // These are recorded before Begin so that Stop can later address the same
                // storyboard and element.
                _storyboardLaunched = storyboard;
                _storyboardElement = animatedElement;

                // Lancement du storyboard
                _storyboardLaunched.Begin(_storyboardElement, true);
            }
        }
        #endregion

        #region Events handlers
        /// <summary>
        /// Runs when the control enters the visual tree and uses the mode and first status saved by
        /// Start. Both casts are tried; when the first status is neither a GenerateArgs nor a
        /// RestoreArgs, the panels still get their visibility but no storyboard starts.
        /// </summary>
        private void ProgressControl_Loaded(Object sender, RoutedEventArgs e)
        {
            GenerateArgs generateArgs = _firstStatus as GenerateArgs;
            RestoreArgs restoreArgs = _firstStatus as RestoreArgs;

            // Initialisation du control
            OnApplyTemplate();

            // Activation de l'animation
            // 1) Mode Local 
            // 2) Mode Serveur
            BindingOperations.ClearBinding(AnimateBackupMonoPoste, FunctionManager.OverrideVisibilityProperty);
            // Loaded can fire again when the control re-enters the visual tree, so any earlier
            // link on the re-fetched element is cleared before a new one is made.
            CreateDataLink(AnimateBackupMonoPoste, FunctionManager.OverrideVisibilityProperty, "OverrideVisibilityMonoPoste");
            BindingOperations.ClearBinding(AnimateBackupReseau, FunctionManager.OverrideVisibilityProperty);
            CreateDataLink(AnimateBackupReseau, FunctionManager.OverrideVisibilityProperty, "OverrideVisibilityReseau");

            // Only display mode animates. Progress mode, which the constructor sets by default,
            // goes to the else branch and collapses both panels.
            if (_dialogMode == WaitDialogMode.Display)
            {

                // DataProvider has to be set before loading in display mode, because it is read
                // here without a null check.
                if (DataProvider.UseLocalData)
                {
                    //----------------------------------------------
                    //------------ NIVEAU MONO-POSTE ---------------
                    //----------------------------------------------

                    // IHM mono-poste
                    OverrideVisibilityMonoPoste = Visibility.Visible;
                    // Shows the single-workstation panel and collapses the network one, so only
                    // one panel is visible.
                    OverrideVisibilityReseau = Visibility.Collapsed;

                    // Activation des controles magasin Mono-poste
                    var gridMonoPoste = xAnimationControl.Template.FindName("GridMonoPoste", xAnimationControl) as FrameworkElement;
                    // Both template parts are set to Hidden before a storyboard starts. A part
                    // missing from the template is skipped.
                    var gridMonoPosteWeb = xAnimationControl.Template.FindName("GridMonoPosteWeb", xAnimationControl) as FrameworkElement;
                    if (gridMonoPoste != null)
                        FunctionManager.SetOverrideVisibility(gridMonoPoste, Visibility.Hidden);
                    if (gridMonoPosteWeb != null)
                        FunctionManager.SetOverrideVisibility(gridMonoPosteWeb, Visibility.Hidden);

                    // Locale
                    if (generateArgs != null)
                    {
                        // These are separate ifs on one location kind. In local-data mode a
                        // Distance location matches neither, so no storyboard starts.
                        if (generateArgs.LocationToStoreBackup.LocationKind == BackupLocationKind.Local)
                        {
                            // Local
                            StartStoryboard(AnimateBackupMonoPoste, "AnimationSauvegardeLocal");
                        }
                        // When it matches, the web variant of the single-workstation backup
                        // animation runs on the same element as the local one.
                        if (generateArgs.LocationToStoreBackup.LocationKind == BackupLocationKind.DmsSecurity)
                        {
                            // Web Dms sécurity
                            StartStoryboard(AnimateBackupMonoPoste, "AnimationSauvegardeLocalWeb");
                        }
                    }
                    else if (restoreArgs != null)
                    {
                        // For a restore, the location comes from the backup file info rather than
                        // from a target location.
                        if (restoreArgs.BackupFileInfo.Location.LocationKind == BackupLocationKind.Local)
                        {
                            // Local
                            StartStoryboard(AnimateBackupMonoPoste, "AnimationRestorationLocal");
                        }
                        // Same choice as for a backup: a DmsSecurity source starts the web restore
                        // animation, and Distance starts nothing here.
                        if (restoreArgs.BackupFileInfo.Location.LocationKind == BackupLocationKind.DmsSecurity)
                        {
                            // Web Dms sécurity
                            StartStoryboard(AnimateBackupMonoPoste, "AnimationRestorationLocalWeb");
                        }
                    }
                }
                else
                {
                    //----------------------------------------------
                    //-------------- NIVEAU SERVEUR ----------------
                    //----------------------------------------------

                    // IHM reseau
                    OverrideVisibilityMonoPoste = Visibility.Collapsed;
                    // Shows the network panel and collapses the single-workstation one, which
                    // mirrors the local branch.
                    OverrideVisibilityReseau = Visibility.Visible;

                    // Activation des controles magasin Réseau
                    var gridReseau = xAnimationControl.Template.FindName("GridReseau", xAnimationControl) as FrameworkElement;
                    // Each of the three network template parts is hidden only if it is found in
                    // the template.
                    if (gridReseau != null)
                        FunctionManager.SetOverrideVisibility(gridReseau, Visibility.Hidden);

                    // Activation des controles magasin Réseau vers local
                    var gridReseauVersLocal = xAnimationControl.Template.FindName("GridReseauVersLocal", xAnimationControl) as FrameworkElement;
                    // Hidden before the storyboard starts, like the other network parts.
                    if (gridReseauVersLocal != null)
                        FunctionManager.SetOverrideVisibility(gridReseauVersLocal, Visibility.Hidden);

                    // Activation des controles Web de sauvegarde
                    var webVersServeur = xAnimationControl.Template.FindName("ServeurVersWeb", xAnimationControl) as FrameworkElement;
                    // Hidden before the storyboard starts, like the other network parts.
                    if (webVersServeur != null)
                        FunctionManager.SetOverrideVisibility(webVersServeur, Visibility.Hidden);

                    // Network mode handles all three location kinds for a backup: Local, Distance
                    // and DmsSecurity each start their own storyboard.
                    if (generateArgs != null)
                    {
                        // Local
                        if (generateArgs.LocationToStoreBackup.LocationKind == BackupLocationKind.Local)
                        {
                            // Local is the backup location kind here.
                            StartStoryboard(AnimateBackupReseau, "AnimationSauvegardeServerLocal");
                        }
                        // Distant
                        if (generateArgs.LocationToStoreBackup.LocationKind == BackupLocationKind.Distance)
                        {
                            // Distance is the backup location kind here.
                            StartStoryboard(AnimateBackupReseau, "AnimationSauvegardeServer");
                        }
                        // Web Dms sécurity
                        if (generateArgs.LocationToStoreBackup.LocationKind == BackupLocationKind.DmsSecurity)
                        {
                            // DmsSecurity is the backup location kind here.
                            StartStoryboard(AnimateBackupReseau, "AnimationSauvegardeServerWeb");
                        }
                    }
                    else if (restoreArgs != null)
                    {
                        // Local
                        if (restoreArgs.BackupFileInfo.Location.LocationKind == BackupLocationKind.Local)
                        {
                            // For a restore the same three kinds are matched, read from the backup
                            // file's location.
                            StartStoryboard(AnimateBackupReseau, "AnimationRestorationServerLocal");
                        }
                        // Distant
                        if (restoreArgs.BackupFileInfo.Location.LocationKind == BackupLocationKind.Distance)
                        {
                            // Distance is the restore location kind here.
                            StartStoryboard(AnimateBackupReseau, "AnimationRestorationServer");
                        }
                        // Web Dms sécurity
                        if (restoreArgs.BackupFileInfo.Location.LocationKind == BackupLocationKind.DmsSecurity)
                        {
                            // DmsSecurity is the restore location kind here.
                            StartStoryboard(AnimateBackupReseau, "AnimationRestorationServerWeb");
                        }
                    }
                }
            }
            else
            {
                // Aucune animation
                OverrideVisibilityMonoPoste = Visibility.Collapsed;
                // Outside display mode neither animation panel is shown.
                OverrideVisibilityReseau = Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Gestion du template du composant complet
        /// </summary>
        public override void OnApplyTemplate()
        {
            // Animation mono poste
            AnimateBackupMonoPoste = xAnimationControl.Template.FindName("AnimateBackupMonoPoste", xAnimationControl) as Grid;
            //  Animation réseau
            AnimateBackupReseau = xAnimationControl.Template.FindName("AnimateBackupReseau", xAnimationControl) as Grid;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Sous-titre
        /// </summary>
        public String SubTitle
        {
            // The Loaded handler and UpdateDatasFromStatus fill this in. UpdateDatasFromStatus
            // takes the text before the first colon of the status details.
            get { return (String)GetValue(SubTitleProperty); }
            set { SetValue(SubTitleProperty, value); }
        }

        /// <summary>
        /// Minimum
        /// </summary>
        public Double Minimum
        {
            // Starts at 0 and is reset to 0 by Start.
            get { return (Double)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        /// <summary>
        /// Maximum
        /// </summary>
        public Double Maximum
        {
            // Defaults to 100 and is set to maximumStep by Start.
            get { return (Double)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        /// <summary>
        /// Valeur courante
        /// </summary>
        public Double CurrentStep
        {
            // Set to 0 by Start and then updated from the status. The Position setter writes it
            // directly.
            get { return (Double)GetValue(CurrentStepProperty); }
            set { SetValue(CurrentStepProperty, value); }
        }

        /// <summary>
        /// Détails
        /// </summary>
        public String Details
        {
            // Holds the status details after the first colon, or the whole text when there is no
            // colon.
            get { return (String)GetValue(DetailsProperty); }
            set { SetValue(DetailsProperty, value); }
        }

        /// <summary>
        /// Visibility of the single-workstation animation panel. It is collapsed by default and set
        /// by the Loaded handler.
        /// </summary>
        public Visibility OverrideVisibilityMonoPoste
        {
            get { return (Visibility)GetValue(OverrideVisibilityMonoPosteProperty); }
            set { SetValue(OverrideVisibilityMonoPosteProperty, value); }
        }

        /// <summary>
        /// Visibility of the network animation panel. It is collapsed by default, set by the Loaded
        /// handler, and never visible at the same time as the single-workstation panel.
        /// </summary>
        public Visibility OverrideVisibilityReseau
        {
            get { return (Visibility)GetValue(OverrideVisibilityReseauProperty); }
            set { SetValue(OverrideVisibilityReseauProperty, value); }
        }
        /// <summary>
        /// Indéterminé
        /// </summary>
        public Boolean IsIndeterminated
        {
            // The backing field has a different name, but the property is registered as
            // "IsIndeterminated", the name the constructor links the gauge to.
            get { return (Boolean)GetValue(IsProgressIndeterminateProperty); }
            set { SetValue(IsProgressIndeterminateProperty, value); }
        }
        #endregion

        #region Dependency properties
        /// <summary>
        /// Sous-titre
        /// </summary>
        public static readonly DependencyProperty SubTitleProperty =
            DependencyProperty.Register("SubTitle", typeof(String), typeof(ProgressControl), new UIPropertyMetadata(String.Empty));

        /// <summary>
        /// Minimum
        /// </summary>
        public static readonly DependencyProperty MinimumProperty =
            DependencyProperty.Register("Minimum", typeof(Double), typeof(ProgressControl), new UIPropertyMetadata(0d));

        /// <summary>
        /// Maximum
        /// </summary>
        public static readonly DependencyProperty MaximumProperty =
            DependencyProperty.Register("Maximum", typeof(Double), typeof(ProgressControl), new UIPropertyMetadata(100d));

        /// <summary>
        /// Valeur courante
        /// </summary>
        public static readonly DependencyProperty CurrentStepProperty =
            DependencyProperty.Register("CurrentStep", typeof(Double), typeof(ProgressControl), new UIPropertyMetadata(0d));

        /// <summary>
        /// Détails
        /// </summary>
        public static readonly DependencyProperty DetailsProperty =
            DependencyProperty.Register("Details", typeof(String), typeof(ProgressControl), new UIPropertyMetadata(String.Empty));

        /// <summary>
        /// Visibilité mono poste
        /// </summary>
        public static readonly DependencyProperty OverrideVisibilityMonoPosteProperty =
            DependencyProperty.Register("OverrideVisibilityMonoPoste", typeof(Visibility), typeof(ProgressControl), new UIPropertyMetadata(Visibility.Collapsed));

        /// <summary>
        /// Visibilité réseau
        /// </summary>
        public static readonly DependencyProperty OverrideVisibilityReseauProperty =
            DependencyProperty.Register("OverrideVisibilityReseau", typeof(Visibility), typeof(ProgressControl), new UIPropertyMetadata(Visibility.Collapsed));

        /// <summary>
        /// Indéterminé
        /// </summary>
        public static readonly DependencyProperty IsProgressIndeterminateProperty =
            DependencyProperty.Register("IsIndeterminated", typeof(Boolean), typeof(ProgressControl), new UIPropertyMetadata(false));
        #endregion

        #region IWaitService container Methods
        /// <summary>
        /// Commence le processus
        /// </summary>
        /// <param name="maximumStep"> Pas maximal </param>
        /// <param name="title"> Titre </param>
        /// <param name="firstStatus"> 1er état </param>
        public void Start(WaitOptions options, Int32 maximumStep, String title, Object firstStatus)
        {
            // Reuses the current mode. Before any other Start call that is the Progress mode from
            // the constructor; after one, it is whatever that call set.
            Start(_dialogMode, options, maximumStep, title, firstStatus);
        }

        /// <summary>
        /// Commence le processus
        /// </summary>
        /// <param name="displayMode"> Mode d'affichage </param>
        /// <param name="options"> Options diverses </param>
        /// <param name="maximumStep"> Pas maximal </param>
        /// <param name="title"> Titre </param>
        /// <param name="firstStatus"> 1er état </param>
        public void Start(WaitDialogMode displayMode, WaitOptions options, Int32 maximumStep, String title, Object firstStatus)
        {
            // The mode is stored here but only used by the Loaded handler, so it must be chosen
            // before the control loads.
            _dialogMode = displayMode;
            // Resets the gauge. For example, maximumStep 50 gives a determinate bar from 0 to 50
            // at position 0.
            IsIndeterminated = false;
            CurrentStep = 0;
            Minimum = 0;
            Maximum = maximumStep;
            // The previous storyboard is forgotten without being stopped, so a later Stop only
            // acts on a storyboard started after this call.
            _storyboardLaunched = null;
            _storyboardElement = null;
            // Kept for the Loaded handler, which casts it to choose the animation.
            _firstStatus = firstStatus;
        }

        /// <summary>
        /// Termine le processus
        /// </summary>
        public void Stop()
        {
            // Stop only has an effect in display mode. In progress mode the gauge is left where
            // the last update put it.
            if (_dialogMode == WaitDialogMode.Display)
            {
                // Arrêt des storyboards
                if (_storyboardLaunched != null)
                {
                    // Halts the storyboard on the element it was begun on, then rewinds it to its
                    // start.
                    _storyboardLaunched.Stop(_storyboardElement);
                    _storyboardLaunched.Seek(TimeSpan.Zero);
                }
                // With no status, or with an unlimited one, the bar becomes determinate and full,
                // at 100 on a 0 to 100 scale.
                if (ProcessStatus == null || ProcessStatus.ProgressUnlimited)
                {
                    IsIndeterminated = false;
                    Minimum = 0;
                    Maximum = 100;
                    CurrentStep = 100;
                }
                else
                {
                    IsIndeterminated = false;
                    // All three values must be present, even though StepCur is not used here. For
                    // example, StepStart 10 and StepEnd 40 give a bar from 10 to 40 at 40.
                    if (ProcessStatus.StepStart.HasValue && ProcessStatus.StepEnd.HasValue
                        && ProcessStatus.StepCur.HasValue)
                    {
                        Minimum = ProcessStatus.StepStart.Value;
                        Maximum = ProcessStatus.StepEnd.Value;
                        CurrentStep = ProcessStatus.StepEnd.Value;
                    }
                    else
                    {
                        // Valeurs par défaut
                        Minimum = 0;
                        Maximum = 100;
                        // Without step values the rate is scaled to 100. For example, a rate of
                        // 0.35 gives 35, so the bar is not always full here.
                        CurrentStep = Maximum * ProcessStatus.Rate;
                    }
                }
            }
        }


        /// <summary>
        /// Avance
        /// </summary>
        /// <param name="step"> Pas </param>
        public void Progress(Int32 step)
        {
            // Progression progressive de la barre de progression
            if (_dialogMode == WaitDialogMode.Progress)
            {
                // Only progress mode moves the bar by a relative amount. The ProgressBar keeps
                // Value within its Minimum and Maximum.
                xProgressBar.Value += step;
            }
            // Runs in every mode, so texts and bounds from Status can still overwrite what was
            // just set.
            UpdateDatasFromStatus();
        }


        /// <summary>
        /// Avance directe
        /// </summary>
        /// <param name="step"> Pas </param>
        public void ProgressTo(Int32 step)
        {
            // Progression directe de la barre de progression
            if (_dialogMode == WaitDialogMode.Progress)
            {
                // Sets the position directly, whatever it was before, and then refreshes from the
                // status as Progress does.
                xProgressBar.Value = step;
            }
            UpdateDatasFromStatus();
        }

        /// <summary>
        /// Avance d'un pas
        /// </summary>
        public void ProgressOne()
        {
            // Same as Progress with a step of 1.
            Progress(1);
        }

        /// <summary>
        /// Vérifie l'annulation
        /// </summary>
        /// <returns> true si l'utilisateur veut arrêter </returns>
        public Boolean CheckCancel()
        {
            // Never signals a cancel request, whatever the user does.
            return false;
        }

        /// <summary>
        /// Désactive l'annulation
        /// </summary>
        public void DisableCancel()
        {
        }

        /// <summary>
        /// Etat du process
        /// </summary>
        public Object Status { get; set; }

        /// <summary>
        /// Pas maximal
        /// </summary>
        public Int32 MaximumStep
        {
            get
            {
                // While the bar is indeterminate this reports Int32.MaxValue. Otherwise it is the
                // bar's Maximum cut to an integer.
                if (IsIndeterminated)
                    return Int32.MaxValue;
                else
                    return (Int32)xProgressBar.Maximum;
            }
        }

        /// <summary>
        /// Position courante
        /// </summary>
        public Int32 Position
        {
            get
            {
                // Reads 0 while indeterminate. Otherwise CurrentStep is truncated, so 35.7 becomes
                // 35.
                if (IsIndeterminated)
                    return 0;
                else
                    return (Int32)CurrentStep;
            }
            set
            {
                // Writes CurrentStep even while the bar is indeterminate, so the value shows once
                // the bar turns determinate.
                this.CurrentStep = (Double)value;
            }
        }

        /// <summary>
        /// Options
        /// </summary>
        public WaitOptions Options
        {
            get
            {
                // Always None, whatever options were passed to Start.
                return WaitOptions.None;
            }
        }

        /// <summary>
        /// Profondeur
        /// </summary>
        public Int32 Deep
        {
            get
            {
                // Always reports a depth of zero.
                return 0;
            }
        }

        /// <summary>
        /// Boîte de dialogue active ?
        /// </summary>
        public Boolean Active
        {
            get
            {
                // True only while the control is in the tree and shown on screen.
                return this.IsLoaded && this.IsVisible;
            }
        }

        /// <summary>
        /// Plain stored value. Start does not assign it from its title argument.
        /// </summary>
        public String Title { get; set; }

        /// <summary>
        /// Active l'affichage de l'état de l'attente
        /// </summary>
        public void EnableWaitStatus()
        {
            // Turns the control's IsEnabled back on.
            this.IsEnabled = true;
        }

        /// <summary>
        /// Inactive l'affichage de l'état de l'attente
        /// </summary>
        public void DisableWaitStatus()
        {
            // Only switches IsEnabled off; the gauge and animation are not changed.
            this.IsEnabled = false;
        }

        public void ShowWaitStatus()
        {
            // Restarts in progress mode with a bound of Int32.MaxValue and no first status. If the
            // control loads after this call, the Loaded handler collapses both panels and starts
            // no storyboard.
            this.Start(WaitDialogMode.Progress, WaitOptions.None, Int32.MaxValue, String.Empty, null);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Copies the text and gauge values from the current ProcessStatus onto the control's
        /// properties. It does nothing when Status holds no ProcessStatus.
        /// </summary>
        private void UpdateDatasFromStatus()
        {
            if (ProcessStatus == null)
                return;

            // Libellés
            string[] parts = ProcessStatus.Details.Split(new Char[] { ':' }, 2, StringSplitOptions.RemoveEmptyEntries);
            // The split keeps at most two parts and drops empty ones. "Copy:a:b" gives the
            // SubTitle "Copy" and the Details "a:b". Text with no colon goes wholly to Details and
            // leaves SubTitle unchanged, and an empty text changes neither.
            if (parts != null && parts.Length == 2)
            {
                this.SubTitle = parts[0];
                this.Details = parts[1];
            }
            else if (parts != null && parts.Length == 1)
                this.Details = parts[0];

            // Jauge de progression
            if (ProcessStatus.ProgressUnlimited)
            {
                // An unlimited status switches the bar to indeterminate mode. The property is
                // written only when it is not already set.
                if (!IsIndeterminated)
                    IsIndeterminated = true;
            }
            else
            {
                // Leaves indeterminate mode before the bounds are applied.
                if (IsIndeterminated)
                    IsIndeterminated = false;
                if (ProcessStatus.StepStart.HasValue && ProcessStatus.StepEnd.HasValue
                    && ProcessStatus.StepCur.HasValue)
                {
                    // Each property is written only when its value differs. For example, StepStart
                    // 0, StepEnd 200 and StepCur 50 give a bar from 0 to 200 at 50.
                    if (Minimum != ProcessStatus.StepStart.Value)
                        Minimum = ProcessStatus.StepStart.Value;
                    if (Maximum != ProcessStatus.StepEnd.Value)
                        Maximum = ProcessStatus.StepEnd.Value;
                    if (CurrentStep != ProcessStatus.StepCur.Value)
                        CurrentStep = ProcessStatus.StepCur.Value;
                }
                else
                {
                    // Valeurs par défaut
                    Minimum = 0;
                    // Used when any step value is missing. The bar is set to a 0 to 100 scale.
                    Maximum = 100;
                    // The position is the rate scaled to the bar's maximum. For example, a rate of
                    // 0.5 gives 50.
                    CurrentStep = Maximum * ProcessStatus.Rate;
                }
            }
        }
        #endregion
    }
}
