using System;
using System.Collections.Generic;

namespace Lanlavik.Zenrolin.Support
{
    /// <summary>
    /// Entity shown by <see cref="PortsUIView"/>.
    /// </summary>
    public class PortsUI
    {
        public string Cible { get; set; }
        public string Ip { get; set; }
        public string Port { get; set; }
        public string Resultat { get; set; }
    }
}
