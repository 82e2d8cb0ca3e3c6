/*
 * Event data asking a handler for the value of a named service parameter, optionally for a given
 * database. ParamName is fixed at construction, DataBaseName stays null with the one-argument
 * constructor, and Value starts as an empty string rather than null.
 */
using System;

namespace Lanlavik.Runtime.InteropServices
{
    public class GetServicesParameterEventArgs : EventArgs
    {
        private readonly string _paramName;
        private string _dataBaseName;
        private string _value = string.Empty;

        public GetServicesParameterEventArgs(string paramName)
        {
            _paramName = paramName;
        }

        public GetServicesParameterEventArgs(string paramName, string dataBaseName)
        {
            _paramName = paramName;
            _dataBaseName = dataBaseName;
        }

        public string ParamName
        {
            get { return _paramName; }
        }

        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public string DataBaseName
        {
            get { return _dataBaseName; }
            set { _dataBaseName = value; }
        }
    }
}
