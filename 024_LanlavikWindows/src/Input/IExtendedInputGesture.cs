namespace Lanlavik.Windows.Input
{
    /// <summary>
    /// Marks the input gestures (key, mouse) that an <see cref="ExtendedCommand"/> takes.
    /// </summary>
    public interface IExtendedInputGesture
    {
    }
}
