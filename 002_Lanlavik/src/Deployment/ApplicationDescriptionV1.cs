using System.Runtime.Serialization;

namespace Lanlavik.Deployment
{
    /// <summary>
    /// Contract form of the description of the application to update.
    /// </summary>
    [DataContract]
    public class ApplicationDescriptionV1
    {
        /// <summary>Initializes an empty description.</summary>
        public ApplicationDescriptionV1()
        {
        }

        /// <summary>Initializes the description of the application installed at the path.</summary>
        public ApplicationDescriptionV1(string applicationName, string applicationPath)
        {
            ApplicationName = applicationName;
            ApplicationPath = applicationPath;
        }

        /// <summary>Name of the application.</summary>
        [DataMember]
        public string ApplicationName { get; set; }

        /// <summary>Folder of the application.</summary>
        [DataMember]
        public string ApplicationPath { get; set; }

        /// <summary>Version of the application.</summary>
        [DataMember]
        public string Version { get; set; }

        /// <summary>Name of the application's setup.</summary>
        [DataMember]
        public string SetupApplicationName { get; set; }

        /// <summary>Version of the database the application uses.</summary>
        [DataMember]
        public string CurrentBaseVersion { get; set; }

        /// <summary>Culture of the setup.</summary>
        [DataMember]
        public string SetupCulture { get; set; }

        /// <summary>Whether the application is hosted.</summary>
        [DataMember]
        public bool IsHosted { get; set; }
    }
}
