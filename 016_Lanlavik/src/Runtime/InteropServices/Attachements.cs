using System;
using System.Collections.Generic;

namespace Lanlavik.Runtime.InteropServices
{
    /// <summary>
    /// Chemins des pièces jointes d'un envoi MAPI.
    /// </summary>
    [Serializable]
    public class Attachements : List<string>
    {
    }
}
