/*
 * Caches reports and their content parts for the current production context. LoadReports fills two
 * application-scoped caches from IReportService: reports by id and report lists by functionality
 * id. It empties both whenever the farm group, farm or production unit of the given POContext
 * differs from the one recorded at the last fill. LoadReport and GetReportContent only read the
 * caches, so a report must first come through LoadReports and its content through
 * LoadReportContent. LoadReportContent itself requires the report to be in the report cache and
 * fetches missing content parts in one streamed call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Reports;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;
using Lanlavik.Data.Internal;

namespace Lanlavik.Porc.Core.Common.Reports
{
  public class ReportDataProvider : BusinessDataProviderBase
  {
    #region Description

    public static readonly BusinessDataProviderDescription<ReportDataProvider> Description = new BusinessDataProviderDescription<ReportDataProvider>(ObjectScope.Application);

    #region Report

    private static CacheDescription<Guid, Report> _reportCacheDescription = new CacheDescription<Guid, Report>(ObjectScope.Application);
    private static CacheDescription<ReportFunctionalityId, List<Report>> _reportFunctionalityCacheDescription = new CacheDescription<ReportFunctionalityId, List<Report>>(ObjectScope.Application);
    /// <summary>
    /// Context of the last successful non-empty fill; LoadReports compares it field by field to
    /// decide whether the caches still match.
    /// </summary>
    private POContext _currentCachePOContext;

    private Cache<Guid, Report> ReportCache
    {
      get { return InstanceFor(_reportCacheDescription); }
    }
    private Cache<ReportFunctionalityId, List<Report>> ReportFunctionalityCache
    {
      get { return InstanceFor(_reportFunctionalityCacheDescription); }
    }

    private BusinessResult LoadCache(POContext poContext, ReportFunctionalityId reportFunctionalityId)
    {
      BusinessResult<List<Report>> loadReportsResult = ServiceProviderHelper<IReportService>.Instance.LoadReports(poContext, reportFunctionalityId);
      // Empty or failed loads are not cached and leave the recorded context unchanged, so a
      // functionality with no reports is queried again on every LoadReports call.
      if (loadReportsResult.IsSuccess && !loadReportsResult.Value.IsNullOrEmpty())
      {

        ReportFunctionalityCache.Add(reportFunctionalityId, loadReportsResult.Value);
        foreach (Report report in loadReportsResult.Value)
        {
          ReportCache.Add(report.Id, report);
        }
        _currentCachePOContext = poContext;
      }
      return loadReportsResult;
    }

    public BusinessResult<List<Report>> LoadReports(POContext poContext, ReportFunctionalityId reportFunctionalityId)
    {
      BusinessResult<List<Report>> result = new BusinessResult<List<Report>>();
      // Starting with an empty list means callers get an empty list, not null, when the load fails
      // or finds no reports.
      result.Value = new List<Report>();

      //controle des caches : POContext passé en paramètre changé
      if (_currentCachePOContext == null
          || !poContext.FarmGroupId.IsEqual(_currentCachePOContext.FarmGroupId)
          || !poContext.FarmId.IsEqual(_currentCachePOContext.FarmId)
          || !poContext.ProductionUnitId.IsEqual(_currentCachePOContext.ProductionUnitId))
      {
        // The report content cache is not cleared here; its entries are keyed by content id.
        ReportCache.Clear();
        ReportFunctionalityCache.Clear();
      }

      //alimentation de la cache si nécessaire
      if (!ReportFunctionalityCache.ContainsByTechnicalKey(reportFunctionalityId))
      {
        BusinessResult loadCacheResult = LoadCache(poContext, reportFunctionalityId);
        result.Merge(loadCacheResult);
      }

      // The cache is checked again because LoadCache adds nothing for an empty or failed load; in
      // that case Value stays the empty list.
      if (result.IsSuccess && ReportFunctionalityCache.ContainsByTechnicalKey(reportFunctionalityId))
      {
        result.Value = ReportFunctionalityCache.GetByTechnicalKey(reportFunctionalityId);
      }

      return result;
    }

    /// <summary>
    /// Reads only the report cache, so it returns null for a report not loaded through LoadReports
    /// or dropped by a context change.
    /// </summary>
    public Report LoadReport(Guid id)
    {
      Report result = null;

      if (ReportCache.ContainsByTechnicalKey(id))
      {
        result = ReportCache.GetByTechnicalKey(id);
      }

      return result;
    }

    public BusinessResult<Report> LoadFirstReport(POContext poContext, ReportFunctionalityId reportFunctionalityId)
    {
      BusinessResult<Report> result = new BusinessResult<Report>();

      BusinessResult<List<Report>> loadReportsResult = LoadReports(poContext, reportFunctionalityId);
      result.Merge(loadReportsResult);

      if (result.IsSuccess && !loadReportsResult.Value.IsNullOrEmpty())
      {
        // Picks the report whose Name sorts first, e.g. reports named "B" and "A" give "A"; with
        // no reports Value stays unset.
        result.Value = loadReportsResult.Value.OrderBy(item => item.Name).First();
      }
      return result;
    }

    #endregion

    #region ReportContent

    private static CacheDescription<Guid, ReportContent> _reportContentCacheDescription = new CacheDescription<Guid, ReportContent>(ObjectScope.Application);

    private Cache<Guid, ReportContent> ReportContentCache
    {
      get { return InstanceFor(_reportContentCacheDescription); }
    }

    /// <summary>
    /// Cache-only read; returns null until LoadReportContent has fetched this part.
    /// </summary>
    public ReportContent GetReportContent(Guid reportContentId)
    {
      ReportContent result = null;

      if (ReportContentCache.ContainsByTechnicalKey(reportContentId))
      {
        result = ReportContentCache.GetByTechnicalKey(reportContentId);
      }

      return result;
    }

    /// <summary>
    /// Fetches the content parts of a cached report and throws KeyNotFoundException when the report
    /// is not in the report cache, so LoadReports must have loaded it first.
    /// </summary>
    public BusinessResult LoadReportContent(Guid reportId)
    {
      BusinessResult result = new BusinessResult();
      if(ReportCache.ContainsByTechnicalKey(reportId))
      {
        Report report = ReportCache.GetByTechnicalKey(reportId);
        // Gathers up to five content ids in a fixed order (high doc, high page, body, low page,
        // low doc), skipping the unset ones.
        var parts = new List<Guid>();
        if (report.HighDocContentId.HasValue)
        {
          parts.Add(report.HighDocContentId.Value);
        }
        if (report.HighPageContentId.HasValue)
        {
          parts.Add(report.HighPageContentId.Value);
        }
        if (report.BodyContentId.HasValue)
        {
          parts.Add(report.BodyContentId.Value);
        }
        if (report.LowPageContentId.HasValue)
        {
          parts.Add(report.LowPageContentId.Value);
        }
        if (report.LowDocContentId.HasValue)
        {
          parts.Add(report.LowDocContentId.Value);
        }
        // Keeps only ids not already cached; when all are cached no service call is made and an
        // empty successful result is returned.
        parts = parts.Where(reportContentId => !ReportContentCache.ContainsByTechnicalKey(reportContentId)).ToList();
        if (!parts.IsNullOrEmpty())
        {

          IReportServiceStreaming service = ServiceProviderHelper<IReportServiceStreaming>.Instance;
          ReportContentStreamParameter parameter = new ReportContentStreamParameter();
          parameter.ReportContentIds = parts;
          // One streaming request carries all missing ids, and the response's Br result is merged
          // before the stream is read, so a failed call adds nothing to the cache.
          using (ReportContentStreamResponse streamResponse = service.LoadReportContents(parameter))
          {
            result.Merge(streamResponse.Br);
            if (result.IsSuccess)
            {

              List<ReportContent> reportContents = new List<ReportContent>();
              using (StreamReader reader = new StreamReader(streamResponse.Stream))
              {
                // The whole stream is read as text and deserialized into a list of ReportContent
                // with the DataContractSerializer helper.
                reportContents = DataContractSerializerHelper.Deserialize<List<ReportContent>>(reader.ReadToEnd());
              }
              streamResponse.Stream.Close();
              if (!reportContents.IsNullOrEmpty())
              {
                foreach (ReportContent reportContent in reportContents)
                {
                  // Each part is cached under its own Id, which is the key GetReportContent looks
                  // up.
                  ReportContentCache.Add(reportContent.Id, reportContent);
                }
              }
            }
          }
        }
      }
      else
      {
        throw new KeyNotFoundException("L'édition n'a pas été chargée");
      }
      return result;
    }

    #endregion
    #endregion
  }
}
