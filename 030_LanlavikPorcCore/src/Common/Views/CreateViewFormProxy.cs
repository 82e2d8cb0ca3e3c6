using Lanlavik.Windows;
using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Common.Views
{
    /// <summary>
    /// Classe qui représente la classe générique du formulaire CreateViewForm.
    /// </summary>
    public class CreateViewFormProxy : UIFormProxy<CreateViewFormProxy>
    {
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public CreateViewFormProxy() : base("PO.Core.UI", "Lanlavik.Porc.Core.Common.Views.CreateViewForm") { }
        /// <summary>
        /// Runs ShowModal on the form by name; the string must match the form's method name
        /// exactly. The result comes back untyped, so the caller must cast it to what that form
        /// returns.
        /// </summary>
        public object ShowModal(object createParam)
        {
            object[] args = new object[]
            {
            createParam};
            return this.InvokeFunction("ShowModal", args);
        }
    }
}
