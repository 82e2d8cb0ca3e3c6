using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Data;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Data;
using Lanlavik.Porc.Core.Company;
using System.CodeDom.Compiler;

namespace Lanlavik.Porc.Core.Administration.InputPOProfile
{
    /// <summary>
    /// Entité de la vue <see cref="UIPOProfileRightView"/> (écrite d'après les propriétés que la vue déclare).
    /// </summary>
    [DataContract]
    public class UIPOProfileRight
    {
        [DataMember]
        public string FunctionName { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public bool? Selected { get; set; }

        [DataMember]
        public List<UIPOProfileRight> UIProfileRights { get; set; }
    }
}
