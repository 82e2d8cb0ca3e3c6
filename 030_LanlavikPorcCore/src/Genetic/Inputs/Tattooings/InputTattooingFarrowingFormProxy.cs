/*
This class has been generated, do not modify!
Do not create another file with the same class name and namespace in the sam project
*/
using Lanlavik.Windows;
using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Tattooings
{
    /// <summary>
    /// Classe qui représente la classe générique du formulaire Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "14.0.2.0")]
    public class InputTattooingFarrowingFormProxy : UIFormProxy<InputTattooingFarrowingFormProxy>
    {
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "14.0.2.0")]
        public InputTattooingFarrowingFormProxy() : base("PO.Core.UI", "Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.InputTattooingFarrowingForm") { }
    }
}
