/*
 * Internal contract that lets a factory's EditableAdapterFactoryState be set from outside.
 */
namespace Lanlavik.Windows.Data.Internal
{
  internal interface IWindowsEditableAdapterFactoryInternal
  {
    void SetState(Lanlavik.Data.EditableAdapterFactoryState newState);
  }
}
