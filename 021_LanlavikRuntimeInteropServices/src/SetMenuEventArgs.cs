using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Input;
using System.Xml.Serialization;

namespace Lanlavik.Runtime.InteropServices
{
    /// <summary>
    /// A menu (or popup menu) that the native application sends as XML to be shown as WPF actions.
    /// </summary>
    public class SetMenuEventArgs : EventArgs
    {
        public SetMenuEventArgs(string arguments)
        {
            Menu = (Menu)new XmlSerializer(typeof(Menu)).Deserialize(new StringReader(arguments));
        }

        public Menu Menu { get; private set; }
    }

    /// <summary>
    /// The native menu: its root item and, for a popup menu, the native control that owns it.
    /// </summary>
    [XmlRoot("Menu")]
    public class Menu
    {
        [XmlAttribute("AdressOfControl")]
        public int AdressOfControl { get; set; }

        [XmlElement("MenuItem")]
        public MenuItem MenuItem { get; set; }
    }

    /// <summary>
    /// One native menu item; its id is sent back to the native side when the item is clicked.
    /// </summary>
    public class MenuItem
    {
        public MenuItem()
        {
            Visible = true;
            Enabled = true;
            Items = new List<MenuItem>();
        }

        [XmlAttribute("AdressOfMenuItem")]
        public int AdressOfMenuItem { get; set; }

        [XmlAttribute("Caption")]
        public string Caption { get; set; }

        [XmlAttribute("Visible")]
        public bool Visible { get; set; }

        [XmlAttribute("Enabled")]
        public bool Enabled { get; set; }

        [XmlAttribute("Checked")]
        public bool Checked { get; set; }

        [XmlAttribute("BitmapName")]
        public string BitmapName { get; set; }

        [XmlAttribute("ActionId")]
        public string ActionId { get; set; }

        [XmlAttribute("KeyGestureText")]
        public string KeyGestureText { get; set; }

        [XmlAttribute("KeyGestureTextUI")]
        public string KeyGestureTextUI { get; set; }

        [XmlAttribute("Key")]
        public Key Key { get; set; }

        [XmlAttribute("ModifierKeys")]
        public ModifierKeys ModifierKeys { get; set; }

        [XmlElement("MenuItem")]
        public List<MenuItem> Items { get; set; }
    }
}
