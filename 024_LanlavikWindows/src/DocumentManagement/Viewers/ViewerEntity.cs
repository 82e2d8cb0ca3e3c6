/*
 * Empty entity type used as the viewer module's entity argument.
 */
namespace Lanlavik.Windows.DocumentManagement.Viewers
{
  public  class ViewerEntity
    {
        public ViewerEntity()
        {

        }
    }
}
