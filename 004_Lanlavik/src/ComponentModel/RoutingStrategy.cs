/*
 * Routing kinds start at 1, so default(RoutingStrategy), which is 0, matches no member.
 */
namespace Lanlavik.ComponentModel
{
    public enum RoutingStrategy
    {
        Bubble = 1,
        Tunnel = 2,
        Bubbling = Bubble,
        Tunneling = Tunnel,
        Direct = 3,
        Strong = 4,
        Instance = 5,
    }
}
