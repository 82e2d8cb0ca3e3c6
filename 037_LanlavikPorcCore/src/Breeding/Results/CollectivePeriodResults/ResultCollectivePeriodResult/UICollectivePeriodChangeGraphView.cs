using System;
using System.CodeDom.Compiler;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResult
{
    /// <summary>
    /// Implémentation C# de la vue d'entité UICollectivePeriodChangeGraphView
    /// </summary>
    public class UICollectivePeriodChangeGraphView : Lanlavik.Windows.Data.EntityViewBase<UICollectivePeriodChangeGraph>
    {
        #region Generated Properties
        /// <summary>
        /// Lots du site et d'exercice remonter pour un exercice et un critère spécifique.
        /// </summary>
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<int> GroupId
        {
            get
            {
                return GetValue(GroupIdProperty);
            }
            set
            {
                SetValue(GroupIdProperty, value);
            }
        }
        
        /// <summary>
        /// Site du lot.
        /// </summary>
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string SiteNo
        {
            get
            {
                return GetValue(SiteNoProperty);
            }
            set
            {
                SetValue(SiteNoProperty, value);
            }
        }
        
        /// <summary>
        /// Nom du lot.
        /// </summary>
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string ProductionUnitName
        {
            get
            {
                return GetValue(ProductionUnitNameProperty);
            }
            set
            {
                SetValue(ProductionUnitNameProperty, value);
            }
        }
        
        /// <summary>
        /// Valeur de N pour le critère sélectionné sur le lot et l’exercice ciblé.
        /// </summary>
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<decimal> ValueN
        {
            get
            {
                return GetValue(ValueNProperty);
            }
            set
            {
                SetValue(ValueNProperty, value);
            }
        }
        
        /// <summary>
        /// Permet d'afficher pour N la tooltip du graphe qui affiche la liste des urps du lot ciblé qui ont réalisé des séances sur l'exercice N
        ///exemple : valeur KSE de 15,5 :
        ///URP3 =16.5
        ///URP15 =14.5
        /// </summary>
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string ChangeGraphToolTipTextN
        {
            get
            {
                return GetValue(ChangeGraphToolTipTextNProperty);
            }
            set
            {
                SetValue(ChangeGraphToolTipTextNProperty, value);
            }
        }
        
        /// <summary>
        /// Valeur de la moyenne de la valeur de N et de N-1 pour le critère sélectionné sur le lot ciblé.
        /// </summary>
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<decimal> AverageN
        {
            get
            {
                return GetValue(AverageNProperty);
            }
            set
            {
                SetValue(AverageNProperty, value);
            }
        }
        
        /// <summary>
        /// Valeur de N-1 pour le critère sélectionné sur le lot et l’exercice ciblé.
        /// </summary>
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Nullable<decimal> ValueN1
        {
            get
            {
                return GetValue(ValueN1Property);
            }
            set
            {
                SetValue(ValueN1Property, value);
            }
        }
        
        /// <summary>
        /// Permet d'afficher pour N-1 la tooltip du graphe qui affiche la liste des urps du lot ciblé qui ont réalisé des séances sur l'exercice N.
        ///exemple : valeur KSE de 15,5 :
        ///URP3 =16.5
        ///URP15 =14.5
        /// </summary>
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string ChangeGraphToolTipTextN1
        {
            get
            {
                return GetValue(ChangeGraphToolTipTextN1Property);
            }
            set
            {
                SetValue(ChangeGraphToolTipTextN1Property, value);
            }
        }
        
        /// <summary>
        /// Permet d'afficher pour la Moyenne la tooltip du graphe qui liste les termes à calculer :
        /// eexemple Moyenne  = (15.1+14.7) / 2 :
        ///15.1
        ///14.7
        /// </summary>
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string ChangeGraphToolTipTextAverage
        {
            get
            {
                return GetValue(ChangeGraphToolTipTextAverageProperty);
            }
            set
            {
                SetValue(ChangeGraphToolTipTextAverageProperty, value);
            }
        }
        #endregion Generated Properties
        /// <summary>
        /// Constructeur de l'entité UICollectivePeriodChangeGraphView
        /// </summary>
        public UICollectivePeriodChangeGraphView()
            :base()
        {
        }

        #region Generated Fields

        /// <summary>
        /// Fields definition UICollectivePeriodChangeGraphViewInstance
        /// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<UICollectivePeriodChangeGraph, UICollectivePeriodChangeGraphView> UICollectivePeriodChangeGraphViewInstance = new EntityInstanceProperty<UICollectivePeriodChangeGraph, UICollectivePeriodChangeGraphView>();

        /// <summary>
        /// Fields definition GroupIdProperty
        /// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UICollectivePeriodChangeGraph, UICollectivePeriodChangeGraphView, Nullable<int>> GroupIdProperty = new EntityValueProperty<UICollectivePeriodChangeGraph, UICollectivePeriodChangeGraphView, Nullable<int>>("GroupId");

        /// <summary>
        /// Fields definition SiteNoProperty
        /// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UICollectivePeriodChangeGraph, UICollectivePeriodChangeGraphView, string> SiteNoProperty = new EntityValueProperty<UICollectivePeriodChangeGraph, UICollectivePeriodChangeGraphView, string>("SiteNo");

        /// <summary>
        /// Fields definition ProductionUnitNameProperty
        /// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UICollectivePeriodChangeGraph, UICollectivePeriodChangeGraphView, string> ProductionUnitNameProperty = new EntityValueProperty<UICollectivePeriodChangeGraph, UICollectivePeriodChangeGraphView, string>("ProductionUnitName");

        /// <summary>
        /// Fields definition ValueNProperty
        /// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UICollectivePeriodChangeGraph, UICollectivePeriodChangeGraphView, Nullable<decimal>> ValueNProperty = new EntityValueProperty<UICollectivePeriodChangeGraph, UICollectivePeriodChangeGraphView, Nullable<decimal>>("ValueN");

        /// <summary>
        /// Fields definition ChangeGraphToolTipTextNProperty
        /// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UICollectivePeriodChangeGraph, UICollectivePeriodChangeGraphView, string> ChangeGraphToolTipTextNProperty = new EntityValueProperty<UICollectivePeriodChangeGraph, UICollectivePeriodChangeGraphView, string>("ChangeGraphToolTipTextN");

        /// <summary>
        /// Fields definition AverageNProperty
        /// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UICollectivePeriodChangeGraph, UICollectivePeriodChangeGraphView, Nullable<decimal>> AverageNProperty = new EntityValueProperty<UICollectivePeriodChangeGraph, UICollectivePeriodChangeGraphView, Nullable<decimal>>("AverageN");

        /// <summary>
        /// Fields definition ValueN1Property
        /// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UICollectivePeriodChangeGraph, UICollectivePeriodChangeGraphView, Nullable<decimal>> ValueN1Property = new EntityValueProperty<UICollectivePeriodChangeGraph, UICollectivePeriodChangeGraphView, Nullable<decimal>>("ValueN1");

        /// <summary>
        /// Fields definition ChangeGraphToolTipTextN1Property
        /// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UICollectivePeriodChangeGraph, UICollectivePeriodChangeGraphView, string> ChangeGraphToolTipTextN1Property = new EntityValueProperty<UICollectivePeriodChangeGraph, UICollectivePeriodChangeGraphView, string>("ChangeGraphToolTipTextN1");

        /// <summary>
        /// Fields definition ChangeGraphToolTipTextAverageProperty
        /// </summary>
		[GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<UICollectivePeriodChangeGraph, UICollectivePeriodChangeGraphView, string> ChangeGraphToolTipTextAverageProperty = new EntityValueProperty<UICollectivePeriodChangeGraph, UICollectivePeriodChangeGraphView, string>("ChangeGraphToolTipTextAverage");

        #endregion Generated Fields
    }
}
