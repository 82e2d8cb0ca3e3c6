/*
This class has been generated, do not modify!
Do not create another file with the same class name and namespace in the sam project
*/
using Lanlavik.Windows;
using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Common.Preferences
{
    /// <summary>
    /// Classe qui représente la classe générique du formulaire Lanlavik.Porc.Core.Common.Preferences.InputPreferenceFarmGroupUserForm.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "14.0.2.0")]
    public class InputPreferenceFarmGroupUserFormProxy : UIFormProxy<InputPreferenceFarmGroupUserFormProxy>
    {
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "14.0.2.0")]
        public InputPreferenceFarmGroupUserFormProxy() : base("PO.Core.UI", "Lanlavik.Porc.Core.Common.Preferences.InputPreferenceFarmGroupUserForm") { }
    }
}
