/*
 * Topigs International variant of the VSI export. It reuses the parent's load parameters, data
 * checks, target and sending, and replaces only the writer, the accepted filter type and the
 * screen title. The overridden Writer and Filter build their own instances lazily and keep them in
 * this class's fields, apart from the parent's. GetFormatSteps builds the same one-entry-per-site
 * list as the parent.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common.ExportDatas;
using Lanlavik.Porc.Core.Company;

namespace Lanlavik.Porc.Core.Breeding.Exports
{
    /// <summary>
    /// Gère l'export vers VSI-Topigs International
    /// </summary>
    public class ExportBreedingVsiTopigsInternationalImplementation : ExportBreedingVsiIfipImplementation
    {
        #region Membres privés

        /// <summary>
        /// Backing fields for the overridden accessors; the parent's private fields of the same
        /// names are never touched by these overrides, and each field stays null until first read.
        /// </summary>
        private BreedingVsiTopigsInternationalWriter _writer;
        private ExportDataFilter _filter;
        #endregion

        #region Accesseurs

        /// <summary>
        /// Accesseur pour le format spécifique
        /// </summary>
        public override IBreedingWriter Writer
        {
            get
            {
                if (this._writer == null)
                {
                    // Built once on first read and reused afterwards.
                    this._writer = new BreedingVsiTopigsInternationalWriter();
                }
                return this._writer;
            }
        }

        /// <summary>
        /// Accesseur pour les paramètres de l'écran d'export spécifique
        /// </summary>
        public override ExportDataFilter Filter
        {
            get
            {
                if (this._filter == null)
                {
                    this._filter = new ExportBreedingVsiTopigsInternationalFilter();
                }

                return this._filter;
            }
        }

        /// <summary>
        /// Accesseur pour le titre de l'écran d'export
        /// </summary>
        public override string Title
        {
            get { return ApplicationResources.Instance.GetString("Core.Breeding.Exports.ExportBreedingForm.FormVSITopigsInternationalTitle"); }
        }

        #endregion

        #region Méthodes / fonctions

        /// <summary>
        /// Obtenir le texte généré pour l'export
        /// </summary>
        /// <param name="productionUnits">Liste des sites sélectionnées</param>
        /// <param name="filter">Paramètres du générateur</param>
        /// <param name="today">Date du jour</param>
        /// <returns>Le texte à exporter par site</returns>
        public override List<ExportBreedingFormatData> GetFormatSteps(List<ExportBreedingProductionUnit> productionUnits, ExportDataFilter filter, DateTime today)
        {
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }
            // Only the Topigs International filter type is accepted, which is the type this
            // class's Filter accessor returns.
            if (!(filter is ExportBreedingVsiTopigsInternationalFilter))
            {
                throw new ArgumentException("Wrong parameter type", "filter");
            }
            if (productionUnits == null)
            {
                throw new ArgumentNullException("productionUnits");
            }

            // Same rule as the parent: MinOutputDate goes 18 months back unless either send-all
            // option is set, and each entry carries the single site id that SendData reads.
            ExportBreedingVsiTopigsInternationalFilter parameter = filter as ExportBreedingVsiTopigsInternationalFilter;
            List<ExportBreedingFormatData> formatDatas = new List<ExportBreedingFormatData>();
            foreach (var productionUnit in productionUnits)
            {
                formatDatas.Add(
                    new ExportBreedingFormatData
                    {
                        ProductionUnitIds = new List<Guid>{productionUnit.Id},
                        MinOutputDate = (!parameter.SendAllBreeder && !parameter.SendAllDataSince)?today.AddMonths(-18):new DateTime?(),
                        DataSinceDate = parameter.DataSinceDate
                    });
            }

            return formatDatas;
        }

        #endregion
    }
}
