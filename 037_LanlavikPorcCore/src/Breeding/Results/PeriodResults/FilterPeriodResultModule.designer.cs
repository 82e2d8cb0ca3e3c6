using System;
using System.Diagnostics.CodeAnalysis;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Runtime;
using System.Security.Permissions;
using System.Xml.Serialization;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Controls;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Porc.Core.Breeding.Results.PeriodResults;
using Lanlavik.Porc.Core.Common.Modules;

namespace Lanlavik.Porc.Core.Breeding.Results.PeriodResults
{
    #region FilterPeriodResultModule
    public partial class FilterPeriodResultModule
    {
        public static readonly ObjectDescription<FilterPeriodResultModule> Description = new ObjectDescription<FilterPeriodResultModule>(ObjectScope.Context);

        public static readonly ViewCommandProperty<FilterPeriodResultModule> SowFilterColumnCommandProperty = new ViewCommandProperty<FilterPeriodResultModule>("SowFilterColumnCommand", new System.EventHandler<ViewCommandExecutedEventArgs<FilterPeriodResultModule>>(SowFilterColumnCommandProperty_Execute), new IExtendedInputGesture[0]);
    }
    #endregion
}
