/*
 * Holds the options the native designer is started with, gathered into one serializable object:
 * the report path and title passed in, plus the grid, printer, modal, design type, descriptor path
 * and field and iteration interface choices copied from a DesignerSettings instance.
 */
using System;
using System.Linq;

namespace Lanlavik.Reporting.Designing.NativeInterop
{
    [Serializable]
    internal class DesignParams
    {
        public string ReportFilePath { get; set; }
        public DesignerInterfaceType UniqueFieldInterfaceType { get; set; }
        public DesignerInterfaceType ItérateFieldInterfaceType { get; set; }
        public DesignerInterfaceType SortFieldInterfaceType { get; set; }
        public DesignerInterfaceType IterationInterfaceType { get; set; }
        public string DescriptorFilePath { get; set; }
        public bool ShowPrinterAction { get; set; }
        public bool ShowGrid { get; set; }
        public double GridStepX { get; set; }
        public double GridStepY { get; set; }
        public Data.NativeReport.ReportDesignType ReportDesignType { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// Filled from CreateReportWithoutShowDesigner, so this name differs from the settings
        /// property it copies.
        /// </summary>
        public bool WithoutShowDesigner { get; set; }
        public bool ShowModal { get; set; }

        /// <summary>
        /// Creates the design parameters from the report path, the title and the designer settings given.
        /// </summary>
        public DesignParams(string reportFilePath, string title, DesignerSettings designerSettings)
        {
            // Each value is read once here, so later changes to designerSettings are not seen by
            // this instance. designerSettings and its DesignerInterfaceSettings must not be null,
            // since both are dereferenced below.
            ReportFilePath = reportFilePath;
            // The four interface types and the descriptor path come from the nested
            // DesignerInterfaceSettings, while the remaining options come from designerSettings
            // itself.
            UniqueFieldInterfaceType = designerSettings.DesignerInterfaceSettings.UniqueFieldInterfaceType;
            ItérateFieldInterfaceType = designerSettings.DesignerInterfaceSettings.ItérateFieldInterfaceType;
            SortFieldInterfaceType = designerSettings.DesignerInterfaceSettings.SortFieldInterfaceType;
            IterationInterfaceType = designerSettings.DesignerInterfaceSettings.IterationInterfaceType;
            DescriptorFilePath = designerSettings.DesignerInterfaceSettings.DescriptorFilePath;
            ShowPrinterAction = designerSettings.ShowPrinterAction;
            ShowGrid = designerSettings.ShowGrid;
            GridStepX = designerSettings.GridStepX;
            GridStepY = designerSettings.GridStepY;
            ReportDesignType = designerSettings.ReportDesignType;
            Title = title;
            WithoutShowDesigner = designerSettings.CreateReportWithoutShowDesigner;
            ShowModal = designerSettings.ShowModal;
        }
    }
}
