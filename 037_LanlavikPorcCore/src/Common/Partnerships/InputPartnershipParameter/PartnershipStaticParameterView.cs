using System;
using System.CodeDom.Compiler;
using Lanlavik.Data;
using Lanlavik.ComponentModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Serialization;

using Lanlavik.Porc.Core.Common.Partnerships;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Common.Partnerships.InputPartnershipParameter
{
	[EntityDescription(typeof (PartnershipStaticParameterEntityDataDesc), ExternalAdapterTypes = new[] { typeof (IPartnershipStaticParameterView) })]
	public class PartnershipStaticParameterView<T> : EntityViewBase<T>, IPartnershipStaticParameterView where T : PartnershipStaticParameter
	{
		public Type CurrentType => GetType();

		public override bool IsReadOnly => true;

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		[EntityInstanceAdapterDataDesc(typeof (PartnershipStaticParameterEntityDataDesc), typeof (FuncAdapter), "PartnershipStaticParameter")]
		public static readonly EntityInstanceProperty<T, PartnershipStaticParameterView<T>> PartnershipStaticParameterViewInstance = new EntityInstanceProperty<T, PartnershipStaticParameterView<T>>();
	}
}
