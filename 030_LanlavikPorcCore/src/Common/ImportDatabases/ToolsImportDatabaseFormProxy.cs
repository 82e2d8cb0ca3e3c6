using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Common.ImportDatabases
{
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "12.0.1.0")]
    public class ToolsImportDatabaseFormProxy : UIFormProxy<ToolsImportDatabaseFormProxy>
    {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "12.0.1.0")]
        public ToolsImportDatabaseFormProxy()
            : base("PO.Core.UI", "Lanlavik.Porc.Core.Common.ImportDatabases.ToolsImportDatabaseForm") { }
    }
}
