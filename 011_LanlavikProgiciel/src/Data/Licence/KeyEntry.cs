/*
 * Holds one key-producing delegate, settable after construction.
 */
namespace Lanlavik.Progiciel.Data.Licence
{
    public class KeyEntry
    {
        public GetKeyFunc GetKey { get; set; }
    }
}
