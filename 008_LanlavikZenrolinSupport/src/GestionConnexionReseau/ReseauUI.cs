/*
 * Data holder for the network form: the network card and port lists start empty rather than null,
 * and the IP match flag stays null until something sets it.
 */
using System;
using System.Collections.Generic;

namespace Lanlavik.Zenrolin.Support
{
    /// <summary>
    /// Entity shown by <see cref="ReseauUIView"/>.
    /// </summary>
    public class ReseauUI
    {
        public List<Lanlavik.Zenrolin.Support.CarteReseau> CartesReseau { get; set; } = new List<Lanlavik.Zenrolin.Support.CarteReseau>();
        public List<Lanlavik.Zenrolin.Support.PortsUI> Ports { get; set; } = new List<Lanlavik.Zenrolin.Support.PortsUI>();
        public System.Nullable<bool> ConcordanceAdressesIP { get; set; }
    }
}
