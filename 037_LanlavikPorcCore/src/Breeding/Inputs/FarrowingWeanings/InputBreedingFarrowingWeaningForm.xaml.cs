/*
 * Code-behind for a WPF data-entry form that records sow farrowings and weanings in a grid, with
 * detail controls for register numbers, dates, litter counts, weights, operators and locations.
 * The constructor first builds the XAML tree, then creates the module that supplies navigation,
 * filtering and business-result checks. It then loads previewed remark definitions in three nested
 * steps (farrowing events, piglet events, weaning) and adds collapsed remark columns to the grid
 * at runtime. Because those columns do not exist in the XAML, a handler on the module's view
 * manager merges them into the format state before that state is applied. A grid hook prepares the
 * expected-date binding of the two date columns when one of their cells enters edit mode.
 */
#region Using
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Data;
using Lanlavik.Data.FormatState;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Breeding.Filters;
using Microsoft.Windows.Controls;
using System.Windows;

#endregion Using

namespace Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings
{
/// <summary>
/// Interaction logic for InputBreedingFarrowingWeaningForm.xaml
/// </summary>
public partial class InputBreedingFarrowingWeaningForm : UIForm
{
#region DesignerVariables

/// <summary>
/// Fields for the named elements of the XAML. None of them is read in this file, which is why each
/// one carries the unused-field suppression.
/// </summary>
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal InputBreedingFarrowingWeaningForm xInputBreedingFarrowingWeaningForm;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal DisplayDataControl xMasterDDC;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal ExtendedDataGridLookupColumn xColRegisterNo;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal ExtendedDataGridLookupColumn xColFarrowingBatch;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal ExtendedDataGridTextColumn xParity;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal ExtendedDataGridTextColumn xColTotalBorn;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal ExtendedDataGridTextColumn xColLiveborn;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal ExtendedDataGridTextColumn xColStillborn;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal ExtendedDataGridTextColumn xColMummified;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal ExtendedDataGridTextColumn xColMaleLiveborn;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal ExtendedDataGridTextColumn xColFemaleLiveborn;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal ExtendedDataGridTextColumn xColAdopted;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal ExtendedDataGridTextColumn xColRemoved;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal ExtendedDataGridTextColumn xColKept;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal ExtendedDataGridTextColumn xColDead;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal ExtendedDataGridTextColumn xColLivebornTotalWeight;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal ExtendedDataGridTextColumn xColLivebornAverageWeight;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal ExtendedDataGridLookupColumn xColFarrowingOperator;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal ExtendedDataGridLookupColumn xColFarrowingLocalization;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal ExtendedDataGridLookupColumn xColWeaningBatch;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal ExtendedDataGridTextColumn xColPigletsAge;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal ExtendedDataGridTextColumn xColWeanedBy;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal ExtendedDataGridTextColumn xColWeanedOf;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal ExtendedDataGridTextColumn xColWeanedTotalWeight;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal ExtendedDataGridTextColumn xColWeanedAverageWeight;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal ExtendedDataGridLookupColumn xColWeaningOperator;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal ExtendedDataGridLookupColumn xColWeaningLocalization;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal ExtendedDataGridTextColumn xColBalance;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal ExtendedDataGridTemplateColumn xTattooingColumn;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal ExtendedDataGridLookupColumn xSowsGroup;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal ExtendedDataGridCheckBoxColumn xColToCull;
/// <summary>
/// Detail controls for the farrowing part of the current row: register number, date and batch
/// lookups, then litter counts, weights, operator, location and sows group.
/// </summary>
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal Lanlavik.Windows.Controls.Lookup xFarrowingRegisterNo;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal Lanlavik.Windows.Controls.ExtendedDatePicker xFarrowingDate;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal Lanlavik.Windows.Controls.Lookup xFarrowingBatch;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal Lanlavik.Windows.Controls.ExtendedTextBox xTotalBorn;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal Lanlavik.Windows.Controls.ExtendedTextBox xLiveborn;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal Lanlavik.Windows.Controls.ExtendedTextBox xMummified;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal Lanlavik.Windows.Controls.ExtendedTextBox xAdopted;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal Lanlavik.Windows.Controls.ExtendedTextBox xRemoved;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal Lanlavik.Windows.Controls.ExtendedTextBox xKept;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal Lanlavik.Windows.Controls.ExtendedTextBox xDead;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal Lanlavik.Windows.Controls.ExtendedTextBox xLiveborn2;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal Lanlavik.Windows.Controls.ExtendedTextBox xStillborn2;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal Lanlavik.Windows.Controls.ExtendedTextBox xMummified2;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal Lanlavik.Windows.Controls.ExtendedTextBox xAdopted2;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal Lanlavik.Windows.Controls.ExtendedTextBox xRemoved2;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal Lanlavik.Windows.Controls.ExtendedTextBox xKept2;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal Lanlavik.Windows.Controls.ExtendedTextBox xDead2;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal Lanlavik.Windows.Controls.ExtendedTextBox xLivebornTotalWeight;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal Lanlavik.Windows.Controls.ExtendedTextBox xMaleLiveborn;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal Lanlavik.Windows.Controls.ExtendedTextBox xFemaleLiveborn;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal Lanlavik.Windows.Controls.Lookup xFarrowingOperator;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal Lanlavik.Windows.Controls.Lookup xLocalization;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal Lanlavik.Windows.Controls.Lookup xSowsGroupSlave;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal Lanlavik.Windows.Controls.ExtendedTextBlock xFarrowingLastEvent;
/// <summary>
/// Detail controls for the weaning part of the current row, laid out like the farrowing block
/// above.
/// </summary>
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal Lanlavik.Windows.Controls.Lookup xWeaningRegisterNo;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal Lanlavik.Windows.Controls.ExtendedDatePicker xWeaningDate;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal Lanlavik.Windows.Controls.ExtendedTextBox xPigletsAge;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal Lanlavik.Windows.Controls.Lookup xWeaningBatch;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal Lanlavik.Windows.Controls.ExtendedTextBox xWeanedBy;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal Lanlavik.Windows.Controls.ExtendedTextBox xWeanedOf;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal Lanlavik.Windows.Controls.ExtendedTextBox xWeanedTotalWeight;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal Lanlavik.Windows.Controls.Lookup xWeaningOperator;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal Lanlavik.Windows.Controls.Lookup xWeaningLocalization;
/// <summary>
/// Piglet mortality values and the three remark editors, one each for farrowing, weaning and piglet
/// remarks.
/// </summary>
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal PigletMortalityValuesControl xPigletMortalityValuesControl;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal Lanlavik.Porc.Core.Common.Remarks.InputRemarkValuesControl xFarrowingRemarkValues;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal Lanlavik.Porc.Core.Common.Remarks.InputRemarkValuesControl xWeaningRemarkValues;
[SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
internal Lanlavik.Porc.Core.Common.Remarks.InputRemarkValuesControl xPigletsRemarkValues;
#endregion DesignerVariables 

/// <summary>
/// Creates the module through the factory and stores it in InternalModule. The constructor calls
/// this right after InitializeComponent and before anything reads Module, because every later setup
/// step goes through the module.
/// </summary>
void InitializeModule()
{
InternalModule = UIModuleFactory.CreateModule<InputBreedingFarrowingWeaningModule>();
}

/// <summary>
/// Return module initialized by InitializeModule method.
/// </summary>
public InputBreedingFarrowingWeaningModule Module
{
get
{
// Unchecked cast of the stored module. Until InitializeModule has run it returns null, and a
// stored module of another type would throw InvalidCastException.
return ( (InputBreedingFarrowingWeaningModule)InternalModule );
}
}

/// <summary>
/// Overrided. No scroller on main document.
/// </summary>
public override bool IsScrollableDefault
{
get
{
return ( false );
}
}

/// <summary>
/// Constructor of the UIForm InputBreedingFarrowingWeaningForm
/// </summary>
public InputBreedingFarrowingWeaningForm()
{
// Must run first, because it creates xGrid, xNavigation and xFilterControl, which the following
// steps use.
InitializeComponent();

InitializeModule();

// Subscribed once for the life of the form, so every cell that enters edit mode passes through
// XGrid_PreparingCellForEdit.
this.xGrid.PreparingCellForEdit += XGrid_PreparingCellForEdit;

// Initialize navigation manager
this.xNavigation.NavigationManager = this.Module.NavigationManager;

// Initialize filter control
this.xFilterControl.DataContext = this.Module.FilterModule;

// Loads the previewed remark definitions for farrowing events. The provider is obtained from the
// module by its Description key, and the result is checked before its Value is used.
var remarkValuesResult = this.Module.InstanceFor<RemarkValuesPreviewedDataProvider>( RemarkValuesPreviewedDataProvider.Description ).LoadRemarkValuesPreviewed(
RemarkConceptKind.Farrowing,
RemarkSubConceptKind.EventsCollection );
// The three remark groups are nested. If the farrowing load fails its check, no remark column of
// any group is added, and a failed piglet load also skips the weaning group.
if ( Module.CheckBusinessResult( remarkValuesResult ))
{
// Adds the free remark column for farrowing. It starts collapsed, and its header text is given by
// a resource key rather than literal text.
RemarkColumnHelper.GenerateOtherRemarksInputColumn(
this.xGrid,
"FarrowingRemarkValues",
"Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaningForm.FarrowingRemarkHeader",
columnDefaultVisibility: Visibility.Collapsed,
remarkRole: RemarkRole.BreedingDefinitiveMasterSowsFarrowing );

// Adds one column for each previewed farrowing remark. Both calls receive the same name string and
// role, so the free column and the previewed columns for farrowing belong together.
RemarkColumnHelper.GeneratePreviewedRemarksInputColumns(
this.xGrid,
remarkValuesResult.Value,
"FarrowingRemarkValues",
remarkRole: RemarkRole.BreedingDefinitiveMasterSowsFarrowing,
columnDefaultVisibility: Visibility.Collapsed );

// Reuses remarkValuesResult for the piglet remarks. Its earlier value has already been used for
// the farrowing columns, so overwriting it loses nothing.
remarkValuesResult = this.Module.InstanceFor<RemarkValuesPreviewedDataProvider>( RemarkValuesPreviewedDataProvider.Description ).LoadRemarkValuesPreviewed(
RemarkConceptKind.Piglet,
RemarkSubConceptKind.EventsCollection );
if ( Module.CheckBusinessResult( remarkValuesResult ) )
{
// Same pair of calls as for farrowing, with the piglet name string, header key and role.
RemarkColumnHelper.GenerateOtherRemarksInputColumn(
this.xGrid,
"PigletsRemarkValues",
"Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaningForm.PigletRemarkHeader",
columnDefaultVisibility: Visibility.Collapsed,
remarkRole: RemarkRole.BreedingDefinitiveMasterSowsPiglets );

RemarkColumnHelper.GeneratePreviewedRemarksInputColumns(
this.xGrid,
remarkValuesResult.Value,
"PigletsRemarkValues",
remarkRole: RemarkRole.BreedingDefinitiveMasterSowsPiglets,
columnDefaultVisibility: Visibility.Collapsed );

// Same concept as the first load (Farrowing), but with the Weaning subconcept, so it returns the
// remarks for the weaning part of the row.
remarkValuesResult = this.Module.InstanceFor<RemarkValuesPreviewedDataProvider>( RemarkValuesPreviewedDataProvider.Description ).LoadRemarkValuesPreviewed(
RemarkConceptKind.Farrowing,
RemarkSubConceptKind.Weaning );
if ( Module.CheckBusinessResult(remarkValuesResult) )
{
// Same pair of calls for weaning remarks. Like the others, these columns start collapsed and
// appear only if the applied format state makes them visible.
RemarkColumnHelper.GenerateOtherRemarksInputColumn(
this.xGrid,
"WeaningRemarkValues",
"Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaningForm.WeaningRemarkHeader",
columnDefaultVisibility: Visibility.Collapsed,
remarkRole: RemarkRole.BreedingDefinitiveMasterSowsWeaning );

RemarkColumnHelper.GeneratePreviewedRemarksInputColumns(
this.xGrid,
remarkValuesResult.Value,
"WeaningRemarkValues",
remarkRole: RemarkRole.BreedingDefinitiveMasterSowsWeaning,
columnDefaultVisibility: Visibility.Collapsed );
}
}
}

// Before applying state we must take into account all the remarks added to grid and sync the format state with it.
Module.ViewManager.BeforeApplyFormatState += new System.Func<MainFormatState, MainFormatState>(this.BeforeApplyFormatState);
}

/// <summary>
/// Before apply main format state.
/// </summary>
/// <param name="formatState">Starting format state corresponding to main format state of the current screen.</param>
/// <returns>Modified state.</returns>
protected MainFormatState BeforeApplyFormatState(MainFormatState formatState)
{
// Merges the remark columns generated in the constructor into the incoming state. The same
// instance is then returned, so the view manager applies a state that accounts for those runtime
// columns.
RemarkColumnHelper.UpdateFormatStateWithNewRemarkColumns( formatState, this.xGrid );

return ( formatState );
}

/// <summary>
/// Every column of the grid must implement IExtendedDataGridColumn, because both casts below are
/// unchecked. Columns are matched by their Name string, and any other column is left unchanged.
/// </summary>
private void XGrid_PreparingCellForEdit(object sender, DataGridPreparingCellForEditEventArgs e)
{
if ( ( (IExtendedDataGridColumn)e.Column ).Name == "xColFarrowingDate" )
{
// Passes the date picker being edited and the name FarrowingDateInit to the shared helper. The
// expected-date binding is therefore set on each edit, not once when the grid is built.
POCommands.InitializeDataGridDatePickerColumnExpectedDateBinding(e.EditingElement, "FarrowingDateInit");
}

// A separate test rather than an else branch. A column has only one name, so at most one of the
// two helpers runs per edit.
if ( ( (IExtendedDataGridColumn)e.Column ).Name == "xColWeaningDate" )
{
// Same setup for the weaning date column, using the name WeaningDateInit.
POCommands.InitializeDataGridDatePickerColumnExpectedDateBinding( e.EditingElement, "WeaningDateInit" );
}
}
}
}
