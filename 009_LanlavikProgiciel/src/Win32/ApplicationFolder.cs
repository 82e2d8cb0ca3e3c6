/*
 * Plain data holder for an application folder's settings: auto-properties with no validation,
 * defaults or logic, so callers fill and read every value themselves.
 */
using System;


namespace Lanlavik.Progiciel.Win32
{
	/// <summary>
	/// Informations sur un folder d'application
	/// </summary>
    public class ApplicationFolder
    {

		public ApplicationFolder()
		{
		}


        public string FolderName { get; set; }
        public string ClientName { get; set; }
        public Int16 Level { get; set; }
        public string FolderExtension { get; set; }
        public string Password { get; set; }
        public double Version { get; set; }
        /// <summary>
        /// Dates are kept as strings and never parsed here.
        /// </summary>
        public string DateInit { get; set; }
        public string DateLimite { get; set; }
        public Int16 TypeAppli { get; set; }
        public Int16 TypeAccess { get; set; }
        public string HDerProtec { get; set; }

	}
}
