using System.CodeDom.Compiler;
using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Breeding.Results.GestationFlows
{
	/// <summary>
	/// Represent le formulaire du résultat du flux des gestations
	/// </summary>
	[GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "12.0.1.0")]
	public class ResultGestationFlowFormProxy : Lanlavik.Windows.UIFormProxy<ResultGestationFlowFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy du Résultat du flux des gestations
		/// </summary>
		[GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "12.0.1.0")]
		public ResultGestationFlowFormProxy() : 
				base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlowForm")
		{
		}
		
		/// <summary>
		/// Méthode pour exporter le résultat du flux des gestations vers Excel
		/// </summary>
		[GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "12.0.1.0")]
		public void SaveToExcelExecute()
		{
			object[] parameters = new object[0];
			base.InvokeFunction("SaveToExcelExecute", parameters);
		}
	}
}
