using System;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Breeding.Inputs.LactationsBreeding.LactationBreeding {
	/// <summary>
	/// Provides a display of <see cref="Lanlavik.Porc.Core.Breeding.Inputs.LactationsBreeding.LactationBreeding.LactationBreeding" />.
	/// </summary>
	public partial class LactationBreedingView
		: EntityViewBase<LactationBreeding> {
		/// <summary>
		/// Instance of the view element
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<LactationBreeding, LactationBreedingView> LactationBreedingViewInstance = new EntityInstanceProperty<LactationBreeding, LactationBreedingView>();

		/// <summary>
		/// Description of element <see cref="LactationBreeding.Id"/> (<see cref="LactationBreedingView.Id"/>)
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LactationBreeding, LactationBreedingView, System.Guid> IdProperty = new EntityValueProperty<LactationBreeding, LactationBreedingView, System.Guid>("Id");

		/// <summary>
		/// Description of element <see cref="LactationBreeding.SourceDistributionDate"/> (<see cref="LactationBreedingView.SourceDistributionDate"/>)
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LactationBreeding, LactationBreedingView, System.DateTime> SourceDistributionDateProperty = new EntityValueProperty<LactationBreeding, LactationBreedingView, System.DateTime>("SourceDistributionDate");

		/// <summary>
		/// Description of element <see cref="LactationBreeding.GivenBirth"/> (<see cref="LactationBreedingView.GivenBirth"/>)
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LactationBreeding, LactationBreedingView, System.Nullable<int>> GivenBirthProperty = new EntityValueProperty<LactationBreeding, LactationBreedingView, System.Nullable<int>>("GivenBirth");

		/// <summary>
		/// Description of element <see cref="LactationBreeding.WeanedCount"/> (<see cref="LactationBreedingView.WeanedCount"/>)
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LactationBreeding, LactationBreedingView, System.Nullable<decimal>> WeanedCountProperty = new EntityValueProperty<LactationBreeding, LactationBreedingView, System.Nullable<decimal>>("WeanedCount");

		/// <summary>
		/// Description of element <see cref="LactationBreeding.SowStayDays"/> (<see cref="LactationBreedingView.SowStayDays"/>)
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LactationBreeding, LactationBreedingView, int> SowStayDaysProperty = new EntityValueProperty<LactationBreeding, LactationBreedingView, int>("SowStayDays");

		/// <summary>
		/// Description of element <see cref="LactationBreeding.SowsGroupId"/> (<see cref="LactationBreedingView.SowsGroupId"/>)
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LactationBreeding, LactationBreedingView, System.Nullable<Guid>> SowsGroupIdProperty = new EntityValueProperty<LactationBreeding, LactationBreedingView, System.Nullable<Guid>>("SowsGroupId");

		/// <summary>
		/// Description of element <see cref="LactationBreeding.IsAdoption"/> (<see cref="LactationBreedingView.IsAdoption"/>)
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LactationBreeding, LactationBreedingView, bool> IsAdoptionProperty = new EntityValueProperty<LactationBreeding, LactationBreedingView, bool>("IsAdoption");

		/// <summary>
		/// Description of element <see cref="LactationBreeding.AdoptionSowCount"/> (<see cref="LactationBreedingView.AdoptionSowCount"/>)
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LactationBreeding, LactationBreedingView, decimal> AdoptionSowCountProperty = new EntityValueProperty<LactationBreeding, LactationBreedingView, decimal>("AdoptionSowCount");

		/// <summary>
		/// Description of element <see cref="LactationBreeding.SowInPiletCount"/> (<see cref="LactationBreedingView.SowInPiletCount"/>)
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LactationBreeding, LactationBreedingView, decimal> SowInPiletCountProperty = new EntityValueProperty<LactationBreeding, LactationBreedingView, decimal>("SowInPiletCount");

		/// <summary>
		/// Description of element <see cref="LactationBreeding.CheckCodeIds"/> (<see cref="LactationBreedingView.CheckCodeIds"/>)
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListPrimitiveProperty<LactationBreeding, LactationBreedingView, System.Guid> CheckCodeIdsProperty = new EntityListPrimitiveProperty<LactationBreeding, LactationBreedingView, System.Guid>("CheckCodeIds");

		/// <summary>
		/// Description of element <see cref="LactationBreeding.CommentSowDistributionId"/> (<see cref="LactationBreedingView.CommentSowDistributionId"/>)
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LactationBreeding, LactationBreedingView, System.Nullable<Guid>> CommentSowDistributionIdProperty = new EntityValueProperty<LactationBreeding, LactationBreedingView, System.Nullable<Guid>>("CommentSowDistributionId");

		/// <summary>
		/// Description of element <see cref="LactationBreeding.FosteringId"/> (<see cref="LactationBreedingView.FosteringId"/>)
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LactationBreeding, LactationBreedingView, System.Nullable<Guid>> FosteringIdProperty = new EntityValueProperty<LactationBreeding, LactationBreedingView, System.Nullable<Guid>>("FosteringId");

		/// <summary>
		/// Description of element <see cref="LactationBreeding.SanitaryId"/> (<see cref="LactationBreedingView.SanitaryId"/>)
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<LactationBreeding, LactationBreedingView, System.Nullable<Guid>> SanitaryIdProperty = new EntityValueProperty<LactationBreeding, LactationBreedingView, System.Nullable<Guid>>("SanitaryId");
		#region Properties

		#endregion
	}
}
