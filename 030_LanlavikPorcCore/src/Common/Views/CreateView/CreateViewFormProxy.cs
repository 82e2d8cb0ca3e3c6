using Lanlavik.Windows;
using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Common.Views.CreateView
{
    /// <summary>
    /// Classe qui représente la classe générique du formulaire CreateViewForm.
    /// </summary>
    public class CreateViewFormProxy : UIFormProxy<CreateViewFormProxy>
    {
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public CreateViewFormProxy() : base("PO.Core.UI", "Lanlavik.Porc.Core.Common.Views.CreateView.CreateViewForm") { }
        /// <summary>
        /// Same-named proxy in a deeper namespace, targeting the CreateView.CreateViewForm.
        /// Importing both namespaces makes the short name ambiguous; the return value is uncast
        /// object.
        /// </summary>
        public object ShowModal(object entity)
        {
            object[] args = new object[]
            {
            entity};
            return this.InvokeFunction("ShowModal", args);
        }
    }
}
