/*
This class has been generated, do not modify!
Do not create another file with the same class name and namespace in the sam project
*/
using Lanlavik.Windows;
using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Genetic.Logs.TattooingFarrowings
{
    /// <summary>
    /// Classe qui représente la classe générique du formulaire Lanlavik.Porc.Core.Genetic.Logs.TattooingFarrowings.ResultLogTattooingFarrowingForm.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "14.0.2.0")]
    public class ResultLogTattooingFarrowingFormProxy : UIFormProxy<ResultLogTattooingFarrowingFormProxy>
    {
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "14.0.2.0")]
        public ResultLogTattooingFarrowingFormProxy() : base("PO.Core.UI", "Lanlavik.Porc.Core.Genetic.Logs.TattooingFarrowings.ResultLogTattooingFarrowingForm") { }
    }
}
