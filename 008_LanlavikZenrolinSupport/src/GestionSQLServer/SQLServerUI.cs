/*
 * Data holder for the SQL Server form: nullable flags for the short database name and for the
 * user, sa and admin connections, plus the database list, which starts empty and which
 * GestionSQLServerModule replaces.
 */
using System;
using System.Collections.Generic;

namespace Lanlavik.Zenrolin.Support.GestionSQLServer
{
    /// <summary>
    /// Entity shown by its view.
    /// </summary>
    public class SQLServerUI
    {
        public System.Nullable<bool> NomBaseSQLCourt { get; set; }
        public System.Nullable<bool> ConnexionUtilisateur { get; set; }
        public System.Nullable<bool> ConnexionSa { get; set; }
        public System.Nullable<bool> ConnexionAdminIP { get; set; }
        public List<Lanlavik.Zenrolin.Support.GestionSQLServer.BaseSQL> BasesSQL { get; set; } = new List<Lanlavik.Zenrolin.Support.GestionSQLServer.BaseSQL>();
    }
}
