/*
 * Holds an application's name, version and access points, each with a config type and address.
 */
using System.Collections.Generic;

namespace DiagnosticSynchro.Entities
{
    public class AppDirService
    {
        public string ApplicationName;
		public string ApplicationVersion;
        public List<AppDirServicePointOfAccess> PointsOfAccess;
    }

    public class AppDirServicePointOfAccess
    {
        public int ConfigType;
		/// <summary>
		/// GetAppDirServices uses the segment after the first '/' of the first point's Address as a
		/// service name.
		/// </summary>
		public string Address;
    }
}
