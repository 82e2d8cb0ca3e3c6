/*
This class has been generated, do not modify!
Do not create another file with the same class name and namespace in the sam project
*/
using Lanlavik.Windows;
using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Genetic.Lists
{
    /// <summary>
    /// Classe qui représente la classe générique du formulaire Lanlavik.Porc.Core.Genetic.Lists.InputRemarksCategoryTattooingForm.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "14.0.2.0")]
    public class InputRemarksCategoryTattooingFormProxy : UIFormProxy<InputRemarksCategoryTattooingFormProxy>
    {
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "14.0.2.0")]
        public InputRemarksCategoryTattooingFormProxy() : base("PO.Core.UI", "Lanlavik.Porc.Core.Genetic.Lists.InputRemarksCategoryTattooingForm") { }
    }
}
