/*
 * Builds per-parity tallies for a sow card report and supplies font styles to the report renderer.
 * CountPigletRemarks resolves each remark value against the shared _breedingEventRemarks list and
 * writes into a dictionary keyed by remark id, which holds one text cell per parity column.
 * CountPigletMortalities resolves values against the shared _pigletMortalities list and merges
 * them into a list of items keyed by parity, day and mortality id, summing weight and number. Both
 * methods add to the collections they are given, so totals accumulate across calls that pass the
 * same collection, and each returns without effect while its lookup list is still null.
 * requestBehavior_NeedGraphicStyle answers a renderer event by adding named styles chosen by
 * _report's functional theme.
 */
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Reports.ReportSowCardDataPool;
using Lanlavik.Porc.Core.Breeding.Reports.Iterations;
using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Reporting.Data;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Reporting.Data.ReportDescription.Graphic;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Lanlavik.Porc.Core.Breeding.Reports.ReportSowCardDataPool
{
  public partial class ReportSowCardDataPoolServiceStreaming : ServiceBase, IReportSowCardDataPoolServiceStreaming
  {
    #region Private methods
    /// <summary>
    /// Counting remarks for piglet by Parity
    /// </summary>
    /// <param name="remarkValues"></param>
    /// <param name="parity"></param>
    /// <param name="reportIterationRemarkTabItems"></param>
    private void CountPigletRemarks(RemarkValues remarkValues, int parity, Dictionary<Guid, ReportIterationRemarkTabItem> reportIterationRemarkTabItems)
    {
      // Validation
      if (_breedingEventRemarks == null ||
          remarkValues == null ||
          remarkValues.Values.IsNullOrEmpty())
        return;

      // Counting...
      foreach (RemarkValue remarkValue in remarkValues.Values)
      {
        // Linear search of the remark definitions for each value; a value whose remark id is not
        // among them is skipped entirely and creates no row.
        var remark = _breedingEventRemarks.FirstOrDefault(r => (r.Id).IsEqual(remarkValue.RemarkId));
        // Only BooleanList remarks are filtered here: a value of Unknown is dropped so that it
        // neither creates a row nor marks a parity cell, while values of every other kind pass.
        if (remark != null &&
            // To not certify remarks without values
            (remark.Kind != RemarkKind.BooleanList ||
             (RemarkBooleanListValue)(remarkValue.Value) != RemarkBooleanListValue.Unknown))
        {
          // For remakrs that are not counted yet, create new item
          if (!reportIterationRemarkTabItems.ContainsKey(remarkValue.RemarkId))
          {
            // The first counted value for a remark id creates its row, copying code, name and
            // concept kinds from the definition; all parity cells start null, and the Quantity
            // branch below reads null as "0".
            var reportIterationRemarkTabItem = new ReportIterationRemarkTabItem();
            reportIterationRemarkTabItem.Code = remark.Code;
            reportIterationRemarkTabItem.Name = remark.Name;
            // Quatity & Sow allocation parameters
            reportIterationRemarkTabItem.ConceptKind = remark.ConceptKind;
            reportIterationRemarkTabItem.SubConceptKind = remark.SubConceptKind;
            reportIterationRemarkTabItems.Add(remarkValue.RemarkId, reportIterationRemarkTabItem);
          }

          // Parity picks the column: 1 to 15 map to Parity1 to Parity15, and every other value,
          // including 0, negatives and anything above 15, falls into Parity16.
          switch (parity)
          {
            case 1:
              // Quantity remarks accumulate: the cell text is parsed, the value is added and the
              // sum is stored back as text, so "3" followed by a value of 2 gives "5".
              // Convert.ToInt32 rounds a decimal to the nearest integer with ties to even, so 2.5
              // adds 2 and 3.5 adds 4. BooleanList cells are overwritten, giving "X" for Yes and
              // "-" otherwise, so the last value counted for that parity wins. Any other kind only
              // marks presence with "X".
              reportIterationRemarkTabItems[remarkValue.RemarkId].Parity1 = (remark.Kind == RemarkKind.Quantity) ?
                  (Convert.ToInt32(Decimal.Parse(reportIterationRemarkTabItems[remarkValue.RemarkId].Parity1 ?? "0")) + Convert.ToInt32((decimal)remarkValue.Value)).
                    ToString(System.Globalization.CultureInfo.CurrentCulture) :
                   (remark.Kind == RemarkKind.BooleanList) ?
                      ((RemarkBooleanListValue)remarkValue.Value == RemarkBooleanListValue.Yes) ? "X" : "-" : "X";
              break;
            case 2:
              // Same three-way rule as parity 1, applied to the Parity2 cell; each case differs
              // only in the column it reads and writes.
              reportIterationRemarkTabItems[remarkValue.RemarkId].Parity2 = (remark.Kind == RemarkKind.Quantity) ?
                  (Convert.ToInt32(Decimal.Parse(reportIterationRemarkTabItems[remarkValue.RemarkId].Parity2 ?? "0")) + Convert.ToInt32((decimal)remarkValue.Value)).
                    ToString(System.Globalization.CultureInfo.CurrentCulture) :
                  (remark.Kind == RemarkKind.BooleanList) ?
                      ((RemarkBooleanListValue)remarkValue.Value == RemarkBooleanListValue.Yes) ? "X" : "-" : "X";
              break;
            case 3:
              reportIterationRemarkTabItems[remarkValue.RemarkId].Parity3 = (remark.Kind == RemarkKind.Quantity) ?
                  (Convert.ToInt32(Decimal.Parse(reportIterationRemarkTabItems[remarkValue.RemarkId].Parity3 ?? "0")) + Convert.ToInt32((decimal)remarkValue.Value)).
                    ToString(System.Globalization.CultureInfo.CurrentCulture) :
                  (remark.Kind == RemarkKind.BooleanList) ?
                      ((RemarkBooleanListValue)remarkValue.Value == RemarkBooleanListValue.Yes) ? "X" : "-" : "X";
              break;
            case 4:
              reportIterationRemarkTabItems[remarkValue.RemarkId].Parity4 = (remark.Kind == RemarkKind.Quantity) ?
                  (Convert.ToInt32(Decimal.Parse(reportIterationRemarkTabItems[remarkValue.RemarkId].Parity4 ?? "0")) + Convert.ToInt32((decimal)remarkValue.Value)).
                    ToString(System.Globalization.CultureInfo.CurrentCulture) :
                  (remark.Kind == RemarkKind.BooleanList) ?
                      ((RemarkBooleanListValue)remarkValue.Value == RemarkBooleanListValue.Yes) ? "X" : "-" : "X";
              break;
            case 5:
              reportIterationRemarkTabItems[remarkValue.RemarkId].Parity5 = (remark.Kind == RemarkKind.Quantity) ?
                  (Convert.ToInt32(Decimal.Parse(reportIterationRemarkTabItems[remarkValue.RemarkId].Parity5 ?? "0")) + Convert.ToInt32((decimal)remarkValue.Value)).
                    ToString(System.Globalization.CultureInfo.CurrentCulture) :
                  (remark.Kind == RemarkKind.BooleanList) ?
                      ((RemarkBooleanListValue)remarkValue.Value == RemarkBooleanListValue.Yes) ? "X" : "-" : "X";
              break;
            case 6:
              reportIterationRemarkTabItems[remarkValue.RemarkId].Parity6 = (remark.Kind == RemarkKind.Quantity) ?
                  (Convert.ToInt32(Decimal.Parse(reportIterationRemarkTabItems[remarkValue.RemarkId].Parity6 ?? "0")) + Convert.ToInt32((decimal)remarkValue.Value)).
                    ToString(System.Globalization.CultureInfo.CurrentCulture) :
                  (remark.Kind == RemarkKind.BooleanList) ?
                      ((RemarkBooleanListValue)remarkValue.Value == RemarkBooleanListValue.Yes) ? "X" : "-" : "X";
              break;
            case 7:
              reportIterationRemarkTabItems[remarkValue.RemarkId].Parity7 = (remark.Kind == RemarkKind.Quantity) ?
                  (Convert.ToInt32(Decimal.Parse(reportIterationRemarkTabItems[remarkValue.RemarkId].Parity7 ?? "0")) + Convert.ToInt32((decimal)remarkValue.Value)).
                    ToString(System.Globalization.CultureInfo.CurrentCulture) :
                  (remark.Kind == RemarkKind.BooleanList) ?
                      ((RemarkBooleanListValue)remarkValue.Value == RemarkBooleanListValue.Yes) ? "X" : "-" : "X";
              break;
            case 8:
              reportIterationRemarkTabItems[remarkValue.RemarkId].Parity8 = (remark.Kind == RemarkKind.Quantity) ?
                  (Convert.ToInt32(Decimal.Parse(reportIterationRemarkTabItems[remarkValue.RemarkId].Parity8 ?? "0")) + Convert.ToInt32((decimal)remarkValue.Value)).
                    ToString(System.Globalization.CultureInfo.CurrentCulture) :
                  (remark.Kind == RemarkKind.BooleanList) ?
                      ((RemarkBooleanListValue)remarkValue.Value == RemarkBooleanListValue.Yes) ? "X" : "-" : "X";
              break;
            case 9:
              reportIterationRemarkTabItems[remarkValue.RemarkId].Parity9 = (remark.Kind == RemarkKind.Quantity) ?
                  (Convert.ToInt32(Decimal.Parse(reportIterationRemarkTabItems[remarkValue.RemarkId].Parity9 ?? "0")) + Convert.ToInt32((decimal)remarkValue.Value)).
                    ToString(System.Globalization.CultureInfo.CurrentCulture) :
                  (remark.Kind == RemarkKind.BooleanList) ?
                      ((RemarkBooleanListValue)remarkValue.Value == RemarkBooleanListValue.Yes) ? "X" : "-" : "X";
              break;
            case 10:
              reportIterationRemarkTabItems[remarkValue.RemarkId].Parity10 = (remark.Kind == RemarkKind.Quantity) ?
                  (Convert.ToInt32(Decimal.Parse(reportIterationRemarkTabItems[remarkValue.RemarkId].Parity10 ?? "0")) + Convert.ToInt32((decimal)remarkValue.Value)).
                    ToString(System.Globalization.CultureInfo.CurrentCulture) :
                  (remark.Kind == RemarkKind.BooleanList) ?
                      ((RemarkBooleanListValue)remarkValue.Value == RemarkBooleanListValue.Yes) ? "X" : "-" : "X";
              break;
            case 11:
              reportIterationRemarkTabItems[remarkValue.RemarkId].Parity11 = (remark.Kind == RemarkKind.Quantity) ?
                  (Convert.ToInt32(Decimal.Parse(reportIterationRemarkTabItems[remarkValue.RemarkId].Parity11 ?? "0")) + Convert.ToInt32((decimal)remarkValue.Value)).
                    ToString(System.Globalization.CultureInfo.CurrentCulture) :
                  (remark.Kind == RemarkKind.BooleanList) ?
                      ((RemarkBooleanListValue)remarkValue.Value == RemarkBooleanListValue.Yes) ? "X" : "-" : "X";
              break;
            case 12:
              reportIterationRemarkTabItems[remarkValue.RemarkId].Parity12 = (remark.Kind == RemarkKind.Quantity) ?
                  (Convert.ToInt32(Decimal.Parse(reportIterationRemarkTabItems[remarkValue.RemarkId].Parity12 ?? "0")) + Convert.ToInt32((decimal)remarkValue.Value)).
                    ToString(System.Globalization.CultureInfo.CurrentCulture) :
                  (remark.Kind == RemarkKind.BooleanList) ?
                      ((RemarkBooleanListValue)remarkValue.Value == RemarkBooleanListValue.Yes) ? "X" : "-" : "X";
              break;
            case 13:
              reportIterationRemarkTabItems[remarkValue.RemarkId].Parity13 = (remark.Kind == RemarkKind.Quantity) ?
                  (Convert.ToInt32(Decimal.Parse(reportIterationRemarkTabItems[remarkValue.RemarkId].Parity13 ?? "0")) + Convert.ToInt32((decimal)remarkValue.Value)).
                    ToString(System.Globalization.CultureInfo.CurrentCulture) :
                  (remark.Kind == RemarkKind.BooleanList) ?
                      ((RemarkBooleanListValue)remarkValue.Value == RemarkBooleanListValue.Yes) ? "X" : "-" : "X";
              break;
            case 14:
              reportIterationRemarkTabItems[remarkValue.RemarkId].Parity14 = (remark.Kind == RemarkKind.Quantity) ?
                  (Convert.ToInt32(Decimal.Parse(reportIterationRemarkTabItems[remarkValue.RemarkId].Parity14 ?? "0")) + Convert.ToInt32((decimal)remarkValue.Value)).
                    ToString(System.Globalization.CultureInfo.CurrentCulture) :
                  (remark.Kind == RemarkKind.BooleanList) ?
                      ((RemarkBooleanListValue)remarkValue.Value == RemarkBooleanListValue.Yes) ? "X" : "-" : "X";
              break;
            case 15:
              reportIterationRemarkTabItems[remarkValue.RemarkId].Parity15 = (remark.Kind == RemarkKind.Quantity) ?
                  (Convert.ToInt32(Decimal.Parse(reportIterationRemarkTabItems[remarkValue.RemarkId].Parity15 ?? "0")) + Convert.ToInt32((decimal)remarkValue.Value)).
                    ToString(System.Globalization.CultureInfo.CurrentCulture) :
                  (remark.Kind == RemarkKind.BooleanList) ?
                      ((RemarkBooleanListValue)remarkValue.Value == RemarkBooleanListValue.Yes) ? "X" : "-" : "X";
              break;
            // Catch-all column: values for parities outside 1 to 15 are summed or marked together
            // here, so Parity16 can mix several parities.
            default:
              reportIterationRemarkTabItems[remarkValue.RemarkId].Parity16 = (remark.Kind == RemarkKind.Quantity) ?
                  (Convert.ToInt32(Decimal.Parse(reportIterationRemarkTabItems[remarkValue.RemarkId].Parity16 ?? "0")) + Convert.ToInt32((decimal)remarkValue.Value)).
                    ToString(System.Globalization.CultureInfo.CurrentCulture) :
                  (remark.Kind == RemarkKind.BooleanList) ?
                      ((RemarkBooleanListValue)remarkValue.Value == RemarkBooleanListValue.Yes) ? "X" : "-" : "X";
              break;
          }
        }
      }
    }

    /// <summary>
    /// Merges piglet mortality records for one parity into report items, one item per combination
    /// of parity, calendar day and mortality id. Records without a date are dated with
    /// breedingEventDate. An existing item is reused, so repeated calls with the same list add to
    /// its weight and number rather than adding rows.
    /// </summary>
    private void CountPigletMortalities(List<PigletMortalityValue> pigletMortalityValues, int parity,
      List<ReportIterationMaternalMortalityItem> reportIterationMaternalMortalityItems, DateTime breedingEventDate)
    {
      // Validation
      if (_pigletMortalities == null ||
          pigletMortalityValues.IsNullOrEmpty())
        return;

      // Counting...
      foreach (PigletMortalityValue pigletMortalityValue in pigletMortalityValues)
      {
        // Stays null when the value carries no mortality id or when the id is not found in
        // _pigletMortalities; such an item gets no Cause.
        PigletMortality pigletMortality = null;
        if (!pigletMortalityValue.PigletMortalityId.IsNullOrEmpty())
        {
          pigletMortality = _pigletMortalities.FirstOrDefault(item => item.Id.IsEqual(pigletMortalityValue.PigletMortalityId));
        }

        // The match compares dates with DateOnly, so two records on the same day with the same id
        // merge even when their times differ. The fallback to breedingEventDate here must stay the
        // same as the one used when a new item is dated below, or undated records would never find
        // their item.
        var reportIterationMaternalMortalityItem = reportIterationMaternalMortalityItems.
          FirstOrDefault(item => item.Parity == parity &&
                                 item.Date.IsEqualTo(pigletMortalityValue.Date ?? breedingEventDate, DateComparisonType.DateOnly) &&
                                 item.PigletMortalityId.IsEqual(pigletMortalityValue.PigletMortalityId));

        if (reportIterationMaternalMortalityItem == null)
        {
          reportIterationMaternalMortalityItem = new ReportIterationMaternalMortalityItem();
          reportIterationMaternalMortalityItem.Parity = parity;
          // Dates the new item with the same fallback used in the match above.
          if (pigletMortalityValue.Date != null)
            reportIterationMaternalMortalityItem.Date = pigletMortalityValue.Date;
          else
            reportIterationMaternalMortalityItem.Date = breedingEventDate;
          // Cause and PigletMortalityId are copied only from a resolved definition, so the item's
          // id is the definition's id, not the raw value from the record.
          if (pigletMortality != null)
          {
            reportIterationMaternalMortalityItem.Cause = pigletMortality.Name;
            reportIterationMaternalMortalityItem.PigletMortalityId = pigletMortality.Id;
          }
          // Added before the sums below, so the first record's weight and number are applied to
          // the new item.
          reportIterationMaternalMortalityItems.Add(reportIterationMaternalMortalityItem);
        }

        // Null weights are skipped; otherwise a missing total counts as 0, so weights of 1.2 and
        // then 0.8 on one item give 2.0.
        if (pigletMortalityValue.Weight != null)
          reportIterationMaternalMortalityItem.Weight = reportIterationMaternalMortalityItem.Weight.GetValueOrDefault() + pigletMortalityValue.Weight;
        // Same summing for the piglet count: 3 then 2 gives 5, and a null number leaves the total
        // unchanged.
        if (pigletMortalityValue.Number != null)
          reportIterationMaternalMortalityItem.Number = reportIterationMaternalMortalityItem.Number.GetValueOrDefault() + pigletMortalityValue.Number;
      }
    }

    #endregion

    #region Report Generation specific

    /// <summary>
    /// Handles the renderer's NeedGraphicStyle event by adding styles to e.GraphicStyles according
    /// to _report.ReportFunctionalThemeId. The None, Reporting and PigPartner themes get four
    /// styles, IPFeed gets one, and any other theme gets none.
    /// </summary>
    void requestBehavior_NeedGraphicStyle(object sender, NeedGraphicStyleEventArgs e)
    {
      // Common styles uses for Cartouche
      if (_report.ReportFunctionalThemeId == ReportFunctionalThemeId.None ||
          _report.ReportFunctionalThemeId == ReportFunctionalThemeId.Reporting ||
          _report.ReportFunctionalThemeId == ReportFunctionalThemeId.PigPartner)
      {
        // Arial_32_Bold_Black
        using (var graphicStyle = new GraphicStyle("Arial_32_Bold_Black", "Arial 32 Bold Black"))
        {
          // The first GraphicStyle argument is the style id that report layouts refer to. The
          // properties set here should match the id, since the id describes font, size, style and
          // colour.
          graphicStyle.FontName = "Arial";
          graphicStyle.FontSize = 32;
          graphicStyle.FontStyle = FontStyle.Bold;
          graphicStyle.FontColor = Color.Black;
          // The style is added to e.GraphicStyles inside the using block, and the block disposes
          // it when it ends.
          e.GraphicStyles.Add(graphicStyle);
        }

        // Arial_10_Underline_Red
        using (var graphicStyle = new GraphicStyle("Arial_10_Underline_Red", "Arial 10 Underline Red"))
        {
          // Same Arial family as the title style, but 10 point, underlined and red.
          graphicStyle.FontName = "Arial";
          graphicStyle.FontSize = 10;
          graphicStyle.FontStyle = FontStyle.Underline;
          graphicStyle.FontColor = Color.Red;
          e.GraphicStyles.Add(graphicStyle);
        }

        // Arial_11_Underline_Red
        using (var graphicStyle = new GraphicStyle("Arial_11_Underline_Red", "Arial 11 Underline Red"))
        {
          // Differs from the previous style only in size, 11 point instead of 10.
          graphicStyle.FontName = "Arial";
          graphicStyle.FontSize = 11;
          graphicStyle.FontStyle = FontStyle.Underline;
          graphicStyle.FontColor = Color.Red;
          e.GraphicStyles.Add(graphicStyle);
        }

        // Arial_11_Bold_Underline_Red
        using (var graphicStyle = new GraphicStyle("Arial_11_Bold_Underline_Red", "Arial 11 Bold Underline Red"))
        {
          graphicStyle.FontName = "Arial";
          graphicStyle.FontSize = 11;
          // FontStyle is a flags enum, so Bold and Underline are combined with a bitwise or into
          // one style.
          graphicStyle.FontStyle = FontStyle.Bold | FontStyle.Underline;
          graphicStyle.FontColor = Color.Red;
          e.GraphicStyles.Add(graphicStyle);
        }
      }
      // IPFeed styles
      else if (_report.ReportFunctionalThemeId == ReportFunctionalThemeId.IPFeed)
      {
        // Arial_9_Underline_Red
        using (var graphicStyle = new GraphicStyle("Arial_9_Underline_Red", "Arial 9 Underline Red"))
        {
          // IPFeed registers only this 9 point underlined red style, so layouts under this theme
          // cannot use the four cartouche styles above.
          graphicStyle.FontName = "Arial";
          graphicStyle.FontSize = 9;
          graphicStyle.FontStyle = FontStyle.Underline;
          graphicStyle.FontColor = Color.Red;
          e.GraphicStyles.Add(graphicStyle);
        }
      }
    }
    #endregion
  }
}
