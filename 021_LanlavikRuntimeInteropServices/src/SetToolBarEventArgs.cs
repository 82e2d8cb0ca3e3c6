using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Lanlavik.Runtime.InteropServices
{
    /// <summary>
    /// The tool bar that the native application sends as XML to be shown as WPF tool bar actions.
    /// </summary>
    public class SetToolBarEventArgs : EventArgs
    {
        public SetToolBarEventArgs(string arguments)
        {
            ToolBar = (ToolBar)new XmlSerializer(typeof(ToolBar)).Deserialize(new StringReader(arguments));
        }

        public ToolBar ToolBar { get; private set; }
    }

    [XmlRoot("ToolBar")]
    public class ToolBar
    {
        public ToolBar()
        {
            Buttons = new List<ToolBarButton>();
        }

        [XmlElement("Button", typeof(ToolBarButton))]
        [XmlElement("Space", typeof(ToolBarSpace))]
        public List<ToolBarButton> Buttons { get; set; }
    }

    /// <summary>
    /// A native tool button; Command is the id sent back to the native side when it is clicked.
    /// </summary>
    public class ToolBarButton
    {
        [XmlAttribute("Name")]
        public string Name { get; set; }

        [XmlAttribute("Hint")]
        public string Hint { get; set; }

        [XmlAttribute("Enabled")]
        public bool Enabled { get; set; }

        [XmlAttribute("BitmapName")]
        public string BitmapName { get; set; }

        [XmlAttribute("AdressOfControl")]
        public int AdressOfControl { get; set; }

        [XmlAttribute("Command")]
        public int Command { get; set; }
    }

    /// <summary>
    /// A separator between tool buttons.
    /// </summary>
    public class ToolBarSpace : ToolBarButton
    {
    }

    public class SetIdDomainEventArgs : EventArgs
    {
        public SetIdDomainEventArgs(int idDomain)
        {
            IdDomain = idDomain;
        }

        public int IdDomain { get; private set; }
    }
}
