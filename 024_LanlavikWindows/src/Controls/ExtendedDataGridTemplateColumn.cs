using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;
using Lanlavik.Rights;
using DataGridTemplateColumn = Microsoft.Windows.Controls.DataGridTemplateColumn;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Colonne à modèle d'une grille étendue.
    /// </summary>
    public class ExtendedDataGridTemplateColumn : DataGridTemplateColumn, IExtendedDataGridColumn
    {
        /// <summary>
        /// Whether Tab stops on the cells of the column.
        /// </summary>
        public static readonly DependencyProperty IsColumnTabStopProperty =
            ExtendedDataGridTextColumn.IsColumnTabStopProperty.AddOwner(typeof(ExtendedDataGridTemplateColumn), new FrameworkPropertyMetadata(true));

        /// <summary>
        /// Whether the column must stay displayed (the user cannot hide it).
        /// </summary>
        public static readonly DependencyProperty IsRequiredProperty =
            ExtendedDataGridTextColumn.IsRequiredProperty.AddOwner(typeof(ExtendedDataGridTemplateColumn), new FrameworkPropertyMetadata(false));

        private readonly Collection<WeakReference> _cells = new Collection<WeakReference>();
        private BindingBase _reportContentBinding;

        #region IExtendedDataGridColumn

        /// <summary>Gets or sets whether the user may display the column.</summary>
        public bool CanUserDisplay
        {
            get { return (bool)GetValue(ExtendedDataGridHelper.CanUserDisplayProperty); }
            set { SetValue(ExtendedDataGridHelper.CanUserDisplayProperty, value); }
        }

        /// <summary>Gets or sets whether the cells are copied to the clipboard.</summary>
        public bool CanCopyClipboard
        {
            get { return ExtendedDataGridHelper.GetCanCopyClipboard(this); }
            set { ExtendedDataGridHelper.SetCanCopyClipboard(this, value); }
        }

        /// <summary>Gets or sets the binding of the right forced on the cells.</summary>
        public BindingBase CellOverrideRightTypeBinding
        {
            get { return BindingOperations.GetBindingBase(this, ExtendedDataGridHelper.CellOverrideRightTypeProperty); }
            set
            {
                if (value == null)
                    BindingOperations.ClearBinding(this, ExtendedDataGridHelper.CellOverrideRightTypeProperty);
                else
                    BindingOperations.SetBinding(this, ExtendedDataGridHelper.CellOverrideRightTypeProperty, value);
            }
        }

        /// <summary>Gets or sets the foreground of the cells.</summary>
        public Brush Foreground
        {
            get { return (Brush)GetValue(TextElement.ForegroundProperty); }
            set { SetValue(TextElement.ForegroundProperty, value); }
        }

        /// <summary>Gets or sets whether the cells are read-only.</summary>
        public bool IsCellReadOnly
        {
            get { return (bool)GetValue(ExtendedDataGridHelper.IsCellReadOnlyProperty); }
            set { SetValue(ExtendedDataGridHelper.IsCellReadOnlyProperty, value); }
        }

        /// <summary>Gets or sets whether Tab stops on the cells.</summary>
        public bool IsColumnTabStop
        {
            get { return (bool)GetValue(IsColumnTabStopProperty); }
            set { SetValue(IsColumnTabStopProperty, value); }
        }

        /// <summary>Gets or sets whether the column must stay displayed.</summary>
        public bool IsRequired
        {
            get { return (bool)GetValue(IsRequiredProperty); }
            set { SetValue(IsRequiredProperty, value); }
        }

        /// <summary>Gets or sets the name of the column in its grid.</summary>
        public string Name
        {
            get { return (string)GetValue(ExtendedDataGridHelper.NameProperty); }
            set { SetValue(ExtendedDataGridHelper.NameProperty, value); }
        }

        /// <summary>Gets or sets the long header (column settings, tooltips).</summary>
        public string LongHeader
        {
            get { return ExtendedDataGridHelper.GetLongHeader(this); }
            set { ExtendedDataGridHelper.SetLongHeader(this, value); }
        }

        /// <summary>Gets or sets whether the header text wraps.</summary>
        public TextWrapping HeaderTextWrapping
        {
            get { return ExtendedDataGridHelper.GetHeaderTextWrapping(this) ? TextWrapping.Wrap : TextWrapping.NoWrap; }
            set { ExtendedDataGridHelper.SetHeaderTextWrapping(this, value != TextWrapping.NoWrap); }
        }

        /// <summary>Gets or sets the image of the header.</summary>
        public string HeaderImageSource
        {
            get { return ExtendedDataGridHelper.GetHeaderImageSource(this); }
            set { ExtendedDataGridHelper.SetHeaderImageSource(this, value); }
        }

        /// <summary>Gets or sets the alignment of the header.</summary>
        public HorizontalAlignment HeaderHorizontalAlignment
        {
            get { return ExtendedDataGridHelper.GetHeaderHorizontalAlignment(this); }
            set { ExtendedDataGridHelper.SetHeaderHorizontalAlignment(this, value); }
        }

        /// <summary>Gets or sets the tooltip of the cells.</summary>
        public object ToolTip
        {
            get { return GetValue(ToolTipService.ToolTipProperty); }
            set { SetValue(ToolTipService.ToolTipProperty, value); }
        }

        /// <summary>Gets the cells of the column built so far.</summary>
        public Collection<WeakReference> Cells
        {
            get { return _cells; }
        }

        /// <summary>Gets the type of the element shown when the cell is read-only.</summary>
        public Type ReadOnlyElementType
        {
            get { return typeof(ContentPresenter); }
        }

        /// <summary>Gets or sets whether the cells are read-only while the column is frozen.</summary>
        public bool IsFrozenReadOnly
        {
            get { return ExtendedDataGridHelper.GetIsFrozenReadOnly(this); }
            set { ExtendedDataGridHelper.SetIsFrozenReadOnly(this, value); }
        }

        /// <summary>Gets or sets whether the user may group on the column.</summary>
        public bool CanUserGroup
        {
            get { return (bool)GetValue(ExtendedDataGridHelper.CanUserGroupProperty); }
            set { SetValue(ExtendedDataGridHelper.CanUserGroupProperty, value); }
        }

        /// <summary>Gets or sets whether the header marks the column as required.</summary>
        public bool IsMarkedAsRequired
        {
            get { return (bool)GetValue(ExtendedDataGridHelper.IsMarkedAsRequiredProperty); }
            set { SetValue(ExtendedDataGridHelper.IsMarkedAsRequiredProperty, value); }
        }

        /// <summary>Gets or sets what the header displays.</summary>
        public object DisplayHeader
        {
            get { return GetValue(ExtendedDataGridHelper.DisplayHeaderProperty); }
            set { SetValue(ExtendedDataGridHelper.DisplayHeaderProperty, value); }
        }

        /// <summary>Gets or sets the header copied to the clipboard.</summary>
        public object ClipboardHeaderContent
        {
            get { return ExtendedDataGridHelper.GetClipboardHeaderContent(this); }
            set { ExtendedDataGridHelper.SetClipboardHeaderContent(this, value); }
        }

        /// <summary>Gets or sets the binding of the value reports print (the cells' binding by default).</summary>
        public BindingBase ReportContentBinding
        {
            get { return _reportContentBinding; }
            set { _reportContentBinding = value; }
        }

        #endregion

        /// <summary>
        /// Hides the column until rights are given.
        /// </summary>
        public void SetDefaultState()
        {
            ExtendedDataGridUtils.SetDefaultStateRight(this);
        }

        /// <summary>
        /// Makes the column read-only for any right but Write.
        /// </summary>
        public void UpdatedVisualRights(RightType rightType)
        {
            ExtendedDataGridUtils.UpdatedVisualRights(this, rightType);
        }
    }
}
