/*
 * Turns the text typed into a Lookup into a resolved selection: each ';'-separated segment (or the
 * whole text) is searched, the label is rebuilt from the matches, and the uncommitted keys are
 * updated and committed when a commit is prepared. Key, text-change and prepare-commit events all
 * end in ManageLabel, which either runs at once or restarts a per-lookup DispatcherTimer set to
 * Owner.SearchDelay, so typing is debounced. Flags gathered during key handling travel to
 * ManageLabel through the ComplementaryOptionsFromKeyDown attached property and are reset there.
 * NewSelectedItem is set by SetNewSelectedItem and cleared by AfterManageLabel. When the last
 * segment matches nothing, a "no search result" tooltip temporarily replaces the lookup's own
 * tooltip.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using Lanlavik.Data;
using Lanlavik.Data.Query;
using Lanlavik.Windows.Controls.Internal;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Microsoft.Windows.Controls;
using DataGridColumn = Microsoft.Windows.Controls.DataGridColumn;

namespace Lanlavik.Windows.Controls
{
    public abstract class QueryPluginOnLookup : QueryPluginBase<Lookup>
    {
        /// <summary>
        /// Item chosen outside the text (see SetNewSelectedItem); DefaultItemResolverFromText
        /// reuses it for the last segment instead of searching, and AfterManageLabel clears it
        /// after every pass.
        /// </summary>
        private object _newSelectedItem;
        /// <summary>
        /// Parent QueryPlugin; supplies SearchDelay, Trigger, AutoCompletion, WithErrorMessage and
        /// the column descriptions.
        /// </summary>
        private QueryPlugin _owner;

        protected internal QueryPlugin Owner
        {
            get { return _owner; }
            set { _owner = value; }
        }

        protected QueryPluginOnLookup(QueryPlugin owner)
        {
            Owner = owner;
        }

        /// <summary>
        /// Bit flags. The named combinations overlap: AllowEmptyCompletion is 2|4, LostFocusOptions
        /// is 1|2|4|8|16, CancelOptions and ClearSelection are both
        /// PrepareCommit|DeniedTimedExecution (17), and PressAnyKeyOptions equals AllowCompletion.
        /// </summary>
        [Flags]
        protected enum ManageLabelOptions
        {
            None = 0,
            PrepareCommit = 1,
            AllowCompletion = 2,
            /// <summary>
            /// Value 6 sets AllowCompletion plus bit 4, so a test for AllowEmptyCompletion needs
            /// both bits and AllowCompletion alone does not pass it.
            /// </summary>
            AllowEmptyCompletion = 6,
            ForceFullLabel = 8,
            /// <summary>
            /// When set, ManageLabel runs the resolution at once instead of restarting the debounce
            /// timer.
            /// </summary>
            DeniedTimedExecution = 16,
            /// <summary>
            /// Tests against this value need all five low bits, so CallSearchAllowed accepts
            /// LostFocusOptions (31) but rejects CancelOptions (17).
            /// </summary>
            LostFocusOptions = 31,
            PressAnyKeyOptions = 2,
            CancelOptions = 17,
            ForceSearch = 32,
            ClearSelection = 17,
        }

        /// <summary>
        /// Stored on each Lookup instead of in a field, so one plugin instance can keep separate
        /// pending flags for several attached lookups.
        /// </summary>
        private static readonly DependencyProperty ComplementaryOptionsFromKeyDownProperty = DependencyProperty.RegisterAttached(
            "ComplementaryOptionsFromKeyDown", typeof(ManageLabelOptions), typeof(QueryPluginOnLookup),
            new UIPropertyMetadata(ManageLabelOptions.None));

        /// <summary>
        /// Builds the query parameters for one text segment; Search passes them to the lookup's
        /// ISearchResolver.
        /// </summary>
        protected abstract QuerySearchParams CreateSearchParam(Lookup lookup, string inText);

        #region GetComplementaryOptionsFromKeyDown

        protected static ManageLabelOptions GetComplementaryOptionsFromKeyDown(Lookup obj)
        {
            return (ManageLabelOptions)obj.GetValue(ComplementaryOptionsFromKeyDownProperty);
        }

        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
        protected static void SetComplementaryOptionsFromKeyDown(Lookup obj, ManageLabelOptions value)
        {
            obj.SetValue(ComplementaryOptionsFromKeyDownProperty, value);
        }

        #endregion GetComplementaryOptionsFromKeyDown

        /// <summary>
        /// Starts each attached lookup with no pending key flags; DetachControl unhooks the same
        /// handlers and also stops and drops the lookup's timer.
        /// </summary>
        protected override void AttachControl(Lookup control)
        {
            control.PreviewKeyDown += OnTextPreviewKeyDown;
            control.SelectedTextChanging += Control_SelectedTextChanging;
            control.PrepareCommit += Lookup_PrepareCommit;
            SetComplementaryOptionsFromKeyDown(control, ManageLabelOptions.None);
            control.PreviewTextInput += Lookup_PreviewTextInput;
            control.PrepareShow += Control_PrepareShow;
        }

        /// <summary>
        /// Runs before the lookup opens. When the text was edited after the last commit, the first
        /// uncommitted key is compared with the first committed key.
        /// </summary>
        private void Control_PrepareShow(object sender, EventArgs e)
        {
            Lookup lookup = sender as Lookup;
            if (lookup != null && lookup.SelectedTextChangedSinceLastCommit)
            {
                // Au PrepareShow d'un lookup, il doit y avoir une correspondane entre le libellé affiché et la clé
                // selectionnée. Donc il ne doit pas y avoir de différence entre ce qui est affiché et le contenu
                // de la propriété SelectedKeys.
                // Dans le cas d'une sélection claire, il est possible qu'une sélection soit encore en cours en
                // vu d'être commitée sur le lookup. La sélection commitée étant inaccessible à ce niveau on utilisera
                // la premiere des clés sélectionnées au dernier commit.
                object committedKey = lookup.Manager.SelectedKeys.Count > 0 ? lookup.Manager.SelectedKeys[0] : null;

                object uncommittedKey = lookup.Manager.UncommitedSelectedKeys.Count > 0 ? lookup.Manager.UncommitedSelectedKeys[0] : null;

                // No uncommitted key means nothing pending; the flag is set only when a pending
                // key exists and is new or differs from the committed one, as decided with Equals.
                if (uncommittedKey != null)
                {
                    if (committedKey == null || !committedKey.Equals(uncommittedKey))
                    {
                        // si la sélection en cours n'est pas de même valeur que la sélection commitée alors la selection
                        // est stockée dans le manager pour être reprise au commit par le plugin
                        lookup.Manager.UncommitedSelectedKeySetByPlugin = true;
                    }
                }
            }
        }

        protected override void DetachControl(Lookup control)
        {
            control.PreviewKeyDown -= OnTextPreviewKeyDown;
            control.SelectedTextChanging -= Control_SelectedTextChanging;
            control.PrepareCommit -= Lookup_PrepareCommit;
            // Stops any pending debounced ManageLabel so its tick cannot reach a lookup that is no
            // longer attached.
            RemoveTimer(control);
            SetComplementaryOptionsFromKeyDown(control, ManageLabelOptions.None);
            control.PreviewTextInput -= Lookup_PreviewTextInput;
            control.PrepareShow -= Control_PrepareShow;
        }

        /// <summary>
        /// Maps a commit trigger to ManageLabel options. UpdateSource uses LostFocusOptions (full
        /// label, commit, no delay); Cancel uses CancelOptions (commit without delay).
        /// </summary>
        private void Lookup_PrepareCommit(object sender, Lookup.PrepareCommitEventArgs e)
        {
            Lookup lookup = sender as Lookup;

            // AllowCompletion is set first so that ManageLabel, which flips that bit when the
            // pending flags lack it, leaves the trigger's own bit as it is.
            SetComplementaryOptionsFromKeyDown(lookup, ManageLabelOptions.AllowCompletion);

            try
            {
                ManageLabelOptions args;

                switch (e.Trigger)
                {
                    case Lookup.PrepareCommitTrigger.UpdateSource:
                        args = ManageLabelOptions.LostFocusOptions;
                        break;

                    case Lookup.PrepareCommitTrigger.Cancel:
                        args = ManageLabelOptions.CancelOptions;
                        break;

                    // Any other trigger throws before ManageLabel runs; the finally block still
                    // clears the pending flags.
                    default:
                        throw new NotSupportedException("lookup_PrepareCommit error");
                }

                ManageLabel(lookup, args);
            }
            finally
            {
                // Clears the flags even if ManageLabel throws, so they cannot leak into the next
                // keystroke.
                SetComplementaryOptionsFromKeyDown(lookup, ManageLabelOptions.None);
            }
        }

        /// <summary>
        /// Passes the rebuilt label to the lookup; asynchrone is computed by AfterManageLabel from
        /// the trigger.
        /// </summary>
        protected void CallAutoCompletion(Lookup lookup, string autocompletion, AutoCompletionSelectionMode selectionMode, bool asynchrone)
        {
            lookup.CallAutoCompletedValue(autocompletion, selectionMode, asynchrone);
        }

        private void Control_SelectedTextChanging(object sender, LookupTextChangedArgs e)
        {
            Lookup lookup = sender as Lookup;

            // Text changes made by code are ignored, so resolving a label does not start another
            // resolution when the lookup's text is rewritten.
            if (lookup == null ||
                e.Trigger != LookupTextChangeTrigger.User) return;

            OnSelectedTextChanging(lookup, e);
        }

        /// <summary>
        /// A text change asks for completion. A clear also adds PrepareCommit and
        /// DeniedTimedExecution, so the emptied selection is resolved and committed at once instead
        /// of after the delay.
        /// </summary>
        protected virtual void OnSelectedTextChanging(Lookup lookup, LookupTextChangedArgs e)
        {
            ManageLabelOptions option = ManageLabelOptions.AllowCompletion;
            if (e != null && e.IsClearingSelectedText)
            {
                option |= ManageLabelOptions.CancelOptions;
            }
            ManageLabel(lookup, option);
        }

        /// <summary>
        /// Any key except F4 first clears the pending flags left by the previous keystroke.
        /// </summary>
        protected virtual void OnTextPreviewKeyDown(object sender, KeyEventArgs e)
        {
            Lookup lookup = sender as Lookup;

            if (lookup == null) return;

            if (e.Key != Key.F4)
            {
                SetComplementaryOptionsFromKeyDown(lookup, ManageLabelOptions.None);
            }

            // Plain F4 toggles the popup unless the lookup shows text only. With Alt held, WPF
            // reports F4 as SystemKey, so Alt+F4 reaches the else branch.
            if (e.Key == Key.F4 &&
                (e.KeyboardDevice.Modifiers & (ModifierKeys.Alt | ModifierKeys.Control)) == 0 && // ALT et CTRL
                lookup.DisplayMode != LookupDisplayMode.TextOnly) // raccoucri ouverture du lookup
            {
                if (!lookup.Manager.IsOpened)
                {
                    Lookup.ShowLookupCommand.Execute(lookup);
                }
                else
                {
                    Lookup.CloseLookupCommand.Execute(lookup);
                }
            }
            else if (e.Key == Key.Escape)
            {
                Lookup.CloseLookupCommand.Execute(lookup);
            }
            else
            {
                // Every other key, Escape excepted, goes through the overridable non-system key
                // handling.
                OnTextPreviewKeyNoSystemDown(lookup, e);
            }
        }

        /// <summary>
        /// Decides which keystrokes are swallowed and which add flags for the next ManageLabel; the
        /// keys are not handled here.
        /// </summary>
        protected virtual void OnTextPreviewKeyNoSystemDown(object sender, KeyEventArgs e)
        {
            Lookup lookup = sender as Lookup;

            if (lookup == null) return;

            // Delete and Backspace on an editable lookup are marked handled unless OnlyKnownValue
            // is set; either way no completion flag is added.
            if ((e.Key == Key.Delete || e.Key == Key.Back) && !lookup.IsReadOnly)
            {
                if ((lookup.InputMode & LookupInputMode.OnlyKnownValue) == 0)
                {
                    e.Handled = true;
                }
                return;
            }

            // Up, Down, Enter and Tab skip this block and set no flags.
            if (e.Key != Key.Up && e.Key != Key.Down && e.Key != Key.Enter && e.Key != Key.Tab)
            {
                if ((lookup.InputMode & LookupInputMode.OnlyKnownValue) == 0)
                {
                    // Without OnlyKnownValue, every other key is marked handled and adds no flags;
                    // Alt+F4, seen through SystemKey, is the only exception.
                    if (e.SystemKey != Key.F4 || (e.KeyboardDevice.Modifiers & ModifierKeys.Alt) != ModifierKeys.Alt) //ALT par defaut
                    {
                        e.Handled = true;
                        return;
                    }
                }

                // Flags are OR-ed into the pending value, so several keystrokes before the timer
                // fires add up.
                SetComplementaryOptionsFromKeyDown(lookup,
                                                   GetComplementaryOptionsFromKeyDown(lookup) |
                                                   ManageLabelOptions.AllowCompletion);

                // In multi-selection, '.' moves the caret to the end of the text and asks for an
                // immediate resolution instead of a delayed one.
                if (e.Key == Key.OemPeriod && lookup.Manager.IsMultiSelection)
                {
                    lookup.SetSelectionToEndOfText();
                    SetComplementaryOptionsFromKeyDown(lookup,
                                                       GetComplementaryOptionsFromKeyDown(lookup) |
                                                       ManageLabelOptions.DeniedTimedExecution);
                }
            }
        }

        /// <summary>
        /// Hook called before each resolution pass; returning false skips the pass, and the
        /// selection is not reset.
        /// </summary>
        protected virtual bool BeforeManageLabel(Lookup lookup, ManageLabelOptions trigger)
        {
            return true;
        }

        /// <summary>
        /// One timer per lookup, created on first use and kept in TimerProperty.
        /// </summary>
        private DispatcherTimer GetTimer(Lookup lookup)
        {
            DispatcherTimer timer = lookup.GetValue(TimerProperty) as DispatcherTimer;
            if (timer == null)
            {
                // This DispatcherTimer constructor also starts the timer; every caller stops or
                // restarts it right away, so no tick comes from the creation itself.
                timer = new DispatcherTimer(TimeSpan.FromMilliseconds(Owner.SearchDelay), DispatcherPriority.Normal, TimedManageLabel, Dispatcher);
                (lookup).SetValue(TimerProperty, timer);
            }
            return timer;
        }

        /// <summary>
        /// Stops the timer before clearing the property, so no tick of a detached timer reaches
        /// TimedManageLabel.
        /// </summary>
        private void RemoveTimer(Lookup lookup)
        {
            DispatcherTimer timer = lookup.GetValue(TimerProperty) as DispatcherTimer;
            if (timer != null)
            {
                timer.Stop();
                lookup.SetValue(TimerProperty, null);
            }
        }

        /// <summary>
        /// Tick handler: replays the saved trigger with DeniedTimedExecution added. ManageLabel
        /// then takes the immediate branch, which stops the timer, so each restart gives at most
        /// one tick.
        /// </summary>
        private void TimedManageLabel(object sender, EventArgs e)
        {
            DispatcherTimer timer = sender as DispatcherTimer;
            ManageLabelParameter opt = timer.Tag as ManageLabelParameter;
            ManageLabel(opt.Lookup, opt.Trigger | ManageLabelOptions.DeniedTimedExecution);
        }

        /// <summary>
        /// Entry point for resolution. Pending DeniedTimedExecution and ForceSearch flags from key
        /// handling are merged into the trigger before the delay is chosen.
        /// </summary>
        protected virtual void ManageLabel(Lookup lookup, ManageLabelOptions trigger)
        {
            if ((GetComplementaryOptionsFromKeyDown(lookup) & ManageLabelOptions.DeniedTimedExecution) ==
                ManageLabelOptions.DeniedTimedExecution)
                trigger = trigger | ManageLabelOptions.DeniedTimedExecution;

            if ((GetComplementaryOptionsFromKeyDown(lookup) & ManageLabelOptions.ForceSearch) == ManageLabelOptions.ForceSearch)
                trigger = trigger | ManageLabelOptions.ForceSearch;

            // Without DeniedTimedExecution the pass is postponed: stopping and restarting the
            // timer with the latest trigger means only the last change within SearchDelay gets
            // resolved.
            if ((trigger & ManageLabelOptions.DeniedTimedExecution) == 0)
            {
                DispatcherTimer timer = GetTimer(lookup);
                timer.Stop();
                // The Tag holds the lookup and the trigger for TimedManageLabel; each restart
                // replaces it.
                timer.Tag = new ManageLabelParameter { Lookup = lookup, Trigger = trigger };
                timer.Start();
            }
            else
            {
                // Immediate branch: a pending tick is cancelled so it does not repeat this pass.
                GetTimer(lookup).Stop();

                if ((GetComplementaryOptionsFromKeyDown(lookup) &
                     ManageLabelOptions.AllowCompletion) !=
                    ManageLabelOptions.AllowCompletion)
                {
                    // XOR flips the AllowCompletion bit whenever the pending flags lack it.
                    // Example: trigger 25 (PrepareCommit|ForceFullLabel|DeniedTimedExecution) with
                    // pending flags None becomes 27.
                    trigger = trigger ^ ManageLabelOptions.AllowCompletion;
                }

                // Pending flags are used only once; they are cleared before the resolver runs.
                SetComplementaryOptionsFromKeyDown(lookup, ManageLabelOptions.None);

                // The default resolver captures the final trigger, so search permission and
                // commit-dependent text choices match this pass.
                ManageLabel(lookup, ((string inText, bool isLastText, out string outText) => DefaultItemResolverFromText(lookup, trigger, inText, isLastText, out outText)),
                            trigger);
            }
        }

        #region ManageLabel

        /// <summary>
        /// Resolves one text segment to an item (or null) and returns the text that segment should
        /// show in the rebuilt label.
        /// </summary>
        protected delegate Object ItemResolver(string inText, bool isLastText, out string outText);

        /// <summary>
        /// Full pass: the error count taken before any change lets AfterManageLabel tell whether
        /// this pass added errors, and the key list starts empty.
        /// </summary>
        protected virtual void ManageLabel(Lookup lookup, ItemResolver itemResolver, ManageLabelOptions trigger)
        {
            int oldErrorCount = lookup.GetViolationsCount(BusinessViolationLevel.Error);

            if (!BeforeManageLabel(lookup, trigger)) return;

            IList selectedKeys = lookup.Manager.InitializeSelection(null);

            StringBuilder builder = new StringBuilder();

            ManageLabel(lookup, builder, selectedKeys, itemResolver, trigger);

            AfterManageLabel(lookup, builder, selectedKeys, trigger, oldErrorCount);
        }

        /// <summary>
        /// Splits the text into segments, resolves each, collects keys in selectedKeys and appends
        /// each segment's display text to builder, separated by ';'.
        /// </summary>
        protected virtual void ManageLabel(Lookup lookup, StringBuilder builder, IList selectedKeys, ItemResolver itemResolver, ManageLabelOptions trigger)
        {
            string lookupText = lookup.SelectedText;

            if (string.IsNullOrEmpty(lookupText)) lookupText = String.Empty;

            IEnumerable<string> text;

            if (lookup.Manager.IsMultiSelection)
            {
                // Empty segments are dropped except the last one. Example: "a;;b;" splits to "a",
                // "", "b", "" and keeps "a", "b", "" so the trailing entry still reaches the
                // resolver with isLastText true.
                text = lookupText.Split(';');

                ICollection<string> t = new List<string>();
                // Count() and ElementAt() run on a string array here, so indexing stays direct.
                for (int i = 0; i < text.Count(); i++)
                {
                    if (string.IsNullOrEmpty(text.ElementAt(i)) && i < text.Count() - 1)
                        continue;

                    t.Add(text.ElementAt(i));
                }
                text = t;
            }
            else
            {
                text = new string[] { lookupText };
            }
            int nbItemOnText = text.Count();
            int currentItemOnText = 0;

            int violationErrorCount = lookup.GetViolationsCount(BusinessViolationLevel.Error);
            int violationWarningCount = lookup.GetViolationsCount(BusinessViolationLevel.Warning);
            foreach (var t in text)
            {
                currentItemOnText++;
                string inText = t;

                // Date mode normalises masked input: '_' placeholders become spaces, the culture
                // separator becomes '/', and the non-blank parts are rejoined with the culture
                // separator after trimming their right ends.
                if (lookup.DisplayMode == LookupDisplayMode.Date)
                {
                    // Example with separator "/": "12/0_/____" becomes "12/0 /    ", whose parts
                    // "12", "0 " and "    " give "12/0".
                    string[] substring = inText.Replace('_', ' ').Replace(CultureInfo.CurrentCulture.DateTimeFormat.DateSeparator, "/").Split('/');
                    inText = string.Empty;
                    foreach (string str in substring)
                    {
                        if (!string.IsNullOrWhiteSpace(str))
                        {
                            if (string.IsNullOrEmpty(inText))
                            {
                                inText = str.TrimEnd();
                            }
                            else
                            {
                                inText += CultureInfo.CurrentCulture.DateTimeFormat.DateSeparator + str.TrimEnd();
                            }
                        }
                    }
                }
                // Only the final segment may reuse NewSelectedItem in DefaultItemResolverFromText.
                bool isLastText = currentItemOnText == nbItemOnText;
                string outText;
                object selectedItem = itemResolver(inText, isLastText, out outText);
                int newViolationErrorCount = lookup.GetViolationsCount(BusinessViolationLevel.Error);

                // An empty segment leaves LastItemFound unchanged, so a trailing ';' does not
                // reset the not-found state that drives the tooltip.
                if (!string.IsNullOrEmpty(inText))
                {
                    lookup.Manager.LastItemFound = selectedItem != null;
                }

                // A segment whose resolution raised new errors gives no key, and its raw text is
                // kept below.
                if (newViolationErrorCount <= violationErrorCount)
                {
                    // Unmatched text reaches this block only when AllowUnknownValue is set.
                    if (selectedItem != null || (lookup.InputMode & LookupInputMode.AllowUnknownValue) == LookupInputMode.AllowUnknownValue)
                    {
                        // A full label replaces the segment with the item's canonical text; an
                        // unmatched value may first become a new item through
                        // UnknownValueToNewItem.
                        if ((trigger & ManageLabelOptions.ForceFullLabel) == ManageLabelOptions.ForceFullLabel)
                        {
                            //mise à jour du schéma de lookup pour prendre en compte les valeurs inconnue, c'est
                            //à dire cree un nouveau modèle si il passse le test dans UnknownValueToNewItem
                            if (selectedItem == null)
                            {
                                UnknownValueToNewItemArgs args = new UnknownValueToNewItemArgs();
                                selectedItem = lookup.Manager.UnknownValueToNewItem(inText, args);
                                newViolationErrorCount = lookup.GetViolationsCount(BusinessViolationLevel.Error);
                                if (selectedItem != null && newViolationErrorCount <= violationErrorCount)
                                {
                                    // The new item is kept but a cancel is flagged on the manager;
                                    // with AddUnknownValue it is also saved, and errors are
                                    // counted again after the save.
                                    if (args.CancelValue)
                                    {
                                        lookup.Manager.IsCancelPending = true;
                                    }
                                    if ((lookup.InputMode & LookupInputMode.AddUnknownValue) == LookupInputMode.AddUnknownValue)
                                    {
                                        // dans le cas d'une creation de valeur inconnue, on sauvegarde la value dans le dynamicContenair
                                        lookup.Manager.SaveNewItem(selectedItem);
                                        newViolationErrorCount = lookup.GetViolationsCount(BusinessViolationLevel.Error);
                                    }
                                }
                            }

                            // The label is rewritten only when the creation or save added no
                            // errors.
                            if (newViolationErrorCount <= violationErrorCount)
                            {
                                outText = lookup.Manager.ItemToText(selectedItem);
                            }
                        }
                        // l'objet n'est pas toujours renseigné : dans le cas ou il y a création nous ne pouvons pas savoir si
                        // le new item c'est réellement peuplé
                        if (!string.IsNullOrEmpty(inText))
                        {
                            lookup.Manager.LastItemFound = selectedItem != null;
                        }
                        // An adapter whose entity the manager reports as empty counts as no
                        // selection; LastItemFound becomes null, which also keeps the not-found
                        // tooltip off.
                        EditableAdapterBase editableAdapter = selectedItem as EditableAdapterBase;
                        // dans le cas d'un model vide cree depuis l'utilisateur : soit par sa touche insert soit par les controller,
                        // l'objet est forcement du type dynamicadapter
                        if (editableAdapter != null && lookup.Manager.CheckIsEmptyEntity(editableAdapter.Entity))
                        {
                            selectedItem = null;
                            lookup.Manager.LastItemFound = null;
                        }
                        // Items that map to a null key label the text but add no key.
                        if (selectedItem != null)
                        {
                            object key = lookup.Manager.ItemToKey(selectedItem);
                            if (key != null)
                            {
                                selectedKeys.Add(key);
                            }
                        }
                    }
                }
                // New errors, or new warnings with no item, restore the typed text so the user
                // sees their input rather than a completion.
                int newViolationWarningCount = lookup.GetViolationsCount(BusinessViolationLevel.Warning);
                // on force la saisie pour supprimer la ',' en fin de chaine si warning toujours present et si vide ou warning sur resultat vide on doit le resaisir comme à l'origine
                if (newViolationErrorCount > violationErrorCount || (newViolationWarningCount > violationWarningCount &&
                    selectedItem == null))
                {
                    outText = inText;
                }

                // Segments with empty or null output are left out, so they add no ';' to the
                // label.
                if (!string.IsNullOrEmpty(outText))
                {
                    if (builder.Length > 0)
                    {
                        builder.Append(';');
                    }
                    builder.Append(outText);
                }
                // Baselines move forward, so each segment is judged only on the violations it
                // added itself.
                violationErrorCount = newViolationErrorCount;
                violationWarningCount = newViolationWarningCount;
            }
        }

        /// <summary>
        /// Applies an item chosen outside the text: resolves at once with a full label and a
        /// commit, then executes the commit command.
        /// </summary>
        internal virtual void SetNewSelectedItem(Lookup lookup, Object newSelectedItem)
        {
            NewSelectedItem = newSelectedItem;
            ManageLabel(lookup, ManageLabelOptions.PrepareCommit | ManageLabelOptions.ForceFullLabel | ManageLabelOptions.DeniedTimedExecution);
            Lookup.CommitSelectionCommand.Execute(lookup);
        }

        /// <summary>
        /// Applies the resolved keys when the pass added no errors, commits them when asked, then
        /// returns the rebuilt label as autocompletion and may show the not-found tooltip.
        /// </summary>
        protected virtual void AfterManageLabel(Lookup lookup, StringBuilder builder, IList selectedKeys, ManageLabelOptions trigger, int oldErrorCount)
        {
            // Cleared first, so a chosen item is used by one pass only.
            NewSelectedItem = null;
            bool unitsChanged = false;

            // Pas d'erreur activé après traitement des clés => on active les clés dans le lookup
            if (oldErrorCount >= lookup.GetViolationsCount(BusinessViolationLevel.Error))
            {

                // Si il y a un changement de sélection il faut aussi que le lookup soit mis dans l'état modifié
                if (selectedKeys.Count == lookup.Manager.UncommitedSelectedKeys.Count)
                {
                    // Same count but any key missing from the pending keys counts as a change; a
                    // different count always does.
                    foreach (object key in selectedKeys)
                    {
                        if (!lookup.Manager.UncommitedSelectedKeys.Contains(key))
                        {
                            unitsChanged = true;
                            break;
                        }
                    }
                }
                else
                {
                    unitsChanged = true;
                }

                if (unitsChanged)
                {
                    lookup.Manager.CanCommit = true;
                }

                // Pending keys are replaced even when unchanged.
                lookup.Manager.UncommitedSelectedKeys = lookup.Manager.InitializeSelection(selectedKeys);

                // Commit needs PrepareCommit, a text or selection change, and OnCommiting
                // returning true; OnCommiting is called only when the first two hold.
                if ((trigger & ManageLabelOptions.PrepareCommit) == ManageLabelOptions.PrepareCommit &&
                    (lookup.SelectedTextChangedSinceLastCommit || lookup.Manager.SelectionChanged()) &&
                    lookup.Manager.OnCommiting())
                {
                    lookup.Manager.SelectedKeys = lookup.Manager.InitializeSelection(lookup.Manager.UncommitedSelectedKeys);
                    lookup.Manager.CanCommit = true;
                }
            }
            else
            {
                // Erreur activé après calcul des clés => échec du manageLabel, on ne modifie rien
                lookup.Manager.CanCommit = false;
            }
            // Typed input has now been resolved, so NewSelectedItem can be reused on the next
            // pass.
            SetTextInputModifiedSinceLastManageLabel(lookup, false);
            // Autocompletion defaults to selecting the added text; a commit puts the caret at the
            // end.
            if ((trigger & ManageLabelOptions.AllowCompletion) == ManageLabelOptions.AllowCompletion)
            {
                AutoCompletionSelectionMode mode = AutoCompletionSelectionMode.AddedText;

                // In multi-selection, a trailing ';' typed by the user is kept on the rebuilt
                // label so the next entry can follow it.
                if ((trigger & ManageLabelOptions.PrepareCommit) == ManageLabelOptions.PrepareCommit)
                {
                    mode = AutoCompletionSelectionMode.FocusAtEnd;
                }
                else if (builder.Length > 0 &&
                    lookup.Manager.IsMultiSelection &&
                    lookup.SelectedText.EndsWith(";", StringComparison.InvariantCultureIgnoreCase) &&
                    (trigger & ManageLabelOptions.PrepareCommit) == 0)
                {
                    // Ajout du dernier séparateur pour continuer une multiselection
                    builder.Append(";");
                    mode = AutoCompletionSelectionMode.FocusAtEnd;
                }
                // An empty label is sent only when both AllowEmptyCompletion bits are set; the
                // asynchrone argument is true for immediate passes that lack either PrepareCommit
                // or DeniedTimedExecution. Example: 16 gives true, 31 gives false.
                if (builder.Length > 0 || (trigger & ManageLabelOptions.AllowEmptyCompletion) == ManageLabelOptions.AllowEmptyCompletion)
                {
                    CallAutoCompletion(lookup, builder.ToString(), mode,
                                       ((trigger & ManageLabelOptions.DeniedTimedExecution) ==
                                        ManageLabelOptions.DeniedTimedExecution) &&
                                       (trigger & ManageLabelOptions.CancelOptions) !=
                                       ManageLabelOptions.CancelOptions);
                }

                // The not-found tooltip needs a failed last match, non-empty text, search
                // permission for this trigger, no violations, the owner's error-message flag and
                // no commit.
                if (lookup.Manager.LastItemFound != null && !lookup.Manager.LastItemFound.Value &&
                    !string.IsNullOrEmpty(lookup.SelectedText) && CallSearchAllowed(trigger, lookup) && lookup.GetViolationsCount() <= 0 &&
                    Owner.WithErrorMessage &&
                    (trigger & ManageLabelOptions.PrepareCommit) != ManageLabelOptions.PrepareCommit)
                {
                    SetUnknownValueTooltipIsEnabled(lookup, true);
                }
            }
        }

        /// <summary>
        /// Shared by every lookup this plugin serves; it lives from SetNewSelectedItem until the
        /// next AfterManageLabel.
        /// </summary>
        protected object NewSelectedItem
        {
            get { return _newSelectedItem; }
            set { _newSelectedItem = value; }
        }

        #region timer

        /// <summary>
        /// Per-lookup debounce timer, created by GetTimer and cleared by RemoveTimer.
        /// </summary>
        private static readonly DependencyProperty TimerProperty = DependencyProperty.RegisterAttached(
            "Timer", typeof(DispatcherTimer), typeof(QueryPluginOnLookup),
            new UIPropertyMetadata(null));

        /// <summary>
        /// Tag payload for the debounce timer, so the tick knows which lookup and trigger to
        /// replay.
        /// </summary>
        private class ManageLabelParameter
        {
            public Lookup Lookup { get; set; }

            public ManageLabelOptions Trigger { get; set; }
        }

        #endregion timer

        #region tooltip placement

        /// <summary>
        /// Gets a value indicating whether to display the UnknownValue ToolTip.
        /// </summary>
        public static bool GetUnknownValueTooltipIsEnabled(DependencyObject obj)
        {
            return (bool)obj.GetValue(UnknownValueTooltipIsEnabledProperty);
        }

        /// <summary>
        /// Sets a value indicating whether to display the Unknown value ToolTip.
        /// </summary>
        public static void SetUnknownValueTooltipIsEnabled(DependencyObject obj, bool value)
        {
            obj.SetValue(UnknownValueTooltipIsEnabledProperty, value);
        }

        /// <summary>
        /// Identifies the UnknownValueTooltipIsEnabled attached property.
        /// </summary>
        public static readonly DependencyProperty UnknownValueTooltipIsEnabledProperty = DependencyProperty.RegisterAttached("UnknownValueTooltipIsEnabled", typeof(bool), typeof(QueryPluginOnLookup), new UIPropertyMetadata(false, OnUnknownValueTooltipIsEnabledPropertyChanged));

        /// <summary>
        /// Dependency property callbacks run only on a real change, so repeated hide requests on a
        /// closed tooltip do nothing. True swaps in the not-found tooltip; false restores the saved
        /// one.
        /// </summary>
        private static void OnUnknownValueTooltipIsEnabledPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Lookup lookup = d as Lookup;
            if (lookup == null) return;
            var newValue = (bool)e.NewValue;

            UnknownValueTooltipContainer container = GetUnknownValueToolTipContainer(lookup);

            if (newValue)
            {
                // The container's constructor registers itself on the lookup, so later calls reuse
                // it.
                if (container == null)
                    container = new UnknownValueTooltipContainer(lookup);

                // The error tooltip is disabled while this one shows and enabled again on hide.
                ErrorToolTip.DisableToolTip();
                // A bound ToolTip is saved as its binding so it can be rebound later; otherwise
                // the plain value is saved.
                BindingBase bind = BindingOperations.GetBindingBase(lookup, FrameworkElement.ToolTipProperty);
                if (bind != null)
                {
                    container.OldToolTip = bind;
                }
                else
                {
                    container.OldToolTip = lookup.ToolTip;
                }
                lookup.ToolTip = container.UnknownValueToolTip;
                container.UnknownValueToolTip.IsOpen = true;
                container.Timer.Start();
            }
            else
            {
                // Turning the property off needs the container made when it was turned on.
                if (container == null) throw new InvalidOperationException("This should not happen ...");
                container.Timer.Stop();
                container.UnknownValueToolTip.IsOpen = false;
                ErrorToolTip.EnableToolTip();
                // Restores whichever form was saved: rebinding keeps the original binding live,
                // while the plain value is assigned back.
                var binding = container.OldToolTip as BindingBase;
                if (binding != null)
                {
                    lookup.SetBinding(FrameworkElement.ToolTipProperty, binding);
                }
                else
                {
                    lookup.ToolTip = container.OldToolTip;
                }
                container.OldToolTip = null;
            }
        }

        internal static UnknownValueTooltipContainer GetUnknownValueToolTipContainer(DependencyObject obj)
        {
            return (UnknownValueTooltipContainer)obj.GetValue(UnknownValueToolTipContainerProperty);
        }

        internal static void SetUnknownValueToolTipContainer(DependencyObject obj, UnknownValueTooltipContainer value)
        {
            obj.SetValue(UnknownValueToolTipContainerProperty, value);
        }

        /// <summary>
        /// Identifies the UnknownValueToolTipContainer dependency property.
        /// </summary>
        internal static readonly DependencyProperty UnknownValueToolTipContainerProperty = DependencyProperty.RegisterAttached("UnknownValueToolTipContainer", typeof(UnknownValueTooltipContainer), typeof(QueryPluginOnLookup), new UIPropertyMetadata(null));

        /// <summary>
        /// Holds the not-found tooltip, the lookup's previous tooltip and an auto-hide timer. Its
        /// constructor hooks focus loss, key down and popup showing, each of which hides the
        /// tooltip.
        /// </summary>
        internal class UnknownValueTooltipContainer
        {
            internal UnknownValueTooltipContainer(Lookup lookup)
            {
                // The auto-hide delay comes from the lookup kind; the Tag gives the tick handler
                // its lookup.
                Timer = new DispatcherTimer(TimeSpan.FromMilliseconds(lookup.Kind.NoSearchResultTimout), DispatcherPriority.Normal, Lookup_Tick, lookup.Dispatcher);
                Timer.Tag = lookup;
                UnknownValueToolTip = new ToolTip
                {
                    Content = FrameworkResources.Instance.GetString("Controls.NoSearchResult"),
                    Placement = PlacementMode.Bottom,
                    PlacementTarget = lookup
                };
                SetUnknownValueToolTipContainer(lookup, this);
                lookup.PreviewLostKeyboardFocus += Lookup_PreviewLostKeyboardFocus;
                lookup.PreviewKeyDown += Lookup_PreviewKeyDown;
                lookup.Showing += Lookup_Showing;
            }

            internal DispatcherTimer Timer { get; set; }

            internal object OldToolTip { get; set; }

            internal ToolTip UnknownValueToolTip { get; set; }

            /// <summary>
            /// Timeout path: hides the tooltip of the lookup stored in the timer's Tag.
            /// </summary>
            private static void Lookup_Tick(object sender, EventArgs e)
            {
                var timer = sender as DispatcherTimer;
                if (timer != null)
                {
                    HideTooltip(timer.Tag as Lookup);
                }
            }

            private static void Lookup_Showing(object sender, CancelEventArgs e)
            {
                HideTooltip(sender as Lookup);
            }

            private static void Lookup_PreviewLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
            {
                HideTooltip(sender as Lookup);
            }

            private static void Lookup_PreviewKeyDown(object sender, KeyEventArgs e)
            {
                HideTooltip(sender as Lookup);
            }
        }

        /// <summary>
        /// Every hide path turns the attached flag off and lets the property callback do the
        /// restore.
        /// </summary>
        private static void HideTooltip(Lookup lookup)
        {
            if (lookup == null)
                throw new ArgumentNullException("lookup", "There should be a Lookup on which to close the ToolTip");
            SetUnknownValueTooltipIsEnabled(lookup, false);
        }

        #endregion tooltip placement

        /// <summary>
        /// Fills the owner's column descriptions once, while they are empty or not initialised.
        /// Enum kinds get one "Label" column, dynamic kinds the module's entity columns, UI kinds
        /// the descriptor columns accepted by predicate. Returns whether the owner ends with any
        /// column.
        /// </summary>
        protected bool SetOwnerColumnDescriptions(Lookup lookup, Predicate<DataGridColumn> predicate)
        {
            // Once the owner has columns and is initialised, nothing is rebuilt and the result is
            // true.
            if (_owner.ColumnDescriptions.Count == 0 || !_owner.IsColumnDescriptionsInitialize)
            {
                IEnumerable<QueryColumnDescription> columns = null;

                if (lookup.Kind is EnumLookupKind)
                {
                    columns = new List<QueryColumnDescription>
                                      {
                                          new QueryColumnDescription
                                      {
                                          Path = "Label"
                                      }
                                      };
                }
                else if (lookup.Kind is DynamicLookupKind)
                {
                    // A dynamic kind whose manager is not a DynamicLookupManager leaves columns
                    // null, so the owner keeps its current descriptions.
                    DynamicLookupManager dynamicLookupManager = lookup.Manager as DynamicLookupManager;
                    if (dynamicLookupManager != null)
                    {
                        columns = dynamicLookupManager.Module.GetEntitiesColumns().Select(column => new QueryColumnDescription
                            {
                                Index = QueryManager.GetIndex(column),
                                IsDefault = QueryManager.GetIsDefault(column),
                                Label = Convert.ToString(column.Header, CultureInfo.InvariantCulture),
                                Binding = column.GetBindingOfColumn()
                            });
                    }
                }
                else
                {
                    // A UI kind without a control descriptor, or any other kind, returns false
                    // with the owner unchanged.
                    UILookupKind uiLookupKind = lookup.Kind as UILookupKind;
                    if (uiLookupKind == null || uiLookupKind.ControlDescriptor == null)
                    {
                        return false;
                    }
                    columns = uiLookupKind.ControlDescriptor.Columns.Where(column => predicate(column)).Select(column => new QueryColumnDescription
                    {
                        Index = QueryManager.GetIndex(column),
                        IsDefault = QueryManager.GetIsDefault(column),
                        Label = Convert.ToString(column.Header, CultureInfo.InvariantCulture),
                        Binding = column.GetBindingOfColumn()
                    });
                }
                // Descriptions are handed over sorted by Index; an empty sequence still replaces
                // the owner's descriptions.
                if (columns != null)
                {
                    if (columns.Any())
                    {
                        columns =
                            columns.OrderBy(description => description.Index);
                    }
                    Owner.SetColumnDescriptions(columns);
                }
                bool isvalid = Owner.ColumnDescriptions.Count != 0;

                String s = "No column has been defined for this Plugin";

                if (lookup != null && lookup.Kind != null &&
                        !string.IsNullOrEmpty(lookup.Kind.Id))
                {
                    s += " on the Kind : " + lookup.Kind.Id;
                }

                s += " !";

                return isvalid;
            }

            return true;
        }

        /// <summary>
        /// Uses only the descriptor column at the position of the first visible grid column, for UI
        /// lookup kinds.
        /// </summary>
        protected bool SetOwnerColumnDescriptionFromFirstColumn(Lookup lookup)
        {
            return SetOwnerColumnDescriptions(lookup,
                column =>
                    {
                        UILookupKind uiLookupKind = lookup.Kind as UILookupKind;
                        // Defaults to position 0 when the container, its grid or its columns are
                        // missing or no column is visible.
                        int columnVisibleIndex = 0;
                        if (lookup.Manager != null && lookup.Manager.Container != null && lookup.Manager.Container.DisplayDataItemsControl != null && lookup.Manager.Container.DisplayDataItemsControl.Columns != null)
                        {
                            for (int i = 0; i < lookup.Manager.Container.DisplayDataItemsControl.Columns.Count; i++)
                            {
                                if (((DataGridColumn)lookup.Manager.Container.DisplayDataItemsControl.Columns[i]).IsVisible)
                                {
                                    columnVisibleIndex = i;
                                    break;
                                }
                            }
                        }
                        // Columns are compared by reference, so only that exact descriptor entry
                        // passes, and only if the position is within range.
                        return uiLookupKind != null && uiLookupKind.ControlDescriptor != null &&
                                                          uiLookupKind.ControlDescriptor.Columns != null &&
                                                          uiLookupKind.ControlDescriptor.Columns.Count > columnVisibleIndex &&
                                                          column == uiLookupKind.ControlDescriptor.Columns[columnVisibleIndex];
                    });
        }


        /// <summary>
        /// No owner means no search. With a LostFocus trigger a search needs all LostFocusOptions
        /// bits or ForceSearch; OptionChanged needs AllowCompletion; any other trigger always
        /// searches.
        /// </summary>
        protected virtual bool CallSearchAllowed(ManageLabelOptions options, Lookup lookup)
        {
            if (Owner != null)
            {
                switch (Owner.Trigger)
                {
                    case QueryTrigger.LostFocus:
                        return (options & ManageLabelOptions.LostFocusOptions) == ManageLabelOptions.LostFocusOptions || (options & ManageLabelOptions.ForceSearch) == ManageLabelOptions.ForceSearch;
                    case QueryTrigger.OptionChanged:
                        return (options & ManageLabelOptions.AllowCompletion) == ManageLabelOptions.AllowCompletion;
                    default:
                        return true;
                }
            }
            return false;
        }

        #endregion ManageLabel

        /// <summary>
        /// Any text composition marks the input as changed, so a NewSelectedItem no longer applies,
        /// except while Escape is held.
        /// </summary>
        private void Lookup_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (!Keyboard.IsKeyDown(Key.Escape))
            {
                SetTextInputModifiedSinceLastManageLabel((Lookup)sender, true);
            }
        }

        /// <summary>
        /// True between typed input and the next AfterManageLabel.
        /// </summary>
        protected static readonly DependencyProperty TextInputModifiedSinceLastManageLabelProperty =
            DependencyProperty.RegisterAttached("TextInputModifiedSinceLastManageLabel",
            typeof(bool), typeof(QueryPluginOnLookup), new PropertyMetadata(false));

        protected static bool GetTextInputModifiedSinceLastManageLabel(DependencyObject obj)
        {
            return (bool)obj.GetValue(TextInputModifiedSinceLastManageLabelProperty);
        }

        protected static void SetTextInputModifiedSinceLastManageLabel(DependencyObject obj, bool value)
        {
            obj.SetValue(TextInputModifiedSinceLastManageLabelProperty, value);
        }

        /// <summary>
        /// Default segment resolver: reuses NewSelectedItem or searches, then picks the segment's
        /// display text.
        /// </summary>
        protected virtual Object DefaultItemResolverFromText(Lookup lookup, ManageLabelOptions trigger, string inText, bool isLastText, out string outText)
        {
            // on fait seulement le rendu visuel si la dernière touche pressée est une touche d'effacement
            if (lookup != null && !lookup.LaunchPluginAfterTextIsDeleted)
            {
                // After Delete or Backspace, unless the lookup asks otherwise, the text is echoed
                // with no search and no item.
                if (lookup.LastKey == Key.Delete || lookup.LastKey == Key.Back)
                {
                    outText = inText;
                    return null;
                }
            }
            string autoCompletion = null;

            // The chosen item applies only to the last segment, and only when nothing was typed
            // since the previous pass.
            Object selectedItem =
                (!GetTextInputModifiedSinceLastManageLabel(lookup) && isLastText != false) ? NewSelectedItem : null;

            if (CallSearchAllowed(trigger, lookup) && (selectedItem == null))
            {
                selectedItem = Search(lookup, inText, out autoCompletion);
            }

            // With AddUnknownValue and no commit, unmatched text is kept as typed; otherwise the
            // completion is used, and a null completion drops the segment from the label.
            if (selectedItem == null)
            {
                // Génère le libellé complet lorsque il y a ajout de valeur
                if ((lookup.InputMode & LookupInputMode.AddUnknownValue) == LookupInputMode.AddUnknownValue &&
                    ((trigger & ManageLabelOptions.PrepareCommit) != ManageLabelOptions.PrepareCommit))
                    outText = inText;
                else
                    outText = autoCompletion;
            }
            else
            {
                outText = autoCompletion;
            }
            return selectedItem;
        }

        /// <summary>
        /// Searches one segment through the lookup's ISearchResolver, passing the owner's
        /// autocompletion setting.
        /// </summary>
        protected object Search(Lookup lookup, string inText, out string autoCompletion)
        {
            QuerySearchOptions options = new QuerySearchOptions { WithAutoCompletion = Owner.AutoCompletion, WithErrorMessage = true };
            var item = ((ISearchResolver)lookup).Search(CreateSearchParam(lookup, inText), options, out autoCompletion);
            // The search may clear WithErrorMessage; the owner keeps that result, and
            // AfterManageLabel reads it before showing the not-found tooltip.
            Owner.WithErrorMessage = options.WithErrorMessage;
            return item;
        }
    }
}
