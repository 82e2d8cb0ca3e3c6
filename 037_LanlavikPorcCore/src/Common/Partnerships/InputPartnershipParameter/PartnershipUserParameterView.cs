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
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Company.Navigations.SelectProductionUnit;
using Lanlavik.Porc.Core.Company.Navigations.SelectFarm;

namespace Lanlavik.Porc.Core.Common.Partnerships.InputPartnershipParameter
{
	[EntityDescription(typeof (PartnershipUserParameterEntityDataDesc), ExternalAdapterTypes = new[] { typeof (IPartnershipUserParameterView) })]
	[EntityHierarchyParent(typeof (FarmGroup), typeof (Farm), typeof (ProductionUnit))]
	public class PartnershipUserParameterView<T> : EntityViewBase<T>, IPartnershipUserParameterView where T : PartnershipUserParameter
	{
		public Type CurrentType => GetType();

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		[EntityMemberAdapterDataDesc(typeof (AssociationMemberValueAdapter<Nullable<Guid>>), "ParentAssociation", "FarmGroup", Alias = "FarmGroupId")]
		public static readonly EntityValueProperty<T, PartnershipUserParameterView<T>, Nullable<Guid>> FarmGroupIdProperty = new EntityValueProperty<T, PartnershipUserParameterView<T>, Nullable<Guid>>("FarmGroupId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		[EntityMemberAdapterDataDesc(typeof (AssociationMemberValueAdapter<Nullable<Guid>>), "ParentAssociation", "Farm", Alias = "FarmId")]
		public static readonly EntityValueProperty<T, PartnershipUserParameterView<T>, Nullable<Guid>> FarmIdProperty = new EntityValueProperty<T, PartnershipUserParameterView<T>, Nullable<Guid>>("FarmId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		[EntityMemberAdapterDataDesc(typeof (AssociationMemberValueAdapter<Nullable<Guid>>), "ParentAssociation", "ProductionUnit", Alias = "ProductionUnitId")]
		public static readonly EntityValueProperty<T, PartnershipUserParameterView<T>, Nullable<Guid>> ProductionUnitIdProperty = new EntityValueProperty<T, PartnershipUserParameterView<T>, Nullable<Guid>>("ProductionUnitId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		[EntityInstanceAdapterDataDesc(typeof (PartnershipUserParameterEntityDataDesc), typeof (FuncAdapter), "PartnershipUserParameter")]
		public static readonly EntityInstanceProperty<T, PartnershipUserParameterView<T>> PartnershipUserParameterViewInstance = new EntityInstanceProperty<T, PartnershipUserParameterView<T>>();

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<Guid> FarmGroupId
		{
			get { return GetValue(PartnershipUserParameterView<T>.FarmGroupIdProperty); }
			set { SetValue(PartnershipUserParameterView<T>.FarmGroupIdProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<Guid> FarmId
		{
			get { return GetValue(PartnershipUserParameterView<T>.FarmIdProperty); }
			set { SetValue(PartnershipUserParameterView<T>.FarmIdProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<Guid> ProductionUnitId
		{
			get { return GetValue(PartnershipUserParameterView<T>.ProductionUnitIdProperty); }
			set { SetValue(PartnershipUserParameterView<T>.ProductionUnitIdProperty, value); }
		}
	}
}
