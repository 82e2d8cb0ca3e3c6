using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Porc;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data;
using System.CodeDom.Compiler;
using System.Linq;

namespace Lanlavik.Porc.Core.Administration.InputPOProfile
{
    /// <summary>
    /// Entité de la vue <see cref="UIPOProfileView"/> (écrite d'après les propriétés que la vue déclare).
    /// </summary>
    [DataContract]
    public class UIPOProfile
    {
        [DataMember]
        public POProfile Profile { get; set; }

        [DataMember]
        public List<UIPOProfileRight> FunctionGroups { get; set; }
    }
}
