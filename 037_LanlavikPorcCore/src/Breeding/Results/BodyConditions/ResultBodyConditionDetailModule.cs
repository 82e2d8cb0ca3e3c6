using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;

using Lanlavik.Data;
using Lanlavik.ComponentModel;
using Lanlavik.Rights;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Rights;

using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Breeding.Results.BodyConditions;
using Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition;
using Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyConditionDetail;
using Lanlavik.Porc.Core.Breeding.Reports;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
	/// <summary>
	/// Module du détail du bilan d'état corporel.
	/// </summary>
	public class ResultBodyConditionDetailModule : Lanlavik.Porc.Core.Common.Modules.POItemModule<UIBodyConditionDetail, Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyConditionDetail.UIBodyConditionDetailView>
	{
		#region Properties

		public Lanlavik.Porc.Core.Company.Navigations.NavigationContext CurrentNavigationContext
		{
			get { return InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext; }
		}

		public Lanlavik.Porc.Core.Breeding.Results.BodyConditions.FilterBodyConditionModule FilterModule
		{
			get { return InstanceFor<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.FilterBodyConditionModule>(Lanlavik.Porc.Core.Breeding.Results.BodyConditions.FilterBodyConditionModule.Description); }
		}

		/// <summary>
		/// Titre pour l'entrée de l'épaisseur de lard
		/// </summary>
		public string BackfatThicknessEntryHeader
		{
			// The header is built from both the preference remarks and the item's remarks, so it
			// can differ from one loaded result to another. The last argument is false for every
			// header on this screen.
			get { return BodyConditionRule.GetBodyConditionHeader(CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks, BodyConditionKind.BackfatThickness, BodyConditionEvent.Entry, false); }
		}

		/// <summary>
		/// Titre pour l'entrée de l'épaisseur de muscle
		/// </summary>
		public string MuscleThicknessEntryHeader
		{
			get { return BodyConditionRule.GetBodyConditionHeader(CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks, BodyConditionKind.MuscleThickness, BodyConditionEvent.Entry, false); }
		}

		/// <summary>
		/// Titre pour l'entrée de la note
		/// </summary>
		public string NoteEntryHeader
		{
			get { return BodyConditionRule.GetBodyConditionHeader(CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks, BodyConditionKind.Note, BodyConditionEvent.Entry, false); }
		}

		/// <summary>
		/// Titre pour l'entrée du poids
		/// </summary>
		public string WeightEntryHeader
		{
			get { return BodyConditionRule.GetBodyConditionHeader(CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks, BodyConditionKind.Weight, BodyConditionEvent.Entry, false); }
		}

		/// <summary>
		/// Titre pour la couverture de l'épaisseur de lard
		/// </summary>
		public string BackfatThicknessCoveringHeader
		{
			get { return BodyConditionRule.GetBodyConditionHeader(CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks, BodyConditionKind.BackfatThickness, BodyConditionEvent.Covering, false); }
		}

		/// <summary>
		/// Titre pour la couverture de l'épaisseur de muscle
		/// </summary>
		public string MuscleThicknessCoveringHeader
		{
			get { return BodyConditionRule.GetBodyConditionHeader(CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks, BodyConditionKind.MuscleThickness, BodyConditionEvent.Covering, false); }
		}

		/// <summary>
		/// Titre pour la couverture de la note
		/// </summary>
		public string NoteCoveringHeader
		{
			get { return BodyConditionRule.GetBodyConditionHeader(CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks, BodyConditionKind.Note, BodyConditionEvent.Covering, false); }
		}

		/// <summary>
		/// Titre pour la couverture du poids
		/// </summary>
		public string WeightCoveringHeader
		{
			get { return BodyConditionRule.GetBodyConditionHeader(CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks, BodyConditionKind.Weight, BodyConditionEvent.Covering, false); }
		}

		/// <summary>
		/// Titre pour l'entrée de l'épaisseur de lard sur la fin de lactation
		/// </summary>
		public string BackfatThicknessEarlyPregnancyHeader
		{
			get { return BodyConditionRule.GetBodyConditionHeader(CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks, BodyConditionKind.BackfatThickness, BodyConditionEvent.EarlyPregnancy, false); }
		}

		/// <summary>
		/// Titre pour l'entrée de l'épaisseur de muscle sur la fin de lactation
		/// </summary>
		public string MuscleThicknessEarlyPregnancyHeader
		{
			get { return BodyConditionRule.GetBodyConditionHeader(CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks, BodyConditionKind.MuscleThickness, BodyConditionEvent.EarlyPregnancy, false); }
		}

		/// <summary>
		/// Titre pour l'entrée de la note sur la fin de lactation
		/// </summary>
		public string NoteEarlyPregnancyHeader
		{
			get { return BodyConditionRule.GetBodyConditionHeader(CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks, BodyConditionKind.Note, BodyConditionEvent.EarlyPregnancy, false); }
		}

		/// <summary>
		/// Titre pour l'entrée du poids sur la fin de lactation
		/// </summary>
		public string WeightEarlyPregnancyHeader
		{
			get { return BodyConditionRule.GetBodyConditionHeader(CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks, BodyConditionKind.Weight, BodyConditionEvent.EarlyPregnancy, false); }
		}

		/// <summary>
		/// Titre pour le gain de l'épaisseur de lard
		/// </summary>
		public string BackfatThicknessPregnancyHeader
		{
			get { return BodyConditionRule.GetBodyConditionHeader(CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks, BodyConditionKind.BackfatThickness, BodyConditionEvent.Pregnancy, false); }
		}

		/// <summary>
		/// Titre pour le gain d'épaisseur de muscle
		/// </summary>
		public string MuscleThicknessPregnancyHeader
		{
			get { return BodyConditionRule.GetBodyConditionHeader(CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks, BodyConditionKind.MuscleThickness, BodyConditionEvent.Pregnancy, false); }
		}

		/// <summary>
		/// Titre pour le gain de la note
		/// </summary>
		public string NotePregnancyHeader
		{
			get { return BodyConditionRule.GetBodyConditionHeader(CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks, BodyConditionKind.Note, BodyConditionEvent.Pregnancy, false); }
		}

		/// <summary>
		/// Titre pour le gain du poids
		/// </summary>
		public string WeightPregnancyHeader
		{
			get { return BodyConditionRule.GetBodyConditionHeader(CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks, BodyConditionKind.Weight, BodyConditionEvent.Pregnancy, false); }
		}

		/// <summary>
		/// Titre pour la mise bas de l'épaisseur de lard
		/// </summary>
		public string BackfatThicknessFarrowingHeader
		{
			get { return BodyConditionRule.GetBodyConditionHeader(CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks, BodyConditionKind.BackfatThickness, BodyConditionEvent.Farrowing, false); }
		}

		/// <summary>
		/// Titre pour la mise bas de l'épaisseur de muscle
		/// </summary>
		public string MuscleThicknessFarrowingHeader
		{
			get { return BodyConditionRule.GetBodyConditionHeader(CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks, BodyConditionKind.MuscleThickness, BodyConditionEvent.Farrowing, false); }
		}

		/// <summary>
		/// Titre pour la mise bas de la note
		/// </summary>
		public string NoteFarrowingHeader
		{
			get { return BodyConditionRule.GetBodyConditionHeader(CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks, BodyConditionKind.Note, BodyConditionEvent.Farrowing, false); }
		}

		/// <summary>
		/// Titre pour la mise bas du poids
		/// </summary>
		public string WeightFarrowingHeader
		{
			get { return BodyConditionRule.GetBodyConditionHeader(CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks, BodyConditionKind.Weight, BodyConditionEvent.Farrowing, false); }
		}

		/// <summary>
		/// Titre pour la perte de l'épaisseur de lard à l'allaitement
		/// </summary>
		public string BackfatThicknessWeaningHeader
		{
			get { return BodyConditionRule.GetBodyConditionHeader(CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks, BodyConditionKind.BackfatThickness, BodyConditionEvent.AfterWeaning, false); }
		}

		/// <summary>
		/// Titre pour la perte d'épaisseur de muscle à l'allaitement
		/// </summary>
		public string MuscleThicknessWeaningHeader
		{
			get { return BodyConditionRule.GetBodyConditionHeader(CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks, BodyConditionKind.MuscleThickness, BodyConditionEvent.AfterWeaning, false); }
		}

		/// <summary>
		/// Titre pour la perte de la note à l'allaitement
		/// </summary>
		public string NoteWeaningHeader
		{
			get { return BodyConditionRule.GetBodyConditionHeader(CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks, BodyConditionKind.Note, BodyConditionEvent.AfterWeaning, false); }
		}

		/// <summary>
		/// Titre pour la perte du poids à l'allaitement
		/// </summary>
		public string WeightWeaningHeader
		{
			get { return BodyConditionRule.GetBodyConditionHeader(CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks, BodyConditionKind.Weight, BodyConditionEvent.AfterWeaning, false); }
		}

		/// <summary>
		/// Formule pour l'entrée de l'épaisseur de lard
		/// </summary>
		public string BackfatThicknessEntryFormatText
		{
			// The formula text takes the kind and stage first, which is the reverse of the
			// argument order of the header call.
			get { return BodyConditionRule.GetFormatText(BodyConditionKind.BackfatThickness, BodyConditionEvent.Entry, CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks); }
		}

		/// <summary>
		/// Formule pour l'entrée de l'épaisseur de muscle
		/// </summary>
		public string MuscleThicknessEntryFormatText
		{
			get { return BodyConditionRule.GetFormatText(BodyConditionKind.MuscleThickness, BodyConditionEvent.Entry, CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks); }
		}

		/// <summary>
		/// Formule pour l'entrée dans la grille de la note
		/// </summary>
		public string NoteEntryFormatText
		{
			get { return BodyConditionRule.GetFormatText(BodyConditionKind.Note, BodyConditionEvent.Entry, CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks); }
		}

		/// <summary>
		/// Formule pour l'entrée du poids
		/// </summary>
		public string WeightEntryFormatText
		{
			get { return BodyConditionRule.GetFormatText(BodyConditionKind.Weight, BodyConditionEvent.Entry, CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks); }
		}

		/// <summary>
		/// Formule pour la couverture de l'épaisseur de lard
		/// </summary>
		public string BackfatThicknessCoveringFormatText
		{
			get { return BodyConditionRule.GetFormatText(BodyConditionKind.BackfatThickness, BodyConditionEvent.Covering, CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks); }
		}

		/// <summary>
		/// Formule pour la couverture de l'épaisseur de muscle
		/// </summary>
		public string MuscleThicknessCoveringFormatText
		{
			get { return BodyConditionRule.GetFormatText(BodyConditionKind.MuscleThickness, BodyConditionEvent.Covering, CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks); }
		}

		/// <summary>
		/// Formule pour la couverture de la note
		/// </summary>
		public string NoteCoveringFormatText
		{
			get { return BodyConditionRule.GetFormatText(BodyConditionKind.Note, BodyConditionEvent.Covering, CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks); }
		}

		/// <summary>
		/// Formule pour la couverture du poids
		/// </summary>
		public string WeightCoveringFormatText
		{
			get { return BodyConditionRule.GetFormatText(BodyConditionKind.Weight, BodyConditionEvent.Covering, CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks); }
		}

		/// <summary>
		/// Formule pour l'entrée de l'épaisseur de lard sur la fin de lactation
		/// </summary>
		public string BackfatThicknessEarlyPregnancyFormatText
		{
			get { return BodyConditionRule.GetFormatText(BodyConditionKind.BackfatThickness, BodyConditionEvent.EarlyPregnancy, CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks); }
		}

		/// <summary>
		/// Formule pour l'entrée de l'épaisseur de muscle sur la fin de lactation
		/// </summary>
		public string MuscleThicknessEarlyPregnancyFormatText
		{
			get { return BodyConditionRule.GetFormatText(BodyConditionKind.MuscleThickness, BodyConditionEvent.EarlyPregnancy, CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks); }
		}

		/// <summary>
		/// Formule pour l'entrée de la note sur la fin de lactation
		/// </summary>
		public string NoteEarlyPregnancyFormatText
		{
			get { return BodyConditionRule.GetFormatText(BodyConditionKind.Note, BodyConditionEvent.EarlyPregnancy, CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks); }
		}

		/// <summary>
		/// Formule pour l'entrée du poids sur la fin de lactation
		/// </summary>
		public string WeightEarlyPregnancyFormatText
		{
			get { return BodyConditionRule.GetFormatText(BodyConditionKind.Weight, BodyConditionEvent.EarlyPregnancy, CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks); }
		}

		/// <summary>
		/// Formule pour le gain de l'épaisseur de lard
		/// </summary>
		public string BackfatThicknessPregnancyFormatText
		{
			get { return BodyConditionRule.GetFormatText(BodyConditionKind.BackfatThickness, BodyConditionEvent.Pregnancy, CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks); }
		}

		/// <summary>
		/// Formule pour le gain d'épaisseur de muscle
		/// </summary>
		public string MuscleThicknessPregnancyFormatText
		{
			get { return BodyConditionRule.GetFormatText(BodyConditionKind.MuscleThickness, BodyConditionEvent.Pregnancy, CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks); }
		}

		/// <summary>
		/// Formule pour le gain de la note
		/// </summary>
		public string NotePregnancyFormatText
		{
			get { return BodyConditionRule.GetFormatText(BodyConditionKind.Note, BodyConditionEvent.Pregnancy, CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks); }
		}

		/// <summary>
		/// Formule pour le gain du poids
		/// </summary>
		public string WeightPregnancyFormatText
		{
			get { return BodyConditionRule.GetFormatText(BodyConditionKind.Weight, BodyConditionEvent.Pregnancy, CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks); }
		}

		/// <summary>
		/// Formule pour la mise bas de l'épaisseur de lard
		/// </summary>
		public string BackfatThicknessFarrowingFormatText
		{
			get { return BodyConditionRule.GetFormatText(BodyConditionKind.BackfatThickness, BodyConditionEvent.Farrowing, CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks); }
		}

		/// <summary>
		/// Formule pour la mise bas de l'épaisseur de muscle
		/// </summary>
		public string MuscleThicknessFarrowingFormatText
		{
			get { return BodyConditionRule.GetFormatText(BodyConditionKind.MuscleThickness, BodyConditionEvent.Farrowing, CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks); }
		}

		/// <summary>
		/// Formule pour la mise bas de la note
		/// </summary>
		public string NoteFarrowingFormatText
		{
			get { return BodyConditionRule.GetFormatText(BodyConditionKind.Note, BodyConditionEvent.Farrowing, CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks); }
		}

		/// <summary>
		/// Formule pour la mise bas du poids
		/// </summary>
		public string WeightFarrowingFormatText
		{
			get { return BodyConditionRule.GetFormatText(BodyConditionKind.Weight, BodyConditionEvent.Farrowing, CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks); }
		}

		/// <summary>
		/// Formule pour la perte de l'épaisseur de lard à l'allaitement
		/// </summary>
		public string BackfatThicknessWeaningFormatText
		{
			get { return BodyConditionRule.GetFormatText(BodyConditionKind.BackfatThickness, BodyConditionEvent.AfterWeaning, CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks); }
		}

		/// <summary>
		/// Formule pour la perte d'épaisseur de muscle à l'allaitement
		/// </summary>
		public string MuscleThicknessWeaningFormatText
		{
			get { return BodyConditionRule.GetFormatText(BodyConditionKind.MuscleThickness, BodyConditionEvent.AfterWeaning, CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks); }
		}

		/// <summary>
		/// Formule pour la perte de la note à l'allaitement
		/// </summary>
		public string NoteWeaningFormatText
		{
			get { return BodyConditionRule.GetFormatText(BodyConditionKind.Note, BodyConditionEvent.AfterWeaning, CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks); }
		}

		/// <summary>
		/// Formule pour la perte du poids à l'allaitement
		/// </summary>
		public string WeightWeaningFormatText
		{
			get { return BodyConditionRule.GetFormatText(BodyConditionKind.Weight, BodyConditionEvent.AfterWeaning, CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks); }
		}

		/// <summary>
		/// Formule pour le gain de l'épaisseur de lard
		/// </summary>
		public string BackfatThicknessPregnancyGainFormatText
		{
			// No stage is passed here, so the gain formula and the loss formula of the same
			// measure get the same text.
			get { return BodyConditionRule.GetFormatText(BodyConditionKind.BackfatThickness, null, CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks); }
		}

		/// <summary>
		/// Formule pour la perte de l'épaisseur de lard
		/// </summary>
		public string BackfatThicknessLactationLossFormatText
		{
			// This text is the same as the pregnancy gain text for backfat thickness, because both
			// pass a null stage.
			get { return BodyConditionRule.GetFormatText(BodyConditionKind.BackfatThickness, null, CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks); }
		}

		/// <summary>
		/// Formule pour le gain d'épaisseur de muscle
		/// </summary>
		public string MuscleThicknessPregnancyGainFormatText
		{
			get { return BodyConditionRule.GetFormatText(BodyConditionKind.MuscleThickness, null, CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks); }
		}

		/// <summary>
		/// Formule pour la perte d'épaisseur de muscle
		/// </summary>
		public string MuscleThicknessLactationLossFormatText
		{
			get { return BodyConditionRule.GetFormatText(BodyConditionKind.MuscleThickness, null, CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks); }
		}

		/// <summary>
		/// Formule pour le gain de la note
		/// </summary>
		public string NotePregnancyGainFormatText
		{
			get { return BodyConditionRule.GetFormatText(BodyConditionKind.Note, null, CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks); }
		}

		/// <summary>
		/// Formule pour la perte de la note
		/// </summary>
		public string NoteLactationLossFormatText
		{
			get { return BodyConditionRule.GetFormatText(BodyConditionKind.Note, null, CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks); }
		}

		/// <summary>
		/// Formule pour le gain du poids truies
		/// </summary>
		public string WeightPregnancyGainFormatText
		{
			get { return BodyConditionRule.GetFormatText(BodyConditionKind.Weight, null, CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks); }
		}

		/// <summary>
		/// Formule pour la perte du poids truies
		/// </summary>
		public string WeightLactationLossFormatText
		{
			get { return BodyConditionRule.GetFormatText(BodyConditionKind.Weight, null, CurrentItem.Entity.PreferenceBodyConditionRemarks, CurrentItem.Entity.Remarks); }
		}

		// <summary>
		// Droit d'accès à la fonctionnalité du menu 'Lancer l'entrée d'épaisseur de lard'
		// </summary>
		public RightType BackfatThicknessEntryRightType
		{
			// Visibility depends only on the preference remarks for this measure and stage. The
			// item's own remarks are not used, unlike the header and formula.
			get { return BodyConditionRule.GetBodyConditionRightType(CurrentItem.Entity.PreferenceBodyConditionRemarks, BodyConditionKind.BackfatThickness, BodyConditionEvent.Entry); }
		}

		// <summary>
		// Droit d'accès à la fonctionnalité du menu 'Lancer l'entrée d'épaisseurs de muscle'
		// </summary>
		public RightType MuscleThicknessEntryRightType
		{
			get { return BodyConditionRule.GetBodyConditionRightType(CurrentItem.Entity.PreferenceBodyConditionRemarks, BodyConditionKind.MuscleThickness, BodyConditionEvent.Entry); }
		}

		// <summary>
		// Droit d'accès à la fonctionnalité du menu 'Lancer l'entrée de note d'état corporel'
		// </summary>
		public RightType NoteEntryRightType
		{
			get { return BodyConditionRule.GetBodyConditionRightType(CurrentItem.Entity.PreferenceBodyConditionRemarks, BodyConditionKind.Note, BodyConditionEvent.Entry); }
		}

		// <summary>
		// Droit d'accès à la fonctionnalité du menu 'Lancer l'entrée de poids'
		// </summary>
		public RightType WeightEntryRightType
		{
			get { return BodyConditionRule.GetBodyConditionRightType(CurrentItem.Entity.PreferenceBodyConditionRemarks, BodyConditionKind.Weight, BodyConditionEvent.Entry); }
		}

		// <summary>
		// Droit d'accès à la fonctionnalité du menu 'Lancer la couverture d'épaisseur de lard'
		// </summary>
		public RightType BackfatThicknessCoveringRightType
		{
			get { return BodyConditionRule.GetBodyConditionRightType(CurrentItem.Entity.PreferenceBodyConditionRemarks, BodyConditionKind.BackfatThickness, BodyConditionEvent.Covering); }
		}

		// <summary>
		// Droit d'accès à la fonctionnalité du menu 'Lancer la couverture d'épaisseur de muscle'
		// </summary>
		public RightType MuscleThicknessCoveringRightType
		{
			get { return BodyConditionRule.GetBodyConditionRightType(CurrentItem.Entity.PreferenceBodyConditionRemarks, BodyConditionKind.MuscleThickness, BodyConditionEvent.Covering); }
		}

		// <summary>
		// Droit d'accès à la fonctionnalité du menu 'Lancer la couverture de note d'état corporel'
		// </summary>
		public RightType NoteCoveringRightType
		{
			get { return BodyConditionRule.GetBodyConditionRightType(CurrentItem.Entity.PreferenceBodyConditionRemarks, BodyConditionKind.Note, BodyConditionEvent.Covering); }
		}

		// <summary>
		// Droit d'accès à la fonctionnalité du menu 'Lancer la couverture de poids'
		// </summary>
		public RightType WeightCoveringRightType
		{
			get { return BodyConditionRule.GetBodyConditionRightType(CurrentItem.Entity.PreferenceBodyConditionRemarks, BodyConditionKind.Weight, BodyConditionEvent.Covering); }
		}

		// <summary>
		// Droit d'accès à la fonctionnalité du menu 'Lancer la couverture d'épaisseur de lard sur la fin de lactation'
		// </summary>
		public RightType BackfatThicknessEarlyPregnancyRightType
		{
			get { return BodyConditionRule.GetBodyConditionRightType(CurrentItem.Entity.PreferenceBodyConditionRemarks, BodyConditionKind.BackfatThickness, BodyConditionEvent.EarlyPregnancy); }
		}

		// <summary>
		// Droit d'accès à la fonctionnalité du menu 'Lancer la couverture d'épaisseur de muscle sur la fin de lactation'
		// </summary>
		public RightType MuscleThicknessEarlyPregnancyRightType
		{
			get { return BodyConditionRule.GetBodyConditionRightType(CurrentItem.Entity.PreferenceBodyConditionRemarks, BodyConditionKind.MuscleThickness, BodyConditionEvent.EarlyPregnancy); }
		}

		// <summary>
		// Droit d'accès à la fonctionnalité du menu 'Lancer la couverture de note d'état corporel sur la fin de lactation'
		// </summary>
		public RightType NoteEarlyPregnancyRightType
		{
			get { return BodyConditionRule.GetBodyConditionRightType(CurrentItem.Entity.PreferenceBodyConditionRemarks, BodyConditionKind.Note, BodyConditionEvent.EarlyPregnancy); }
		}

		// <summary>
		// Droit d'accès à la fonctionnalité du menu 'Lancer la couverture de poids sur la fin de lactation'
		// </summary>
		public RightType WeightEarlyPregnancyRightType
		{
			get { return BodyConditionRule.GetBodyConditionRightType(CurrentItem.Entity.PreferenceBodyConditionRemarks, BodyConditionKind.Weight, BodyConditionEvent.EarlyPregnancy); }
		}

		// <summary>
		// Droit d'accès à la fonctionnalité du menu 'Lancer le gain d'épaisseur de lard'
		// </summary>
		public RightType BackfatThicknessPregnancyRightType
		{
			get { return BodyConditionRule.GetBodyConditionRightType(CurrentItem.Entity.PreferenceBodyConditionRemarks, BodyConditionKind.BackfatThickness, BodyConditionEvent.Pregnancy); }
		}

		// <summary>
		// Droit d'accès à la fonctionnalité du menu 'Lancer le gain d'épaisseur de muscle'
		// </summary>
		public RightType MuscleThicknessPregnancyRightType
		{
			get { return BodyConditionRule.GetBodyConditionRightType(CurrentItem.Entity.PreferenceBodyConditionRemarks, BodyConditionKind.MuscleThickness, BodyConditionEvent.Pregnancy); }
		}

		// <summary>
		// Droit d'accès à la fonctionnalité du menu 'Lancer le gain de note d'état corporel'
		// </summary>
		public RightType NotePregnancyRightType
		{
			get { return BodyConditionRule.GetBodyConditionRightType(CurrentItem.Entity.PreferenceBodyConditionRemarks, BodyConditionKind.Note, BodyConditionEvent.Pregnancy); }
		}

		// <summary>
		// Droit d'accès à la fonctionnalité du menu 'Lancer le gain du poids'
		// </summary>
		public RightType WeightPregnancyRightType
		{
			get { return BodyConditionRule.GetBodyConditionRightType(CurrentItem.Entity.PreferenceBodyConditionRemarks, BodyConditionKind.Weight, BodyConditionEvent.Pregnancy); }
		}

		// <summary>
		// Droit d'accès à la fonctionnalité du menu 'Lancer la mise bas de l'épaisseur de lard'
		// </summary>
		public RightType BackfatThicknessFarrowingRightType
		{
			get { return BodyConditionRule.GetBodyConditionRightType(CurrentItem.Entity.PreferenceBodyConditionRemarks, BodyConditionKind.BackfatThickness, BodyConditionEvent.Farrowing); }
		}

		// <summary>
		// Droit d'accès à la fonctionnalité du menu 'Lancer la mise bas de l'épaisseur de muscle'
		// </summary>
		public RightType MuscleThicknessFarrowingRightType
		{
			get { return BodyConditionRule.GetBodyConditionRightType(CurrentItem.Entity.PreferenceBodyConditionRemarks, BodyConditionKind.MuscleThickness, BodyConditionEvent.Farrowing); }
		}

		// <summary>
		// Droit d'accès à la fonctionnalité du menu 'Lancer la mise bas de la note d'état corporel'
		// </summary>
		public RightType NoteFarrowingRightType
		{
			get { return BodyConditionRule.GetBodyConditionRightType(CurrentItem.Entity.PreferenceBodyConditionRemarks, BodyConditionKind.Note, BodyConditionEvent.Farrowing); }
		}

		// <summary>
		// Droit d'accès à la fonctionnalité du menu 'Lancer la mise bas du poids'
		// </summary>
		public RightType WeightFarrowingRightType
		{
			get { return BodyConditionRule.GetBodyConditionRightType(CurrentItem.Entity.PreferenceBodyConditionRemarks, BodyConditionKind.Weight, BodyConditionEvent.Farrowing); }
		}

		// <summary>
		// Droit d'accès à la fonctionnalité du menu 'Lancer la perte d'épaisseur de lard à l'allaitement'
		// </summary>
		public RightType BackfatThicknessWeaningRightType
		{
			get { return BodyConditionRule.GetBodyConditionRightType(CurrentItem.Entity.PreferenceBodyConditionRemarks, BodyConditionKind.BackfatThickness, BodyConditionEvent.AfterWeaning); }
		}

		// <summary>
		// Droit d'accès à la fonctionnalité du menu 'Lancer la perte d'épaisseur de muscle à l'allaitement'
		// </summary>
		public RightType MuscleThicknessWeaningRightType
		{
			get { return BodyConditionRule.GetBodyConditionRightType(CurrentItem.Entity.PreferenceBodyConditionRemarks, BodyConditionKind.MuscleThickness, BodyConditionEvent.AfterWeaning); }
		}

		// <summary>
		// Droit d'accès à la fonctionnalité du menu 'Lancer la perte de note d'état corporel à l'allaitement'
		// </summary>
		public RightType NoteWeaningRightType
		{
			get { return BodyConditionRule.GetBodyConditionRightType(CurrentItem.Entity.PreferenceBodyConditionRemarks, BodyConditionKind.Note, BodyConditionEvent.AfterWeaning); }
		}

		// <summary>
		// Droit d'accès à la fonctionnalité du menu 'Lancer la perte de poids à l'allaitement'
		// </summary>
		public RightType WeightWeaningRightType
		{
			get { return BodyConditionRule.GetBodyConditionRightType(CurrentItem.Entity.PreferenceBodyConditionRemarks, BodyConditionKind.Weight, BodyConditionEvent.AfterWeaning); }
		}

		// <summary>
		// Droit d'accès à la fonctionnalité du menu 'Lancer le gain d'épaisseur de lard'
		// </summary>
		public RightType BackfatThicknessPregnancyGainRightType
		{
			get {
				// Gain and loss columns have no stage, so they are shown whenever any preference
				// remark has this kind, whatever its stage. A null or empty remark list hides
				// them.
				if (CurrentItem.Entity.PreferenceBodyConditionRemarks.IsNotNullOrEmpty()
					&& CurrentItem.Entity.PreferenceBodyConditionRemarks.Any(item => item.BodyConditionKind == BodyConditionKind.BackfatThickness))
					return Lanlavik.Rights.RightType.Visible;
				else return Lanlavik.Rights.RightType.Hidden;
			}
		}

		// <summary>
		// Droit d'accès à la fonctionnalité du menu 'Lancer la perte d'épaisseur de lard'
		// </summary>
		public RightType BackfatThicknessLactationLossRightType
		{
			get {
				if (CurrentItem.Entity.PreferenceBodyConditionRemarks.IsNotNullOrEmpty()
					&& CurrentItem.Entity.PreferenceBodyConditionRemarks.Any(item => item.BodyConditionKind == BodyConditionKind.BackfatThickness))
					return Lanlavik.Rights.RightType.Visible;
				else return Lanlavik.Rights.RightType.Hidden;
			}
		}

		// <summary>
		// Droit d'accès à la fonctionnalité du menu 'Lancer le gain d'épaisseur de muscle'
		// </summary>
		public RightType MuscleThicknessPregnancyGainRightType
		{
			get {
				if (CurrentItem.Entity.PreferenceBodyConditionRemarks.IsNotNullOrEmpty()
					&& CurrentItem.Entity.PreferenceBodyConditionRemarks.Any(item => item.BodyConditionKind == BodyConditionKind.MuscleThickness))
					return Lanlavik.Rights.RightType.Visible;
				else return Lanlavik.Rights.RightType.Hidden;
			}
		}

		// <summary>
		// Droit d'accès à la fonctionnalité du menu 'Lancer la perte d'épaisseur de muscle'
		// </summary>
		public RightType MuscleThicknessLactationLossRightType
		{
			get {
				if (CurrentItem.Entity.PreferenceBodyConditionRemarks.IsNotNullOrEmpty()
					&& CurrentItem.Entity.PreferenceBodyConditionRemarks.Any(item => item.BodyConditionKind == BodyConditionKind.MuscleThickness))
					return Lanlavik.Rights.RightType.Visible;
				else return Lanlavik.Rights.RightType.Hidden;
			}
		}

		// <summary>
		// Droit d'accès à la fonctionnalité du menu 'Lancer la gain de note d'état corporel'
		// </summary>
		public RightType NotePregnancyGainRightType
		{
			get {
				if (CurrentItem.Entity.PreferenceBodyConditionRemarks.IsNotNullOrEmpty()
					&& CurrentItem.Entity.PreferenceBodyConditionRemarks.Any(item => item.BodyConditionKind == BodyConditionKind.Note))
					return Lanlavik.Rights.RightType.Visible;
				else return Lanlavik.Rights.RightType.Hidden;
			}
		}

		// <summary>
		// Droit d'accès à la fonctionnalité du menu 'Lancer la perte de note d'état corporel'
		// </summary>
		public RightType NoteLactationLossRightType
		{
			get {
				if (CurrentItem.Entity.PreferenceBodyConditionRemarks.IsNotNullOrEmpty()
					&& CurrentItem.Entity.PreferenceBodyConditionRemarks.Any(item => item.BodyConditionKind == BodyConditionKind.Note))
					return Lanlavik.Rights.RightType.Visible;
				else return Lanlavik.Rights.RightType.Hidden;
			}
		}

		// <summary>
		// Droit d'accès à la fonctionnalité du menu 'Lancer le gain de poids'
		// </summary>
		public RightType WeightPregnancyGainRightType
		{
			get {
				if (CurrentItem.Entity.PreferenceBodyConditionRemarks.IsNotNullOrEmpty()
					&& CurrentItem.Entity.PreferenceBodyConditionRemarks.Any(item => item.BodyConditionKind == BodyConditionKind.Weight))
					return Lanlavik.Rights.RightType.Visible;
				else return Lanlavik.Rights.RightType.Hidden;
			}
		}

		// <summary>
		// Droit d'accès à la fonctionnalité du menu 'Lancer la perte de poids'
		// </summary>
		public RightType WeightLactationLossRightType
		{
			get {
				if (CurrentItem.Entity.PreferenceBodyConditionRemarks.IsNotNullOrEmpty()
					&& CurrentItem.Entity.PreferenceBodyConditionRemarks.Any(item => item.BodyConditionKind == BodyConditionKind.Weight))
					return Lanlavik.Rights.RightType.Visible;
				else return Lanlavik.Rights.RightType.Hidden;
			}
		}
		// <summary>
		// droit d'accès au champ 'numéro de site', visible si plusieurs unités de reproduction
		// </summary>
		public RightType SiteNumberRightType
		{
			get {
				var rightType = Lanlavik.Rights.RightType.Hidden;
				// This loads the production units on every read of the property.
				var productionUnitsResult = InstanceFor<Lanlavik.Porc.Core.Company.FarmDataProvider>(Lanlavik.Porc.Core.Company.FarmDataProvider.Description).LoadProductionUnits(CurrentNavigationContext.POContext);
				if (productionUnitsResult.IsSuccess && productionUnitsResult.Value.IsNotNullOrEmpty())
				{
				    // The site number is visible only when more than one production unit has the
				    // Breeding activity. With two breeding units it is visible. With one, or when
				    // the load fails or returns nothing, it stays hidden.
				    rightType = productionUnitsResult.Value.Count(item => item.Activities.Any(activity => activity == Lanlavik.Porc.Core.Company.ProductionUnitActivity.Breeding)) > 1
				        ? Lanlavik.Rights.RightType.Visible
				        : Lanlavik.Rights.RightType.Hidden;
				}
				return rightType;
			}
		}

		/// <summary>
		/// droit d'accès à la fonctionnalité au champ 'no précisé'
		/// </summary>
		public RightType AdditionalNoRightType
		{
			// This reads the default breeding preference context, not the current item, so it is
			// the same for every result shown.
			get { return Lanlavik.Windows.Rights.RightTypeHelper.VisibilityToRightType(Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext.DefaultContext.PreferenceInputFarm.IsInputAdditionalNo); }
		}

		/// <summary>
		/// droit d'accès à la fonctionnalité au champ 'no spécifique'
		/// </summary>
		public RightType SpecificNoRightType
		{
			get { return Lanlavik.Windows.Rights.RightTypeHelper.VisibilityToRightType(Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext.DefaultContext.PreferenceInputFarm.IsInputSpecificNo); }
		}

		/// <summary>
		/// droit d'accès à la fonctionnalité au champ 'indication unité de reproduction'
		/// </summary>
		public RightType BreedRightType
		{
			// The field is visible when at least one production unit in the preferences inputs the
			// breed.
			get { return Lanlavik.Windows.Rights.RightTypeHelper.VisibilityToRightType(Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext.DefaultContext.PreferenceInputProductionUnits.Any(item => item.IsInputBreed)); }
		}

		/// <summary>
		/// droit d'accès à la fonctionnalité au champ 'localisation'
		/// </summary>
		public RightType LocalizationRightType
		{
			get { return Lanlavik.Windows.Rights.RightTypeHelper.VisibilityToRightType(Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext.DefaultContext.PreferenceInputProductionUnits.Any(item => item.IsInputLocalization)); }
		}

		/// <summary>
		/// droit d'accès à la fonctionnalité au champ 'la journée'
		/// </summary>
		public RightType BatchRightType
		{
			// The field is visible when any batch management preference uses a mode other than
			// None.
			get { return Lanlavik.Windows.Rights.RightTypeHelper.VisibilityToRightType(Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext.DefaultContext.BreedingPreference.PreferenceBatchesManagements.Any(item => item.Value.BatchesManagementMode != Lanlavik.Porc.Core.Breeding.Preferences.BatchesManagementMode.None)); }
		}

		/// <summary>
		/// droit d'accès à la fonctionnalité au bouton 'Affecté à un lot non geré en jounrée'
		/// </summary>
		public Lanlavik.Rights.RightType SowsGroupAssignToRightType
		{
			// The button is shown only when exactly one production unit is in the filter and that
			// unit's input preference enables sow groups. With zero or several units it is hidden,
			// and the lookup for index 0 is never reached.
			get { return RightTypeHelper.VisibilityToRightType((CurrentItem.FilterProductionUnitIds.ToList()).Count == 1 && (Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(CurrentItem.FilterProductionUnitIds.ToList()[0]).IsInputSowGroup)); }
		}

		#endregion

		#region Constructors

		// <constructor id="2ad4299b-510b-4165-bc40-62e429f33c84">
		// <description>
		// Constructeur par défaut
		// </description>
		// </constructor>
		public ResultBodyConditionDetailModule()
			: base(Lanlavik.Windows.Data.UIModuleBaseOptions.NotNotifyEditing)
		{
		}

		#endregion

		#region Methods

		// <method id="0eb02c56-db6f-400d-bafa-e886cf773245">
		// <description>
		// Charger le bilan d'état corporel
		// </description>
		// <param name="parameter">informations entrantes pour recherche des données</param>
		// </method>
		internal void Load(Lanlavik.Porc.Core.Breeding.Results.BodyConditions.UIBodyConditionDetail parameter)
		{
			// Load must run before printing. It sets ReportManager and hooks the header callback
			// that print preview relies on.
			if (parameter == null) { throw new ArgumentNullException("parameter"); }
			CurrentEntity = parameter;
			Manager.MoveCurrentTo(parameter);
			ReportManager = InstanceFor<Lanlavik.Porc.Core.Common.Reports.ReportManager>(Lanlavik.Porc.Core.Common.Reports.ReportManager.Description);
			// The header fields of the printed report are filled by NeedUniqueFieldsData below.
			ReportManager.NeedUniqueFieldsData = NeedUniqueFieldsData;

			// A la modification du filtre des truies, calculer les moyennes
			CurrentItem.Details.FilteredCollectionChanged -= Details_FilteredCollectionChanged;
			CurrentItem.Details.FilteredCollectionChanged += Details_FilteredCollectionChanged;

			// This handler goes on a static property-changed event, so it runs for a selection
			// change in any BodyConditionDetail view, not only this module's grid. It is removed
			// before being added, so repeated calls to Load keep a single subscription, and the
			// handler releases it once the module is closed.
			Lanlavik.Windows.Data.EntityViewBase<BodyConditionDetail>.IsSelectedProperty.Changed -= IsSelectedProperty_Changed;
			Lanlavik.Windows.Data.EntityViewBase<BodyConditionDetail>.IsSelectedProperty.Changed += IsSelectedProperty_Changed;
		}

		private void Details_FilteredCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// These defaults are published when nothing passes the filter. The screen then gets
			// empty criteria and an empty value list, never the previous averages.
			SowCareerResultCriterion paritySowCareerResultCriterion = new SowCareerResultCriterion();
			SowCareerResultCriterion careerSowCareerResultCriterion = new SowCareerResultCriterion();
			List<BodyConditionValue> bodyConditionValue = new List<BodyConditionValue>();
			// This has eight slots and is filled in place by CalculateBodyConditionAverage. When
			// the filtered list is empty the call is skipped, so every slot stays null and nulls
			// are published as the gain and loss averages.
			decimal?[] BodyConditionGainLoss = new decimal?[8];
			IEnumerable<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition.BodyConditionDetailView> bodyConditionDetailViews = CurrentItem.Details.GetFilteredCollection();
			if (bodyConditionDetailViews.IsNotNullOrEmpty())
			{
				IList<BodyConditionDetail> bodyConditionDetails = new List<BodyConditionDetail>();
				foreach (Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition.BodyConditionDetailView view in bodyConditionDetailViews) { bodyConditionDetails.Add(view.UpdatingEntity); }
				bodyConditionValue = BodyConditionRule.CalculateBodyConditionAverage(bodyConditionDetails, BodyConditionGainLoss);

				List<SowCareerResultSemiElaboratedCriterion> paritySowCareerResultSemiElaboratedCriterions = new List<SowCareerResultSemiElaboratedCriterion>();
				List<SowCareerResultSemiElaboratedCriterion> careerSowCareerResultSemiElaboratedCriterions = new List<SowCareerResultSemiElaboratedCriterion>();
				foreach (Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition.BodyConditionDetailView view in bodyConditionDetailViews)
				{
					if (view.ParitySemiElaboratedCriterion != null)
					{
						paritySowCareerResultSemiElaboratedCriterions.Add(view.ParitySemiElaboratedCriterion.UpdatingEntity);
						// The Parity of each criterion added to the parity list is set to 0 before
						// averaging. The write goes to the object returned by UpdatingEntity.
						// Criteria in the career list keep their Parity.
						paritySowCareerResultSemiElaboratedCriterions[paritySowCareerResultSemiElaboratedCriterions.Count - 1].Parity = 0;
					}
					if (view.CareerSemiElaboratedCriterion != null) { careerSowCareerResultSemiElaboratedCriterions.Add(view.CareerSemiElaboratedCriterion.UpdatingEntity); }
				}
				// Averaging runs only when at least one view has a criterion. Otherwise the
				// default empty criterion from above is kept.
				if (paritySowCareerResultSemiElaboratedCriterions.IsNotNullOrEmpty()) { paritySowCareerResultCriterion = SowCareerCriterionRule.CalculationAverageCareerCriterion(paritySowCareerResultSemiElaboratedCriterions); }
				if (careerSowCareerResultSemiElaboratedCriterions.IsNotNullOrEmpty()) { careerSowCareerResultCriterion = SowCareerCriterionRule.CalculationAverageCareerCriterion(careerSowCareerResultSemiElaboratedCriterions); }
			}

			// The values are set without edit so that recomputing totals does not put the item
			// into an editing state. This matches the NotNotifyEditing option given in the
			// constructor.
			CurrentItem.SetValueWithoutEdit(Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyConditionDetail.UIBodyConditionDetailView.AverageBodyConditionsProperty, bodyConditionValue);
			CurrentItem.SetValueWithoutEdit(Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyConditionDetail.UIBodyConditionDetailView.AverageBodyConditionGainLossProperty, BodyConditionGainLoss);

			CurrentItem.SetValueWithoutEdit(Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyConditionDetail.UIBodyConditionDetailView.AverageParityCriterionProperty, paritySowCareerResultCriterion);
			CurrentItem.SetValueWithoutEdit(Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyConditionDetail.UIBodyConditionDetailView.AverageCareerCriterionProperty, careerSowCareerResultCriterion);
			// Flipping the flag always raises a change, even when the new averages equal the old
			// ones. Bound grid commands re-evaluate on that change, which setting the same values
			// again would not trigger.
			CurrentItem.TotalChanged = !CurrentItem.TotalChanged; // DEXMAIN-93167 : force command refresh in gridView
		}

		private void IsSelectedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BodyConditionDetail, Lanlavik.Windows.Data.EntityViewBase<BodyConditionDetail>, bool> e)
		{
			// Once the form is closed the module is no longer alive: it releases the static event
			// here, and a later Load subscribes it again.
			if (!IsAlive)
			{
				Lanlavik.Windows.Data.EntityViewBase<BodyConditionDetail>.IsSelectedProperty.Changed -= IsSelectedProperty_Changed;
				return;
			}

			SowsToCullCommand.Refresh();
			SowsGroupAssignToCommand.Refresh();
		}

		private bool OnReportCommandCanExecute()
		{
			// Reports need at least one sow left after filtering. A null item or null Details also
			// disables them.
			return (CurrentItem != null && CurrentItem.Details != null && CurrentItem.Details.FilteredCount > 0);
		}

		#region Command's Definitions

		public Lanlavik.Windows.Input.ViewCommand SaveToExcelCommand { get { return GetValue(SaveToExcelCommandProperty); } }

		public static readonly ViewCommandProperty<ResultBodyConditionDetailModule> SaveToExcelCommandProperty = new ViewCommandProperty<ResultBodyConditionDetailModule>("SaveToExcelCommand", OnSaveToExcelCommandExecute, OnSaveToExcelCommandCanExecute);
		private static void OnSaveToExcelCommandCanExecute(object sender, Lanlavik.Windows.Data.PropertyDescription.ViewCommandCanExecuteEventArgs<ResultBodyConditionDetailModule> e)
		{
			// Exporting is allowed only when the filtered list has at least one row.
			e.CanExecute = (e.EntityView.CurrentItem != null && e.EntityView.CurrentItem.Details != null && e.EntityView.CurrentItem.Details.FilteredCount > 0);
		}

		private static void OnSaveToExcelCommandExecute(object sender, Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs<ResultBodyConditionDetailModule> e)
		{
			Lanlavik.Windows.UIFormProxy<ResultBodyConditionDetailFormProxy>.Instance.SaveToExcelExecute();
		}
		public Lanlavik.Windows.Input.ViewCommand SowsToCullCommand { get { return GetValue(SowsToCullCommandProperty); } }

		public static readonly ViewCommandProperty<ResultBodyConditionDetailModule> SowsToCullCommandProperty = new ViewCommandProperty<ResultBodyConditionDetailModule>("SowsToCullCommand", OnSowsToCullCommandExecute, OnSowsToCullCommandCanExecute);
		private static void OnSowsToCullCommandCanExecute(object sender, Lanlavik.Windows.Data.PropertyDescription.ViewCommandCanExecuteEventArgs<ResultBodyConditionDetailModule> e)
		{
			// Culling needs at least one selected row. Selection changes refresh this check
			// through IsSelectedProperty_Changed.
			e.CanExecute = e.EntityView.CurrentItem != null && e.EntityView.CurrentItem.Details.SelectedItems.Any();
		}

		private static void OnSowsToCullCommandExecute(object sender, Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs<ResultBodyConditionDetailModule> e)
		{
		    if (e.EntityView.CurrentItem.Details.SelectedItems.Any())
		    {
		        string message = "";
		        if (e.EntityView.CurrentItem.Details.SelectedItems.Count == 1)
		        {
		            message = Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.ResultBodyConditionForm.SowToCullConfirmMessage", e.EntityView.CurrentItem.Details.SelectedItems[0].RegisterNo);
		        }
		        else
		        {
		            message = Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.ResultBodyConditionForm.SowsToCullConfirmMessage", e.EntityView.CurrentItem.Details.SelectedItems.Count);
		        }

		        if (Lanlavik.Windows.DialogBox.Confirm(message) == MessageBoxResult.OK)
		        {
		            // Several detail rows can belong to the same breeder, so ids are de-duplicated
		            // before the service call. For example, three selected rows for two sows send
		            // two ids.
		            List<Guid> breedingIds = e.EntityView.CurrentItem.Details.SelectedItems.Cast<Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition.BodyConditionDetailView>().Select(detailView => detailView.BodyConditionDetailKey.BreederId).Distinct().ToList();
		            Lanlavik.Data.BusinessResult result = Lanlavik.ServiceModel.ServiceProviderHelper<Lanlavik.Porc.Core.Breeding.IBreederService>.Instance.SetToCull(breedingIds, true);
		            // A failed result is reported through CheckBusinessResult, and the rows are
		            // left unmarked.
		            e.EntityView.CheckBusinessResult(result);
		            if (result.IsSuccess)
		            {
		                // Marking the rows locally lets the grid show the culled flag without
		                // reloading. A row is found by its detail key, so every selected row is
		                // marked, including several rows of one breeder.
		                foreach (Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition.BodyConditionDetailView selectedView in e.EntityView.CurrentItem.Details.SelectedItems)
		                {
		                    e.EntityView.CurrentItem.Details.FirstOrDefault(view => view.BodyConditionDetailKey == selectedView.BodyConditionDetailKey).SetValueWithoutEdit(Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition.BodyConditionDetailView.ToCullProperty, (bool?)true);
		                }
		            }
		        }
		    }
		}
		public Lanlavik.Windows.Input.ViewCommand SowsGroupAssignToCommand { get { return GetValue(SowsGroupAssignToCommandProperty); } }

		public static readonly ViewCommandProperty<ResultBodyConditionDetailModule> SowsGroupAssignToCommandProperty = new ViewCommandProperty<ResultBodyConditionDetailModule>("SowsGroupAssignToCommand", OnSowsGroupAssignToCommandExecute, OnSowsGroupAssignToCommandCanExecute);
		private static void OnSowsGroupAssignToCommandCanExecute(object sender, Lanlavik.Windows.Data.PropertyDescription.ViewCommandCanExecuteEventArgs<ResultBodyConditionDetailModule> e)
		{
			e.CanExecute = (e.EntityView.CurrentItem != null && e.EntityView.CurrentItem.Details.SelectedItems.Any());
		}

		private static void OnSowsGroupAssignToCommandExecute(object sender, Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs<ResultBodyConditionDetailModule> e)
		{
		    if (e.EntityView.CurrentItem.Details.SelectedItems.Any())
		    {
		        SowsGroupSowParameter sowsGroupSowParameter = new SowsGroupSowParameter()
		        {
		            Context = e.EntityView,
		            ProductionUnitId = e.EntityView.CurrentItem.Details.SelectedItems[0].ProductionUnitId,
		            SowIds = e.EntityView.CurrentItem.Details.SelectedItems.Select(item => item.BodyConditionDetailKey.BreederId).ToList()
		        };
		        Lanlavik.Windows.UIFormProxy<Lanlavik.Porc.Core.Breeding.SowsGroups.InputSowsGroupAssignToFormProxy>.Instance.ShowDialog(false, sowsGroupSowParameter);
		    }
		    else Lanlavik.Windows.DialogBox.Warning("Core.Breeding.Results.BodyConditions.ResultBodyConditionForm.NoSowToAssign");
		}
		public Lanlavik.Windows.Input.ViewCommand ShowSowCareerSheetPreviewCommand { get { return GetValue(ShowSowCareerSheetPreviewCommandProperty); } }

		public static readonly ViewCommandProperty<ResultBodyConditionDetailModule> ShowSowCareerSheetPreviewCommandProperty = new ViewCommandProperty<ResultBodyConditionDetailModule>("ShowSowCareerSheetPreviewCommand", OnShowSowCareerSheetPreviewCommandExecute, OnShowSowCareerSheetPreviewCommandCanExecute);
		private static void OnShowSowCareerSheetPreviewCommandCanExecute(object sender, Lanlavik.Windows.Data.PropertyDescription.ViewCommandCanExecuteEventArgs<ResultBodyConditionDetailModule> e)
		{
			// This checks only the grid's current row. Execute, however, previews the selected
			// rows, and does nothing if none are selected.
			e.CanExecute = (e.EntityView.CurrentItem != null && e.EntityView.CurrentItem.Details?.CurrentItem != null);
		}

		private static void OnShowSowCareerSheetPreviewCommandExecute(object sender, Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs<ResultBodyConditionDetailModule> e)
		{
			// The report function must be Enabled. A function that is only Visible does not open
			// the preview.
			if (FunctionManager.Instance.GetFunction("Ribbon_RE_Breeding_ReportLifeHistorySowCard").RightType == Lanlavik.Rights.RightType.Enabled
				&& e.EntityView.CurrentItem != null
				&& !e.EntityView.CurrentItem.Details.IsNullOrEmpty()
				&& e.EntityView.CurrentItem.Details.SelectedItems.Any())
			{
				// One career sheet preview is shown for all selected sows, identified by breeder
				// id.
				e.EntityView.CheckBusinessResult(Lanlavik.Porc.Core.Breeding.Reports.BreedingReportManager.ShowPreview(Lanlavik.Porc.Core.Common.Reports.ReportFunctionalityId.LifeHistorySowCard, e.EntityView.CurrentItem.Details.SelectedItems.Select(item => item.BodyConditionDetailKey.BreederId).ToList(), null, true, false, null));
			}
		}
		public Lanlavik.Windows.Input.ViewCommand PrintPreviewCommand { get { return GetValue(PrintPreviewCommandProperty); } }

		public static readonly ViewCommandProperty<ResultBodyConditionDetailModule> PrintPreviewCommandProperty = new ViewCommandProperty<ResultBodyConditionDetailModule>("PrintPreviewCommand", OnPrintPreviewCommandExecute, OnPrintPreviewCommandCanExecute);
		private static void OnPrintPreviewCommandCanExecute(object sender, Lanlavik.Windows.Data.PropertyDescription.ViewCommandCanExecuteEventArgs<ResultBodyConditionDetailModule> e)
		{
			e.CanExecute = (e.EntityView.CurrentItem != null && e.EntityView.CurrentItem.Details != null && e.EntityView.CurrentItem.Details.FilteredCount > 0);
		}

		private static void OnPrintPreviewCommandExecute(object sender, Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs<ResultBodyConditionDetailModule> e)
		{
			// The report context must be set from the grid before CreatePreview, so the printed
			// columns follow the grid's current layout and filter.
			e.EntityView.ReportManager.SetReportContextDynamic(Lanlavik.Porc.Core.Common.Reports.ReportFunctionalityId.ResultBodyConditionDetail, e.EntityView.Grid, Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.ResultBodyConditionForm.BodyConditionDetail"), null);
			e.EntityView.ReportManager.CreatePreview(true);
		}

		#region Chart

		public object RefreshChart { get; private set; }

		#endregion

		/// <summary>
		/// Get the control grid
		/// </summary>
		public ExtendedDataGrid Grid { get; set; }

		#endregion

		#endregion


		// Gestion des ReportManager et du NeedUniqueFieldsData
		// Pour le Data de l'entête

		public ReportManager ReportManager { get; set; }

		protected void NeedUniqueFieldsData(Lanlavik.Reporting.Data.Behaviors.Request.NeedUniqueFieldsDataEventArgs e)
		{
			if (e == null) { throw new ArgumentNullException("e"); }
			// The context is read once, so every header field in one request uses the same
			// navigation context.
			POContext context = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;

			foreach (Lanlavik.Reporting.Data.Behaviors.Request.FieldData fieldData in e.FieldsData)
			{
				switch (fieldData.Field.Name)
				{
					case "UF_FARMNAME":
						// Without a farm id the field keeps whatever value it already had.
						if (context.FarmId == null) { break; }
						BusinessResult<Lanlavik.Porc.Core.Company.Farm> farmResult = InstanceFor<Lanlavik.Porc.Core.Company.FarmDataProvider>(Lanlavik.Porc.Core.Company.FarmDataProvider.Description).LoadFarm(context, context.FarmId.Value);
						CheckBusinessResult(farmResult);
						// If the farm cannot be loaded, its id in "D" format is printed so the
						// header is never blank.
						string farmName = (!farmResult.IsSuccess || farmResult.Value == null) ? context.FarmId.Value.ToString("D", System.Globalization.CultureInfo.CurrentUICulture) : farmResult.Value.Name;

						// With no production unit filter, the header shows the farm name alone.
						if (CurrentItem.FilterProductionUnitIds.IsEmpty())
						{
							fieldData.Value = farmName;
							break;
						}
						List<string> siteNumbers = new List<string>();
						foreach (Guid productionUnitId in CurrentItem.FilterProductionUnitIds)
						{
							BusinessResult<Lanlavik.Porc.Core.Company.ProductionUnit> unitResult = InstanceFor<Lanlavik.Porc.Core.Company.FarmDataProvider>(Lanlavik.Porc.Core.Company.FarmDataProvider.Description).LoadProductionUnit(context, productionUnitId);
							CheckBusinessResult(unitResult);
							// A unit that fails to load is shown by its id instead of its site
							// number, so the list keeps one entry per filtered unit.
							siteNumbers.Add((unitResult.IsSuccess && unitResult.Value != null) ? unitResult.Value.SiteNumber : productionUnitId.ToString("D", System.Globalization.CultureInfo.CurrentUICulture));
						}
						// Site numbers are joined with a comma. For example, two units with sites
						// 1 and 2 pass the list "1","2" together with the farm name.
						fieldData.Value = Lanlavik.Porc.Core.Common.Reports.ReportRule.GetFarmNameAndSiteNumbers(farmName, siteNumbers, ",");
						break;
					case "UF_TITLE":
						fieldData.Value = Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.BodyConditions.ResultBodyConditionForm.ReportBodyConditionDetailTitle").ToUpper(System.Globalization.CultureInfo.CurrentUICulture);
						break;
					case "UF_SHOWTITLE":
						// The value 1 tells the report to show the title field.
						fieldData.Value = 1;
						break;
					case "UF_DETAIL_LINE1":
						// The header name is appended to any text the field already holds, not put
						// in its place.
						fieldData.Value = fieldData.Value + CurrentItem.HeaderName;
						break;
					case "UF_APPNAME":
						// The footer combines the application name with the Millesime of the
						// running application.
						fieldData.Value = Lanlavik.ApplicationResources.Instance.GetString("Application.Main.ReportFooter", Lanlavik.ApplicationResources.Instance.GetString("Application.Main.ApplicationName"), Lanlavik.Progiciel.Windows.Application.Current.Millesime);
						break;
				}
			}
		}
	}
}
