using System.Collections.Generic;

using Lanlavik.Windows;
using Lanlavik.Data.AdvancedFilter;
using System.Xaml;

namespace Lanlavik.Porc.Core.Common.AdvancedFilter
{
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "14.0.2.0")]
    public class AdvancedFilterFormProxy : UIFormProxy<AdvancedFilterFormProxy>
    {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "14.0.2.0")]
        public AdvancedFilterFormProxy()
            : base("PO.Core.UI", "Lanlavik.Porc.Core.Common.AdvancedFilter.AdvancedFilterForm") { }

        #region Methods

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "14.0.2.0")]
        public DialogResult ShowDialog(IList<FilterElement> filters, IList<FilterField> allowedFields, bool isOtherFielsVisible, string title)
        {
            object[] parameters =
            {
                filters,
                allowedFields,
                isOtherFielsVisible,
                title
            };

            return (DialogResult)InvokeFunction("ShowDialog", parameters);
        }
        #endregion
    }
}
