using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data;
using Lanlavik.Porc.Core.Thirds.Address;
using Lanlavik.Porc.Core.Company;

namespace Lanlavik.Porc.Core.Company.Navigations.SelectFarmGroup
{
    /// <summary>
    /// Entité de la vue <see cref="UIFarmGroupView"/> (écrite d'après les propriétés que la vue déclare).
    /// </summary>
    [DataContract]
    public class UIFarmGroup
    {
        [DataMember]
        public Core.Company.FarmGroup FarmGroup { get; set; }

        [DataMember]
        public List<Core.Company.Farm> Farms { get; set; }
    }
}
