using Lanlavik.ServiceModel.Configuration;
using Lanlavik.ServiceModel.Runtime;

namespace Lanlavik.ServiceModel
{
    /// <summary>
    /// Parameters of the service environment of a client process (the client application, the task manager client).
    /// </summary>
    public class ServiceParameters : ServiceParametersBase
    {
        public ServiceParameters(Side side)
            : base(side)
        {
        }

        /// <summary>
        /// Name of the runtime environment the process runs in (compared with the test environment that the command
        /// line names); none unless the process's start sets it.
        /// </summary>
        public static string RuntimeEnvironment { get; set; } = string.Empty;
    }
}
