using System;

using System.Diagnostics.CodeAnalysis;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System.CodeDom.Compiler;


namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyConditionDetail
{
    // Reference to model
    using RemarkListValue = RemarkListValue;

	/// <summary>
	/// <para>Classe représentant la vue de l'entité <see cref="Lanlavik.Porc.Core.Common.Remarks.RemarkListValue">RemarkListValue</see>.</para>
	/// </summary>
    public class RemarkListValueView
        : EntityViewBase<RemarkListValue>
    {
		/// <summary>
		/// <para>Déclaration de la propriété représentant l'identifier.</para>
		/// </summary>
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]		
		public static readonly EntityValueProperty<RemarkListValue, RemarkListValueView, System.Guid> IdProperty;
		
		/// <summary>
		/// <para>Déclaration de la propriété représentant la valeur.</para>
		/// </summary>
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]		
		public static readonly EntityValueProperty<RemarkListValue, RemarkListValueView, string> ValueProperty;
		
		/// <summary>
		/// <para>Déclaration de la propriété représentant l'ordre de tri.</para>
		/// </summary>
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]		
		public static readonly EntityValueProperty<RemarkListValue, RemarkListValueView, Nullable<int>> SortProperty;
		
		/// <summary>
		/// <para>Déclaration de la propriété représentant la visibilité.</para>
		/// </summary>
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]		
		public static readonly EntityValueProperty<RemarkListValue, RemarkListValueView, Nullable<bool>> VisibleProperty;
		
		/// <summary>
		/// <para>Déclaration de la propriété indiquant l'utilisation en saisie.</para>
		/// </summary>
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]		
		public static readonly EntityValueProperty<RemarkListValue, RemarkListValueView, Nullable<bool>> IsUsedAsInputProperty;
		
		/// <summary>
		/// <para>Déclaration de la propriété représentant l'instance de la vue.</para>
		/// </summary>
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]		
		public static readonly EntityInstanceProperty<RemarkListValue, RemarkListValueView> RemarkListValueViewInstance;


        static RemarkListValueView()
            
        {
            RemarkListValueViewInstance = new EntityInstanceProperty<RemarkListValue, RemarkListValueView>();
            IdProperty = new EntityValueProperty<RemarkListValue, RemarkListValueView, System.Guid>("Id");
            ValueProperty = new EntityValueProperty<RemarkListValue, RemarkListValueView, string>("Value");
            SortProperty = new EntityValueProperty<RemarkListValue, RemarkListValueView, Nullable<int>>("Sort");
            VisibleProperty = new EntityValueProperty<RemarkListValue, RemarkListValueView, Nullable<bool>>("Visible");
            IsUsedAsInputProperty = new EntityValueProperty<RemarkListValue, RemarkListValueView, Nullable<bool>>("IsUsedAsInput");
        }
        /// <summary>
		/// <para>Propriété représentant la valeur de l'identifier.</para>
        /// </summary>
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid Id {
            get { return GetValue<System.Guid>(IdProperty); }
            set { SetValue<System.Guid>(IdProperty, value); }
        }
        /// <summary>
		/// <para>Propriété représentant la valeur.</para>
        /// </summary>
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Value {
            get { return GetValue<string>(ValueProperty); }
            set { SetValue<string>(ValueProperty, value); }
        }
        /// <summary>
		/// <para>Propriété représentant l'ordre de tri.</para>
        /// </summary>
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<int> Sort {
            get { return GetValue<Nullable<int>>(SortProperty); }
            set { SetValue<Nullable<int>>(SortProperty, value); }
        }
        /// <summary>
		/// <para>Propriété représentant la visibilité.</para>
        /// </summary>
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<bool> Visible {
            get { return GetValue<Nullable<bool>>(VisibleProperty); }
            set { SetValue<Nullable<bool>>(VisibleProperty, value); }
        }
        /// <summary>
		/// <para>Propriété indiquant l'utilisation en saisie.</para>
        /// </summary>
        [GeneratedCode(@"Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<bool> IsUsedAsInput {
            get { return GetValue<Nullable<bool>>(IsUsedAsInputProperty); }
            set { SetValue<Nullable<bool>>(IsUsedAsInputProperty, value); }
        }
    }
}
