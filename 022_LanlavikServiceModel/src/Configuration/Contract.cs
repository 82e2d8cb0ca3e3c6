/*
 * Immutable pair of a contract name and its implementation type name. Both are set once in the
 * constructor and exposed read-only.
 */
namespace Lanlavik.ServiceModel.Configuration
{
    /// <summary>
    /// Cette classe décrit les attributs d'un contract
    /// </summary>
    internal class Contract
    {
        private readonly string _name = string.Empty;
        private readonly string _implementationType = string.Empty;
        internal Contract(string name, string implementationType)
        {
            _name = name;
            _implementationType = implementationType;
        }

        public string Name
        {
            get { return _name; }
        }
        public string ImplementationType
        {
            get { return _implementationType; }
        }


    }
}
