/*
 * Chooses a message encoding; Default is zero, so unset fields get it.
 */
namespace Lanlavik.ServiceModel.Configuration
{
    public enum MessageEncodingType
    {
        Default,
        Text,
        Binary,
    }
}
