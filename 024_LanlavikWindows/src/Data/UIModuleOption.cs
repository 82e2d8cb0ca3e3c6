/*
 * Named module option with an immutability flag, both fixed at construction. Equals is not
 * overridden, so two options with the same name are still different objects.
 */
namespace Lanlavik.Windows.Data
{
    public class UIModuleOption
    {
        private readonly string _name;
        private readonly bool _isImmutable;

        public UIModuleOption(string name, bool isImmutable)
        {
            _name = name;
            _isImmutable = isImmutable;
        }

        public string Name
        {
            get
            {
                return _name;
            }
        }

        public bool IsImmutable
        {
            get
            {
                return _isImmutable;
            }
        }
    }
}
