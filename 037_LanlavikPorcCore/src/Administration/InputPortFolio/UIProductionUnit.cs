using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data;
using Lanlavik.Data;
using System.CodeDom.Compiler;

namespace Lanlavik.Porc.Core.Administration.InputPortFolio
{
    /// <summary>
    /// Entité de la vue <see cref="UIProductionUnitView"/> (écrite d'après les propriétés que la vue déclare).
    /// </summary>
    [DataContract]
    public class UIProductionUnit
    {
        [DataMember]
        public Guid ProductionUnitId { get; set; }
    }
}
