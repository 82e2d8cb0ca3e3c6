/*
 * Exposes a descriptor's LastCancelValue flag, read-only to callers.
 */
namespace Lanlavik.Windows.Data.PropertyDescription
{
  public interface ICancelablePropertyDescriptor
  {
    bool LastCancelValue { get; }
  }
}
