using Lanlavik.ServiceModel.Configuration;
using Lanlavik.ServiceModel.Runtime;

namespace Lanlavik.Progiciel.Windows.Task
{
    /// <summary>
    /// Parameters of the service environment of the task manager client.
    /// </summary>
    public class ServiceParameters : ServiceParametersBase
    {
        public ServiceParameters(Side side)
            : base(side)
        {
        }
    }
}
