using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data;
using Lanlavik.Data;
using System.CodeDom.Compiler;

namespace Lanlavik.Porc.Core.Administration.InputUIFarmGroup
{
    /// <summary>
    /// Entité de la vue <see cref="UIFarmGroupView"/> (écrite d'après les propriétés que la vue déclare).
    /// </summary>
    [DataContract]
    public class UIFarmGroup
    {
        [DataMember]
        public FarmGroup FarmGroup { get; set; }

        [DataMember]
        public List<Farm> Farms { get; set; }
    }
}
