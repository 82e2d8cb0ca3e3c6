using System.CodeDom.Compiler;
using System.Linq.Expressions;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Data.FormatState;
using Lanlavik.Windows.Data;
using System.Windows.Controls;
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
