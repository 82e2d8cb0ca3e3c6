using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlow
{
    /// <summary>
    /// Classe servant de modèle à la la vue relative à l'entité <see cref="GestationFlowDetail"/>.
    /// </summary>
    public class GestationFlowDetailView : EntityViewBase<GestationFlowDetail>
    {
        /// <summary>
        /// Couleur des valeurs en prévision.
        /// </summary>
        private const string previsionBlue = "#5B83B6";

        /// <summary>
        /// Couleur des valeurs en alert.
        /// </summary>
        private const string alertRed = "#FF0000";

        /// <summary>
        /// Couleur des valeurs en regulière.
        /// </summary>
        private const string regularBlack = "#000000";
        #region GestationFlowKind
        /// <summary>
        /// Identifie la propriété <see cref="GestationFlowKind"/>.
        /// </summary>
        public static readonly ViewValueProperty<GestationFlowDetailView, GestationFlowKind> GestationFlowKindProperty =
            new ViewValueProperty<GestationFlowDetailView, GestationFlowKind>("GestationFlowKind");

        /// <summary>
        /// Obtient ou définit GestationFlowKind.
        /// </summary>
        public GestationFlowKind GestationFlowKind
        {
            get { return GetValue(GestationFlowKindProperty); }
            set { SetValue(GestationFlowKindProperty, value); }
        }
        #endregion GestationFlowKind

        #region ProductionUnitId
        /// <summary>
        /// Identifie la propriété <see cref="ProductionUnitId"/>.
        /// </summary>
        public static readonly ViewValueProperty<GestationFlowDetailView, Guid?> ProductionUnitIdProperty =
            new ViewValueProperty<GestationFlowDetailView, Guid?>("ProductionUnitId");

        /// <summary>
        /// Obtient ou définit ProductionUnitId.
        /// </summary>
        public Guid? ProductionUnitId
        {
            get { return GetValue(ProductionUnitIdProperty); }
            set { SetValue(ProductionUnitIdProperty, value); }
        }
        #endregion ProductionUnitId

        #region PreferenceTargetAlert
        /// <summary>
        /// Recupôration de la préférence PreferenceTargetAlert.
        /// </summary>
        [DependOn("ProductionUnitId")]
        public PreferenceTargetAlert PreferenceTargetAlert
        {
            get
            {
                return UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceTargetAlert(ProductionUnitId.GetValueOrDefault());
            }
        }
        #endregion PreferenceTargetAlert

        #region Calcul des semaines et colonnes
        /// <summary>
        /// Calcul semaine colonne 1
        /// </summary>
        [DependOn("GestationFlowKind")]
        public int? GestationWeek1
        {
            get
            {
                return GestationFlowRule.GetGestationWeek(Entity.GestationFlowWeeks, 0, GestationFlowKind);
            }
        }
        /// <summary>
        /// Calcul semaine colonne 2
        /// </summary>
        [DependOn("GestationFlowKind")]
        public int? GestationWeek2
        {
            get
            {
                return GestationFlowRule.GetGestationWeek(Entity.GestationFlowWeeks, 1, GestationFlowKind);
            }
        }
        /// <summary>
        /// Calcul semaine colonne 3
        /// </summary>
        [DependOn("GestationFlowKind")]
        public int? GestationWeek3
        {
            get
            {
                return GestationFlowRule.GetGestationWeek(Entity.GestationFlowWeeks, 2, GestationFlowKind);
            }
        }
        /// <summary>
        /// Calcul semaine colonne 4
        /// </summary>
        [DependOn("GestationFlowKind")]
        public int? GestationWeek4
        {
            get
            {
                return GestationFlowRule.GetGestationWeek(Entity.GestationFlowWeeks, 3, GestationFlowKind);
            }
        }
        /// <summary>
        /// Calcul semaine colonne 5
        /// </summary>
        [DependOn("GestationFlowKind")]
        public int? GestationWeek5
        {
            get
            {
                return GestationFlowRule.GetGestationWeek(Entity.GestationFlowWeeks, 4, GestationFlowKind);
            }
        }
        /// <summary>
        /// Calcul semaine colonne 6
        /// </summary>
        [DependOn("GestationFlowKind")]
        public int? GestationWeek6
        {
            get
            {
                return GestationFlowRule.GetGestationWeek(Entity.GestationFlowWeeks, 5, GestationFlowKind);
            }
        }
        /// <summary>
        /// Calcul semaine colonne 7
        /// </summary>
        [DependOn("GestationFlowKind")]
        public int? GestationWeek7
        {
            get
            {
                return GestationFlowRule.GetGestationWeek(Entity.GestationFlowWeeks, 6, GestationFlowKind);
            }
        }
        /// <summary>
        /// Calcul semaine colonne 8
        /// </summary>
        [DependOn("GestationFlowKind")]
        public int? GestationWeek8
        {
            get
            {
                return GestationFlowRule.GetGestationWeek(Entity.GestationFlowWeeks, 7, GestationFlowKind);
            }
        }
        /// <summary>
        /// Calcul semaine colonne 9
        /// </summary>
        [DependOn("GestationFlowKind")]
        public int? GestationWeek9
        {
            get
            {
                return GestationFlowRule.GetGestationWeek(Entity.GestationFlowWeeks, 8, GestationFlowKind);
            }
        }
        /// <summary>
        /// Calcul semaine colonne 10
        /// </summary>
        [DependOn("GestationFlowKind")]
        public int? GestationWeek10
        {
            get
            {
                return GestationFlowRule.GetGestationWeek(Entity.GestationFlowWeeks, 9, GestationFlowKind);
            }
        }
        /// <summary>
        /// Calcul semaine colonne 11
        /// </summary>
        [DependOn("GestationFlowKind")]
        public int? GestationWeek11
        {
            get
            {
                return GestationFlowRule.GetGestationWeek(Entity.GestationFlowWeeks, 10, GestationFlowKind);
            }
        }
        /// <summary>
        /// Calcul semaine colonne 12
        /// </summary>
        [DependOn("GestationFlowKind")]
        public int? GestationWeek12
        {
            get
            {
                return GestationFlowRule.GetGestationWeek(Entity.GestationFlowWeeks, 11, GestationFlowKind);
            }
        }
        /// <summary>
        /// Calcul semaine colonne 13
        /// </summary>
        [DependOn("GestationFlowKind")]
        public int? GestationWeek13
        {
            get
            {
                return GestationFlowRule.GetGestationWeek(Entity.GestationFlowWeeks, 12, GestationFlowKind);
            }
        }
        /// <summary>
        /// Calcul semaine colonne 14
        /// </summary>
        [DependOn("GestationFlowKind")]
        public int? GestationWeek14
        {
            get
            {
                return GestationFlowRule.GetGestationWeek(Entity.GestationFlowWeeks, 13, GestationFlowKind);
            }
        }
        /// <summary>
        /// Calcul semaine colonne 15
        /// </summary>
        [DependOn("GestationFlowKind")]
        public int? GestationWeek15
        {
            get
            {
                return GestationFlowRule.GetGestationWeek(Entity.GestationFlowWeeks, 14, GestationFlowKind);
            }
        }
        /// <summary>
        /// Calcul semaine colonne 16
        /// </summary>
        [DependOn("GestationFlowKind")]
        public int? GestationWeek16
        {
            get
            {
                return GestationFlowRule.GetGestationWeek(Entity.GestationFlowWeeks, 15, GestationFlowKind);
            }
        }
        /// <summary>
        /// Calcul semaine colonne 17
        /// </summary>
        [DependOn("GestationFlowKind")]
        public int? GestationWeek17
        {
            get
            {
                return GestationFlowRule.GetGestationWeek(Entity.GestationFlowWeeks, 16, GestationFlowKind);
            }
        }
        #endregion Calcul des semaines et colonnes

        #region GestationFarrowingNumber
        /// <summary>
        /// Calcul valeur nb de mises bas.
        /// </summary>
        [DependOn("GestationFlowKind")]
        public int? GestationFarrowingNumber
        {
            get
            {
                if (GestationFlowKind != GestationFlowKind.Prevision)
                    return FarrowingNumber;
                else
                    return FarrowingExpectedNumber;
            }
        }
        #endregion GestationFarrowingNumber

        #region GestationFarrowingTargetGapNumber
        /// <summary>
        /// Calcul valeur écart objectif nb de mises bas.
        /// </summary>
        [DependOn("GestationFlowKind")]
        public int? GestationFarrowingTargetGapNumber
        {
            get
            {
                if (GestationFlowKind != GestationFlowKind.Prevision)
                    return FarrowingTargetGapNumber;
                else
                    return FarrowingExpectedTargetGapNumber;

            }
        }
        #endregion GestationFarrowingTargetGapNumber

        #region GestationFarrowingRate
        /// <summary>
        /// Calcul valeur taux de mise bas.
        /// </summary>
        [DependOn("GestationFlowKind")]
        public decimal? GestationFarrowingRate
        {
            get
            {
                if (GestationFlowKind != GestationFlowKind.Prevision)
                    return FarrowingRate;
                else
                    return FarrowingExpectedRate;
            }
        }
        #endregion GestationFarrowingRate

        #region GestationLiveBornNumber
        /// <summary>
        /// Calcul valeur nb nés vivants individu.
        /// </summary>
        [DependOn("GestationFlowKind")]
        public int? GestationLiveBornNumber
        {
            get
            {
                if (GestationFlowKind != GestationFlowKind.Prevision)
                    return LiveBornNumber;
                else
                    return LiveBornExpectedNumber;
            }
        }
        #endregion GestationLiveBornNumber

        #region GestationTotalWeanedByNumber
        /// <summary>
        /// Calcul valeur nb total mis bas.
        /// </summary>
        [DependOn("GestationFlowKind")]
        public int? GestationTotalWeanedByNumber
        {
            get
            {
                if (GestationFlowKind != GestationFlowKind.Prevision)
                    return TotalWeanedByNumber;
                else
                    return TotalWeanedByExpectedNumber;
            }
        }
        #endregion GestationTotalWeanedByNumber

        #region CoveringNumberForeground
        /// <summary>
        /// Coloration CoveringNumber
        /// </summary>
        public Brush CoveringNumberForeground
        {
            get
            {
                BrushConverter converter = new BrushConverter();
                return (Brush)converter.ConvertFromString(CoveringTargetGapNumber < 0 ? alertRed : regularBlack);
            }
        }
        #endregion CoveringNumberForeground

        #region CoveringGiltNumberForeground
        /// <summary>
        /// Coloration CoveringGiltNumber
        /// </summary>
        public Brush CoveringGiltNumberForeground
        {
            get
            {
                BrushConverter converter = new BrushConverter();
                return (Brush)converter.ConvertFromString((PreferenceTargetAlert.BatchCoveredGiltsNumberTarget != null
                        && CoveringGiltNumber < PreferenceTargetAlert.BatchCoveredGiltsNumberTarget) ? alertRed : regularBlack);
            }
        }
        #endregion CoveringGiltNumberForeground

        #region GestationWeekForeground
        /// <summary>
        /// Coloration GestationWeek1
        /// </summary>
        [DependOn("GestationFlowKind")]
        public Brush GestationWeekForeground1
        {
            get
            {
                return GetGestationWeekForeground(Entity.GestationFlowWeeks, 0, GestationFlowKind);
            }
        }

        /// <summary>
        /// Coloration GestationWeekForeground2
        /// </summary>
        [DependOn("GestationFlowKind")]
        public Brush GestationWeekForeground2
        {
            get
            {
                return GetGestationWeekForeground(Entity.GestationFlowWeeks, 1, GestationFlowKind);
            }
        }

        /// <summary>
        /// Coloration GestationWeekForeground3
        /// </summary>
        [DependOn("GestationFlowKind")]
        public Brush GestationWeekForeground3
        {
            get
            {
                return GetGestationWeekForeground(Entity.GestationFlowWeeks, 2, GestationFlowKind);
            }
        }

        /// <summary>
        /// Coloration GestationWeekForeground4
        /// </summary>
        [DependOn("GestationFlowKind")]
        public Brush GestationWeekForeground4
        {
            get
            {
                return GetGestationWeekForeground(Entity.GestationFlowWeeks, 3, GestationFlowKind);
            }
        }

        /// <summary>
        /// Coloration GestationWeekForeground5
        /// </summary>
        [DependOn("GestationFlowKind")]
        public Brush GestationWeekForeground5
        {
            get
            {
                return GetGestationWeekForeground(Entity.GestationFlowWeeks, 4, GestationFlowKind);
            }
        }

        /// <summary>
        /// Coloration GestationWeekForeground6
        /// </summary>
        [DependOn("GestationFlowKind")]
        public Brush GestationWeekForeground6
        {
            get
            {
                return GetGestationWeekForeground(Entity.GestationFlowWeeks, 5, GestationFlowKind);
            }
        }

        /// <summary>
        /// Coloration GestationWeekForeground7
        /// </summary>
        [DependOn("GestationFlowKind")]
        public Brush GestationWeekForeground7
        {
            get
            {
                return GetGestationWeekForeground(Entity.GestationFlowWeeks, 6, GestationFlowKind);
            }
        }

        /// <summary>
        /// Coloration GestationWeekForeground8
        /// </summary>
        [DependOn("GestationFlowKind")]
        public Brush GestationWeekForeground8
        {
            get
            {
                return GetGestationWeekForeground(Entity.GestationFlowWeeks, 7, GestationFlowKind);
            }
        }

        /// <summary>
        /// Coloration GestationWeekForeground9
        /// </summary>
        [DependOn("GestationFlowKind")]
        public Brush GestationWeekForeground9
        {
            get
            {
                return GetGestationWeekForeground(Entity.GestationFlowWeeks, 8, GestationFlowKind);
            }
        }

        /// <summary>
        /// Coloration GestationWeekForeground10
        /// </summary>
        [DependOn("GestationFlowKind")]
        public Brush GestationWeekForeground10
        {
            get
            {
                return GetGestationWeekForeground(Entity.GestationFlowWeeks, 9, GestationFlowKind);
            }
        }

        /// <summary>
        /// Coloration GestationWeekForeground11
        /// </summary>
        [DependOn("GestationFlowKind")]
        public Brush GestationWeekForeground11
        {
            get
            {
                return GetGestationWeekForeground(Entity.GestationFlowWeeks, 10, GestationFlowKind);
            }
        }

        /// <summary>
        /// Coloration GestationWeekForeground12
        /// </summary>
        [DependOn("GestationFlowKind")]
        public Brush GestationWeekForeground12
        {
            get
            {
                return GetGestationWeekForeground(Entity.GestationFlowWeeks, 11, GestationFlowKind);
            }
        }

        /// <summary>
        /// Coloration GestationWeekForeground13
        /// </summary>
        [DependOn("GestationFlowKind")]
        public Brush GestationWeekForeground13
        {
            get
            {
                return GetGestationWeekForeground(Entity.GestationFlowWeeks, 12, GestationFlowKind);
            }
        }

        /// <summary>
        /// Coloration GestationWeekForeground14
        /// </summary>
        [DependOn("GestationFlowKind")]
        public Brush GestationWeekForeground14
        {
            get
            {
                return GetGestationWeekForeground(Entity.GestationFlowWeeks, 13, GestationFlowKind);
            }
        }

        /// <summary>
        /// Coloration GestationWeekForeground15
        /// </summary>
        [DependOn("GestationFlowKind")]
        public Brush GestationWeekForeground15
        {
            get
            {
                return GetGestationWeekForeground(Entity.GestationFlowWeeks, 14, GestationFlowKind);
            }
        }

        /// <summary>
        /// Coloration GestationWeekForeground16
        /// </summary>
        [DependOn("GestationFlowKind")]
        public Brush GestationWeekForeground16
        {
            get
            {
                return GetGestationWeekForeground(Entity.GestationFlowWeeks, 15, GestationFlowKind);
            }
        }

        /// <summary>
        /// Coloration GestationWeekForeground17
        /// </summary>
        [DependOn("GestationFlowKind")]
        public Brush GestationWeekForeground17
        {
            get
            {
                return GetGestationWeekForeground(Entity.GestationFlowWeeks, 16, GestationFlowKind);
            }
        }
        /// <summary>
        /// Coloration GestationWeekForeground
        /// </summary>
        /// <param name="index">Index de la colonne en paramètre</param>
        private static Brush GetGestationWeekForeground(List<GestationFlowDetailWeek> weeks, int index, GestationFlowKind kind)
        {
            BrushConverter converter = new BrushConverter();
            string color = regularBlack;

            // En le flux avec prévisions, afficher les valeurs d'entrée en italique et en bleu s'il y a une prévision.
            if (kind == GestationFlowKind.Prevision)
            {
                if (weeks[index].PregnancyNumber != weeks[index].PregnancyExpectedNumber)
                {
                    color = previsionBlue;
                }
            }
            return (Brush)converter.ConvertFromString(color);
        }
        #endregion GestationWeekForeground

        #region GestationWeekFontStyle
        /// <summary>
        /// FontStyle GestationWeek1
        /// </summary>
        [DependOn("GestationFlowKind")]
        public FontStyle GestationWeekFontStyle1
        {
            get
            {
                return GetGestationWeekFontStyle(Entity.GestationFlowWeeks, 0, GestationFlowKind);
            }
        }

        /// <summary>
        /// FontStyle GestationWeekFontStyle2
        /// </summary>
        [DependOn("GestationFlowKind")]
        public FontStyle GestationWeekFontStyle2
        {
            get
            {
                return GetGestationWeekFontStyle(Entity.GestationFlowWeeks, 1, GestationFlowKind);
            }
        }

        /// <summary>
        /// FontStyle GestationWeekFontStyle3
        /// </summary>
        [DependOn("GestationFlowKind")]
        public FontStyle GestationWeekFontStyle3
        {
            get
            {
                return GetGestationWeekFontStyle(Entity.GestationFlowWeeks, 2, GestationFlowKind);
            }
        }

        /// <summary>
        /// FontStyle GestationWeekFontStyle4
        /// </summary>
        [DependOn("GestationFlowKind")]
        public FontStyle GestationWeekFontStyle4
        {
            get
            {
                return GetGestationWeekFontStyle(Entity.GestationFlowWeeks, 3, GestationFlowKind);
            }
        }

        /// <summary>
        /// FontStyle GestationWeekFontStyle5
        /// </summary>
        [DependOn("GestationFlowKind")]
        public FontStyle GestationWeekFontStyle5
        {
            get
            {
                return GetGestationWeekFontStyle(Entity.GestationFlowWeeks, 4, GestationFlowKind);
            }
        }

        /// <summary>
        /// FontStyle GestationWeekFontStyle6
        /// </summary>
        [DependOn("GestationFlowKind")]
        public FontStyle GestationWeekFontStyle6
        {
            get
            {
                return GetGestationWeekFontStyle(Entity.GestationFlowWeeks, 5, GestationFlowKind);
            }
        }

        /// <summary>
        /// FontStyle GestationWeekFontStyle7
        /// </summary>
        [DependOn("GestationFlowKind")]
        public FontStyle GestationWeekFontStyle7
        {
            get
            {
                return GetGestationWeekFontStyle(Entity.GestationFlowWeeks, 6, GestationFlowKind);
            }
        }

        /// <summary>
        /// FontStyle GestationWeekFontStyle8
        /// </summary>
        [DependOn("GestationFlowKind")]
        public FontStyle GestationWeekFontStyle8
        {
            get
            {
                return GetGestationWeekFontStyle(Entity.GestationFlowWeeks, 7, GestationFlowKind);
            }
        }

        /// <summary>
        /// FontStyle GestationWeekFontStyle9
        /// </summary>
        [DependOn("GestationFlowKind")]
        public FontStyle GestationWeekFontStyle9
        {
            get
            {
                return GetGestationWeekFontStyle(Entity.GestationFlowWeeks, 8, GestationFlowKind);
            }
        }

        /// <summary>
        /// FontStyle GestationWeekFontStyle10
        /// </summary>
        [DependOn("GestationFlowKind")]
        public FontStyle GestationWeekFontStyle10
        {
            get
            {
                return GetGestationWeekFontStyle(Entity.GestationFlowWeeks, 9, GestationFlowKind);
            }
        }

        /// <summary>
        /// FontStyle GestationWeekFontStyle11
        /// </summary>
        [DependOn("GestationFlowKind")]
        public FontStyle GestationWeekFontStyle11
        {
            get
            {
                return GetGestationWeekFontStyle(Entity.GestationFlowWeeks, 10, GestationFlowKind);
            }
        }

        /// <summary>
        /// FontStyle GestationWeekFontStyle12
        /// </summary>
        [DependOn("GestationFlowKind")]
        public FontStyle GestationWeekFontStyle12
        {
            get
            {
                return GetGestationWeekFontStyle(Entity.GestationFlowWeeks, 11, GestationFlowKind);
            }
        }

        /// <summary>
        /// FontStyle GestationWeekFontStyle13
        /// </summary>
        [DependOn("GestationFlowKind")]
        public FontStyle GestationWeekFontStyle13
        {
            get
            {
                return GetGestationWeekFontStyle(Entity.GestationFlowWeeks, 12, GestationFlowKind);
            }
        }

        /// <summary>
        /// FontStyle GestationWeekFontStyle14
        /// </summary>
        [DependOn("GestationFlowKind")]
        public FontStyle GestationWeekFontStyle14
        {
            get
            {
                return GetGestationWeekFontStyle(Entity.GestationFlowWeeks, 13, GestationFlowKind);
            }
        }

        /// <summary>
        /// FontStyle GestationWeekFontStyle15
        /// </summary>
        [DependOn("GestationFlowKind")]
        public FontStyle GestationWeekFontStyle15
        {
            get
            {
                return GetGestationWeekFontStyle(Entity.GestationFlowWeeks, 14, GestationFlowKind);
            }
        }

        /// <summary>
        /// FontStyle GestationWeekFontStyle16
        /// </summary>
        [DependOn("GestationFlowKind")]
        public FontStyle GestationWeekFontStyle16
        {
            get
            {
                return GetGestationWeekFontStyle(Entity.GestationFlowWeeks, 15, GestationFlowKind);
            }
        }

        /// <summary>
        /// FontStyle GestationWeekFontStyle17
        /// </summary>
        [DependOn("GestationFlowKind")]
        public FontStyle GestationWeekFontStyle17
        {
            get
            {
                return GetGestationWeekFontStyle(Entity.GestationFlowWeeks, 16, GestationFlowKind);
            }
        }

        /// <summary>
        /// Style de police GestationWeekFontStyle
        /// </summary>
        /// <param name="index">Index de la colonne en paramètre</param>
        private static FontStyle GetGestationWeekFontStyle(List<GestationFlowDetailWeek> weeks, int index, GestationFlowKind kind)
        {
            FontStyle style = FontStyles.Normal;

            // En flux avec prévisions, afficher en italique s'il n'y a pas de valeur mesurée.
            if (kind == GestationFlowKind.Prevision)
            {
                if (weeks[index].PregnancyNumber == null)
                {
                    style = FontStyles.Oblique;
                }
            }
            return style;
        }
        #endregion GestationWeekFontStyle

        #region GestationFlowOthersFontStyle
        /// <summary>
        /// Style de police des autres lignes
        /// </summary>
        [DependOn("GestationFlowKind")]
        public FontStyle GestationFlowOthersFontStyle
        {
            get
            {
                if (GestationFlowKind != GestationFlowKind.Prevision)
                    return FontStyles.Normal;

                return FarrowingRate != null ? FontStyles.Normal : FontStyles.Oblique;
            }
        }
        #endregion

        #region GestationTotalWeanedByNumberFontStyle
        /// <summary>
        /// Style de police du nb total sevrés.
        /// </summary>
        [DependOn("GestationFlowKind")]
        public FontStyle GestationTotalWeanedByNumberFontStyle
        {
            get
            {
                if (GestationFlowKind == GestationFlowKind.Prevision
                    && (FarrowingRate == null || TotalWeanedByNumber != TotalWeanedByExpectedNumber))
                    return FontStyles.Oblique;

                return FontStyles.Normal;
            }
        }
        #endregion GestationTotalWeanedByNumberFontStyle

        #region FarrowingNumberForeground
        /// <summary>
        /// Coloration FarrowingNumber.
        /// </summary>
        [DependOn("GestationFlowKind")]
        public Brush FarrowingNumberForeground
        {
            get
            {
                BrushConverter converter = new BrushConverter();

                // S'il n'y a pas de taux de mise bas, interdit d'afficher les valeurs en rouge ni en bleu.
                if (GestationFlowKind == GestationFlowKind.Prevision && FarrowingRate == null)
                    return GestationFlowOthersForeground;

                return (Brush)converter.ConvertFromString(FarrowingTargetGapNumber < 0 ? alertRed : regularBlack);
            }
        }
        #endregion FarrowingNumberForeground

        #region FarrowingRateForeground
        /// <summary>
        /// Coloration FarrowingRate.
        /// </summary>
        [DependOn("GestationFlowKind")]
        public Brush FarrowingRateForeground
        {
            get
            {
                BrushConverter converter = new BrushConverter();

                // En flux avec prévision afficher en bleu.
                if (GestationFlowKind == GestationFlowKind.Prevision && FarrowingRate == null)
                    return (Brush)converter.ConvertFromString(previsionBlue);

                // Si objectif min en-dessous de la moyenne, afficher en rouge.
                else if (FarrowingRate != null && PreferenceTargetAlert.BatchFarrowingRateTarget != null &&
                    FarrowingRate < PreferenceTargetAlert.BatchFarrowingRateTarget)
                    return (Brush)converter.ConvertFromString(alertRed);

                return (Brush)converter.ConvertFromString(regularBlack);
            }
        }
        #endregion FarrowingRateForeground

        #region LiveBornNumberForeground
        /// <summary>
        /// Coloration LiveBornNumber.
        /// </summary>
        [DependOn("GestationFlowKind")]
        public Brush LiveBornNumberForeground
        {
            get
            {
                BrushConverter converter = new BrushConverter();

                // En flux avec prévision afficher en bleu.
                if (GestationFlowKind == GestationFlowKind.Prevision && FarrowingRate == null)
                    return (Brush)converter.ConvertFromString(previsionBlue);

                // Si objectif min en-dessous de la moyenne, afficher en rouge.
                else if (LiveBornNumber != null && FarrowingRate != null && PreferenceTargetAlert.BatchLivebornNumberTarget != null &&
                    LiveBornNumber < PreferenceTargetAlert.BatchLivebornNumberTarget)
                    return (Brush)converter.ConvertFromString(alertRed);

                return (Brush)converter.ConvertFromString(regularBlack);
            }
        }
        #endregion LiveBornNumberForeground

        #region TotalWeanedByNumberForeground
        /// <summary>
        /// Coloration TotalWeanedByNumber.
        /// </summary>
        [DependOn("GestationFlowKind")]
        public Brush TotalWeanedByNumberForeground
        {
            get
            {
                BrushConverter converter = new BrushConverter();

                // En flux avec prévision afficher en bleu si nb mesurés différents des prévisions.
                if ((GestationFlowKind == GestationFlowKind.Prevision && FarrowingRate != null
                    && TotalWeanedByNumber != TotalWeanedByExpectedNumber)
                    || (GestationFlowKind == GestationFlowKind.Prevision && FarrowingRate == null))
                    return (Brush)converter.ConvertFromString(previsionBlue);

                // Si objectif min en-dessous de la moyenne, afficher en rouge.
                else if (TotalWeanedByNumber != null && FarrowingRate != null && PreferenceTargetAlert.BatchWeanedPigletsNumberTarget != null &&
                    TotalWeanedByNumber < PreferenceTargetAlert.BatchWeanedPigletsNumberTarget)
                    return (Brush)converter.ConvertFromString(alertRed);

                return (Brush)converter.ConvertFromString(regularBlack);
            }
        }
        #endregion TotalWeanedByNumberForeground

        #region GestationFlowOthersForeground
        /// <summary>
        /// Coloration des autres lignes.
        /// </summary>
        [DependOn("GestationFlowKind")]
        public Brush GestationFlowOthersForeground
        {
            get
            {
                BrushConverter converter = new BrushConverter();

                return (Brush)converter.ConvertFromString(GestationFlowKind == GestationFlowKind.Prevision && FarrowingRate == null ? previsionBlue : regularBlack);
            }
        }
        #endregion GestationFlowOthersForeground

        #region GestationFlowExitWeek
        /// <summary>
        /// Valeur GestationFlowExitWeek colonne 1
        /// </summary>
        [DependOn("GestationFlowKind")]
        public int? GestationFlowExitWeek1
        {
            get
            {
                return GestationFlowRule.GetGestationFlowExitWeek(Entity.GestationFlowWeeks, 0, GestationFlowKind);
            }
        }

        /// <summary>
        /// Valeur GestationFlowExitWeek colonne 2
        /// </summary>
        [DependOn("GestationFlowKind")]
        public int? GestationFlowExitWeek2
        {
            get
            {
                return GestationFlowRule.GetGestationFlowExitWeek(Entity.GestationFlowWeeks, 1, GestationFlowKind);
            }
        }

        /// <summary>
        /// Valeur GestationFlowExitWeek colonne 3
        /// </summary>
        [DependOn("GestationFlowKind")]
        public int? GestationFlowExitWeek3
        {
            get
            {
                return GestationFlowRule.GetGestationFlowExitWeek(Entity.GestationFlowWeeks, 2, GestationFlowKind);
            }
        }

        /// <summary>
        /// Valeur GestationFlowExitWeek colonne 4
        /// </summary>
        [DependOn("GestationFlowKind")]
        public int? GestationFlowExitWeek4
        {
            get
            {
                return GestationFlowRule.GetGestationFlowExitWeek(Entity.GestationFlowWeeks, 3, GestationFlowKind);
            }
        }

        /// <summary>
        /// Valeur GestationFlowExitWeek colonne 5
        /// </summary>
        [DependOn("GestationFlowKind")]
        public int? GestationFlowExitWeek5
        {
            get
            {
                return GestationFlowRule.GetGestationFlowExitWeek(Entity.GestationFlowWeeks, 4, GestationFlowKind);
            }
        }

        /// <summary>
        /// Valeur GestationFlowExitWeek colonne 6
        /// </summary>
        [DependOn("GestationFlowKind")]
        public int? GestationFlowExitWeek6
        {
            get
            {
                return GestationFlowRule.GetGestationFlowExitWeek(Entity.GestationFlowWeeks, 5, GestationFlowKind);
            }
        }

        /// <summary>
        /// Valeur GestationFlowExitWeek colonne 7
        /// </summary>
        [DependOn("GestationFlowKind")]
        public int? GestationFlowExitWeek7
        {
            get
            {
                return GestationFlowRule.GetGestationFlowExitWeek(Entity.GestationFlowWeeks, 6, GestationFlowKind);
            }
        }

        /// <summary>
        /// Valeur GestationFlowExitWeek colonne 8
        /// </summary>
        [DependOn("GestationFlowKind")]
        public int? GestationFlowExitWeek8
        {
            get
            {
                return GestationFlowRule.GetGestationFlowExitWeek(Entity.GestationFlowWeeks, 7, GestationFlowKind);
            }
        }

        /// <summary>
        /// Valeur GestationFlowExitWeek colonne 9
        /// </summary>
        [DependOn("GestationFlowKind")]
        public int? GestationFlowExitWeek9
        {
            get
            {
                return GestationFlowRule.GetGestationFlowExitWeek(Entity.GestationFlowWeeks, 8, GestationFlowKind);
            }
        }

        /// <summary>
        /// Valeur GestationFlowExitWeek colonne 10
        /// </summary>
        [DependOn("GestationFlowKind")]
        public int? GestationFlowExitWeek10
        {
            get
            {
                return GestationFlowRule.GetGestationFlowExitWeek(Entity.GestationFlowWeeks, 9, GestationFlowKind);
            }
        }

        /// <summary>
        /// Valeur GestationFlowExitWeek colonne 11
        /// </summary>
        [DependOn("GestationFlowKind")]
        public int? GestationFlowExitWeek11
        {
            get
            {
                return GestationFlowRule.GetGestationFlowExitWeek(Entity.GestationFlowWeeks, 10, GestationFlowKind);
            }
        }

        /// <summary>
        /// Valeur GestationFlowExitWeek colonne 12
        /// </summary>
        [DependOn("GestationFlowKind")]
        public int? GestationFlowExitWeek12
        {
            get
            {
                return GestationFlowRule.GetGestationFlowExitWeek(Entity.GestationFlowWeeks, 11, GestationFlowKind);
            }
        }

        /// <summary>
        /// Valeur GestationFlowExitWeek colonne 13
        /// </summary>
        [DependOn("GestationFlowKind")]
        public int? GestationFlowExitWeek13
        {
            get
            {
                return GestationFlowRule.GetGestationFlowExitWeek(Entity.GestationFlowWeeks, 12, GestationFlowKind);
            }
        }

        /// <summary>
        /// Valeur GestationFlowExitWeek colonne 14
        /// </summary>
        [DependOn("GestationFlowKind")]
        public int? GestationFlowExitWeek14
        {
            get
            {
                return GestationFlowRule.GetGestationFlowExitWeek(Entity.GestationFlowWeeks, 13, GestationFlowKind);
            }
        }

        /// <summary>
        /// Valeur GestationFlowExitWeek colonne 15
        /// </summary>
        [DependOn("GestationFlowKind")]
        public int? GestationFlowExitWeek15
        {
            get
            {
                return GestationFlowRule.GetGestationFlowExitWeek(Entity.GestationFlowWeeks, 14, GestationFlowKind);
            }
        }

        /// <summary>
        /// Valeur GestationFlowExitWeek colonne 16
        /// </summary>
        [DependOn("GestationFlowKind")]
        public int? GestationFlowExitWeek16
        {
            get
            {
                return GestationFlowRule.GetGestationFlowExitWeek(Entity.GestationFlowWeeks, 15, GestationFlowKind);
            }
        }

        /// <summary>
        /// Valeur GestationFlowExitWeek colonne 17
        /// </summary>
        [DependOn("GestationFlowKind")]
        public int? GestationFlowExitWeek17
        {
            get
            {
                return GestationFlowRule.GetGestationFlowExitWeek(Entity.GestationFlowWeeks, 16, GestationFlowKind);
            }
        }
        #endregion GestationFlowExitWeek

        #region GestationFlowExitTotal
        /// <summary>
        /// Valeur GestationFlowExitTotal totale de sorties.
        /// </summary>
        [DependOn("GestationFlowKind")]
        public int? GestationFlowExitTotal
        {
            get
            {
                int total = GestationFlowExitWeek1.GetValueOrDefault() + GestationFlowExitWeek2.GetValueOrDefault()
                            + GestationFlowExitWeek3.GetValueOrDefault() + GestationFlowExitWeek4.GetValueOrDefault()
                            + GestationFlowExitWeek5.GetValueOrDefault() + GestationFlowExitWeek6.GetValueOrDefault()
                            + GestationFlowExitWeek7.GetValueOrDefault() + GestationFlowExitWeek8.GetValueOrDefault()
                            + GestationFlowExitWeek9.GetValueOrDefault() + GestationFlowExitWeek10.GetValueOrDefault()
                            + GestationFlowExitWeek11.GetValueOrDefault() + GestationFlowExitWeek12.GetValueOrDefault()
                            + GestationFlowExitWeek13.GetValueOrDefault() + GestationFlowExitWeek14.GetValueOrDefault()
                            + GestationFlowExitWeek15.GetValueOrDefault() + GestationFlowExitWeek16.GetValueOrDefault()
                            + GestationFlowExitWeek17.GetValueOrDefault();

                return total > 0 ? total : (int?)null;
            }
        }
        #endregion GestationFlowExitTotal

        #region Propriétés de l'entité
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<GestationFlowDetail, GestationFlowDetailView> GestationFlowDetailViewInstance =
            new EntityInstanceProperty<GestationFlowDetail, GestationFlowDetailView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<GestationFlowDetail, GestationFlowDetailView, int?> GroupIdProperty =
            new EntityValueProperty<GestationFlowDetail, GestationFlowDetailView, int?>("GroupId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? GroupId
        {
            get { return GetValue(GroupIdProperty); }
            set { SetValue(GroupIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<GestationFlowDetail, GestationFlowDetailView, Guid?> BatchIdProperty =
            new EntityValueProperty<GestationFlowDetail, GestationFlowDetailView, Guid?>("BatchId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? BatchId
        {
            get { return GetValue(BatchIdProperty); }
            set { SetValue(BatchIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<GestationFlowDetail, GestationFlowDetailView, DateTime?> CoveringStartDateProperty =
            new EntityValueProperty<GestationFlowDetail, GestationFlowDetailView, DateTime?>("CoveringStartDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? CoveringStartDate
        {
            get { return GetValue(CoveringStartDateProperty); }
            set { SetValue(CoveringStartDateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<GestationFlowDetail, GestationFlowDetailView, DateTime?> CoveringEndDateProperty =
            new EntityValueProperty<GestationFlowDetail, GestationFlowDetailView, DateTime?>("CoveringEndDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? CoveringEndDate
        {
            get { return GetValue(CoveringEndDateProperty); }
            set { SetValue(CoveringEndDateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<GestationFlowDetail, GestationFlowDetailView, string> GroupNameProperty =
            new EntityValueProperty<GestationFlowDetail, GestationFlowDetailView, string>("GroupName");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string GroupName
        {
            get { return GetValue(GroupNameProperty); }
            set { SetValue(GroupNameProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<GestationFlowDetail, GestationFlowDetailView, string> GroupNameGraphProperty =
            new EntityValueProperty<GestationFlowDetail, GestationFlowDetailView, string>("GroupNameGraph");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string GroupNameGraph
        {
            get { return GetValue(GroupNameGraphProperty); }
            set { SetValue(GroupNameGraphProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<GestationFlowDetail, GestationFlowDetailView, DateTime?> CoveringDateProperty =
            new EntityValueProperty<GestationFlowDetail, GestationFlowDetailView, DateTime?>("CoveringDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? CoveringDate
        {
            get { return GetValue(CoveringDateProperty); }
            set { SetValue(CoveringDateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<GestationFlowDetail, GestationFlowDetailView, int?> CoveringNumberProperty =
            new EntityValueProperty<GestationFlowDetail, GestationFlowDetailView, int?>("CoveringNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? CoveringNumber
        {
            get { return GetValue(CoveringNumberProperty); }
            set { SetValue(CoveringNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<GestationFlowDetail, GestationFlowDetailView, int?> CoveringTargetGapNumberProperty =
            new EntityValueProperty<GestationFlowDetail, GestationFlowDetailView, int?>("CoveringTargetGapNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? CoveringTargetGapNumber
        {
            get { return GetValue(CoveringTargetGapNumberProperty); }
            set { SetValue(CoveringTargetGapNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<GestationFlowDetail, GestationFlowDetailView, int?> CoveringGiltNumberProperty =
            new EntityValueProperty<GestationFlowDetail, GestationFlowDetailView, int?>("CoveringGiltNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? CoveringGiltNumber
        {
            get { return GetValue(CoveringGiltNumberProperty); }
            set { SetValue(CoveringGiltNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<GestationFlowDetail, GestationFlowDetailView, int?> BatchExitNumberProperty =
            new EntityValueProperty<GestationFlowDetail, GestationFlowDetailView, int?>("BatchExitNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? BatchExitNumber
        {
            get { return GetValue(BatchExitNumberProperty); }
            set { SetValue(BatchExitNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<GestationFlowDetail, GestationFlowDetailView, int?> LiveStockWeekMaxProperty =
            new EntityValueProperty<GestationFlowDetail, GestationFlowDetailView, int?>("LiveStockWeekMax");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? LiveStockWeekMax
        {
            get { return GetValue(LiveStockWeekMaxProperty); }
            set { SetValue(LiveStockWeekMaxProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<GestationFlowDetail, GestationFlowDetailView, GestationFlowDetailWeek, GestationFlowDetailWeekView> GestationFlowWeeksProperty =
            new EntityListProperty<GestationFlowDetail, GestationFlowDetailView, GestationFlowDetailWeek, GestationFlowDetailWeekView>("GestationFlowWeeks");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<GestationFlowDetailWeekView> GestationFlowWeeks
        {
            get { return GetValue(GestationFlowWeeksProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<GestationFlowDetail, GestationFlowDetailView, int?> FarrowingNumberProperty =
            new EntityValueProperty<GestationFlowDetail, GestationFlowDetailView, int?>("FarrowingNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? FarrowingNumber
        {
            get { return GetValue(FarrowingNumberProperty); }
            set { SetValue(FarrowingNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<GestationFlowDetail, GestationFlowDetailView, int?> FarrowingExpectedNumberProperty =
            new EntityValueProperty<GestationFlowDetail, GestationFlowDetailView, int?>("FarrowingExpectedNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? FarrowingExpectedNumber
        {
            get { return GetValue(FarrowingExpectedNumberProperty); }
            set { SetValue(FarrowingExpectedNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<GestationFlowDetail, GestationFlowDetailView, int?> FarrowingTargetGapNumberProperty =
            new EntityValueProperty<GestationFlowDetail, GestationFlowDetailView, int?>("FarrowingTargetGapNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? FarrowingTargetGapNumber
        {
            get { return GetValue(FarrowingTargetGapNumberProperty); }
            set { SetValue(FarrowingTargetGapNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<GestationFlowDetail, GestationFlowDetailView, int?> FarrowingExpectedTargetGapNumberProperty =
            new EntityValueProperty<GestationFlowDetail, GestationFlowDetailView, int?>("FarrowingExpectedTargetGapNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? FarrowingExpectedTargetGapNumber
        {
            get { return GetValue(FarrowingExpectedTargetGapNumberProperty); }
            set { SetValue(FarrowingExpectedTargetGapNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<GestationFlowDetail, GestationFlowDetailView, decimal?> FarrowingRateProperty =
            new EntityValueProperty<GestationFlowDetail, GestationFlowDetailView, decimal?>("FarrowingRate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? FarrowingRate
        {
            get { return GetValue(FarrowingRateProperty); }
            set { SetValue(FarrowingRateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<GestationFlowDetail, GestationFlowDetailView, decimal?> FarrowingExpectedRateProperty =
            new EntityValueProperty<GestationFlowDetail, GestationFlowDetailView, decimal?>("FarrowingExpectedRate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? FarrowingExpectedRate
        {
            get { return GetValue(FarrowingExpectedRateProperty); }
            set { SetValue(FarrowingExpectedRateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<GestationFlowDetail, GestationFlowDetailView, DateTime?> FarrowingDateMinProperty =
            new EntityValueProperty<GestationFlowDetail, GestationFlowDetailView, DateTime?>("FarrowingDateMin");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? FarrowingDateMin
        {
            get { return GetValue(FarrowingDateMinProperty); }
            set { SetValue(FarrowingDateMinProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<GestationFlowDetail, GestationFlowDetailView, int?> LiveBornNumberProperty =
            new EntityValueProperty<GestationFlowDetail, GestationFlowDetailView, int?>("LiveBornNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? LiveBornNumber
        {
            get { return GetValue(LiveBornNumberProperty); }
            set { SetValue(LiveBornNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<GestationFlowDetail, GestationFlowDetailView, int?> LiveBornExpectedNumberProperty =
            new EntityValueProperty<GestationFlowDetail, GestationFlowDetailView, int?>("LiveBornExpectedNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? LiveBornExpectedNumber
        {
            get { return GetValue(LiveBornExpectedNumberProperty); }
            set { SetValue(LiveBornExpectedNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<GestationFlowDetail, GestationFlowDetailView, int?> WeaningNumberProperty =
            new EntityValueProperty<GestationFlowDetail, GestationFlowDetailView, int?>("WeaningNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? WeaningNumber
        {
            get { return GetValue(WeaningNumberProperty); }
            set { SetValue(WeaningNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<GestationFlowDetail, GestationFlowDetailView, int?> TotalWeanedByNumberProperty =
            new EntityValueProperty<GestationFlowDetail, GestationFlowDetailView, int?>("TotalWeanedByNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? TotalWeanedByNumber
        {
            get { return GetValue(TotalWeanedByNumberProperty); }
            set { SetValue(TotalWeanedByNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<GestationFlowDetail, GestationFlowDetailView, int?> TotalWeanedByExpectedNumberProperty =
            new EntityValueProperty<GestationFlowDetail, GestationFlowDetailView, int?>("TotalWeanedByExpectedNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? TotalWeanedByExpectedNumber
        {
            get { return GetValue(TotalWeanedByExpectedNumberProperty); }
            set { SetValue(TotalWeanedByExpectedNumberProperty, value); }
        }
        #endregion Propriétés de l'entité
    }
}
