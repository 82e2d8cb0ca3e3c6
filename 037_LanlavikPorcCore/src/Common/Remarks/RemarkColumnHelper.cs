/*
 * Builds and maintains remark columns in an ExtendedDataGrid: input columns bound to previewed
 * remark values, category total columns, a button column that opens the dialog for the other
 * remarks, read-only display columns, and empty placeholder columns. Columns that share a category
 * are gathered into column groups. Every generated column is tagged with the OwnedRemarkRole
 * attached property. UpdateFormatStateWithNewRemarkColumns later reads those tags to give remark
 * columns that are absent from a saved format state an order and a visibility taken from their
 * neighbours, so the grid's columns must already be generated when it runs. The shared
 * InputRemarkCommand runs the remark dialog on a copy of the values and then merges the result
 * back into the RemarkValuesView passed as its parameter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.FormatState;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Rights;
using Lanlavik.Reporting.Windows;
using DataGridColumn = Microsoft.Windows.Controls.DataGridColumn;

namespace Lanlavik.Porc.Core.Common.Remarks
{
    /// <summary>
    /// Cette classe permet de générer les colonnes de remarques d'enregistrement et d'affichage et de savoir si la colonne est une colonne de titre.
    /// Elle permet aussi de gèrer l'affichage des colonnes de remarques d'enregistrement car ce sont des colonnes qui peuvent être ajoutées à tout moment.
    /// </summary>
    public static class RemarkColumnHelper
    {
        #region FIELDS

        /// <summary>
        /// Commande d'ouverture de l'écran de saisie des remarques.
        /// </summary>
        private static DelegateCommand<RemarkValuesView> _inputRemarkCommand = null;

        /// <summary>
        /// Rôle(s) remarque autorisé(s) sur le propriétaire de colonnes remarque.
        /// </summary>
        public static readonly DependencyProperty OwnerRemarkRolesProperty = DependencyProperty.RegisterAttached("OwnerRemarkRoles", typeof(RemarkRole), typeof(RemarkColumnHelper), new PropertyMetadata(RemarkRole.None));

        /// <summary>
        /// Rôle remarque attendu sur une colonne de remarque.
        /// </summary>
        public static readonly DependencyProperty OwnedRemarkRoleProperty = DependencyProperty.RegisterAttached("OwnedRemarkRole", typeof(RemarkRole), typeof(RemarkColumnHelper), new PropertyMetadata(RemarkRole.None));

        /// <summary>
        /// Visibilité par défaut d'une colonne de remarque.
        /// </summary>
        public static readonly DependencyProperty DefaultRemarkVisibilityProperty = DependencyProperty.RegisterAttached("DefaultRemarkVisibility", typeof(Visibility), typeof(RemarkColumnHelper), new PropertyMetadata(Visibility.Visible));

        #endregion FIELDS

        #region PROPERTIES

        /// <summary>
        /// Commande sur le bouton d'ouverture de l'écran de saisie des remarques.
        /// </summary>
        public static DelegateCommand<RemarkValuesView> InputRemarkCommand
        {
            // The command is created on the first read and the same instance is returned
            // afterwards, so every button template built by GenerateOtherRemarksInputColumn shares
            // one command.
            get
            {
                // A null field means no read has happened yet; the command wraps
                // InputRemarkCommand_Executed, which receives the button's CommandParameter as a
                // RemarkValuesView.
                if (_inputRemarkCommand == null)
                {
                    _inputRemarkCommand = new DelegateCommand<RemarkValuesView>(InputRemarkCommand_Executed);
                }
                return _inputRemarkCommand;
            }
        }

        #endregion PROPERTIES

        #region METHODS

        /// <summary>
        /// S'exécute à l'appui sur le bouton des remarques.
        /// . affiche les remarques préconisées en lecture seule,
        /// . affiche les autres remarques pour saisie
        /// . met à jour les remarques déjà présentes dans le RemarkValuesView.
        /// </summary>
        /// <param name="remarkValuesView"></param>
        private static void InputRemarkCommand_Executed(RemarkValuesView remarkValuesView)
        {
            // The dialog works on a deep copy of the entity being updated, so the view's own
            // values change only in the merge loops below and not while the dialog edits.
            RemarkValues switchRemarkValues = CloneableManager.DeepCopy(remarkValuesView.UpdatingEntity);

            // This query is deferred, so it enumerates remarkValuesView.Values again on each
            // Contains call made by RemoveAll.
            IEnumerable<Guid> previewedRemarkIds = from rv in remarkValuesView.Values where rv.IsPreviewed select rv.RemarkId;

            // Previewed remarks are taken out of the copy, so the dialog receives only the remarks
            // that are not previewed.
            switchRemarkValues.Values.RemoveAll(rv => previewedRemarkIds.Contains(rv.RemarkId));

            // The merge below reads switchRemarkValues after ShowDialog returns, so it relies on
            // the dialog having written its edits into that copy by then.
            UIFormProxy<InputRemarkValuesFormProxy>.Instance.ShowDialog(false, new InputRemarkParameter { RemarkValues = switchRemarkValues, IsReadOnly = remarkValuesView.IsReadOnly });

            // The wait status is shown before the view's collection is changed by the merge.
            new WaitService().ShowWaitStatus();

            //suppression des éléments null.
            //on recopie les valeurs vers les RemarkValueView déjà présentes.
            for (int i = remarkValuesView.Values.Count - 1; i >= 0; i--)
            {
                // The loop runs backwards so that RemoveAt(i) shifts only items that were already
                // visited. Previewed values are skipped because they were removed from the copy;
                // without this check every previewed value would look deleted and would be
                // removed.
                if (!remarkValuesView.Values[i].IsPreviewed)
                {
                    // The dialog's result is matched to the view's value by RemarkId, compared
                    // with GuidHelper.IsEqual.
                    RemarkValue swRV = switchRemarkValues.Values.FirstOrDefault(rv => GuidHelper.IsEqual(rv.RemarkId, remarkValuesView.Values[i].RemarkId));
                    // No match means the remark is absent from the dialog's result, so the view's
                    // value is removed.
                    if (swRV == null)
                    {
                        // BeginEdit is called on the collection before the removal, as it is
                        // before the addition further down.
                        remarkValuesView.Values.BeginEdit();
                        remarkValuesView.Values.RemoveAt(i);
                    }
                    else
                    {
                        // BeginEdit is called only when the value really differs, so unchanged
                        // items are not put into edit.
                        if (swRV.Value != remarkValuesView.Values[i].Value)
                        {
                            remarkValuesView.Values[i].BeginEdit();
                            remarkValuesView.Values[i].Value = swRV.Value;
                        }
                    }

                }
            }

            //on ajoute les nouvelles valeurs.
            foreach (RemarkValue remarkValue in switchRemarkValues.Values)
            {
                // Values returned by the dialog with no RemarkId in the view are added. Example:
                // the view holds A (previewed) and B; the dialog returns B with a new value and C.
                // B is updated, C is added and A is left alone. If the dialog returns only C, B is
                // removed by the loop above.
                if (!remarkValuesView.Values.Any(rv => GuidHelper.IsEqual(rv.RemarkId, remarkValue.RemarkId)))
                {
                    remarkValuesView.Values.BeginEdit();
                    remarkValuesView.Values.AddEntityWithoutMove(remarkValue);
                }
            }
        }

        /// <summary>
        /// Retourne l'attribut sur le propriétaire de colonnes remarque pour les colonnes de sélection de remarque d'enregistrement.
        /// </summary>
        /// <param name="component">Composant où est défini l'attribut.</param>
        /// <returns>Rôle(s) remarque autorisé(s).</returns>
        public static RemarkRole GetOwnerRemarkRoles(DependencyObject component)
        {
            // Throws ArgumentNullException on a null component. The returned value is read as a
            // set of flags; UpdateFormatStateWithNewRemarkColumns tests it with a bitwise AND.
            if (component == null)
            {
                throw new ArgumentNullException("component");
            }
            // The unboxing cast matches the RemarkRole type given at registration; the default is
            // RemarkRole.None.
            return (RemarkRole)component.GetValue(OwnerRemarkRolesProperty);
        }

        /// <summary>
        /// Attribut sur le propriétaire de colonnes remarque pour les colonnes de sélection de remarque d'enregistrement.
        /// </summary>
        /// <param name="component">Composant où est défini l'attribut.</param>
        /// <param name="remarkRoles">Rôle(s) remarque autorisé(s).</param>
        public static void SetOwnerRemarkRoles(DependencyObject component, RemarkRole remarkRoles)
        {
            // Throws ArgumentNullException on a null component; the flags stored here mark a
            // column as owner of remark columns with these roles.
            if (component == null)
            {
                throw new ArgumentNullException("component");
            }
            component.SetValue(OwnerRemarkRolesProperty, remarkRoles);
        }

        /// <summary>
        /// Retourne l'attribut pour les colonnes de sélection de remarque d'enregistrement.
        /// </summary>
        /// <param name="component">Composant où est défini l'attribut.</param>
        /// <returns>Rôle(s) remarque attendu(s).</returns>
        public static RemarkRole GetOwnedRemarkRole(DependencyObject component)
        {
            // Throws ArgumentNullException on a null component; RemarkRole.None, the default,
            // means the column is not a remark column for UpdateFormatStateWithNewRemarkColumns.
            if (component == null)
            {
                throw new ArgumentNullException("component");
            }
            return (RemarkRole)component.GetValue(OwnedRemarkRoleProperty);
        }

        /// <summary>
        /// Attribut pour les colonnes de sélection de remarque d'enregistrement.
        /// </summary>
        /// <param name="component">Composant où est défini l'attribut.</param>
        /// <param name="remarkRole">Rôle(s) remarque attendu(s).</param>
        public static void SetOwnedRemarkRole(DependencyObject component, RemarkRole remarkRole)
        {
            // Throws ArgumentNullException on a null component. The generators in this class set
            // this value with SetValue directly on each column they create.
            if (component == null)
            {
                throw new ArgumentNullException("component");
            }
            component.SetValue(OwnedRemarkRoleProperty, remarkRole);
        }

        /// <summary>
        /// Retourne l'attribut de visibilité par défaut sur la colonnne.
        /// </summary>
        /// <param name="component">composant où est défini l'attribut.</param>
        /// <returns>Visibilité.</returns>
        public static Visibility GetDefaultRemarkVisibility(DependencyObject component)
        {
            // Throws ArgumentNullException on a null component; Visibility.Visible is the
            // registered default, so an untagged column counts as visible by default.
            if (component == null)
            {
                throw new ArgumentNullException("component");
            }
            return (Visibility)component.GetValue(DefaultRemarkVisibilityProperty);
        }

        /// <summary>
        /// Attribut de visibilité par défaut sur la colonnne.
        /// </summary>
        /// <param name="component">composant où est défini l'attribut.</param>
        /// <param name="defaultVisibility">Visibilité.</param>
        public static void SetDefaultRemarkVisibility(DependencyObject component, Visibility defaultVisibility)
        {
            // Throws ArgumentNullException on a null component. The generators call this together
            // with FunctionManager.SetOverrideVisibility when a default visibility is given.
            if (component == null)
            {
                throw new ArgumentNullException("component");
            }
            component.SetValue(DefaultRemarkVisibilityProperty, defaultVisibility);
        }

        /// <summary>
        /// Met à jour le state avec les nouveaux paramètres des colonnes de remarques.
        /// </summary>
        /// <param name="formatState">format state.</param>
        /// <param name="dataGrid">grid (doit être généré).</param>
        public static void UpdateFormatStateWithNewRemarkColumns(MainFormatState formatState, ExtendedDataGrid dataGrid)
        {
            // Only formatState is checked for null here; the grid is dereferenced at its first use
            // below.
            if (formatState == null)
            {
                throw new ArgumentNullException("formatState");
            }
            // The grid's state is found by exact type (subclasses do not match) and by the grid's
            // Name; if no state exists, the method changes nothing.
            ExtendedDataGridFormatState dgridFormatState = formatState.FormatStates.FirstOrDefault(item => item.GetType() == typeof(ExtendedDataGridFormatState) && item.Name == dataGrid.Name) as ExtendedDataGridFormatState;
            if (dgridFormatState != null)
            {
                foreach (DataGridColumn dataGridColumn in dataGrid.Columns)
                {
                    // Columns whose owned role is None are not remark columns and are skipped.
                    RemarkRole remarkRole = (RemarkRole)dataGridColumn.GetValue(OwnedRemarkRoleProperty);
                    if (remarkRole != RemarkRole.None)
                    {
                        // The column's grid name is the key shared with the format state entries.
                        string columnName = ExtendedDataGridHelper.GetName(dataGridColumn);

                        // The name comparison ignores case under the current culture. A column
                        // that already has a state keeps its saved order and visibility; only
                        // missing entries are created.
                        ExtendedDataGridColumnFormatState columnState = dgridFormatState.ColumnFormatStates.FirstOrDefault(state => state.Name.Equals(columnName, StringComparison.CurrentCultureIgnoreCase));
                        if (columnState == null)
                        {
                            ExtendedDataGridColumnGroup columnGroup = null;
                            // Finds the column group whose comma-separated ColumnNames, spaces
                            // removed, includes the new column; this group decides which
                            // neighbours count as the same selector.
                            if (!dataGrid.ColumnGroups.IsNullOrEmpty())
                            {
                                // The comparison here is exact and case-sensitive, unlike the name
                                // lookup against the format state.
                                columnGroup = dataGrid.ColumnGroups.FirstOrDefault(cg => cg.ColumnNames.Replace(" ", "").Split(',').Contains(columnName));
                            }

                            // Each marker holds the highest Order found for one kind of neighbour,
                            // with -1 meaning none was found. The Title markers concern columns of
                            // the same group, the Remark markers columns of the same owned role,
                            // and the rest owner columns whose roles include this one.
                            int orderRemarkTitleVisible = -1;
                            int orderRemarkTitleNotVisible = -1;

                            int orderRemarkVisible = -1;
                            int orderRemarkNotVisible = -1;
                            int orderColumnIndex = -1;

                            int orderTitleFirstNotVisible = -1;
                            int orderFirstNotVisible = -1;

                            // A sorted copy is used for the scan; the shift further down changes
                            // Order on the shared state objects, but not the order of the list.
                            List<ExtendedDataGridColumnFormatState> columnFormStates = dgridFormatState.ColumnFormatStates.OrderBy(state => state.Order).ToList();
                            //first is visible, last visible order for the same selector
                            //if there are only hidden columns, hidden remark column
                            for (int i = columnFormStates.Count - 1; i >= 0; i--)
                            {
                                //is current column visible, and is the same selector ?
                                DataGridColumn column = dataGrid.Columns.FirstOrDefault(col => columnFormStates[i].Name.Equals(ExtendedDataGridHelper.GetName(col), StringComparison.CurrentCultureIgnoreCase)) as DataGridColumn;
                                // Only states whose column exists in the grid and whose override
                                // right type is not None take part.
                                if (column != null && (RightType)column.GetValue(FunctionManager.OverrideRightTypeProperty) != RightType.None)
                                {
                                    // False whenever the new column belongs to no group, so the
                                    // Title markers can then stay -1.
                                    bool sameSelector = columnGroup != null && columnGroup.ColumnNames.Replace(" ", "").Split(',').Contains(ExtendedDataGridHelper.GetName(column));

                                    // Scanning from the highest Order downwards, the first
                                    // same-group column found gives the highest order in that
                                    // group, whatever its role or visibility.
                                    if (sameSelector && orderRemarkTitleVisible == -1)
                                    {
                                        orderRemarkTitleVisible = columnFormStates[i].Order;
                                    }

                                    // Columns with the same owned role give the highest visible
                                    // order and the highest hidden order separately.
                                    if ((RemarkRole)column.GetValue(OwnedRemarkRoleProperty) == remarkRole)
                                    {
                                        if (orderRemarkVisible == -1 && columnFormStates[i].IsVisible)
                                        {
                                            orderRemarkVisible = columnFormStates[i].Order;
                                        }
                                        if (orderRemarkNotVisible == -1 && !columnFormStates[i].IsVisible)
                                        {
                                            orderRemarkNotVisible = columnFormStates[i].Order;
                                        }
                                        // Despite its name, this marker records the highest
                                        // same-group column that also has the same role, visible
                                        // or not.
                                        if (sameSelector && orderRemarkTitleNotVisible == -1)
                                        {
                                            orderRemarkTitleNotVisible = columnFormStates[i].Order;
                                        }
                                    }

                                    // An owner column qualifies when its flags contain every bit
                                    // of the new role; with a None role flag set this is never
                                    // reached, because None columns are skipped above.
                                    if (((RemarkRole)column.GetValue(OwnerRemarkRolesProperty) & remarkRole) == remarkRole)
                                    {
                                        if (orderColumnIndex == -1 && columnFormStates[i].IsVisible)
                                        {
                                            orderColumnIndex = columnFormStates[i].Order;
                                        }
                                        if (orderFirstNotVisible == -1 && !columnFormStates[i].IsVisible)
                                        {
                                            orderFirstNotVisible = columnFormStates[i].Order;
                                        }
                                        if (sameSelector && orderTitleFirstNotVisible == -1)
                                        {
                                            orderTitleFirstNotVisible = columnFormStates[i].Order;
                                        }
                                    }
                                }
                            }

                            // The new column goes right after an anchor chosen in this priority: a
                            // same-group column with the same role, then a same-group owner
                            // column, then any same-group column. Example: markers 7, -1 and 4 for
                            // those three give orderMax = 7.
                            int orderMax = orderRemarkTitleNotVisible >= 0 ? orderRemarkTitleNotVisible : (orderTitleFirstNotVisible >= 0 ? orderTitleFirstNotVisible : orderRemarkTitleVisible);
                            if (orderMax == -1)
                            {
                                if (orderRemarkVisible >= 0 || orderRemarkNotVisible >= 0)
                                {
                                    // With no group anchor, the highest same-role column is used,
                                    // visible or hidden. Example: visible 5 and hidden 9 give 9.
                                    orderMax = Math.Max(orderRemarkVisible, orderRemarkNotVisible);
                                }
                            }
                            if (orderMax == -1)
                            {
                                if (orderColumnIndex >= 0 || orderFirstNotVisible >= 0)
                                {
                                    // Next the highest owner column is used, visible or hidden.
                                    orderMax = Math.Max(orderColumnIndex, orderFirstNotVisible);
                                }
                            }
                            // With no anchor at all, the new column goes after the last state in
                            // order.
                            if (orderMax == -1)
                            {
                                //if didn't find and the is column after
                                orderMax = columnFormStates[columnFormStates.Count - 1].Order;
                            }
                            // Walking down from the highest Order, each state placed after
                            // orderMax is moved up by one to free the slot orderMax + 1. Example:
                            // orders 0 to 4 with orderMax 2 become 0, 1, 2, 4, 5, and the new
                            // column takes 3.
                            int index = columnFormStates.Count - 1;

                            for (; index >= 0; index--)
                            {
                                if (columnFormStates[index].Order <= orderMax)
                                {
                                    // The walk stops at the first state at or below orderMax, so
                                    // index ends on the anchor's position in the sorted copy, or
                                    // at -1 if no state is at or below it.
                                    break;
                                }
                                columnFormStates[index].Order++;
                            }


                            columnState = new ExtendedDataGridColumnFormatState();
                            // A visible same-role column makes the new column visible. A visible
                            // owner alone falls back to the column's default remark visibility.
                            if (orderRemarkVisible >= 0 || orderColumnIndex >= 0)
                            {
                                if (orderRemarkVisible >= 0)
                                {
                                    columnState.IsVisible = true;
                                }
                                else
                                {
                                    columnState.IsVisible = RemarkColumnHelper.GetDefaultRemarkVisibility(dataGridColumn) == Visibility.Visible;
                                }
                            }
                            else if (orderRemarkNotVisible >= 0 || orderFirstNotVisible >= 0)
                            {
                                // If matching neighbours exist but all are hidden, the new column
                                // is hidden too.
                                columnState.IsVisible = false;
                            }
                            else
                            {
                                // With no matching neighbour at all, the column's default remark
                                // visibility decides.
                                columnState.IsVisible = RemarkColumnHelper.GetDefaultRemarkVisibility(dataGridColumn) == Visibility.Visible;
                            }

                            columnState.Name = columnName;
                            columnState.Order = orderMax + 1;
                            // The width is copied from the grid column's current display value, so
                            // the grid must already have computed it.
                            columnState.Width = dataGridColumn.Width.DisplayValue;
                            // The position computed in the sorted copy is used to place the new
                            // entry in the state's own list: it is appended when the slot is past
                            // the end, and inserted otherwise.
                            if (index + 1 == columnFormStates.Count)
                            {
                                dgridFormatState.ColumnFormatStates.Add(columnState);
                            }
                            else
                            {
                                dgridFormatState.ColumnFormatStates.Insert(index + 1, columnState);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Makes the columns' DisplayIndex values distinct and within 0 to Count - 1 before a
        /// column group is added. Indexes that are out of range or already taken are cleared to -1
        /// in a first pass, and then set to the lowest free slot.
        /// </summary>
        private static void InitializeDisplayIndex(ExtendedDataGrid dataGrid)
        {
            // One slot per column position, all free at first.
            Dictionary<int, bool> takenIndexes = new Dictionary<int, bool>();

            for (int i = 0; i < dataGrid.Columns.Count; i++)
            {
                takenIndexes.Add(i, false);
            }

            foreach (DataGridColumn column in dataGrid.Columns)
            {
                if (column.DisplayIndex >= 0)
                {
                    // Example with three columns at 0, 0 and 5: the first keeps 0; the second is a
                    // duplicate and the third is out of range, so both become -1.
                    if (column.DisplayIndex >= dataGrid.Columns.Count
                        || takenIndexes[column.DisplayIndex])
                    {
                        column.DisplayIndex = -1;
                    }
                    else
                    {
                        takenIndexes[column.DisplayIndex] = true;
                    }
                }
            }

            // Continuing the example, the second column gets slot 1 and the third gets slot 2, in
            // the grid's column order.
            foreach (DataGridColumn column in dataGrid.Columns)
            {
                if (column.DisplayIndex == -1)
                {
                    int i = 0;
                    // Searches upward from 0 for the first slot not yet taken.
                    for (; takenIndexes[i]; i++)
                    { }
                    column.DisplayIndex = i;
                    takenIndexes[i] = true;
                }
            }
        }

        #region PREVIEWED REMARK

        /// <summary>
        /// Génère les colonnes en saisie pour les colonnes des remarques préconisées associées à des familles.
        /// </summary>
        /// <param name="dataGrid">Grille où ajouter les colonnes.</param>
        /// <param name="previewedRemarkValues">Liste des valeurs préconisées du remarkValuesView.</param>
        /// <param name="propertyPath">Chemin de propriété pour la liaison des colonnes créées.</param>
        /// <param name="startIndex">Index où commencer la génération.</param>
        /// <param name="remarkRole">Role des colonnes à générer.</param>
        /// <param name="columnDefaultVisibility">Visibilité des colonnes par défault présentes.</param>
        /// <returns>Résultat de l'opération.</returns>
        public static BusinessResult GeneratePreviewedRemarksInputColumns(ExtendedDataGrid dataGrid, List<PreviewedRemarkValue> previewedRemarkValues, string propertyPath = "RemarkValues", int? startIndex = null, RemarkRole remarkRole = RemarkRole.None, Visibility? columnDefaultVisibility = null)
        {
            if (dataGrid == null)
            {
                throw new ArgumentNullException("dataGrid");
            }
            if (previewedRemarkValues == null)
            {
                throw new ArgumentNullException("previewedRemarkValues");
            }

            BusinessResult result = new BusinessResult();

            // A null, negative or too large startIndex appends at the end. Example: with 10
            // columns, startIndex 12 or -1 gives 10 and startIndex 3 gives 3.
            int currentIndex = startIndex == null || (startIndex < 0 || startIndex >= dataGrid.Columns.Count)
                                   ? dataGrid.Columns.Count
                                   : startIndex.Value;

            // State of the current category run: its id, its name for the total column tooltip,
            // and the group that collects the run's column names.
            Guid categoryId = Guid.Empty;
            string categoryName = string.Empty;
            ExtendedDataGridColumnGroup columnGroup = null;
            if (!previewedRemarkValues.IsNullOrEmpty())
            {
                // Counts the columns of the current category; a total column is added only when
                // this is above one.
                int numberOfColumnsInCurrentCategory = 0;
                int index = 0;
                // The next value is read ahead at the end of each pass, so the first one is loaded
                // before the loop. The list is known to be non-empty here.
                PreviewedRemarkValue previewedRemarkValue = previewedRemarkValues[index];

                while (index < previewedRemarkValues.Count)
                {
                    if (previewedRemarkValue.CategoryId != null)
                    {
                        // A run starts when no category is current or when the id changes; each
                        // run gets a new group named from the category id in hexadecimal form
                        // without hyphens.
                        if (categoryId.IsNullOrEmpty()
                            || !categoryId.IsEqual(previewedRemarkValue.CategoryId.Value))
                        {
                            numberOfColumnsInCurrentCategory = 1;
                            categoryId = previewedRemarkValue.CategoryId.Value;
                            categoryName = previewedRemarkValue.CategoryName;
                            columnGroup = new ExtendedDataGridColumnGroup();
                            columnGroup.Name = string.Format(CultureInfo.CurrentCulture, "xColumnGroup_{0}", categoryId.ToString("N"));
                            columnGroup.Header = previewedRemarkValue.CategoryName;
                            columnGroup.ColumnNames = String.Empty;
                        }
                        else
                        {
                            // Same category as the previous value: the run grows by one column.
                            numberOfColumnsInCurrentCategory++;
                        }
                    }
                    else
                    {
                        // An uncategorized value resets the count; columnGroup is null here
                        // because the previous run was closed before this value was reached, so
                        // the column is not grouped.
                        numberOfColumnsInCurrentCategory = 0;
                    }
                    // The column goes at currentIndex, which rises by one for each column added,
                    // so the columns keep the list's order.
                    AddInputRemarkColumn(dataGrid, previewedRemarkValue.RemarkId, previewedRemarkValue.RemarkName, columnGroup, propertyPath, currentIndex, remarkRole, columnDefaultVisibility);
                    currentIndex++;
                    // The kind and format of the value just added are kept before the read-ahead
                    // replaces previewedRemarkValue.
                    RemarkKind currentKind = previewedRemarkValue.Kind;
                    string currentFormatText = previewedRemarkValue.FormatText;

                    index++;
                    // On the last element, previewedRemarkValue stays on that element; the index
                    // check below keeps it from being read as a continuation.
                    if (index < previewedRemarkValues.Count)
                    {
                        previewedRemarkValue = previewedRemarkValues[index];
                    }

                    if (!categoryId.IsNullOrEmpty())
                    {
                        // The run goes on while the next value has the same category, so the group
                        // is closed only after its last member.
                        if (index != previewedRemarkValues.Count && previewedRemarkValue.CategoryId != null && categoryId.IsEqual(previewedRemarkValue.CategoryId.Value))
                        {
                            continue;
                        }

                        // The total column follows the run only if its last remark is Float and
                        // the run has at least two columns. Example: Float, Float in one category
                        // gives three columns; a single Float gives one.
                        if (currentKind == RemarkKind.Float && numberOfColumnsInCurrentCategory > 1)
                        {
                            AddTotalCategoryColumn(dataGrid, categoryId, categoryName, columnGroup, propertyPath, currentIndex, currentFormatText, remarkRole, columnDefaultVisibility);
                            currentIndex++;
                        }
                        if (columnGroup != null)
                        {
                            // A group is added to the grid only if it received column names, and
                            // the display indexes are normalized first so the grouped columns have
                            // distinct positions.
                            if (!string.IsNullOrEmpty(columnGroup.ColumnNames))
                            {
                                RemarkColumnHelper.InitializeDisplayIndex(dataGrid);
                                dataGrid.ColumnGroups.Add(columnGroup);
                            }
                            columnGroup = null;
                        }

                        // Clearing the id makes the next categorized value start a new run, even
                        // one with the same id further on.
                        categoryId = Guid.Empty;
                        categoryName = string.Empty;
                    }
                }
            }
            // The result is returned as created; no step here adds anything to it.
            return result;
        }

        /// <summary>
        /// Ajoute une colonne de remarque pour la saisie.
        /// </summary>
        private static void AddInputRemarkColumn(ExtendedDataGrid dataGrid, Guid remarkId, string columnHeader, ExtendedDataGridColumnGroup columnGroup, string propertyPath, int columnIndex, RemarkRole remarkRole, Visibility? columnDefaultVisibility)
        {
            ExtendedDataGridDynamicColumn remarkColumn = new ExtendedDataGridDynamicColumn();
            // The name carries the remark id in hexadecimal form without hyphens, between
            // underscores. GeneratingColumnDescription splits on '_' and parses part 1 as that id,
            // for example xPreviewedRemark_<id>_RemarkValues.
            remarkColumn.Name = string.Format(CultureInfo.CurrentCulture, "xPreviewedRemark_{0}_{1}", remarkId.ToString("N"), propertyPath);
            remarkColumn.Header = columnHeader;
            remarkColumn.CanUserSort = true;
            remarkColumn.CanUserGroup = true;
            remarkColumn.Width = 70;
            // A given visibility is stored both as the default remark visibility, read by
            // UpdateFormatStateWithNewRemarkColumns, and as the override visibility; with null,
            // neither is set.
            if (columnDefaultVisibility != null)
            {
                SetDefaultRemarkVisibility(remarkColumn, columnDefaultVisibility.Value);
                FunctionManager.SetOverrideVisibility(remarkColumn, columnDefaultVisibility.Value);
            }
            // The role tag is what UpdateFormatStateWithNewRemarkColumns uses to recognise the
            // column as a remark column.
            remarkColumn.SetValue(OwnedRemarkRoleProperty, remarkRole);
            // The cell is bound to the dynamic cell of the previewed value indexed by the remark
            // id under propertyPath.
            DataLink columnBinding = new DataLink(String.Format(CultureInfo.CurrentCulture, "{0}.PreviewedValues[{1}].DynamicCell", propertyPath, remarkId));
            ExtendedDataGridHelper.SetDataLink(remarkColumn, columnBinding);

            //override right type according to remark.
            Binding overrideRightTypeBinding = new Binding(String.Format(CultureInfo.CurrentCulture, "{0}.PreviewedValues[{1}].PreviewedValueRightType", propertyPath, remarkId));
            remarkColumn.CellOverrideRightTypeBinding = overrideRightTypeBinding;

            // The remark definition is loaded so that report and clipboard output can be formatted
            // by kind. On failure or a null value, no report or clipboard binding is set.
            BusinessResult<Remark> loadRemarkResult = new ObjectContext().InstanceFor<RemarkDataProvider>(RemarkDataProvider.Description).LoadRemark(remarkId);
            if (loadRemarkResult.IsSuccess && loadRemarkResult.Value != null)
            {
                if (loadRemarkResult.Value.Kind == RemarkKind.Boolean)
                {
                    // Boolean values go into reports as integers through BooleanToIntegerConverter
                    // and onto the clipboard as text through BooleanToStringConverter.
                    Binding reportContentBinding = new Binding(String.Format(CultureInfo.CurrentCulture, "{0}.PreviewedValues[{1}].DynamicCell.Value", propertyPath, remarkId));
                    reportContentBinding.Converter = new BooleanToIntegerConverter();
                    remarkColumn.ReportContentBinding = reportContentBinding;

                    Binding binding = new Binding(String.Format(CultureInfo.CurrentCulture, "{0}.PreviewedValues[{1}].DynamicCell.Value", propertyPath, remarkId));
                    binding.Converter = new BooleanToStringConverter();
                    remarkColumn.ClipboardContentBinding = binding;
                }
                else if (loadRemarkResult.Value.Kind == RemarkKind.Time)
                {
                    Binding reportContentBinding = new Binding(String.Format(CultureInfo.CurrentCulture, "{0}.PreviewedValues[{1}].DynamicCell.Value", propertyPath, remarkId));
                    // Time values are stored as decimals and shown in reports as time text.
                    reportContentBinding.Converter = new DecimalToTimeStringConverter();
                    remarkColumn.ReportContentBinding = reportContentBinding;
                }
                else if (loadRemarkResult.Value.Kind == RemarkKind.Date)
                {
                    Binding reportContentBinding = new Binding(String.Format(CultureInfo.CurrentCulture, "{0}.PreviewedValues[{1}].DynamicCell.Value", propertyPath, remarkId));
                    // "d" is the .NET short date pattern of the current culture.
                    reportContentBinding.StringFormat = "d";
                    remarkColumn.ReportContentBinding = reportContentBinding;
                }
                else if (loadRemarkResult.Value.Kind == RemarkKind.Float)
                {
                    Binding reportContentBinding = new Binding(String.Format(CultureInfo.CurrentCulture, "{0}.PreviewedValues[{1}].DynamicCell.Value", propertyPath, remarkId));
                    // Float values use the remark's own format string in reports.
                    reportContentBinding.StringFormat = loadRemarkResult.Value.FormatText;
                    remarkColumn.ReportContentBinding = reportContentBinding;
                }
                else if (loadRemarkResult.Value.Kind == RemarkKind.Enumeration)
                {
                    Binding reportContentBinding = new Binding(String.Format(CultureInfo.CurrentCulture, "{0}.PreviewedValues[{1}].DynamicCell.Value", propertyPath, remarkId));
                    reportContentBinding.Converter = new GuidToRemarkListValueConverter();
                    // The converter is given the remark id so that it can resolve the stored Guid
                    // into an entry of that remark's list.
                    reportContentBinding.ConverterParameter = loadRemarkResult.Value.Id;
                    remarkColumn.ReportContentBinding = reportContentBinding;
                }
                else if (loadRemarkResult.Value.Kind == RemarkKind.Combination)
                {
                    Binding reportContentBinding = new Binding(String.Format(CultureInfo.CurrentCulture, "{0}.PreviewedValues[{1}].DynamicCell.Value", propertyPath, remarkId));
                    // Combination values use the same converter for the report and the clipboard.
                    reportContentBinding.Converter = new EnumToRemarkBooleanListValueConverter();
                    remarkColumn.ReportContentBinding = reportContentBinding;

                    Binding binding = new Binding(String.Format(CultureInfo.CurrentCulture, "{0}.PreviewedValues[{1}].DynamicCell.Value", propertyPath, remarkId));
                    binding.Converter = new EnumToRemarkBooleanListValueConverter();
                    remarkColumn.ClipboardContentBinding = binding;
                }
                else
                {
                    // Any other kind is reported as the raw value.
                    Binding reportContentBinding = new Binding(String.Format(CultureInfo.CurrentCulture, "{0}.PreviewedValues[{1}].DynamicCell.Value", propertyPath, remarkId));
                    remarkColumn.ReportContentBinding = reportContentBinding;
                }
            }

            // The display position is set before the column is added to the grid.
            remarkColumn.DisplayIndex = columnIndex;
            if (columnGroup != null)
            {
                // Names are appended to the group's comma-separated list, with no comma before the
                // first one.
                columnGroup.ColumnNames = columnGroup.ColumnNames + (columnGroup.ColumnNames.Length == 0 ? string.Empty : ",") + remarkColumn.Name;
            }
            // An index equal to Count appends; any smaller index inserts and shifts the later
            // columns.
            if (columnIndex == dataGrid.Columns.Count)
            {
                dataGrid.Columns.Add(remarkColumn);
            }
            else
            {
                dataGrid.Columns.Insert(columnIndex, remarkColumn);
            }
        }

        /// <summary>
        /// interception de l'event "GeneratingColumnDescription" de l'export pour pallier au fait que WinBridge ne permette pas de 
        /// gérer l'alignement dynamiquement
        /// </summary>
        /// <param name="e"></param>
        public static void GeneratingColumnDescription(GeneratingColumnDescriptionEventArgs e)
        {
            // Handles only columns whose names start with the previewed remark prefix; all others
            // pass through unchanged.
            if (e == null) throw new ArgumentNullException("e");

            // The event's column is expected to implement IExtendedDataGridColumn; the cast throws
            // otherwise.
            string filterColumnName = ((IExtendedDataGridColumn)e.DataGridColumn).Name;

            // The prefix is shared by input columns and by empty columns, so both reach this
            // branch.
            if (filterColumnName.StartsWith("xPreviewedRemark_", StringComparison.OrdinalIgnoreCase))
            {
                //On recupère l'id de la remarque
                //Pour le nom de la colonne
                string[] elements = filterColumnName.Split(new char[] {'_'});
                // A name with no underscore-separated id part is rejected with an exception.
                if (elements.Length < 2)
                {
                    throw new Exception("Previewed remark Column Name is invalid.");
                }
          
                // new Guid throws a FormatException if part 1 cannot be parsed.
                Guid remarkId = new Guid(elements[1]);

                // The remark is loaded again to find its kind; a failed or empty load leaves the
                // description unchanged.
                BusinessResult<Remark> loadRemarkResult = new ObjectContext().InstanceFor<RemarkDataProvider>(RemarkDataProvider.Description).LoadRemark(remarkId);

                if (loadRemarkResult.IsSuccess && loadRemarkResult.Value != null)
                {
                    //On recupère quel type de remarque on souhaite afficher
                    //(Ici uniquement les booléen)
                    if (loadRemarkResult.Value.Kind == RemarkKind.Boolean)
                    {
                        e.ColumnDescription.Alignment = Reporting.Data.ReportDescription.TextAlignment.Left;
                        e.ColumnDescription.DataType = Reporting.Data.ReportDescription.ColumnDataType.Label; 
                    }
                  
                }
            }
            
        }
        #endregion PREVIEWED REMARK

        #region REMARKS COLUMN
      
        /// <summary>
        /// Ajoute une colonne de total pour une colonne provenant des remarques préconisées pour une famille.
        /// </summary>
        private static void AddTotalCategoryColumn(ExtendedDataGrid dataGrid, Guid categoryId, string categoryName, ExtendedDataGridColumnGroup columnGroup, string propertyPath, int columnIndex, string formatText, RemarkRole remarkRole, Visibility? columnDefaultVisibility)
        {
            ExtendedDataGridTextColumn totalCategoryColumn = new ExtendedDataGridTextColumn();
            // The name is built from the category id and propertyPath, so there is one total
            // column per category and path.
            totalCategoryColumn.Name = string.Format(CultureInfo.CurrentCulture, "xTotalCategory_{0}_{1}", categoryId.ToString("N"), propertyPath);
            totalCategoryColumn.Header = ApplicationResources.Instance.GetString("//Core.Common.Messages.TotalCategory");
            // The tooltip resource is formatted with the category name.
            totalCategoryColumn.LongHeader = ApplicationResources.Instance.GetString("//Core.Common.Messages.TotalCategoryTooltip", categoryName);
            totalCategoryColumn.TextType = TextType.Number;
            // Number display with fixed integer and decimal parts, using the format of the run's
            // last remark.
            totalCategoryColumn.FixedInteger = true;
            totalCategoryColumn.FixedDecimal = true;
            totalCategoryColumn.Width = 50;
            totalCategoryColumn.FormatText = formatText;
            totalCategoryColumn.CanUserGroup = false;

            // The total is always view-only, whatever the rights of the remark cells.
            FunctionManager.SetOverrideRightType(totalCategoryColumn, RightType.View);

            if (columnDefaultVisibility != null)
            {
                SetDefaultRemarkVisibility(totalCategoryColumn, columnDefaultVisibility.Value);
                FunctionManager.SetOverrideVisibility(totalCategoryColumn, columnDefaultVisibility.Value);
            }
            // The total column carries the same role as its remark columns, so the format state
            // treats it as a remark column.
            totalCategoryColumn.SetValue(OwnedRemarkRoleProperty, remarkRole);

            if (!string.IsNullOrEmpty(propertyPath))
            {
                // The cell binds to the category's total under propertyPath; with an empty path
                // the column gets no binding.
                totalCategoryColumn.Binding = new Binding(String.Format(CultureInfo.CurrentCulture, "{0}.CategoryTotals[{1}]", propertyPath, categoryId));
            }
            if (columnGroup != null)
            {
                columnGroup.ColumnNames = columnGroup.ColumnNames + (columnGroup.ColumnNames.Length == 0 ? string.Empty : ",") + totalCategoryColumn.Name;
            }
            // Unlike AddInputRemarkColumn, DisplayIndex is set after the column is in the grid.
            if (columnIndex == dataGrid.Columns.Count)
            {
                dataGrid.Columns.Add(totalCategoryColumn);
            }
            else
            {
                dataGrid.Columns.Insert(columnIndex, totalCategoryColumn);
            }
            totalCategoryColumn.DisplayIndex = columnIndex;
        }
        #endregion

        #region OTHER REMARKS COLUMN

        /// <summary>
        /// Ajoute une colonne de remarques pour saisie des remarques non preconisées dans la grille indiquée à l'index indiquée.
        /// </summary>
        public static void GenerateOtherRemarksInputColumn(ExtendedDataGrid dataGrid, string propertyPath = "RemarkValues", string columnHeaderResource = "Core.Common.Messages.OtherRemarks", Visibility? columnDefaultVisibility = null, RemarkRole remarkRole = RemarkRole.None)
        {
            if (dataGrid == null)
            {
                throw new ArgumentNullException("dataGrid");
            }

            ExtendedDataGridTemplateColumn remarkColumn = new ExtendedDataGridTemplateColumn();
            // The name depends only on propertyPath and is the same as the one built by
            // GenerateOtherRemarksDisplayColumn.
            remarkColumn.Name = string.Format(CultureInfo.CurrentCulture, "xOtherRemarks_{0}", propertyPath);
            remarkColumn.Header = ApplicationResources.Instance.GetString(columnHeaderResource);
            remarkColumn.Width = 100;
            if (columnDefaultVisibility != null)
            {
                SetDefaultRemarkVisibility(remarkColumn, columnDefaultVisibility.Value);
                FunctionManager.SetOverrideVisibility(remarkColumn, columnDefaultVisibility.Value);
            }
            remarkColumn.SetValue(OwnedRemarkRoleProperty, remarkRole);

            // The cell's right type comes from the row's remark values.
            Binding overrideRightTypeBinding = new Binding(string.Format(CultureInfo.CurrentCulture, "{0}.OtherRemarksCellOverrideRightType", propertyPath));
            remarkColumn.CellOverrideRightTypeBinding = overrideRightTypeBinding;

            // Exports show the other remarks as text through a one-way binding, since the cell
            // itself only holds a button.
            Binding reportContentBinding = new Binding(String.Format(CultureInfo.CurrentCulture, "{0}.OtherRemarksValues", propertyPath)) { Mode = BindingMode.OneWay };
            remarkColumn.ReportContentBinding = reportContentBinding;

            // Each cell is a StackPanel holding one small button bound to the shared
            // InputRemarkCommand.
            FrameworkElementFactory containerFactory = new FrameworkElementFactory(typeof(StackPanel));
            FrameworkElementFactory buttonFactory = new FrameworkElementFactory(typeof(ExtendedButton));
            buttonFactory.SetValue(FrameworkElement.NameProperty, "xOtherRemarksButton");
            buttonFactory.SetValue(ExtendedButton.SizeKindProperty, ExtendedButtonSizeKind.Small);
            buttonFactory.SetValue(FrameworkElement.WidthProperty, 25.0);
            buttonFactory.SetValue(ButtonBase.CommandProperty, RemarkColumnHelper.InputRemarkCommand);
            // With an empty propertyPath, none of the three bindings are set.
            if (!string.IsNullOrEmpty(propertyPath))
            {
                // The button's parameter is the object at propertyPath in the row, which
                // InputRemarkCommand_Executed receives as its RemarkValuesView. Its icon and
                // tooltip come from the same object.
                buttonFactory.SetBinding(ButtonBase.CommandParameterProperty, new Binding(propertyPath));
                buttonFactory.SetBinding(ExtendedButton.IconProperty, new Binding(string.Format(CultureInfo.CurrentCulture, "{0}.OtherRemarksButtonIcon", propertyPath)) { Mode = BindingMode.OneWay });
                buttonFactory.SetBinding(FrameworkElement.ToolTipProperty, new Binding(String.Format(CultureInfo.CurrentCulture, "{0}.OtherRemarksButtonToolTip", propertyPath)) { Mode = BindingMode.OneWay });
            }

            containerFactory.AppendChild(buttonFactory);
            remarkColumn.CellTemplate = new DataTemplate() { VisualTree = containerFactory };

            // This column is always appended at the end, and its display position is the last one.
            dataGrid.Columns.Add(remarkColumn);
            remarkColumn.DisplayIndex = dataGrid.Columns.Count - 1;
        }
        #endregion

        #region DISPLAY COLUMN

        /// <summary>
        /// Génère les colonnes en affichage des remarques préconisées.
        /// </summary>
        /// <param name="dataGrid">Grille où ajouter les colonnes.</param>
        /// <param name="previewedRemarkValues">Valeurs préconisées.</param>
        /// <param name="propertyPath">Chemin de propriété pour la liaison de la colonne créée.</param>
        /// <param name="startIndex">Index où générer la première colonne.</param>
        /// <param name="columnGroup">Groupe de colonnes à utiliser.</param>
        /// <param name="remarkRole">Role des colonnes à générer.</param>
        /// <param name="columnDefaultVisibility">Visibilité des colonnes par défault présentes.</param>
        /// <returns>Résultat de l'opération.</returns>
        public static BusinessResult GeneratePreviewedRemarksDisplayColumns(ExtendedDataGrid dataGrid, List<PreviewedRemarkValue> previewedRemarkValues, string propertyPath = "RemarkValues", int? startIndex = null, ExtendedDataGridColumnGroup columnGroup = null, RemarkRole remarkRole = RemarkRole.None, Visibility? columnDefaultVisibility = null)
        {
            if (dataGrid == null)
            {
                throw new ArgumentNullException("dataGrid");
            }
            if (previewedRemarkValues == null)
            {
                throw new ArgumentNullException("previewedRemarkValues");
            }

            BusinessResult result = new BusinessResult();

            if (!previewedRemarkValues.IsNullOrEmpty())
            {
                // A null, negative or too large startIndex is replaced with Count, so the columns
                // are appended.
                if (startIndex == null || (startIndex < 0 || startIndex >= dataGrid.Columns.Count))
                {
                    startIndex = dataGrid.Columns.Count;
                }
                foreach (PreviewedRemarkValue previewedRemarkValue in previewedRemarkValues)
                {
                    // Display columns are built by the same method as input columns, so they have
                    // the same bindings and names. All go into the one given group, and no total
                    // column is added.
                    AddInputRemarkColumn(dataGrid, previewedRemarkValue.RemarkId, previewedRemarkValue.RemarkName, columnGroup, propertyPath, startIndex.Value, remarkRole, columnDefaultVisibility);
                    // startIndex is never null at this point, so this increments it by one for
                    // each column.
                    startIndex = startIndex == null ? null : (int?)(startIndex + 1);
                }
            }
            return result;
        }

      
        /// <summary>
        /// Génère la colonne en affichage des autres remarques.
        /// </summary>
        public static void GenerateOtherRemarksDisplayColumn(ExtendedDataGrid dataGrid, string propertyPath = "RemarkValues", string columnHeaderResource = "Core.Common.Messages.OtherRemarks", Visibility? columnDefaultVisibility = null, int? columnIndex = null, ExtendedDataGridColumnGroup columnGroup = null, RemarkRole remarkRole = RemarkRole.None)
        {
            if (dataGrid == null)
            {
                throw new ArgumentNullException("dataGrid");
            }

            ExtendedDataGridTextColumn remarkColumn = new ExtendedDataGridTextColumn();
            remarkColumn.Name = string.Format(CultureInfo.CurrentCulture, "xOtherRemarks_{0}", propertyPath);
            remarkColumn.Header = ApplicationResources.Instance.GetString(columnHeaderResource);
            remarkColumn.Width = 100;
            remarkColumn.CanUserGroup = false;
            if (columnDefaultVisibility != null)
            {
                SetDefaultRemarkVisibility(remarkColumn, columnDefaultVisibility.Value);
                FunctionManager.SetOverrideVisibility(remarkColumn, columnDefaultVisibility.Value);
            }
            // A null, negative or too large columnIndex appends the column at the end.
            if (columnIndex == null || (columnIndex < 0 || columnIndex >= dataGrid.Columns.Count))
            {
                columnIndex = dataGrid.Columns.Count;
            }
            remarkColumn.SetValue(OwnedRemarkRoleProperty, remarkRole);
            // One-way text binding to the row's other remarks values, for display only.
            DataLink columnBinding = new DataLink(string.Format(CultureInfo.CurrentCulture, "{0}.OtherRemarksValues", propertyPath)) { Mode = BindingMode.OneWay };
            ExtendedDataGridHelper.SetDataLink(remarkColumn, columnBinding);

            // If a group is given, it receives this column's name; the caller still has to add
            // that group to the grid.
            if (columnGroup != null)
            {
                columnGroup.ColumnNames = columnGroup.ColumnNames + (columnGroup.ColumnNames.Length == 0 ? string.Empty : ",") + remarkColumn.Name;
            }
            if (columnIndex == dataGrid.Columns.Count)
            {
                dataGrid.Columns.Add(remarkColumn);
            }
            else
            {
                dataGrid.Columns.Insert((int)columnIndex, remarkColumn);
            }
            // The display position is set to the same index as the insertion.
            remarkColumn.DisplayIndex = (int)columnIndex;
        }
        #endregion 
        
        #region EMPTY COLUMNS
        /// <summary>
        /// Génère les colonnes de remarques préconisées vides.
        /// </summary>
        /// <param name="dataGrid">Grille où ajouter les colonnes.</param>
        /// <param name="previewedRemarkValues">Valeurs préconisées.</param>
        /// <param name="startIndex">Index où générer la première colonne.</param>
        /// <param name="remarkRole">Role des colonnes à générer.</param>
        /// /// <param name="columnDefaultVisibility">Visibilité des colonnes.</param>
        /// <returns>Résultat de l'opération.</returns>
        public static BusinessResult GeneratePreviewedRemarksEmptyColumns(ExtendedDataGrid dataGrid, List<PreviewedRemarkValue> previewedRemarkValues, int? startIndex = null, RemarkRole remarkRole = RemarkRole.None, Visibility? columnDefaultVisibility = null)
        {
            if (dataGrid == null)
            {
                throw new ArgumentNullException("dataGrid");
            }
            if (previewedRemarkValues == null)
            {
                throw new ArgumentNullException("previewedRemarkValues");
            }

            BusinessResult result = new BusinessResult();

            // A null, negative or too large startIndex appends at the end.
            int currentIndex = startIndex == null || (startIndex < 0 || startIndex >= dataGrid.Columns.Count)
                                   ? dataGrid.Columns.Count
                                   : startIndex.Value;

            // Same category runs as in GeneratePreviewedRemarksInputColumns, but with no column
            // count and no total column.
            Guid categoryId = Guid.Empty;
            ExtendedDataGridColumnGroup columnGroup = null;
            // The null case is already rejected above, so only an empty list skips generation.
            if (!previewedRemarkValues.IsEmpty())
            {
                int index = 0;
                // Read ahead: the first value is loaded before the loop and the next one at the
                // end of each pass.
                PreviewedRemarkValue previewedRemarkValue = previewedRemarkValues[index];
                while (index < previewedRemarkValues.Count)
                {
                    if (previewedRemarkValue.CategoryId != null)
                    {
                        // A new group starts when no category is current or when the category id
                        // changes.
                        if (categoryId.IsNullOrEmpty()
                            || !categoryId.IsEqual(previewedRemarkValue.CategoryId.Value))
                        {
                            categoryId = previewedRemarkValue.CategoryId.Value;
                            columnGroup = new ExtendedDataGridColumnGroup();
                            columnGroup.Name = string.Format(CultureInfo.CurrentCulture, "xColumnGroup_{0}", categoryId.ToString("N"));
                            columnGroup.Header = previewedRemarkValue.CategoryName;
                            columnGroup.ColumnNames = String.Empty;
                        }
                    }
                    // Empty columns get no binding path, so propertyPath does not take part here.
                    AddEmptyRemarkColumn(dataGrid, previewedRemarkValue.RemarkId, previewedRemarkValue.RemarkName, columnGroup, currentIndex, remarkRole, columnDefaultVisibility);
                    currentIndex++;

                    index++;
                    if (index < previewedRemarkValues.Count)
                    {
                        previewedRemarkValue = previewedRemarkValues[index];
                    }

                    // While a category is open, the run goes on as long as the next value has the
                    // same category.
                    if (!categoryId.IsEqual(Guid.Empty))
                    {
                        if (index != previewedRemarkValues.Count && previewedRemarkValue.CategoryId != null && categoryId.IsEqual(previewedRemarkValue.CategoryId.Value))
                        {
                            continue;
                        }

                        if (columnGroup != null)
                        {
                            // As in the input version, the group is added only if it has column
                            // names, after the display indexes are normalized.
                            if (!string.IsNullOrEmpty(columnGroup.ColumnNames))
                            {
                                RemarkColumnHelper.InitializeDisplayIndex(dataGrid);
                                dataGrid.ColumnGroups.Add(columnGroup);
                            }
                            columnGroup = null;
                        }

                        categoryId = Guid.Empty;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Génère les colonnes de remarques préconisées vides.
        /// </summary>
        /// <param name="dataGrid">Grille où ajouter les colonnes.</param>
        /// <param name="previewedRemarkValues">Valeurs préconisées.</param>
        /// <param name="startIndex">Index où générer la première colonne.</param>
        /// <param name="columnGroup">Groupe de colonnes à utiliser.</param>
        /// <param name="remarkRole">Role des colonnes à générer.</param>
        /// <param name="columnDefaultVisibility">Visibilité des colonnes.</param>
        /// <returns>Résultat de l'opération.</returns>
        public static BusinessResult GeneratePreviewedRemarksEmptyColumns(ExtendedDataGrid dataGrid, List<PreviewedRemarkValue> previewedRemarkValues, int? startIndex = null, ExtendedDataGridColumnGroup columnGroup = null, RemarkRole remarkRole = RemarkRole.None, Visibility? columnDefaultVisibility = null)
        {
            // This overload places every column in the one given group and does no category
            // grouping.
            if (dataGrid == null)
            {
                throw new ArgumentNullException("dataGrid");
            }
            if (previewedRemarkValues == null)
            {
                throw new ArgumentNullException("previewedRemarkValues");
            }

            BusinessResult result = new BusinessResult();

            if (!previewedRemarkValues.IsEmpty())
            {
                // A null, negative or too large startIndex appends at the end.
                int currentIndex = startIndex == null || (startIndex < 0 || startIndex >= dataGrid.Columns.Count)
                                       ? dataGrid.Columns.Count
                                       : startIndex.Value;

                // currentIndex rises by one for each column so the columns keep the list's order.
                foreach (PreviewedRemarkValue previewedRemarkValue in previewedRemarkValues)
                {
                    AddEmptyRemarkColumn(dataGrid, previewedRemarkValue.RemarkId, previewedRemarkValue.RemarkName, columnGroup, currentIndex, remarkRole, columnDefaultVisibility);
                    currentIndex++;
                }
            }
            return result;
        }

        /// <summary>
        /// Ajoute une colonne de remarque préconisée vide.
        /// </summary>
        private static void AddEmptyRemarkColumn(ExtendedDataGrid dataGrid, Guid remarkId, string columnHeader, ExtendedDataGridColumnGroup columnGroup, int columnIndex, RemarkRole remarkRole, Visibility? columnDefaultVisibility)
        {
            ExtendedDataGridTextColumn remarkColumn = new ExtendedDataGridTextColumn();
            // The name uses the fixed suffix Empty instead of a property path, but keeps the
            // prefix and id position read by GeneratingColumnDescription.
            remarkColumn.Name = string.Format(CultureInfo.CurrentCulture, "xPreviewedRemark_{0}_{1}", remarkId.ToString("N"), "Empty");
            remarkColumn.Header = columnHeader;
            remarkColumn.CanUserGroup = false;
            remarkColumn.Width = 70;
            // An out-of-range index, including one past the current end, is turned into an append.
            if (columnIndex < 0 || columnIndex >= dataGrid.Columns.Count)
            {
                columnIndex = dataGrid.Columns.Count;
            }
            remarkColumn.SetValue(OwnedRemarkRoleProperty, remarkRole);
            // The data link has an empty path and a converter to an empty string, so every cell
            // shows nothing.
            DataLink columnBinding = new DataLink(string.Empty) { Converter = new ObjectToEmptyStringConverter(), Mode = BindingMode.OneWay };
            ExtendedDataGridHelper.SetDataLink(remarkColumn, columnBinding);

            if (columnDefaultVisibility != null)
            {
                SetDefaultRemarkVisibility(remarkColumn, columnDefaultVisibility.Value);
                FunctionManager.SetOverrideVisibility(remarkColumn, columnDefaultVisibility.Value);
            }
            // DisplayIndex is set only when a group is given; otherwise the column keeps its
            // default display position.
            if (columnGroup != null)
            {
                remarkColumn.DisplayIndex = columnIndex;
                columnGroup.ColumnNames = columnGroup.ColumnNames + (columnGroup.ColumnNames.Length == 0 ? string.Empty : ",") + remarkColumn.Name;
            }
            // An index equal to Count appends; a smaller one inserts and shifts the later columns.
            if (columnIndex == dataGrid.Columns.Count)
            {
                dataGrid.Columns.Add(remarkColumn);
            }
            else
            {
                dataGrid.Columns.Insert(columnIndex, remarkColumn);
            }
        }
        #endregion

        #endregion METHODS
    }
}
