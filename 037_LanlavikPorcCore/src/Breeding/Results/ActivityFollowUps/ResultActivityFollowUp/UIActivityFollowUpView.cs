using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System.CodeDom.Compiler;

namespace Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUp
{
    public class UIActivityFollowUpView : EntityViewBase<UIActivityFollowUp>
    {
        public static string ActivityFollowUpAverageCoveringToolTip
        {
            get
            {
                return ApplicationResources.Instance.GetString(
                    "Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUpForm.ActivityFollowUpAverageCoveringToolTip");
            }
        }

		#region Generated code, ne pas modifier manuellement
	
		/// <summary>
		/// Définition de la propriété d'écran UIActivityFollowUpViewInstance, permettant de lier un objet UIActivityFollowUpView au composant associé à cette version de l'écran.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<UIActivityFollowUp, UIActivityFollowUpView> UIActivityFollowUpViewInstance
			= new EntityInstanceProperty<UIActivityFollowUp, UIActivityFollowUpView>();
#region Filter

/// <summary>
/// Etat de l'entité UIActivityFollowUp à travers la vue UIActivityFollowUp.
/// </summary>
[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
public FilterActivityFollowUpView Filter
	{ get => GetValue<FilterActivityFollowUpView>(FilterProperty);  }


    /// <summary>
    /// Définition de la propriété UIActivityFollowUp vers Filter.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
public static readonly EntityReferenceProperty<UIActivityFollowUp, UIActivityFollowUpView, FilterActivityFollowUp, FilterActivityFollowUpView> FilterProperty
	= new EntityReferenceProperty<UIActivityFollowUp, UIActivityFollowUpView, FilterActivityFollowUp, FilterActivityFollowUpView>("Filter");
#endregion
#region Intervals

/// <summary>
/// Etat de l'entité UIActivityFollowUp à travers la vue UIActivityFollowUp.
/// </summary>
[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
public ListView<DateTimeIntervalView> Intervals
	{ get => GetValue<ListView<DateTimeIntervalView>>(IntervalsProperty);  }


    /// <summary>
    /// Définition de la propriété UIActivityFollowUp vers Intervals.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
public static readonly EntityListProperty<UIActivityFollowUp, UIActivityFollowUpView, DateTimeInterval, DateTimeIntervalView> IntervalsProperty
	= new EntityListProperty<UIActivityFollowUp, UIActivityFollowUpView, DateTimeInterval, DateTimeIntervalView>("Intervals");
#endregion
#region Details

/// <summary>
/// Etat de l'entité UIActivityFollowUp à travers la vue UIActivityFollowUp.
/// </summary>
[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
public ListView<ActivityFollowUpDetailView> Details
	{ get => GetValue<ListView<ActivityFollowUpDetailView>>(DetailsProperty);  }


    /// <summary>
    /// Définition de la propriété UIActivityFollowUp vers Details.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
public static readonly EntityListProperty<UIActivityFollowUp, UIActivityFollowUpView, ActivityFollowUpDetail, ActivityFollowUpDetailView> DetailsProperty
	= new EntityListProperty<UIActivityFollowUp, UIActivityFollowUpView, ActivityFollowUpDetail, ActivityFollowUpDetailView>("Details");
#endregion
#region CoveringFollowUpGraph

/// <summary>
/// Etat de l'entité UIActivityFollowUp à travers la vue UIActivityFollowUp.
/// </summary>
[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
public ListView<ActivityFollowUpGraphView> CoveringFollowUpGraph
	{ get => GetValue<ListView<ActivityFollowUpGraphView>>(CoveringFollowUpGraphProperty);  }


    /// <summary>
    /// Définition de la propriété UIActivityFollowUp vers CoveringFollowUpGraph.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
public static readonly EntityListProperty<UIActivityFollowUp, UIActivityFollowUpView, ActivityFollowUpGraph, ActivityFollowUpGraphView> CoveringFollowUpGraphProperty
	= new EntityListProperty<UIActivityFollowUp, UIActivityFollowUpView, ActivityFollowUpGraph, ActivityFollowUpGraphView>("CoveringFollowUpGraph");
#endregion
#region BirthFollowUpGraph

/// <summary>
/// Etat de l'entité UIActivityFollowUp à travers la vue UIActivityFollowUp.
/// </summary>
[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
public ListView<ActivityFollowUpGraphView> BirthFollowUpGraph
	{ get => GetValue<ListView<ActivityFollowUpGraphView>>(BirthFollowUpGraphProperty);  }


    /// <summary>
    /// Définition de la propriété UIActivityFollowUp vers BirthFollowUpGraph.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
public static readonly EntityListProperty<UIActivityFollowUp, UIActivityFollowUpView, ActivityFollowUpGraph, ActivityFollowUpGraphView> BirthFollowUpGraphProperty
	= new EntityListProperty<UIActivityFollowUp, UIActivityFollowUpView, ActivityFollowUpGraph, ActivityFollowUpGraphView>("BirthFollowUpGraph");
#endregion
#region BirthFollowUpGraphLiveBorn

/// <summary>
/// Etat de l'entité UIActivityFollowUp à travers la vue UIActivityFollowUp.
/// </summary>
[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
public ListView<ActivityFollowUpGraphView> BirthFollowUpGraphLiveBorn
	{ get => GetValue<ListView<ActivityFollowUpGraphView>>(BirthFollowUpGraphLiveBornProperty);  }


    /// <summary>
    /// Définition de la propriété UIActivityFollowUp vers BirthFollowUpGraphLiveBorn.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
public static readonly EntityListProperty<UIActivityFollowUp, UIActivityFollowUpView, ActivityFollowUpGraph, ActivityFollowUpGraphView> BirthFollowUpGraphLiveBornProperty
	= new EntityListProperty<UIActivityFollowUp, UIActivityFollowUpView, ActivityFollowUpGraph, ActivityFollowUpGraphView>("BirthFollowUpGraphLiveBorn");
#endregion
#region LossFollowUpGraph

/// <summary>
/// Etat de l'entité UIActivityFollowUp à travers la vue UIActivityFollowUp.
/// </summary>
[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
public ListView<ActivityFollowUpGraphView> LossFollowUpGraph
	{ get => GetValue<ListView<ActivityFollowUpGraphView>>(LossFollowUpGraphProperty);  }


    /// <summary>
    /// Définition de la propriété UIActivityFollowUp vers LossFollowUpGraph.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
public static readonly EntityListProperty<UIActivityFollowUp, UIActivityFollowUpView, ActivityFollowUpGraph, ActivityFollowUpGraphView> LossFollowUpGraphProperty
	= new EntityListProperty<UIActivityFollowUp, UIActivityFollowUpView, ActivityFollowUpGraph, ActivityFollowUpGraphView>("LossFollowUpGraph");
#endregion
#region ProductionFollowUpGraph

/// <summary>
/// Etat de l'entité UIActivityFollowUp à travers la vue UIActivityFollowUp.
/// </summary>
[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
public ListView<ActivityFollowUpGraphView> ProductionFollowUpGraph
	{ get => GetValue<ListView<ActivityFollowUpGraphView>>(ProductionFollowUpGraphProperty);  }


    /// <summary>
    /// Définition de la propriété UIActivityFollowUp vers ProductionFollowUpGraph.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
public static readonly EntityListProperty<UIActivityFollowUp, UIActivityFollowUpView, ActivityFollowUpGraph, ActivityFollowUpGraphView> ProductionFollowUpGraphProperty
	= new EntityListProperty<UIActivityFollowUp, UIActivityFollowUpView, ActivityFollowUpGraph, ActivityFollowUpGraphView>("ProductionFollowUpGraph");
#endregion
#region ProductionFollowUpGraphWeanedBy

/// <summary>
/// Etat de l'entité UIActivityFollowUp à travers la vue UIActivityFollowUp.
/// </summary>
[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
public ListView<ActivityFollowUpGraphView> ProductionFollowUpGraphWeanedBy
	{ get => GetValue<ListView<ActivityFollowUpGraphView>>(ProductionFollowUpGraphWeanedByProperty);  }


    /// <summary>
    /// Définition de la propriété UIActivityFollowUp vers ProductionFollowUpGraphWeanedBy.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
public static readonly EntityListProperty<UIActivityFollowUp, UIActivityFollowUpView, ActivityFollowUpGraph, ActivityFollowUpGraphView> ProductionFollowUpGraphWeanedByProperty
	= new EntityListProperty<UIActivityFollowUp, UIActivityFollowUpView, ActivityFollowUpGraph, ActivityFollowUpGraphView>("ProductionFollowUpGraphWeanedBy");
#endregion
		
		#endregion
        
    }
}
