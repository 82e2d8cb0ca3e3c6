using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "14.0.2.0")]
    public class InputSowSheetSelectNewEventFormProxy : UIFormProxy<InputSowSheetSelectNewEventFormProxy>
    {
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "14.0.2.0")]
        public InputSowSheetSelectNewEventFormProxy()
            : base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheetSelectNewEventForm") { }


        #region Methods

        #region Internals

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "14.0.2.0")]
        public void InitializeContext()
        {
            object[] parameters =
            {
                
            };

            InvokeFunction("InitializeContext", parameters);
        }
        #endregion
        #endregion
    }
}
