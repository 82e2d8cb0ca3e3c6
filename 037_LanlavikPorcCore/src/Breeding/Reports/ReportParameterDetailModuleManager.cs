using System;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Reports.SelectBreedingReportParameter;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Breeding.Reports
{
    /// <summary>
    /// Classe manager du fichier ReportParameterDetailModule.xml
    /// </summary>
    public class ReportParameterDetailModuleManager : UIItemModuleManager
    {
        /// <summary>
        /// Méthode appelée lors de la récupération des UITypes fonctionnels
        /// </summary>
        /// <param name="e">e</param>
        /// <exception cref="System.ArgumentNullException">Le paramètre « e » ne peut pas être null</exception>
        protected override void NeedAdapterTypes(GetAdapterTypesEventArgs e)
        {
            // Throws on a null argument before the base call so no adapter types are registered in
            // that case.
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            // The base types are added first, then the two sow card parameter views are appended.
            base.NeedAdapterTypes(e);
            e.AdapterTypes.Add(typeof(IndividualSowCardReportParameterView));
            e.AdapterTypes.Add(typeof(LifeHistorySowCardReportParameterView));
        }
    }
}
