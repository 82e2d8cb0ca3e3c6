using System;

namespace Lanlavik.Porc.Core.Breeding.Results.GestationFlows
{
	/// <summary>
	/// Represent le formulaire du résultat du flux des gestations, truie par truie
	/// </summary>
	
	[System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "12.0.1.0")]public class ResultGestationFlowSowFormProxy:Lanlavik.Windows.UIFormProxy<ResultGestationFlowSowFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy du Résultat du flux des gestations, truie par truie
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "12.0.1.0")]public ResultGestationFlowSowFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlowSowForm")
		{
		}
	}
}

namespace Lanlavik.Porc.Core.Breeding.Logs.Coverings
{
	
	/// <summary>
	/// Représente le formulaire du résultat du journal des saillies
	/// </summary>
	public class ResultLogBreedingCoveringFormProxy:Lanlavik.Windows.UIFormProxy<ResultLogBreedingCoveringFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy du Résultat du journal des saillies
		/// </summary>
		public ResultLogBreedingCoveringFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Logs.Coverings.ResultLogBreedingCoveringForm")
		{
		}
	}
}
namespace Lanlavik.Porc.Core.Breeding.Logs.Entries
{
	
	/// <summary>
	/// Représente le formulaire du résultat du journal des entrées
	/// </summary>
	public class ResultLogBreedingEntryFormProxy:Lanlavik.Windows.UIFormProxy<ResultLogBreedingEntryFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy du Résultat du journal des entrées
		/// </summary>
		public ResultLogBreedingEntryFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Logs.Entries.ResultLogBreedingEntryForm")
		{
		}
	}
}
namespace Lanlavik.Porc.Core.Breeding.Logs.Farrowings
{
	
	/// <summary>
	/// Représente le formulaire du résultat du journal des farrowings
	/// </summary>
	public class ResultLogBreedingFarrowingFormProxy:Lanlavik.Windows.UIFormProxy<ResultLogBreedingFarrowingFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy du Résultat du journal des farrowings
		/// </summary>
		public ResultLogBreedingFarrowingFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Logs.Farrowings.ResultLogBreedingFarrowingForm")
		{
		}
	}
}
namespace Lanlavik.Porc.Core.Breeding.Logs.Outputs
{
	
	/// <summary>
	/// Représente le formulaire du résultat du journal des sorties
	/// </summary>
	public class ResultLogBreedingOutputFormProxy:Lanlavik.Windows.UIFormProxy<ResultLogBreedingOutputFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy du Résultat du journal des sorties
		/// </summary>
		public ResultLogBreedingOutputFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Logs.Outputs.ResultLogBreedingOutputForm")
		{
		}
	}
}
namespace Lanlavik.Porc.Core.Breeding.Logs.Ultrasonographies
{
	
	/// <summary>
	/// Représente le formulaire du résultat du journal des échographies
	/// </summary>
	public class ResultLogBreedingUltrasonographyFormProxy:Lanlavik.Windows.UIFormProxy<ResultLogBreedingUltrasonographyFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy du Résultat du journal des échographies
		/// </summary>
		public ResultLogBreedingUltrasonographyFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Logs.Ultrasonographies.ResultLogBreedingUltrasonographyForm")
		{
		}
	}
}
namespace Lanlavik.Porc.Core.Breeding.Logs.Weanings
{
	
	/// <summary>
	/// Représente le formulaire du résultat du journal des sevrages
	/// </summary>
	public class ResultLogBreedingWeaningFormProxy:Lanlavik.Windows.UIFormProxy<ResultLogBreedingWeaningFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy du Résultat du journal des sevrages
		/// </summary>
		public ResultLogBreedingWeaningFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Logs.Weanings.ResultLogBreedingWeaningForm")
		{
		}
	}
}
namespace Lanlavik.Porc.Core.Breeding.NursingRobots
{

	/// <summary>
	/// Represente le formulaire de la saisie des robots d'allaitement
	/// </summary>
	
	[System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "12.0.1.0")]public class InputNursingRobotFormProxy:Lanlavik.Windows.UIFormProxy<InputNursingRobotFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy de la saisie des robots d'allaitement
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "12.0.1.0")]public InputNursingRobotFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.NursingRobots.InputNursingRobotForm")
		{
		}
	}
}
namespace Lanlavik.Porc.Core.Breeding.PigletMortalityValues
{

	/// <summary>
	/// Represente le formulaire de la saisie des valeurs de mortalite des porcelets
	/// </summary>
	
	public class  InputPigletMortalityValuesFormProxy:Lanlavik.Windows.UIFormProxy<InputPigletMortalityValuesFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy de la saisie des valeurs de mortalite des porcelets
		/// </summary>
		public InputPigletMortalityValuesFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.PigletMortalityValues.InputPigletMortalityValuesForm")
		{
		}
	}

}
namespace Lanlavik.Porc.Core.Breeding.Preferences
{
	
	/// <summary>
	/// Représente le formulaire de saisie des moyennes
	/// </summary>
	public class InputPreferenceAverageValueFormProxy:Lanlavik.Windows.UIFormProxy<InputPreferenceAverageValueFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy de la saisie des moyennes
		/// </summary>
		public InputPreferenceAverageValueFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Preferences.InputPreferenceAverageValueForm")
		{
		}
	}

}
namespace Lanlavik.Porc.Core.Breeding.Preferences
{
	
	/// <summary>
	/// Represente le formulaire de saisie des apports pour schema d'alimentation
	/// </summary>
	
	public class InputPreferenceInputFormProxy:Lanlavik.Windows.UIFormProxy<InputPreferenceInputFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy de la saisie des apports pour schema d'alimentation
		/// </summary>
		public InputPreferenceInputFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Preferences.InputPreferenceInputForm")
		{
		}
	}
}
namespace Lanlavik.Porc.Core.Breeding.Preferences
{
	
	/// <summary>
	/// Représente le formulaire de saisie des limits
	/// </summary>
	public class InputPreferenceLimitFormProxy:Lanlavik.Windows.UIFormProxy<InputPreferenceLimitFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy de la saisie des limits
		/// </summary>
		public InputPreferenceLimitFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Preferences.InputPreferenceLimitForm")
		{
		}
	}
}
namespace Lanlavik.Porc.Core.Breeding.Preferences
{
	
	/// <summary>
	/// Représente le formulaire de saisie des alertes sur l'objectif
	/// </summary>
	public class InputPreferenceTargetAlertFormProxy:Lanlavik.Windows.UIFormProxy<InputPreferenceTargetAlertFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy de la saisie des alertes sur l'objectif
		/// </summary>
		public InputPreferenceTargetAlertFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Preferences.InputPreferenceTargetAlertForm")
		{
		}
	}
}
namespace Lanlavik.Porc.Core.Breeding.Reports
{
	
	/// <summary>
	/// Représente le formulaire de sélection des rapports de PO
	/// </summary>
	public class SelectBreedingReportFormProxy:Lanlavik.Windows.UIFormProxy<SelectBreedingReportFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy de la sélection des rapports de PO
		/// </summary>
		public SelectBreedingReportFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Reports.SelectBreedingReportForm")
		{
		}
	}
}
namespace Lanlavik.Porc.Core.Breeding.Reports
{
	
	/// <summary>
	/// Représente le formulaire de sélection des paramètres d'impression de rapport de PO
	/// </summary>
	public class SelectBreedingReportParameterFormProxy:Lanlavik.Windows.UIFormProxy<SelectBreedingReportParameterFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy de la sélection des paramètres d'impression de rapport de PO
		/// </summary>
		public SelectBreedingReportParameterFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Reports.SelectBreedingReportParameterForm")
		{
		}
	}
}
namespace Lanlavik.Porc.Core.Breeding.Lists
{
	
	/// <summary>
	/// Représente le formulaire d'une lignée
	/// </summary>
	public class InputBreedFormProxy:Lanlavik.Windows.UIFormProxy<InputBreedFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy de la lignée
		/// </summary>
		public InputBreedFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Lists.InputBreedForm")
		{
		}
	}
}
namespace Lanlavik.Porc.Core.Breeding.Lists
{
	
	/// <summary>
	/// Représente le formulaire d'un Type de saillie
	/// </summary>
	public class InputCoveringTypeFormProxy:Lanlavik.Windows.UIFormProxy<InputCoveringTypeFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy du Type de saillie
		/// </summary>
		public InputCoveringTypeFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Lists.InputCoveringTypeForm")
		{
		}
	}
}
namespace Lanlavik.Porc.Core.Breeding.Lists
{
	
	/// <summary>
	/// Représente le formulaire d'un Motif de réforme
	/// </summary>
	public class InputCullingCauseFormProxy:Lanlavik.Windows.UIFormProxy<InputCullingCauseFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy du Motif de réforme
		/// </summary>
		public InputCullingCauseFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Lists.InputCullingCauseForm")
		{
		}
	}
}
namespace Lanlavik.Porc.Core.Breeding.Lists
{
	
	/// <summary>
	/// Représente le formulaire d'un Famille de cause de réforme
	/// </summary>
	public class InputCullingCauseFamilyFormProxy:Lanlavik.Windows.UIFormProxy<InputCullingCauseFamilyFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy du Famille de cause de réforme
		/// </summary>
		public InputCullingCauseFamilyFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Lists.InputCullingCauseFamilyForm")
		{
		}
	}
}
namespace Lanlavik.Porc.Core.Breeding.Lists
{
	
	/// <summary>
	/// Représente le formulaire d'une cause de mortalite
	/// </summary>
	public class InputPigletMortalityFormProxy:Lanlavik.Windows.UIFormProxy<InputPigletMortalityFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy de la cause de mortalite
		/// </summary>
		public InputPigletMortalityFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Lists.InputPigletMortalityForm")
		{
		}
	}
}
namespace Lanlavik.Porc.Core.Breeding.Lists
{
	
	/// <summary>
	/// Représente le formulaire d'un commentaire reproducteur
	/// </summary>
	public class InputRemarkBreederFormProxy:Lanlavik.Windows.UIFormProxy<InputRemarkBreederFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy du commentaire reproducteur
		/// </summary>
		public InputRemarkBreederFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Lists.InputRemarkBreederForm")
		{
		}
	}
}
namespace Lanlavik.Porc.Core.Breeding.Lists
{
	
	/// <summary>
	/// Représente le formulaire d'une action
	/// </summary>
	public class InputRemarkEventFormProxy:Lanlavik.Windows.UIFormProxy<InputRemarkEventFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy de l'action
		/// </summary>
		public InputRemarkEventFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Lists.InputRemarkEventForm")
		{
		}
	}
}
namespace Lanlavik.Porc.Core.Breeding.Lists
{
	
	/// <summary>
	/// Représente le formulaire d'une action
	/// </summary>
	public class InputRemarkEventsFormProxy:Lanlavik.Windows.UIFormProxy<InputRemarkEventsFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy de l'action
		/// </summary>
		public InputRemarkEventsFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Lists.InputRemarkEventsForm")
		{
		}
	}
}
namespace Lanlavik.Porc.Core.Breeding.Lists
{
	
	/// <summary>
	/// Représente le formulaire d'une catégorie de commentaire reproducteur
	/// </summary>
	public class InputRemarksCategoryBreederFormProxy:Lanlavik.Windows.UIFormProxy<InputRemarksCategoryBreederFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy du commentaire reproducteur
		/// </summary>
		public InputRemarksCategoryBreederFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Lists.InputRemarksCategoryBreederForm")
		{
		}
	}
}
namespace Lanlavik.Porc.Core.Breeding.Lists
{
	
	/// <summary>
	/// Représente le formulaire d'une catégorie de commentaire d'action
	/// </summary>
	public class InputRemarksCategoryEventFormProxy:Lanlavik.Windows.UIFormProxy<InputRemarksCategoryEventFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy du commentaire d'action
		/// </summary>
		public InputRemarksCategoryEventFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Lists.InputRemarksCategoryEventForm")
		{
		}
	}
}
namespace Lanlavik.Porc.Core.Breeding.Lists
{
	
	/// <summary>
	/// Représente le formulaire d'une catégorie de commentaire d'action
	/// </summary>
	public class InputRemarksCategoryEventsFormProxy:Lanlavik.Windows.UIFormProxy<InputRemarksCategoryEventsFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy du commentaire d'action
		/// </summary>
		public InputRemarksCategoryEventsFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Lists.InputRemarksCategoryEventsForm")
		{
		}
	}
}
namespace Lanlavik.Porc.Core.Breeding.Inputs.Coverings
{
	
	/// <summary>
	/// Représente le formulaire de saisie des saillies
	/// </summary>
	public class InputBreedingCoveringFormProxy:Lanlavik.Windows.UIFormProxy<InputBreedingCoveringFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy de la saisie des saillies
		/// </summary>
		public InputBreedingCoveringFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCoveringForm")
		{
		}
	}
}
namespace Lanlavik.Porc.Core.Breeding.Inputs.Coverings
{
	
	/// <summary>
	/// Représente le formulaire de saisie du mode de fonctionnement des saillies s'utilisant par défaut
	/// </summary>
	public class InputDefaultValueBreedingCoveringFormProxy:Lanlavik.Windows.UIFormProxy<InputDefaultValueBreedingCoveringFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy de la saisie du mode de fonctionnement des saillies s'utilisant par défaut
		/// </summary>
		public InputDefaultValueBreedingCoveringFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputDefaultValueBreedingCoveringForm")
		{
		}
	}
}
namespace Lanlavik.Porc.Core.Breeding.Inputs.Entries
{
	
	/// <summary>
	/// Représente le formulaire de saisie du mode de fonctionnement des entrées datée de saillie s'utilisant par défaut
	/// </summary>
	public class InputBreedingEntryCoveringFormProxy:Lanlavik.Windows.UIFormProxy<InputBreedingEntryCoveringFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy de la saisie du mode de fonctionnement des entrées datée de saillie s'utilisant par défaut
		/// </summary>
		public InputBreedingEntryCoveringFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Inputs.Entries.InputBreedingEntryCoveringForm")
		{
		}
	}
}
namespace Lanlavik.Porc.Core.Breeding.Inputs.Entries
{
	
	/// <summary>
	/// Représente le formulaire de saisie des entrées datée de saillie
	/// </summary>
	public class InputBreedingEntryFormProxy:Lanlavik.Windows.UIFormProxy<InputBreedingEntryFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy de la saisie des entrées datée de saillie
		/// </summary>
		public InputBreedingEntryFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Inputs.Entries.InputBreedingEntryForm")
		{
		}
	}
}
namespace Lanlavik.Porc.Core.Breeding.Inputs.Entries
{
	
	/// <summary>
	/// Représente le formulaire de saisie des entrées datée de sevrage s'utilisant par défaut
	/// </summary>
	public class InputDefaultValueBreedingEntryFormProxy:Lanlavik.Windows.UIFormProxy<InputDefaultValueBreedingEntryFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy de la saisie des entrées datée de sevrage s'utilisant par défaut
		/// </summary>
		public InputDefaultValueBreedingEntryFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Inputs.Entries.InputDefaultValueBreedingEntryForm")
		{
		}
	}
}
namespace Lanlavik.Porc.Core.Breeding.Inputs.Farrowings
{
	
	/// <summary>
	/// Représente le formulaire de saisie des mises bas
	/// </summary>
	public class InputBreedingFarrowingFormProxy:Lanlavik.Windows.UIFormProxy<InputBreedingFarrowingFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy de la saisie des mises bas
		/// </summary>
		public InputBreedingFarrowingFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Inputs.Farrowings.InputBreedingFarrowingForm")
		{
		}
	}
}
namespace Lanlavik.Porc.Core.Breeding.Inputs.Farrowings
{
	
	/// <summary>
	/// Représente le formulaire de saisie du mode de fonctionnement des mises bas s'utilisant par défaut
	/// </summary>
	public class InputDefaultValueBreedingFarrowingFormProxy:Lanlavik.Windows.UIFormProxy<InputDefaultValueBreedingFarrowingFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy de la saisie du mode de fonctionnement des mises bas s'utilisant par défaut
		/// </summary>
		public InputDefaultValueBreedingFarrowingFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Inputs.Farrowings.InputDefaultValueBreedingFarrowingForm")
		{
		}
	}
}
namespace Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings
{
	
	/// <summary>
	/// Représente le formulaire de saisie des mises bas sevrages
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "14.0.2.0")]public class InputBreedingFarrowingWeaningFormProxy:Lanlavik.Windows.UIFormProxy<InputBreedingFarrowingWeaningFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy de la saisie des mises bas sevrages
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "14.0.2.0")]public InputBreedingFarrowingWeaningFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputBreedingFarrowingWeaningForm")
		{
		}
	}
}
namespace Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings
{
	
	/// <summary>
	/// Représente le formulaire de saisie du mode de fonctionnement des mises bas sevrages s'utilisant par défaut
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "14.0.2.0")]public class InputDefaultValueBreedingFarrowingWeaningFormProxy:Lanlavik.Windows.UIFormProxy<InputDefaultValueBreedingFarrowingWeaningFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy de la saisie du mode de fonctionnement des mises bas sevrages s'utilisant par défaut
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "14.0.2.0")]public InputDefaultValueBreedingFarrowingWeaningFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings.InputDefaultValueBreedingFarrowingWeaningForm")
		{
		}
	}
}
namespace Lanlavik.Porc.Core.Breeding.Inputs.Outputs
{
	
	/// <summary>
	/// Représente le formulaire de saisie des sorties
	/// </summary>
	public class InputBreedingOutputFormProxy:Lanlavik.Windows.UIFormProxy<InputBreedingOutputFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy de la saisie des sorties
		/// </summary>
		public InputBreedingOutputFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Inputs.Outputs.InputBreedingOutputForm")
		{
		}
	}
}
namespace Lanlavik.Porc.Core.Breeding.Inputs.Outputs
{
	
	/// <summary>
	/// Représente le formulaire de saisie du mode de fonctionnement des sevrages
	/// </summary>
	
	public class InputBreedingWeaningFormProxy:Lanlavik.Windows.UIFormProxy<InputBreedingWeaningFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy de la saisie du mode de fonctionnement des sevrages
		/// </summary>
		public InputBreedingWeaningFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Inputs.Outputs.InputBreedingWeaningForm")
		{
		}
	}
}
namespace Lanlavik.Porc.Core.Breeding.Inputs.Outputs
{
	
	/// <summary>
	/// Représente le formulaire de saisie du mode de fonctionnement des sorties s'utilisant par défaut
	/// </summary>
	public class InputDefaultValueBreedingOutputFormProxy:Lanlavik.Windows.UIFormProxy<InputDefaultValueBreedingOutputFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy de la saisie du mode de fonctionnement des sorties s'utilisant par défaut
		/// </summary>
		public InputDefaultValueBreedingOutputFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Inputs.Outputs.InputDefaultValueBreedingOutputForm")
		{
		}
	}
}
namespace Lanlavik.Porc.Core.Breeding.Inputs.Transfers
{

	/// <summary>
	/// Représente le formulaire de saisie des transferts
	/// </summary>
	
	[System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "12.0.1.0")]public class InputBreedingTransferFormProxy:Lanlavik.Windows.UIFormProxy<InputBreedingTransferFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy de la saisie des transferts
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "12.0.1.0")]public InputBreedingTransferFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Inputs.Transfers.InputBreedingTransferForm")
		{
		}
	}
}
namespace Lanlavik.Porc.Core.Breeding.Inputs.Transfers
{

	/// <summary>
	/// Représente le formulaire de saisie du mode de fonctionnement des transferts s'utilisant par défaut
	/// </summary>
	
	[System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "12.0.1.0")]public class InputDefaultValueBreedingTransferFormProxy:Lanlavik.Windows.UIFormProxy<InputDefaultValueBreedingTransferFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy de la saisie du mode de fonctionnement des transferts s'utilisant par défaut
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "12.0.1.0")]public InputDefaultValueBreedingTransferFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Inputs.Transfers.InputDefaultValueBreedingTransferForm")
		{
		}
	}
}
namespace Lanlavik.Porc.Core.Breeding.Inputs.Ultrasonographies
{
	
	/// <summary>
	/// Représente le formulaire de saisie des échographies
	/// </summary>
	public class InputBreedingUltrasonographyFormProxy:Lanlavik.Windows.UIFormProxy<InputBreedingUltrasonographyFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy de la saisie des échographies
		/// </summary>
		public InputBreedingUltrasonographyFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Inputs.Ultrasonographies.InputBreedingUltrasonographyForm")
		{
		}
	}
}
namespace Lanlavik.Porc.Core.Breeding.Inputs.Ultrasonographies
{
	
	/// <summary>
	/// Représente le formulaire de saisie du mode de fonctionnement des échographies s'utilisant par défaut
	/// </summary>
	public class InputDefaultValueBreedingUltrasonographyFormProxy:Lanlavik.Windows.UIFormProxy<InputDefaultValueBreedingUltrasonographyFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy de la saisie du mode de fonctionnement des échographies s'utilisant par défaut
		/// </summary>
		public InputDefaultValueBreedingUltrasonographyFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Inputs.Ultrasonographies.InputDefaultValueBreedingUltrasonographyForm")
		{
		}
	}
}
namespace Lanlavik.Porc.Core.Breeding.Inputs.Weanings
{
	
	/// <summary>
	/// Représente le formulaire de saisie des sevrages
	/// </summary>
	public class InputBreedingWeaningFormProxy:Lanlavik.Windows.UIFormProxy<InputBreedingWeaningFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy de la saisie des sevrages
		/// </summary>
		public InputBreedingWeaningFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Inputs.Weanings.InputBreedingWeaningForm")
		{
		}
	}
}
namespace Lanlavik.Porc.Core.Breeding.Inputs.Weanings
{
	
	/// <summary>
	/// Représente le formulaire de saisie du mode de fonctionnement des sevrages s'utilisant par défaut
	/// </summary>
	public class InputDefaultValueBreedingWeaningFormProxy:Lanlavik.Windows.UIFormProxy<InputDefaultValueBreedingWeaningFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy de la saisie du mode de fonctionnement des sevrages s'utilisant par défaut
		/// </summary>
		public InputDefaultValueBreedingWeaningFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Inputs.Weanings.InputDefaultValueBreedingWeaningForm")
		{
		}
	}
}
namespace Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps
{

	/// <summary>
	/// Représente le formulaire du résultat du suivi des interventions
	/// </summary>
	
	[System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "12.0.1.0")]public class ResultActivityFollowUpFormProxy:Lanlavik.Windows.UIFormProxy<ResultActivityFollowUpFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy du Résultat du suivi des interventions
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "12.0.1.0")]public ResultActivityFollowUpFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUpForm")
		{
		}
		
		/// <summary>
		/// Méthode pour exporter le résultat du suivi des interventions vers Excel
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "12.0.1.0")]
		public void  SaveToExcelExecute()
		{

			object[] parameters = new object[0];
			base.InvokeFunction("SaveToExcelExecute", parameters);
		}
	}
}
namespace Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps
{

	/// <summary>
	/// Represente le formulaire du resultat du suivi de bande
	/// </summary>
	
	[System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "12.0.1.0")]public class ResultBatchesFollowUpFormProxy:Lanlavik.Windows.UIFormProxy<ResultBatchesFollowUpFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy du resultat du suivi de bande
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "12.0.1.0")]public ResultBatchesFollowUpFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUpForm")
		{
		}
		
		/// <summary>
		/// Méthode pour exporter le résultat du suivi de bande vers Excel
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "12.0.1.0")]
		public void  SaveToExcelExecute()
		{

			object[] parameters = new object[0];
			base.InvokeFunction("SaveToExcelExecute", parameters);
		}
	}
}
namespace Lanlavik.Porc.Core.Breeding.Results.BatchResults
{

	/// <summary>
	/// Représente le formulaire du résultat des bandes
	/// </summary>
	
	[System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "12.0.1.0")]public class ResultBatchResultFormProxy:Lanlavik.Windows.UIFormProxy<ResultBatchResultFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy du Résultat des bandes
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "12.0.1.0")]public ResultBatchResultFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Results.BatchResults.ResultBatchResultForm")
		{
		}
		
		/// <summary>
		/// Méthode pour exporter le résultat des bandes vers Excel
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "12.0.1.0")]
		public void  SaveToExcelExecute()
		{

			object[] parameters = new object[0];
			base.InvokeFunction("SaveToExcelExecute", parameters);
		}
	}
}
namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{

	/// <summary>
	/// Représente le formulaire de saisie des notes d'état corporel préférées par classe d'état corporel
	/// </summary>
	
	[System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "15.0.0.0")]public class InputPreferenceBodyConditionClassFormProxy:Lanlavik.Windows.UIFormProxy<InputPreferenceBodyConditionClassFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy de la saisie des notes d'état corporel préférées par classe d'état corporel
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "15.0.0.0")]public InputPreferenceBodyConditionClassFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Results.BodyConditions.InputPreferenceBodyConditionClassForm")
		{
		}
	}
}
namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{

	/// <summary>
	/// Représente le formulaire de saisie des commentaires préférés
	/// </summary>
	
	[System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "14.0.2.0")]public class PreferenceBodyConditionRemarksFormProxy:Lanlavik.Windows.UIFormProxy<PreferenceBodyConditionRemarksFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy de la saisie des commentaires préférés
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "14.0.2.0")]public PreferenceBodyConditionRemarksFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Results.BodyConditions.PreferenceBodyConditionRemarksForm")
		{
		}
	}
}
namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{

	/// <summary>
	/// Représente le formulaire du résultat détaillé des états corporels
	/// </summary>
	
	[System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "15.0.0.0")]public class ResultBodyConditionDetailFormProxy:Lanlavik.Windows.UIFormProxy<ResultBodyConditionDetailFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy du Résultat détaillé des états corporels
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "15.0.0.0")]public ResultBodyConditionDetailFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyConditionDetailForm")
		{
		}
		
		/// <summary>
		/// Méthode pour exporter le résultat détaillé des états corporels vers Excel
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "15.0.0.0")]
		public void  SaveToExcelExecute()
		{

			object[] parameters = new object[0];
			base.InvokeFunction("SaveToExcelExecute", parameters);
		}
	}
}
namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{

	/// <summary>
	/// Représente le formulaire du résultat des états corporels
	/// </summary>
	
	[System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "15.0.0.0")]public class ResultBodyConditionFormProxy:Lanlavik.Windows.UIFormProxy<ResultBodyConditionFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy du Résultat des états corporels
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "15.0.0.0")]public ResultBodyConditionFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyConditionForm")
		{
		}
		
		/// <summary>
		/// Méthode pour exporter le résultat des états corporels vers Excel
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "15.0.0.0")]
		public void  SaveToExcelExecute()
		{

			object[] parameters = new object[0];
			base.InvokeFunction("SaveToExcelExecute", parameters);
		}
	}
}
namespace Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses
{

	/// <summary>
	/// Represente le formulaire du resultat de l'analyse de la fertilite
	/// </summary>
	
	[System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "15.0.0.0")]public class ResultSowFertilityAnalysisFormProxy:Lanlavik.Windows.UIFormProxy<ResultSowFertilityAnalysisFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy du résultat de l'analyse de la fertilité
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "15.0.0.0")]public ResultSowFertilityAnalysisFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.ResultSowFertilityAnalysisForm")
		{
		}
		
		/// <summary>
		/// Méthode pour exporter le résultat vers Excel
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "15.0.0.0")]
		public void  SaveToExcelExecute()
		{

			object[] parameters = new object[0];
			base.InvokeFunction("SaveToExcelExecute", parameters);
		}
	}
}
namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults
{

	/// <summary>
	/// Représente le formulaire de résultat des périodes collectives
	/// </summary>
	
	[System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "14.0.2.0")]public class ResultCollectivePeriodResultFormProxy:Lanlavik.Windows.UIFormProxy<ResultCollectivePeriodResultFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy du résultat des périodes collectives
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "14.0.2.0")]public ResultCollectivePeriodResultFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResultForm")
		{
		}
		
		/// <summary>
		/// Méthode pour exporter le résultat d'une périodes collectives vers Excel
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "14.0.2.0")]
		public void  SaveToExcelExecute()
		{

			object[] parameters = new object[0];
			base.InvokeFunction("SaveToExcelExecute", parameters);
		}
	}
}
namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults
{

	/// <summary>
	/// Représente le formulaire de filtre d'un résultat de périodes collectives
	/// </summary>
	
	[System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "14.0.2.0")]public class SowFilterCollectivePeriodResultFormProxy:Lanlavik.Windows.UIFormProxy<SowFilterCollectivePeriodResultFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire filtre proxy du résultat des périodes collectives
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.VisualStudio.CodeGenerator.UIFormProxy.CustomTools.Windows.UserControl.ProxyReferenceCodeGeneratorCodeDom", "14.0.2.0")]public SowFilterCollectivePeriodResultFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults.SowFilterCollectivePeriodResultForm")
		{
		}
	}
}
namespace Lanlavik.Porc.Core.Breeding.Results.Controls
{

	/// <summary>
	/// Représente le formulaire discret de filtrage d'un truie
	/// </summary>
	
	public class SowFilterResultFormProxy:Lanlavik.Windows.UIFormProxy<SowFilterResultFormProxy>
	{
		/// <summary>
		/// Constructeur du formulaire proxy du filtre d'une truie
		/// </summary>
		public SowFilterResultFormProxy():base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Results.Controls.SowFilterResultForm")
		{
		}
	}
}
