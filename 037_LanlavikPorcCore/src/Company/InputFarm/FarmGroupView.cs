using System;
using System.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Company.InputFarm
{
    /// <summary>
    /// Vue pour la classe FarmGroup.
    /// </summary>
	public class FarmGroupView : EntityViewBase<FarmGroup>
	{      
        #region DéclarationChamps

		/// <summary>
		/// Description de la propriété <see cref="FarmGroupView"/>.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<FarmGroup, FarmGroupView> FarmGroupViewInstance = new EntityInstanceProperty<Lanlavik.Porc.Core.Company.FarmGroup, Lanlavik.Porc.Core.Company.InputFarm.FarmGroupView>();
        
		/// <summary>
		/// Description de la propriété <see cref="Lanlavik.Porc.Core.Company.FarmGroup.Id"/>.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FarmGroup, FarmGroupView, System.Guid> IdProperty = new EntityValueProperty<Lanlavik.Porc.Core.Company.FarmGroup, Lanlavik.Porc.Core.Company.InputFarm.FarmGroupView, System.Guid>("Id");
		
		/// <summary>
		/// Description de la propriété <see cref="Lanlavik.Porc.Core.Company.FarmGroup.Name"/>.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FarmGroup, FarmGroupView, string> NameProperty = new EntityValueProperty<Lanlavik.Porc.Core.Company.FarmGroup, Lanlavik.Porc.Core.Company.InputFarm.FarmGroupView, string>("Name");
		
		/// <summary>
		/// Description de la propriété <see cref="Lanlavik.Porc.Core.Company.FarmGroup.FarmGroupType"/>.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FarmGroup, FarmGroupView, Lanlavik.Porc.Core.Company.FarmGroupType> FarmGroupTypeProperty = new EntityValueProperty<Lanlavik.Porc.Core.Company.FarmGroup, Lanlavik.Porc.Core.Company.InputFarm.FarmGroupView, Lanlavik.Porc.Core.Company.FarmGroupType>("FarmGroupType");
		
		/// <summary>
		/// Description de la propriété <see cref="Lanlavik.Porc.Core.Company.FarmGroup.IntegratedProfileId"/>.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FarmGroup, FarmGroupView, System.Nullable<System.Guid>> IntegratedProfileIdProperty = new EntityValueProperty<Lanlavik.Porc.Core.Company.FarmGroup, Lanlavik.Porc.Core.Company.InputFarm.FarmGroupView, System.Nullable<System.Guid>>("IntegratedProfileId");
		
		/// <summary>
		/// Description de la propriété <see cref="Lanlavik.Porc.Core.Company.FarmGroup.ClientId"/>.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<FarmGroup, FarmGroupView, string> ClientIdProperty = new EntityValueProperty<Lanlavik.Porc.Core.Company.FarmGroup, Lanlavik.Porc.Core.Company.InputFarm.FarmGroupView, string>("ClientId");
		#endregion

        #region Propriétés
        /// <summary>
        /// Id du groupe d'élevages.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Guid Id
		{
			get { return GetValue<System.Guid>(IdProperty); }
			set { SetValue<System.Guid>(IdProperty, value); }
		}
		
        /// <summary>
        /// Nom du groupe d'élevages.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string Name
		{
			get { return GetValue<string>(NameProperty); }
			set { SetValue<string>(NameProperty, value); }
		}
		
        /// <summary>
        /// Type du Groupe d'élevages.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Lanlavik.Porc.Core.Company.FarmGroupType FarmGroupType
		{
			get { return GetValue<Lanlavik.Porc.Core.Company.FarmGroupType>(FarmGroupTypeProperty); }
			set { SetValue<Lanlavik.Porc.Core.Company.FarmGroupType>(FarmGroupTypeProperty, value); }
		}

        /// <summary>
        /// Id du profil d'intégration des données.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> IntegratedProfileId
		{
			get { return GetValue<System.Nullable<System.Guid>>(IntegratedProfileIdProperty); }
			set { SetValue<System.Nullable<System.Guid>>(IntegratedProfileIdProperty, value); }
		}
		
        /// <summary>
        /// Id du client.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string ClientId
		{
			get { return GetValue<string>(ClientIdProperty); }
			set { SetValue<string>(ClientIdProperty, value); }
		}
		#endregion

		#region Constructeurs

        /// <summary>
        /// Constructeur de la classe FarmGroupView.
        /// </summary>
		public FarmGroupView()
		{
		}
		#endregion
    }
}
