using System;
using System.Windows;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Themes;

namespace Lanlavik.Porc.Core.Breeding.Results.PeriodResults.ResultPeriodResult
{
    public class PeriodResultEntityView : Lanlavik.Windows.Data.EntityViewBase<PeriodResultEntity>{
    
        #region Declaration

        public static readonly ViewValueProperty<PeriodResultEntityView, string> ColumnHeader1Property = new ViewValueProperty<PeriodResultEntityView, string>("ColumnHeader1");
        public static readonly ViewValueProperty<PeriodResultEntityView, string> ColumnHeader2Property = new ViewValueProperty<PeriodResultEntityView, string>("ColumnHeader2");
        public static readonly ViewValueProperty<PeriodResultEntityView, string> ColumnHeader3Property = new ViewValueProperty<PeriodResultEntityView, string>("ColumnHeader3");
        public static readonly ViewValueProperty<PeriodResultEntityView, string> ColumnHeader4Property = new ViewValueProperty<PeriodResultEntityView, string>("ColumnHeader4");

        public static readonly ViewValueProperty<PeriodResultEntityView, Style> ColumnHeader2ForegroundStyleProperty = new ViewValueProperty<PeriodResultEntityView, Style>("ColumnHeader2ForegroundStyle");
        public static readonly ViewValueProperty<PeriodResultEntityView, Style> ColumnHeader3ForegroundStyleProperty = new ViewValueProperty<PeriodResultEntityView, Style>("ColumnHeader3ForegroundStyle");
        public static readonly ViewValueProperty<PeriodResultEntityView, Style> ColumnHeader4ForegroundStyleProperty = new ViewValueProperty<PeriodResultEntityView, Style>("ColumnHeader4ForegroundStyle");

        public static readonly ViewValueProperty<PeriodResultEntityView, Style> ColumnHeader1StyleProperty = new ViewValueProperty<PeriodResultEntityView, Style>("ColumnHeader1Style");
        public static readonly ViewValueProperty<PeriodResultEntityView, Style> ColumnHeader2StyleProperty = new ViewValueProperty<PeriodResultEntityView, Style>("ColumnHeader2Style");
        public static readonly ViewValueProperty<PeriodResultEntityView, Style> ColumnHeader3StyleProperty = new ViewValueProperty<PeriodResultEntityView, Style>("ColumnHeader3Style");
        public static readonly ViewValueProperty<PeriodResultEntityView, Style> ColumnHeader4StyleProperty = new ViewValueProperty<PeriodResultEntityView, Style>("ColumnHeader4Style");

        public static readonly ViewValueProperty<PeriodResultEntityView, string> ColumnHeader1ToolTipProperty = new ViewValueProperty<PeriodResultEntityView, string>("ColumnHeader1ToolTip");
        public static readonly ViewValueProperty<PeriodResultEntityView, string> ColumnHeader2ToolTipProperty = new ViewValueProperty<PeriodResultEntityView, string>("ColumnHeader2ToolTip");
        public static readonly ViewValueProperty<PeriodResultEntityView, string> ColumnHeader3ToolTipProperty = new ViewValueProperty<PeriodResultEntityView, string>("ColumnHeader3ToolTip");
        public static readonly ViewValueProperty<PeriodResultEntityView, string> ColumnHeader4ToolTipProperty = new ViewValueProperty<PeriodResultEntityView, string>("ColumnHeader4ToolTip");

        /// <summary>
        /// Titre de la colonne 1
        /// </summary>
        public String ColumnHeader1 {
            get { return GetValue<string>(ColumnHeader1Property); }
            set { SetValue(ColumnHeader1Property, value); }
        }

        /// <summary>
        /// Titre de la colonne 2
        /// </summary>
        public String ColumnHeader2 {
            get { return GetValue<string>(ColumnHeader2Property); }
            set { SetValue(ColumnHeader2Property, value); }
        }

        /// <summary>
        /// Titre de la colonne 3
        /// </summary>
        public String ColumnHeader3 {
            get { return GetValue<string>(ColumnHeader3Property); }
            set { SetValue(ColumnHeader3Property, value); }
        }

        /// <summary>
        /// Titre de la colonne 4
        /// </summary>
        public String ColumnHeader4 {
            get { return GetValue<string>(ColumnHeader4Property); }
            set { SetValue(ColumnHeader4Property, value); }
        }

        /// <summary>
        /// Style du libellé de l'entête de colone 2
        /// </summary>
        public Style ColumnHeader2ForegroundStyle
        {
            get { return GetValue<Style>(ColumnHeader2ForegroundStyleProperty); }
            set { SetValue(ColumnHeader2ForegroundStyleProperty, value); }
        }

        /// <summary>
        /// Style du libellé de l'entête de colone 3
        /// </summary>
        public Style ColumnHeader3ForegroundStyle
        {
            get { return GetValue<Style>(ColumnHeader3ForegroundStyleProperty); }
            set { SetValue(ColumnHeader3ForegroundStyleProperty, value); }
        }
        /// <summary>
        /// Style du libellé de l'entête de colone 4
        /// </summary>
        public Style ColumnHeader4ForegroundStyle
        {
            get { return GetValue<Style>(ColumnHeader4ForegroundStyleProperty); }
            set { SetValue(ColumnHeader4ForegroundStyleProperty, value); }
        }

        /// <summary>
        /// Style de l'entête de column 1
        /// </summary>
        public Style ColumnHeader1Style {
            get { return GetValue<Style>(ColumnHeader1StyleProperty); }
            set { SetValue(ColumnHeader1StyleProperty, value); }
        }

        /// <summary>
        /// Style de l'entête de column 2
        /// </summary>
        public Style ColumnHeader2Style {
            get { return GetValue<Style>(ColumnHeader2StyleProperty); }
            set { SetValue(ColumnHeader2StyleProperty, value); }
        }

        /// <summary>
        /// Style de l'entête de column 3
        /// </summary>
        public Style ColumnHeader3Style {
            get { return GetValue<Style>(ColumnHeader3StyleProperty); }
            set { SetValue(ColumnHeader3StyleProperty, value); }
        }

        /// <summary>
        /// Style de l'entête de column 4
        /// </summary>
        public Style ColumnHeader4Style {
            get { return GetValue<Style>(ColumnHeader4StyleProperty); }
            set { SetValue(ColumnHeader4StyleProperty, value); }
        }

        /// <summary>
        /// Tooltip de l'entête de column 1
        /// </summary>
        public String ColumnHeader1ToolTip {
            get { return GetValue<string>(ColumnHeader1ToolTipProperty); }
            set { SetValue(ColumnHeader1ToolTipProperty, value); }
        }

        /// <summary>
        /// Tooltip de l'entête de column 2
        /// </summary>
        public String ColumnHeader2ToolTip {
            get { return GetValue<string>(ColumnHeader2ToolTipProperty); }
            set { SetValue(ColumnHeader2ToolTipProperty, value); }
        }

        /// <summary>
        /// Tooltip de l'entête de column 3
        /// </summary>
        public String ColumnHeader3ToolTip {
            get { return GetValue<string>(ColumnHeader3ToolTipProperty); }
            set { SetValue(ColumnHeader3ToolTipProperty, value); }
        }

        /// <summary>
        /// Tooltip de l'entête de column 4
        /// </summary>
        public String ColumnHeader4ToolTip {
            get { return GetValue<string>(ColumnHeader4ToolTipProperty); }
            set { SetValue(ColumnHeader4ToolTipProperty, value); }
        }

        /// <summary>
        /// Calcul du libellé à utiliser pour l'entête de la colonne,
        /// en fonction de son type.
        /// </summary>
        /// <param name="kind">Le type de la colonne</param>
        /// <param name="dateFrom">La date de début de la période de la lotitre de référence pour la lotitre si le kind en est impliqué</param>
        /// <param name="dateTo">La date de fin de la période de la lotitre de référence pour la lotitre si le kind en est impliqué</param>
        public static string ColumnHeaderName(PeriodResultKind? kind, DateTime? dateFrom, DateTime? dateTo)
        {
            string columnHeader = string.Empty;
            if (kind != null)
            {
                switch (kind)
                {
                    case PeriodResultKind.None:
                        columnHeader = string.Empty;
                        break;

                    case PeriodResultKind.CurrentPeriod:
                        if (dateFrom != null && dateTo != null)
                        {
                            columnHeader = ApplicationResources.Instance.GetString("Core.Breeding.Results.PeriodResults.FilterPeriodResultControl.ColumnHeaderPeriodTitle", dateFrom, "\r\n",dateTo);
                        }
                        break;

                    case PeriodResultKind.Target:
                        columnHeader = ApplicationResources.Instance.GetString("Core.Breeding.Results.PeriodResults.FilterPeriodResultControl.ColumnHeaderTargetTitle");
                        break;

                    case PeriodResultKind.DifferenceOnTarget:
                        columnHeader = ApplicationResources.Instance.GetString("Core.Breeding.Results.PeriodResults.FilterPeriodResultControl.ColumnHeaderDifferenceTitle");
                        break;

                    case PeriodResultKind.DifferenceOnPeriod:
                        columnHeader = ApplicationResources.Instance.GetString("Core.Breeding.Results.PeriodResults.FilterPeriodResultControl.ColumnHeaderDifferenceTitle");
                        break;
                }
            }

            else
                columnHeader = string.Empty;

            return columnHeader;
        }

        /// <summary>
        /// Retourne le style à appliqué à l'entête d'une colonne
        /// </summary>
        /// <param name="kind">Le type de la colonne</param>
        /// <param name="isSelected">Vrai si la colonne est sélectionnée; faux sinon</param>
        /// <returns>le style indiqué</returns>
        public static Style ColumnHeaderStyle(PeriodResultKind kind, bool isSelected)
        {
            switch (kind)
            {
                case PeriodResultKind.CurrentPeriod:
                    if (isSelected)
                        return (Style)ThemeHelper.FindResource("ResultColumnHeaderBlueOutLineStyle");
                    else
                        return (Style)ThemeHelper.FindResource("ResultColumnHeaderBlueStyle");

                case PeriodResultKind.Target:
                    if (isSelected)
                        return (Style)ThemeHelper.FindResource("ResultColumnHeaderGreyOutLineStyle");
                    else
                        return (Style)ThemeHelper.FindResource("ResultColumnHeaderGreyStyle");

                case PeriodResultKind.DifferenceOnTarget:
                    if (isSelected)
                        return (Style)ThemeHelper.FindResource("ResultColumnHeaderGreyOutLineStyle");
                    else
                        return (Style)ThemeHelper.FindResource("ResultColumnHeaderGreyStyle");

                case PeriodResultKind.DifferenceOnPeriod:
                    return (Style)ThemeHelper.FindResource("ResultColumnHeaderGreyStyle");

                default:
                    return (Style)ThemeHelper.FindResource("ResultColumnHeaderGreyStyle");
            }
        }

        /// <summary>
        /// Retourne le style à appliqué au libellé de titre d'une colonne
        /// </summary>
        /// <param name="kind">Le type de la colonne</param>
        /// <returns>le style indiqué</returns>
        public static Style ColumnHeaderForegroundStyle(PeriodResultKind kind)
        {
            switch (kind)
            {
                case PeriodResultKind.CurrentPeriod:
                    return (Style)ThemeHelper.FindResource("ResultColumnHeaderForegroundBlueStyle");

                case PeriodResultKind.Target:
                    return (Style)ThemeHelper.FindResource("ResultColumnHeaderForegroundGreyStyle");

                case PeriodResultKind.DifferenceOnTarget:
                    return (Style)ThemeHelper.FindResource("ResultColumnHeaderForegroundGreyStyle");

                case PeriodResultKind.DifferenceOnPeriod:
                    return (Style)ThemeHelper.FindResource("ResultColumnHeaderForegroundBlackStyle");

                default:
                    return (Style)ThemeHelper.FindResource("ResultColumnHeaderForegroundBlackStyle");
            }
        }

        #endregion
                        
        
        #region Propriétés liés à des collections de vues
        /// <summary>
        /// Collection des PeriodResultTitle liés à cette vue
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Windows.Data.ListView<PeriodResultTitleView> PeriodResults
        {
            get
            {
                return this.GetValue<Lanlavik.Windows.Data.ListView<PeriodResultTitleView>>(PeriodResultsProperty);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<PeriodResultEntity,PeriodResultEntityView,Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultTitle,PeriodResultTitleView> PeriodResultsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<PeriodResultEntity,PeriodResultEntityView,Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultTitle,PeriodResultTitleView>("PeriodResults");
        
        /// <summary>
        /// Collection des LitterResultItem liés à cette vue
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Windows.Data.ListView<LitterResultItemView> LitterResults
        {
            get
            {
                return this.GetValue<Lanlavik.Windows.Data.ListView<LitterResultItemView>>(LitterResultsProperty);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<PeriodResultEntity,PeriodResultEntityView,Lanlavik.Porc.Core.Breeding.Results.PeriodResults.LitterResultItem,LitterResultItemView> LitterResultsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<PeriodResultEntity,PeriodResultEntityView,Lanlavik.Porc.Core.Breeding.Results.PeriodResults.LitterResultItem,LitterResultItemView>("LitterResults");
        #endregion
        
        #region Propriétés liés à des enumerations
        /// <summary>
        /// Type de résultat à afficher sur la première colonne dans l'affichage des résultats
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultKind ResultKindColumn1
        {
            get
            {
                return this.GetValue<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultKind>(ResultKindColumn1Property);
            }
            set
            {
                this.SetValue<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultKind>(ResultKindColumn1Property, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<PeriodResultEntity,PeriodResultEntityView,PeriodResultKind> ResultKindColumn1Property = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<PeriodResultEntity,PeriodResultEntityView,Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultKind>("ResultKindColumn1");
        
        /// <summary>
        /// Type de résultat à afficher sur la seconde colonne dans l'affichage des résultats
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultKind ResultKindColumn2
        {
            get
            {
                return this.GetValue<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultKind>(ResultKindColumn2Property);
            }
            set
            {
                this.SetValue<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultKind>(ResultKindColumn2Property, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<PeriodResultEntity,PeriodResultEntityView,PeriodResultKind> ResultKindColumn2Property = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<PeriodResultEntity,PeriodResultEntityView,Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultKind>("ResultKindColumn2");
        
        /// <summary>
        /// Type de résultat à afficher sur la troisième colonne dans l'affichage des résultats
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultKind ResultKindColumn3
        {
            get
            {
                return this.GetValue<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultKind>(ResultKindColumn3Property);
            }
            set
            {
                this.SetValue<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultKind>(ResultKindColumn3Property, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<PeriodResultEntity,PeriodResultEntityView,PeriodResultKind> ResultKindColumn3Property = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<PeriodResultEntity,PeriodResultEntityView,Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultKind>("ResultKindColumn3");
        
        /// <summary>
        /// Type de résultat à afficher sur la quatrième colonne dans l'affichage des résultats
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultKind ResultKindColumn4
        {
            get
            {
                return this.GetValue<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultKind>(ResultKindColumn4Property);
            }
            set
            {
                this.SetValue<Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultKind>(ResultKindColumn4Property, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<PeriodResultEntity,PeriodResultEntityView,PeriodResultKind> ResultKindColumn4Property = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<PeriodResultEntity,PeriodResultEntityView,Lanlavik.Porc.Core.Breeding.Results.PeriodResults.PeriodResultKind>("ResultKindColumn4");
        #endregion
        
        
        #region Propriétés liées a la vue
        /// <summary>Instance of PeriodResultEntityView associé to PeriodResultEntity</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<PeriodResultEntity, PeriodResultEntityView> PeriodResultEntityViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<PeriodResultEntity, PeriodResultEntityView>();



        #endregion
    }
}
