/*
 * Delegate taking a command and its arguments, returning a string reply.
 */
namespace Lanlavik.ComponentModel
{
    public delegate string CallFromNativeWorldEventHandler(string command, string arguments);
}
