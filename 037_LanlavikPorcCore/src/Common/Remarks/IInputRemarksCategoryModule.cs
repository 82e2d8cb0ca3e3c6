using System.CodeDom.Compiler;
using System.Linq.Expressions;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.ComponentModel;
using Lanlavik.ComponentModel.RunTime;
using Lanlavik.Data;
using Lanlavik.Presentation;
using Lanlavik.Windows;
using Lanlavik.Windows.Components;
using Lanlavik.Windows.Components.Layout;
using Lanlavik.Data.FormatState;
using Lanlavik.Windows.Data;
using Lanlavik.Porc.Core.DataViews.Dialogs.Common;
using Lanlavik.Porc.Core.DataViews.Dialogs;
using Lanlavik.Porc.Core.Contracts.Domains;
using Lanlavik.Porc.Core.DataViews;
using System.Windows.Controls;
using Lanlavik.Porc.Core.Contracts.Enums.Dialog;
using Lanlavik.Porc.Core.UIEntities.Common;
using Lanlavik.Porc.Core.Entities.Main;
using Lanlavik.Porc.Core.UIEntities.SelectionView;
using Lanlavik.Porc.Core.Contracts.Common;
using Lanlavik.Porc.Core.Contracts.Domains.Exports;
using Lanlavik.Porc.Core.Entities.Exports;
using Lanlavik.Porc.Core.DataViews.LogicalInitializer;
using Tools.IW.Windows.PO.Data.ObjectModel;
using Tools.IW.Windows.PO.Data.PropertyDescription;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Remarks;

namespace Lanlavik.Porc.Core.Common.Remarks
{
    /// <summary>
    /// Module associated to input remarks category.
    /// </summary>
    public interface IInputRemarksCategoryModule
    {
        #region Properties
        /// <summary>
        /// Gets it the kind is shown.
        /// </summary>
        bool IsShowKind { get; }
        #endregion
    }
}
