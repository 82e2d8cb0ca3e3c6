/*
 * Deployment groups keyed by name.
 */
using System.Collections.Generic;

namespace Lanlavik.ServiceModel.Configuration
{
    internal class DeploymentGroupDictionary : Dictionary<string, DeploymentGroup>
    {
    }
}
