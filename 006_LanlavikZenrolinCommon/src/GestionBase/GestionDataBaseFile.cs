namespace Lanlavik.Zenrolin.Common.GestionBase
{
    /// <summary>
    /// A file of a database (its logical name and its path on the server), and the path it is given at a restore.
    /// </summary>
    public class GestionDataBaseFile
    {
        private string _physicalNamePath;

        public string LogicalName { get; set; }
        public string PhysicalName { get; set; }

        /// <summary>
        /// Path the file is given (its own path until another one is chosen).
        /// </summary>
        public string PhysicalNamePath
        {
            get { return _physicalNamePath ?? PhysicalName; }
            set { _physicalNamePath = value; }
        }
    }
}
