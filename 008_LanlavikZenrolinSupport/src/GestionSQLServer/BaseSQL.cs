/*
 * Data holder for one database of a SQL Server instance: original and modified logical and
 * physical names, state, data and log folders, attachment status and extended properties.
 */
using System;
using System.Collections.Generic;

namespace Lanlavik.Zenrolin.Support.GestionSQLServer
{
    /// <summary>
    /// Entity shown by <see cref="BaseSQLView"/>.
    /// </summary>
    public class BaseSQL
    {
        public string NewDataSetLabel { get; set; }
        public Lanlavik.Zenrolin.Common.SqlInstance Instance { get; set; }
        public string NomLogiqueBaseSQLOrg { get; set; }
        public string NomPhysiqueBaseSQLOrg { get; set; }
        /// <summary>
        /// GestionSQLServerModule fills the Mod names as copies of the Org names, so the two pairs
        /// differ only after a later edit.
        /// </summary>
        public string NomLogiqueBaseSQLMod { get; set; }
        public string NomPhysiqueBaseSQLMod { get; set; }
        public string EtatBaseSQL { get; set; }
        public string DossierBase { get; set; }
        public string DossierLog { get; set; }
        public string BaseCorrectementAttache { get; set; }
        public string BaseAttachementDescription { get; set; }
        public Lanlavik.Data.BaseExtendedProperties ExtendedProperties { get; set; }
        public string DataSetLabel { get; set; }
        public string Domains { get; set; }
    }
}
