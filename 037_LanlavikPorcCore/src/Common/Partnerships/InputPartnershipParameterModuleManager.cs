using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Common.Partnerships
{
    /// <summary>
    /// InputPartnershipParameter module manager.
    /// </summary>
    public class InputPartnershipParameterModuleManager : UIListModuleManager
    {
        /// <summary>
        /// A new list is built on every read.
        /// </summary>
        private List<Type> _specificAdapterTypes
        {
            get
            {
                return new List<Type>
                {
                    typeof(Lanlavik.Porc.Core.Common.Partnerships.InputPartnershipParameter.LorratroPartnershipStaticParameterView),
                    typeof(Lanlavik.Porc.Core.Common.Partnerships.InputPartnershipParameter.TopigsPartnershipStaticParameterView),
                    typeof(Lanlavik.Porc.Core.Common.Partnerships.InputPartnershipParameter.TopigsPartnershipUserParameterView),
                    typeof(Lanlavik.Porc.Core.Common.Partnerships.InputPartnershipParameter.TopigsInternationalPartnershipUserParameterView)
                };
            }
        }

        /// <summary>
        /// This methods is called to request in order to build adapters.
        /// </summary>
        /// <param name="e">Collect adapter type sarguments.</param>
        protected override void NeedAdapterTypes(GetAdapterTypesEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            base.NeedAdapterTypes(e);
            // User parameter lists are adapted as heterogeneous views, so each entry can use its
            // own view type.
            e.AdaptedAdapterPairTypes.Add(typeof(List<PartnershipUserParameter>), typeof(HeterogeneousListView<IViewBase<PartnershipUserParameter>>));
            // Registers the specific static and user parameter views as adapters.
            foreach (Type type in _specificAdapterTypes)
            {
                e.AdapterTypes.Add(type);
            }
        }

        /// <summary>
        /// Test if an adapter type is redefined as a specific form.
        /// </summary>
        /// <param name="type">Adapter type.</param>
        /// <returns>Whether it is a specific adapter.</returns>
        public bool ExistSpecificAdapterForType(Type type)
        {
            return _specificAdapterTypes.Contains(type);
        }
    }
}
