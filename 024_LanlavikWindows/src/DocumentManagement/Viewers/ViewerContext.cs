/*
 * Context carrying a viewer's file name. FileName raises change notification only on a real
 * change, and checks that the context is not frozen before writing. Assign copies the name from
 * another context after the base fields.
 */
using System;

namespace Lanlavik.Windows.DocumentManagement.Viewers
{
   public  class ViewerContext:UIContextBase<ViewerContext>
    {
       #region Constructors
       public ViewerContext()
           : this(null)
       { 
       }

       public ViewerContext(string fileName)
       {
           this.FileName = fileName;
       }
       #endregion
       
       #region Properties

       private string _fileName;

       public string FileName
       {
           get { return _fileName; }
           set
           {
               if (!object.Equals(this._fileName, value))
               {
                   this.CheckIsNotFrozen();
                   this._fileName = value;
                   this.RaisePropertyChanged("FileName");
               }
           }
       }
       #endregion

       protected override void Assign(ViewerContext source)
       {
           if (source == null)
           {
               throw new ArgumentNullException("source");
           }
           base.Assign(source);

           // Writes the field directly, so Assign raises no FileName notification and skips the
           // frozen check.
           this._fileName = source.FileName;

       }
    }
}
