/*
 * Carries the details of a request to create a host for a native object: the object's pointer and
 * connector pointer, a title, the swapper that should receive the host, the host's unique id and
 * the library name. Every property is a plain get/set pair marked as an XML attribute, so an
 * XmlSerializer reads or writes an instance as attributes named after each property.
 */
using System;
using System.Xml.Serialization;
using Lanlavik.Windows.Controls;

namespace Lanlavik.Runtime.InteropServices
{
    public class CreateHostEventArgs : EventArgs
    {
        /// <summary>
        /// Pointers and ids are held as 32-bit unsigned values, so each native address carried here
        /// must fit in 32 bits.
        /// </summary>
        private UInt32 _nativeObjectPointer;
        private UInt32 _nativeObjectConnectorPointer;
        private string _title;
        private SwapperSelector _destinationSwapper;
        private UInt32 _nativeObjectHostUniqueId;
        private string _dllName;

        [XmlAttribute("NativeObjectPointer")]
        public UInt32 NativeObjectPointer
        {
            get { return _nativeObjectPointer; }
            set { _nativeObjectPointer = value; }
        }

        [XmlAttribute("NativeObjectConnectorPointer")]
        public UInt32 NativeObjectConnectorPointer
        {
            get { return _nativeObjectConnectorPointer; }
            set { _nativeObjectConnectorPointer = value; }
        }

        [XmlAttribute("Title")]
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        [XmlAttribute("DestinationSwapper")]
        public SwapperSelector DestinationSwapper
        {
            get { return _destinationSwapper; }
            set { _destinationSwapper = value; }
        }

        [XmlAttribute("NativeObjectHostUniqueId")]
        public UInt32 NativeObjectHostUniqueId
        {
            get { return _nativeObjectHostUniqueId; }
            set { _nativeObjectHostUniqueId = value; }
        }

        [XmlAttribute("DllName")]
        public String DllName
        {
            get { return _dllName; }
            set { _dllName = value; }
        }
    }
}
