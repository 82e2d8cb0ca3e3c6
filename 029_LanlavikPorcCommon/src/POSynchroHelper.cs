using Lanlavik.Diagnostics;

namespace Lanlavik.Porc.Common
{
    /// <summary>
    /// Helper de la synchro
    /// </summary>
	public static class POSynchroHelper
	{
	    /// <summary>
	    /// Numéro du port d'attente des synchro
	    /// </summary>
	    public static int SynchroPortNumber { get; set; }
	}
}
