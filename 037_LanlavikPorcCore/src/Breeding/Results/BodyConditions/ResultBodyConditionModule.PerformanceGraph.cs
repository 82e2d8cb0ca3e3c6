/*
 * Fills the body condition performance chart on the analysis view for one criterion and remark
 * key. Axis titles come from the performance data provider, and the points are this analysis's
 * performance graphs for that key, in Id order. Each average is rounded to the number of decimals
 * in the criterion's display format, and each point gets a sequential X label. The largest count
 * and the largest rounded average then size the two Y axes through BodyConditionRule.
 */
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Breeding.Results.BodyConditions.ResultBodyCondition;
using Lanlavik.ComponentModel;

namespace Lanlavik.Porc.Core.Breeding.Results.BodyConditions
{
   /// <summary>
   /// Module métier du module
   /// </summary>
   public partial class ResultBodyConditionModule : POItemModule<
       UIBodyConditionAnalysis,
       UIBodyConditionAnalysisView
   >
   {
       /// <summary>
       /// Compute data to be displayed for the body condition performance graph
       /// </summary>
       /// <param name="view">View to update</param>
       /// <param name="key">Key with criterion and destination remark to use</param>
       private void ComputeDataPerformanceGraph(UIBodyConditionAnalysisView view, BodyConditionKey key)
       {
           // Get info
           BodyConditionPerformance bodyConditionPerformanceData = InstanceFor<BodyConditionPerformanceDataProvider>(BodyConditionPerformanceDataProvider.Description).GetEntity(key);
           view.ChartBodyConditionPerformanceAxeY2Title = bodyConditionPerformanceData.CriterionName;
           // clears the chart axis2 title label in case the Name is empty.
           if (view.ChartBodyConditionPerformanceAxeY2Title.IsNullOrEmpty())
           {
               view.ChartBodyConditionPerformanceAxeY2Title = " ";
           }
           view.ChartBodyConditionPerformanceXAxisLegend = bodyConditionPerformanceData.RemarkName;
           // As with the Y2 title, an empty remark name is shown as a single space.
           if (view.ChartBodyConditionPerformanceXAxisLegend.IsNullOrEmpty())
           {
               view.ChartBodyConditionPerformanceXAxisLegend = " ";
           }
           var bodyConditionPerformanceList = BodyConditionAnalysis.PerformanceGraphs.Where(item => item.BodyConditionKey == key)
               .OrderBy(item => item.Id).ToList();

           decimal? maxValueForColumnWithLine = null;
           decimal? maxValueForLine = null;
           // Scale stays 0, so averages round to whole numbers, when the key has no criterion or
           // its format has no dot.
           int scale = 0;
           if (key.BodyConditionCriterion.HasValue)
           {
               string format = GetBodyConditionFormat(key.BodyConditionCriterion.Value);
               // Example: a format of "0.00" splits into "0" and "00", which gives a scale of 2.
               if (format.Split('.').Count() > 1)
               {
                   scale = format.Split('.')[1].Length;
               }
           }
           for (int iData = 0; iData < bodyConditionPerformanceList.Count; iData++)
           {
               if (bodyConditionPerformanceList[iData].Average.HasValue)
                   bodyConditionPerformanceList[iData].Average = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, bodyConditionPerformanceList[iData].Average.Value, scale);
               // XId is the zero-padded position, so index 7 becomes "007".
               bodyConditionPerformanceList[iData].XId = iData.ToString("000", CultureInfo.InvariantCulture);
               // A null count compares as 0, so the maximum stays null when every count is null,
               // zero or negative.
               if (bodyConditionPerformanceList[iData].Number.GetValueOrDefault() > maxValueForColumnWithLine.GetValueOrDefault())
                   maxValueForColumnWithLine = bodyConditionPerformanceList[iData].Number;
               // This runs after rounding, so the line axis is sized from the rounded averages.
               if (bodyConditionPerformanceList[iData].Average.GetValueOrDefault() > maxValueForLine.GetValueOrDefault())
                   maxValueForLine = bodyConditionPerformanceList[iData].Average;
           }
           view.SetValueWithoutEdit(UIBodyConditionAnalysisView.PerformanceGraphsProperty, bodyConditionPerformanceList.OrderBy(item => item.Id).ToList());
           view.ChartBodyConditionPerformanceSerie1AxisYMaxScale = BodyConditionRule.GetMaxScaleForColumnWithLine(maxValueForColumnWithLine);
           view.ChartBodyConditionPerformanceSerie2AxisYMaxScale = BodyConditionRule.GetMaxScaleLineOrNumberValue(maxValueForLine);
           // The interval is computed from the line axis maximum set just above, so that
           // assignment must come first.
           view.ChartBodyConditionPerformanceSerie2AxisYInterval = BodyConditionRule.GetChartInterval(0, view.ChartBodyConditionPerformanceSerie2AxisYMaxScale);
       }
   }
}
