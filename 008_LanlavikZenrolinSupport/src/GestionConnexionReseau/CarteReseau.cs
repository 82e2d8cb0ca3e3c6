using System;
using System.Collections.Generic;

namespace Lanlavik.Zenrolin.Support
{
    /// <summary>
    /// Entity shown by <see cref="CarteReseauView"/>.
    /// </summary>
    public class CarteReseau
    {
        public string Nom { get; set; }
        public string AdresseIP { get; set; }
        public System.Nullable<bool> IPFixe { get; set; }
    }
}
