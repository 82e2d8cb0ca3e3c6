using Lanlavik.IO.Imapi;
using System.Runtime.InteropServices;

namespace Lanlavik.IO
{
    /// <summary>Manager de gravure. Ne peux exister qu'un gravure si elle est en route.</summary>
    public static class BurningManager
    {
        private static BurningBase _burning;

        /// <summary>Service de gravure qui utilise IMAPI. Créé le premier service de gravure. Il ne sont pas supposé travailler simultanément.</summary>
        /// <value>The burning.</value>
        public static BurningBase Burning
        {
            get
            {
                if(_burning == null)
                {
                    // A null result is not cached, so each access after a COM failure tries again.
                    // Callers must check for null.
                    _burning = CreateBurning();
                }
                return _burning;
            }
        }

        private static BurningBase CreateBurning()
        {
            BurningBase rtn = null;
            try
            {
                // A COMException during creation yields null instead of propagating.
                rtn = new BurningImapiV2();
            }
            catch (COMException)
            {
                return null;
            }
            return rtn;
        }
    }
}
