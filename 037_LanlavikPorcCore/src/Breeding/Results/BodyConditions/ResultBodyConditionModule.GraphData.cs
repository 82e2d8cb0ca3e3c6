using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;

using Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Results;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
  /// <summary>
  /// Modele métier pour le résultat d'état corporel d'une bande.
  /// </summary>
  public partial class ResultBodyConditionModule : POItemModule<UIBodyConditionAnalysis, ResultBodyCondition.UIBodyConditionAnalysisView>
  {
    #region -- Static Methods --

    /// <summary>
    /// methode de remplissage de l'analyse des tours d'épargne
    /// </summary>
    /// <param name="batches">Liste des batches de la bande.</param>
    /// <param name="uiBodyConditionEvolutionSummary">Objet métier synthèse d'état corporel.</param>
    /// <param name="bodyConditionSummary">Object correspond à la ligne du résultat d'état corporel d'une bande</param>
    private static void FmtAnalyseBatchSummaryDetail(List<Batch> batches, UIBodyConditionEvolutionSummary uiBodyConditionEvolutionSummary, BodyConditionSummary bodyConditionSummary)
    {
      // L'analyse porte au plus sur 12 batches.

      if (batches.IsNotNullOrEmpty())
      {
        //on recupère le nombre de tour d'épargne
        int index = batches.Count <= 12 ? batches.Count : 12;

        // The "99" row is the overall total rather than a single batch, so only Average is set and
        // no month slot is touched.
        if (bodyConditionSummary.Name.Equals("99"))
        {
          uiBodyConditionEvolutionSummary.Average = bodyConditionSummary.Average;
          return;
        }
        // recupération du type de detail comme pour le calcul de la moyenne
        if (bodyConditionSummary.Name.Equals(batches[0].Id.ToString()))
        {
          // batches[0] goes to slot index, i.e. the last filled month; with 12 or more batches it
          // lands in BatchMonth12, with 5 batches in BatchMonth05.
          UpdateBodyConditionEvolutionSummary(index,
                                              uiBodyConditionEvolutionSummary,
                                              bodyConditionSummary.Average);
          return;
        }

        // Each Count guard keeps the batches[n] access inside the list; a list of 3 batches only
        // ever tests positions 0 to 2.
        if (batches.Count > 1)
        {
          if (bodyConditionSummary.Name.Equals(batches[1].Id.ToString()))
          {
            // Position n maps to slot index - n, so the first batch is the most recent month: with
            // 5 batches, batches[1] fills BatchMonth04 and batches[4] fills BatchMonth01.
            UpdateBodyConditionEvolutionSummary(index - 1,
                                                uiBodyConditionEvolutionSummary,
                                                bodyConditionSummary.Average);
            return;
          }
        }

        if (batches.Count > 2)
        {
          if (bodyConditionSummary.Name.Equals(batches[2].Id.ToString()))
          {
            UpdateBodyConditionEvolutionSummary(index - 2,
                                                uiBodyConditionEvolutionSummary,
                                                bodyConditionSummary.Average);
            return;
          }
        }

        if (batches.Count > 3)
        {
          if (bodyConditionSummary.Name.Equals(batches[3].Id.ToString()))
          {
            UpdateBodyConditionEvolutionSummary(index - 3,
                                                uiBodyConditionEvolutionSummary,
                                                bodyConditionSummary.Average);
            return;
          }
        }

        if (batches.Count > 4)
        {
          if (bodyConditionSummary.Name.Equals(batches[4].Id.ToString()))
          {
            UpdateBodyConditionEvolutionSummary(index - 4,
                                                uiBodyConditionEvolutionSummary,
                                                bodyConditionSummary.Average);
            return;
          }
        }

        if (batches.Count > 5)
        {
          if (bodyConditionSummary.Name.Equals(batches[5].Id.ToString()))
          {
            UpdateBodyConditionEvolutionSummary(index - 5,
                                                uiBodyConditionEvolutionSummary,
                                                bodyConditionSummary.Average);
            return;
          }
        }

        if (batches.Count > 6)
        {
          if (bodyConditionSummary.Name.Equals(batches[6].Id.ToString()))
          {
            UpdateBodyConditionEvolutionSummary(index - 6,
                                                uiBodyConditionEvolutionSummary,
                                                bodyConditionSummary.Average);
            return;
          }
        }

        if (batches.Count > 7)
        {
          if (bodyConditionSummary.Name.Equals(batches[7].Id.ToString()))
          {
            UpdateBodyConditionEvolutionSummary(index - 7,
                                                uiBodyConditionEvolutionSummary,
                                                bodyConditionSummary.Average);
            return;
          }
        }

        if (batches.Count > 8)
        {
          if (bodyConditionSummary.Name.Equals(batches[8].Id.ToString()))
          {
            UpdateBodyConditionEvolutionSummary(index - 8,
                                                uiBodyConditionEvolutionSummary,
                                                bodyConditionSummary.Average);
            return;
          }
        }

        if (batches.Count > 9)
        {
          if (bodyConditionSummary.Name.Equals(batches[9].Id.ToString()))
          {
            UpdateBodyConditionEvolutionSummary(index - 9,
                                                uiBodyConditionEvolutionSummary,
                                                bodyConditionSummary.Average);
            return;
          }
        }

        if (batches.Count > 10)
        {
          if (bodyConditionSummary.Name.Equals(batches[10].Id.ToString()))
          {
            UpdateBodyConditionEvolutionSummary(index - 10,
                                                uiBodyConditionEvolutionSummary,
                                                bodyConditionSummary.Average);
            return;
          }
        }

        // Only the first 12 batches are matched; a row whose Name matches no batch Id, or a later
        // batch, leaves the summary unchanged.
        if (batches.Count > 11)
        {
          if (bodyConditionSummary.Name.Equals(batches[11].Id.ToString()))
          {
            // With 12 or more batches, batches[11] always lands in BatchMonth01.
            UpdateBodyConditionEvolutionSummary(index - 11,
                                                uiBodyConditionEvolutionSummary,
                                                bodyConditionSummary.Average);
            return;
          }
        }
      }
    }

    /// <summary>
    ///  Met à jour la valeur du mois correspondant à l'index
    ///  dans la synthèse de l'état corporel des bandes
    /// </summary>
    /// <param name="index">index de tour d'épargne</param> 
    /// <param name="bCSummary">object synthèse d'état corporel</param> 
    /// <param name="average">valeur correpondant à la moyenne de l'état corporel</param> 
    private static void UpdateBodyConditionEvolutionSummary(int index, UIBodyConditionEvolutionSummary bCSummary, decimal? average)
    {
      // Only indexes 1 to 12 map to a month; any other value is ignored and no property is
      // written.
      switch (index)
      {
        case 1:
          bCSummary.BatchMonth01 = average;
          break;
        case 2:
          bCSummary.BatchMonth02 = average;
          break;
        case 3:
          bCSummary.BatchMonth03 = average;
          break;
        case 4:
          bCSummary.BatchMonth04 = average;
          break;
        case 5:
          bCSummary.BatchMonth05 = average;
          break;
        case 6:
          bCSummary.BatchMonth06 = average;
          break;
        case 7:
          bCSummary.BatchMonth07 = average;
          break;
        case 8:
          bCSummary.BatchMonth08 = average;
          break;
        case 9:
          bCSummary.BatchMonth09 = average;
          break;
        case 10:
          bCSummary.BatchMonth10 = average;
          break;
        case 11:
          bCSummary.BatchMonth11 = average;
          break;
        case 12:
          bCSummary.BatchMonth12 = average;
          break;
      }
    }

    #endregion

    #region -- Event on Details --

    /// <summary>
    /// Calcule les moyennes de classes d'état corporel pour les détails filtrés.
    /// </summary>
    private void Details_FilteredCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      // Classes d'état corporel filtrées.
      var averageParityCriterion = new SowCareerResultCriterion();
      var averageCareerCriterion = new SowCareerResultCriterion();
      var averages = new List<BodyConditionValue>();
      // Eight slots receive the gain/loss averages filled by CalculateBodyConditionAverage; when
      // no row is filtered they stay null and are published as such.
      var averageBodyConditionGainLosss = new decimal?[8];

      // Only the rows that pass the current filter take part in the averages, so changing the
      // filter recomputes every figure below.
      IEnumerable<BodyConditionDetailView> filteredItem = CurrentItem.Details.GetFilteredCollection();

      // On an empty filter, the defaults declared above (empty list, new criteria, null array) are
      // still pushed to the view so stale values are cleared.
      if (filteredItem.IsNotNullOrEmpty())
      {
        var bodyConditionDetails = new List<BodyConditionDetail>();
        foreach (BodyConditionDetailView item in filteredItem)
        {
          bodyConditionDetails.Add(item.UpdatingEntity);
        }

        // The gain/loss array is passed in and filled by the rule as well as the returned list of
        // averages.
        averages = BodyConditionRule.CalculateBodyConditionAverage(bodyConditionDetails, averageBodyConditionGainLosss);

        var parityCriterion = new List<SowCareerResultSemiElaboratedCriterion>();
        var careerCriterion = new List<SowCareerResultSemiElaboratedCriterion>();

        // Rows without a semi-elaborated criterion are skipped, so each criterion average uses
        // only the rows that carry one.
        foreach (BodyConditionDetailView item in filteredItem)
        {
          if (item.ParitySemiElaboratedCriterion != null)
          {
            parityCriterion.Add(item.ParitySemiElaboratedCriterion.UpdatingEntity);

            // Parity is set to 0 on the entity just added, so the parity criteria are averaged
            // together regardless of each row's own parity; this writes on the row's
            // UpdatingEntity.
            parityCriterion[parityCriterion.Count - 1].Parity = 0;
          }

          if (item.CareerSemiElaboratedCriterion != null)
          {
            careerCriterion.Add(item.CareerSemiElaboratedCriterion.UpdatingEntity);
          }
        }

        // The rule is only called with at least one criterion; otherwise the empty
        // SowCareerResultCriterion declared above is kept.
        if (parityCriterion.IsNotNullOrEmpty())
        {
          averageParityCriterion = SowCareerCriterionRule.CalculationAverageCareerCriterion(parityCriterion);
        }

        if (careerCriterion.IsNotNullOrEmpty())
        {
          averageCareerCriterion = SowCareerCriterionRule.CalculationAverageCareerCriterion(careerCriterion);
        }
      }

      // On met à jour les propriétés calculées à partir du détail.
      CurrentItem.SetValueWithoutEdit(UIBodyConditionAnalysisView.AverageBodyConditionsProperty, averages);
      // SetValueWithoutEdit updates the computed properties without putting the item into edit
      // mode.
      CurrentItem.SetValueWithoutEdit(UIBodyConditionAnalysisView.AverageParityCriterionProperty, averageParityCriterion);
      CurrentItem.SetValueWithoutEdit(UIBodyConditionAnalysisView.AverageCareerCriterionProperty, averageCareerCriterion);
      CurrentItem.SetValueWithoutEdit(UIBodyConditionAnalysisView.AverageBodyConditionGainLossProperty, averageBodyConditionGainLosss);

      //On raffraichit le total
      CurrentItem.TotalChanged = !CurrentItem.TotalChanged;

      // On force la recalcul des ruban, pour répercuter le changement du ratio à classer.
      RefreshReportingContextualRibbon();
    }
    #endregion

    #region -- Lookups --

    /// <summary>
    /// Initialise le lookup des types d'état corporel.
    /// </summary>
    /// <param name="sender">Objet émetteur de l'evenement.</param>
    /// <param name="e">Argument pour la demande de lancement du lookup pour la selection des réponses.</param>      

    private void LookupBodyConditionKindInitialize(object sender, InitializeLookupModuleEventArgs<BodyConditionKindParams> e)
    {
      // Kinds are added in BodyConditionKind order and each only once, even if several remarks
      // share a kind; kinds already in the list are kept.
      foreach (PreferenceBodyConditionRemark item in this.PreferenceBodyConditionRemarks.OrderBy(item => item.BodyConditionKind))
      {
        if (e.Params.Kinds.Contains(item.BodyConditionKind) == false)
        {
          e.Params.Kinds.Add(item.BodyConditionKind);
        }
      }
    }

    /// <summary>
    /// Initialise le lookup des remarques d'état corporel du graphique de distribution.
    /// </summary>
    /// <param name="sender">Objet émetteur de l'evenement.</param>
    /// <param name="e">Argument pour la demande de lancement du lookup pour la selection des réponses.</param> 
    private void LookupDistributionGraphInitialize(object sender, InitializeLookupModuleEventArgs<PreferenceBodyConditionRemarkSelectionParams> e)
    {
      // Both graph lookups receive the same preference remarks and remarks, so their choices stay
      // consistent.
      e.Params.PreferenceBodyConditionRemarks = this.PreferenceBodyConditionRemarks;
      e.Params.Remarks = Remarks;
    }

    /// <summary>
    /// Initialise le lookup des remarques d'état corporel du graphique par parité.
    /// </summary>
    /// <param name="sender">Objet émetteur de l'evenement.</param>
    /// <param name="e">Argument pour la demande de lancement du lookup pour la selection des réponses.</param> 
    private void LookupByParityGraphInitialize(object sender, InitializeLookupModuleEventArgs<PreferenceBodyConditionRemarkSelectionParams> e)
    {
      e.Params.PreferenceBodyConditionRemarks = this.PreferenceBodyConditionRemarks;
      e.Params.Remarks = Remarks;
    }

    #endregion

    #region -- Events on Properties changes --

    /// <summary>
    /// On rafraichit le graphique de distribution.
    /// </summary>
    /// <param name="sender">Objet émetteur de l'evenement.</param>
    /// <param name="e">Argument pour la mise à jour de la propriété de distribution.</param>
    private void DistributionGraphKeyProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<UIBodyConditionAnalysis>, ResultBodyConditionModule, BodyConditionKey> e)
    {
      // Without a current item there is nothing to chart, and the chart is not refreshed.
      if (e.EntityView.CurrentItem != null)
      {
        ComputeDatasDistributionGraph(e.EntityView.CurrentItem, e.CurrentValue);

        OnRefreshChart();
      }
    }

    /// <summary>
    /// On rafraichit le graphique par parité.
    /// </summary>
    /// <param name="sender">Objet émetteur de l'evenement.</param>
    /// <param name="e">Argument pour la mise à jour de la propriété par parité.</param>
    private void ByParityGraphKeyProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<UIBodyConditionAnalysis>, ResultBodyConditionModule, BodyConditionKey> e)
    {
      if (e.EntityView.CurrentItem != null)
      {
        ComputeDataByParityGraph(e.EntityView.CurrentItem, e.CurrentValue);

        OnRefreshChart();
      }
    }

    /// <summary>
    /// On rafraichit le graphique d'évolution.
    /// </summary>
    /// <param name="sender">Objet émetteur de l'evenement.</param>
    /// <param name="e">Argument pour la mise à jour de la propriété d'évolution.</param>
    private void EvolutionGraphKindProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<UIBodyConditionAnalysis>, ResultBodyConditionModule, BodyConditionKind> e)
    {
      if (e.EntityView.CurrentItem != null)
      {
        ComputeDataEvolutionKindGraph(e.EntityView.CurrentItem, e.CurrentValue);

        OnRefreshChart();
      }
    }

    /// <summary>
    /// On détermine les données à afficher pour le graphique.
    /// </summary>
    /// <param name="sender">Objet émetteur de l'evenement.</param>
    /// <param name="e">Argument pour la mise à jour de la propriété par performance.</param>
    private void PerformanceGraphKeyProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<UIBodyConditionAnalysis>, ResultBodyConditionModule, BodyConditionKey> e)
    {
      if (e.EntityView.CurrentItem != null)
      {
        // This handler uses the module's CurrentItem and PerformanceGraphKey rather than the
        // event's item and value.
        ComputeDataPerformanceGraph(CurrentItem, PerformanceGraphKey);

        OnRefreshChart();
      }
    }
    #endregion

    #region -- Methods --

    /// <summary>
    /// On calcule les données des graphiques
    /// et on les envoie directement à l'UI pour permettre l'affichage.
    /// </summary>
    private void ComputeGraphDatas()
    {
      // Rafraichir les datas avec les clés courantes.
      ComputeDatasDistributionGraph(CurrentItem, DistributionGraphKey);
      // Every graph is recomputed from the current keys before a single chart refresh.
      ComputeDataPerformanceGraph(CurrentItem, PerformanceGraphKey);
      ComputeDataByParityGraph(CurrentItem, ByParityGraphKey);
      ComputeDataEvolutionKindGraph(CurrentItem, EvolutionGraphKind);

      OnRefreshChart();
    }

    /// <summary>
    /// Calcule la liste des données pour le graphique de distribution
    /// et la renvoi directement à l'UI pour affichage.
    /// </summary>
    private void ComputeDatasDistributionGraph(ResultBodyCondition.UIBodyConditionAnalysisView view, BodyConditionKey key)
    {
      // Déterminer l'intitulé de l'axe des X pour le graphique de distribution.
      view.ChartBodyConditionDistributionClassXAxisLegend = key.BodyConditionEvent != null
        ? BodyConditionRule.GetBodyConditionHeader(PreferenceBodyConditionRemarks, Remarks, key.BodyConditionKind, key.BodyConditionEvent.Value, false) : " ";

      // An empty header would leave the axis legend blank, so it is replaced by a single space
      // like the case without an event.
      if (EnumerableHelper.IsNullOrEmpty(view.ChartBodyConditionDistributionClassXAxisLegend))
      {
        view.ChartBodyConditionDistributionClassXAxisLegend = " ";
      }

      // Ajouter les datas du jeux correspondants à l'interaction avec l'utilisateur 
      // (Dans la recherche des données, on exclue Ensemble)
      if (view != null)
      {
        // The "99" row (overall total) is left out of the chart, and bars are sorted by Id.
        view.SetValueWithoutEdit(
            ResultBodyCondition.UIBodyConditionAnalysisView.DistributionGraphsProperty,
            BodyConditionAnalysis.DistributionGraphs.Where(item =>
                     item.BodyConditionKey == key
                     && item.Id.Equals("99", StringComparison.InvariantCultureIgnoreCase) == false).OrderBy(item => item.Id).ToList());
      }
    }

    /// <summary>
    /// Calcule la liste des données pour le graphique par parité
    /// et la renvoi directement à l'UI pour affichage.
    /// </summary>
    private void ComputeDataByParityGraph(ResultBodyCondition.UIBodyConditionAnalysisView view, BodyConditionKey key)
    {
      // Déterminer l'intitulé de l'axe des Y pour le graphique par parité.
      view.ChartBodyConditionByParitySerie2YAxisLegend = key.BodyConditionEvent != null
        ? BodyConditionRule.GetBodyConditionHeader(PreferenceBodyConditionRemarks, Remarks, key.BodyConditionKind, key.BodyConditionEvent.Value, false) : " ";

      if (EnumerableHelper.IsNullOrEmpty(view.ChartBodyConditionByParitySerie2YAxisLegend))
      {
        view.ChartBodyConditionByParitySerie2YAxisLegend = " ";
      }

      // The "99" row (overall total) is excluded as in the distribution graph, and rows are sorted
      // by Id.
      var list = BodyConditionAnalysis.ByParityGraphs.Where(item =>
                        item.BodyConditionKey == key
                        && item.Id.Equals("99", StringComparison.InvariantCultureIgnoreCase) == false).OrderBy(item => item.Id).ToList();

      // Ajouter les datas du jeux correspondants à l'interaction avec l'utilisateur 
      // (Dans la recherche des données, on exclue Ensemble)
      view.SetValueWithoutEdit(ResultBodyCondition.UIBodyConditionAnalysisView.ByParityGraphsProperty, list);

      // Max is taken only when the list has rows; an empty list passes null to the scale rule.
      // Number.Value assumes every row has a Number.
      view.ChartBodyConditionByParitySerie1AxisYMaxScale = BodyConditionRule.GetMaxScaleForColumnWithLine(view.ByParityGraphs.Any() ? view.ByParityGraphs.Max(item => item.Number.Value) : (decimal?)null);
      // Same rule for the line series, based on the largest Average; a row with a null Average
      // would throw here.
      view.ChartBodyConditionByParitySerie2AxisYMaxScale = BodyConditionRule.GetMaxScaleLineOrNumberValue(view.ByParityGraphs.Any() ? view.ByParityGraphs.Max(item => item.Average.Value) : (decimal?)null);

      // The interval spans from 0 up to the max scale just computed, so it must be set after that
      // scale.
      view.ChartBodyConditionByParitySerie2AxisYInterval = BodyConditionRule.GetChartInterval(0, view.ChartBodyConditionByParitySerie2AxisYMaxScale);
    }
    #endregion
  }
}
