/*
 * Contract for a boar AI export target view: initialize, save and restore its state as a string,
 * build send parameters, and validate.
 */
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Breeding.Boars.Exports
{
    public interface IExportBoarAIDataTargetView
    {
        #region Methodes

        void Initialize();
        void InitializeDataFromView(string data);
        string GetDataForView();
        ExportBoarAISendParameter GetSendParameter();
        bool IsValid();
        bool Check();

        #endregion

    }
}
