/*
 * Reads result criteria, title-kind criteria and result models from the PO schema and maps each
 * row into domain objects wrapped in a BusinessResult. Each load opens a PODataAccessSession bound
 * to its result object, runs its queries, stops mapping rows once IsSuccess turns false, and
 * reaches Complete only when no exception has left the using blocks. Result models take two
 * passes: a flat read of the models, then a depth-ordered read of their items, which a pair of
 * recursive helpers fold into each model's item tree. That folding needs rows grouped by model
 * with each parent before its descendants, which the item query's ordering supplies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;

namespace Lanlavik.Porc.Core.Common.Results
{
    class ResultCriterionDal
    {
        public static BusinessResult<List<ResultCriterion>> LoadResultCriterions()
        {
            // Value starts as an empty list, so a query that returns no rows yields an empty list
            // rather than null.
            BusinessResult<List<ResultCriterion>> loadResultCriterionsResult = new BusinessResult<List<ResultCriterion>>();
            loadResultCriterionsResult.Value = new List<ResultCriterion>();
            const string loadResultCriterionsQuery =
@"
                            SELECT Id, Name, ShortName, Format, AverageFormat, Kind, Nature, PropertyName, ShowInFilter
                                , StandardDeviation, StandardDeviationDirection, TargetPreferenceId
                            FROM PO.ResultCriterion";


            using (PODataAccessSession session = new PODataAccessSession(loadResultCriterionsResult))
            {
                using (DataAccessCommand loadResultCriterionsCmd = session.CreateSqlCommand(loadResultCriterionsQuery))
                {
                    using (DataAccessReaderResult loadResultCriterionsReader = loadResultCriterionsCmd.ExecuteReader())
                    {
                        // IsSuccess is tested after Read, so once a failure is recorded on the
                        // result the row just read is not mapped and the loop ends.
                        while (loadResultCriterionsReader.Read() && loadResultCriterionsResult.IsSuccess)
                        {
                            loadResultCriterionsResult.Value.Add(CreateResultCriterion(loadResultCriterionsReader));
                        }
                    }
                }

                session.Complete();
            }

            return loadResultCriterionsResult;
        }

        public static BusinessResult<List<ResultTitle>> LoadResultTitles()
        {
            BusinessResult<List<ResultTitle>> loadResultTitlesResult = new BusinessResult<List<ResultTitle>>();
            loadResultTitlesResult.Value = new List<ResultTitle>();
            const string loadResultTitlesQuery =
@"
                            SELECT Id, Name
                            FROM PO.ResultCriterion
                            WHERE Kind = @kind";


            using (PODataAccessSession session = new PODataAccessSession(loadResultTitlesResult))
            {
                using (DataAccessCommand loadResultTitlesCmd = session.CreateSqlCommand(loadResultTitlesQuery))
                {
                    // Only criteria whose Kind equals ResultKind.Title come back, and each becomes
                    // a ResultTitle holding just its Id and Name.
                    loadResultTitlesCmd.SetParam("kind", ResultKind.Title);

                    using (DataAccessReaderResult loadResultTitlesReader = loadResultTitlesCmd.ExecuteReader())
                    {
                        while (loadResultTitlesReader.Read() && loadResultTitlesResult.IsSuccess)
                        {
                            loadResultTitlesResult.Value.Add(new ResultTitle
                            {
                                Id = EnumHelper.GetValueOfEnum<Result>(loadResultTitlesReader.GetValue<short>("Id")),
                                Name = loadResultTitlesReader.GetStringValue("Name"),
                            });
                        }
                    }
                }

                session.Complete();
            }

            return loadResultTitlesResult;
        }

        public static BusinessResult<List<ResultModel>> LoadResultModels()
        {
            BusinessResult<List<ResultModel>> loadResultModelsResult = new BusinessResult<List<ResultModel>>();
            loadResultModelsResult.Value = new List<ResultModel>();
            const string loadResultModelsQuery =
@"
                            SELECT Id, Code, SpecificationId, Kind
                            FROM PO.ResultModel";

            // The recursive CTE walks each model's items down from the roots and builds a sort
            // key: a root gets 10000*Sort, and level n adds (1000/10^n)*Sort with integer
            // division, which is 100, 10 and 1, then 0 from level four on. Example: root Sort 2
            // gives 20000, its child Sort 3 gives 20300, and that child's child Sort 1 gives
            // 20310, so each parent sorts directly before its subtree.
            const string loadResultModelItemsQuery =
@"
                            ;with cte_resultmodel as 
                            (
                                SELECT i.ResultModelId, i.ResultCriterionId, i.ParentResultCriterionId, i.Important, i.Sort, 0 as Level
                                    , 10000 * CAST(i.Sort as int) as Value
                                FROM PO.ResultModelItem i
                                WHERE ParentResultCriterionId IS NULL
                                UNION ALL
                                SELECT i.ResultModelId, i.ResultCriterionId, i.ParentResultCriterionId, i.Important, i.Sort, Level + 1
                                    , Value + (1000 / POWER(10, (Level + 1)) * CAST(i.Sort as int))
                                FROM cte_resultmodel c
                                    INNER JOIN PO.ResultModelItem i 
                                        ON i.ResultModelId = c.ResultModelId AND i.ParentResultCriterionId = c.ResultCriterionId
                            )
                            Select ResultModelId, ResultCriterionId, ParentResultCriterionId, Important, Sort 
                            from cte_resultmodel
                            order by ResultModelId, Value";

            using (PODataAccessSession session = new PODataAccessSession(loadResultModelsResult))
            {
                using (DataAccessCommand loadResultModelsCmd = session.CreateSqlCommand(loadResultModelsQuery))
                {
                    using (DataAccessReaderResult loadResultModelsReader = loadResultModelsCmd.ExecuteReader())
                    {
                        // All models are read before the item query runs, because the item pass
                        // finds each item's model in this list by Id.
                        if (loadResultModelsResult.IsSuccess)
                        {
                            while (loadResultModelsReader.Read())
                            {
                                loadResultModelsResult.Value.Add(CreateResultModel(loadResultModelsReader));
                            }
                        }
                    }
                }

                // When loading the models failed, the item query is not run and the models get no
                // items from it.
                if (loadResultModelsResult.IsSuccess)
                {
                    using (DataAccessCommand loadResultModelItemsCmd = session.CreateSqlCommand(loadResultModelItemsQuery))
                    {
                        using (DataAccessReaderResult loadResultModelItemsReader = loadResultModelItemsCmd.ExecuteReader())
                        {
                            if (loadResultModelsResult.IsSuccess)
                            {
                                CreateResultModel(loadResultModelItemsReader, loadResultModelsResult.Value);
                            }
                        }
                    }
                }

                session.Complete();
            }

            return loadResultModelsResult;
        }

        /// <summary>
        /// Each loop iteration attaches the current row as a top-level item of its model, then
        /// CreateResultModelItems consumes the following rows into that subtree. readNext records
        /// that the helper stopped on a row it read but did not attach, so the loop reuses that row
        /// instead of calling Read and no row is skipped. First throws InvalidOperationException if
        /// a row's ResultModelId matches no loaded model.
        /// </summary>
        private static void CreateResultModel(DataAccessReaderResult dataReader, List<ResultModel> models)
        {
            bool readNext = false;
            while (readNext || dataReader.Read())
            {
                int resultModelId = dataReader.GetValue<short>("ResultModelId");
                ResultModel currentModel = models.First(item => item.Id == resultModelId);

                ResultModelItem currentItem = CreateResultModelItem(dataReader);
                currentModel.Items.Add(currentItem);

                readNext = CreateResultModelItems(dataReader, currentModel, currentItem);
            }
        }

        /// <summary>
        /// Reads the next row and tries to attach it under currentItem, recursing so each attached
        /// row continues the walk from the item it joined. Returns true when the reader holds a row
        /// it read but could not attach (another model's row, or one whose parent sits higher up),
        /// so callers up the stack and finally CreateResultModel retry it; false only when Read
        /// found no more rows.
        /// </summary>
        private static bool CreateResultModelItems(DataAccessReaderResult dataReader, ResultModel currentModel, ResultModelItem currentItem)
        {
            bool readNext = dataReader.Read();
            if (readNext)
            {
                int resultModelId = dataReader.GetValue<short>("ResultModelId");
                Result? parentResult = null;
                short? parentResultValue = dataReader.GetNullableValue<short>("ParentResultCriterionId");
                int? parentResultId = parentResultValue;
                if (parentResultId.HasValue)
                {
                    parentResult = EnumHelper.GetValueOfEnum<Result>(parentResultId.Value);
                }

                // A row belonging to a different model is left unattached and reported through the
                // true return value.
                if (currentModel.Id == resultModelId)
                {
                    // First case: the row's parent is a direct child of currentItem, so the row
                    // becomes a grandchild and the walk continues from that child.
                    if (!currentItem.SubItems.IsNullOrEmpty() && currentItem.SubItems.Any(item => item.ResultId == parentResult))
                    {
                        ResultModelItem subcurrentItem = currentItem.SubItems.First(item => item.ResultId == parentResult);
                        if (subcurrentItem.SubItems == null)
                        {
                            subcurrentItem.SubItems = new List<ResultModelItem>();
                        }
                        subcurrentItem.SubItems.Add(CreateResultModelItem(dataReader));
                        readNext = CreateResultModelItems(dataReader, currentModel, subcurrentItem);
                    }

                    // Tested again because the first case may have consumed the row; if it did
                    // not, the same row read at the top is parsed again. Example rows A (root), B
                    // (parent A), C (parent B), D (parent A): B joins A here, C joins B through
                    // the first case, the call working on B reads D, cannot place it and returns
                    // true, and the call on A re-reads D and adds it as A's second child.
                    if (readNext)
                    {
                        resultModelId = dataReader.GetValue<short>("ResultModelId");
                        parentResult = null;

                        parentResultValue = dataReader.GetNullableValue<short>("ParentResultCriterionId");
                        parentResultId = parentResultValue;
                        if (parentResultId.HasValue)
                        {
                            parentResult = EnumHelper.GetValueOfEnum<Result>(parentResultId.Value);
                        }

                        if (currentModel.Id == resultModelId)
                        {
                            // A direct child of currentItem is appended to its SubItems, and the
                            // walk stays on currentItem so later siblings land there too.
                            if (parentResult == currentItem.ResultId)
                            {
                                if (currentItem.SubItems == null)
                                {
                                    currentItem.SubItems = new List<ResultModelItem>();
                                }
                                currentItem.SubItems.Add(CreateResultModelItem(dataReader));
                                readNext = CreateResultModelItems(dataReader, currentModel, currentItem);
                            }
                            else if (!parentResult.HasValue)
                            {
                                // A row without a parent is a new top-level item of the same model
                                // and becomes the item the walk continues from. Any other parent
                                // falls through, and the row is returned unattached for a caller
                                // whose item matches it.
                                currentItem = CreateResultModelItem(dataReader);
                                currentModel.Items.Add(currentItem);
                                readNext = CreateResultModelItems(dataReader, currentModel, currentItem);
                            }
                        }
                    }
                }
            }

            return readNext;
        }

        /// <summary>
        /// Builds an item with only its ResultId and IsImportant set; the callers create SubItems
        /// when it is null before adding a child.
        /// </summary>
        private static ResultModelItem CreateResultModelItem(DataAccessReaderResult dataReader)
        {
            return new ResultModelItem
            {
                ResultId = EnumHelper.GetValueOfEnum<Result>(dataReader.GetValue<short>("ResultCriterionId")),
                IsImportant = dataReader.GetValue<bool>("Important"),
            };
        }

        /// <summary>
        /// Kind is read as an int and cast to ResultKind, while Nature is read as a string and
        /// converted through EnumHelper. TargetPreference is set only for a non-null
        /// TargetPreferenceId; otherwise it keeps whatever ResultCriterion gives it on
        /// construction.
        /// </summary>
        private static ResultCriterion CreateResultCriterion(DataAccessReaderResult dataReader)
        {
            ResultCriterion resultCriterion = new ResultCriterion();
            resultCriterion.Id = EnumHelper.GetValueOfEnum<Result>(dataReader.GetValue<short>("Id"));
            resultCriterion.Name = dataReader.GetStringValue("Name");
            resultCriterion.ShortName = dataReader.GetStringValue("ShortName");
            resultCriterion.Format = dataReader.GetStringValue("Format");
            resultCriterion.AverageFormat = dataReader.GetStringValue("AverageFormat");
            resultCriterion.ResultKind = (ResultKind)dataReader.GetValue<int>("Kind");
            resultCriterion.Nature = EnumHelper.GetValueOfEnum<ResultNature>(dataReader.GetStringValue("Nature"));
            resultCriterion.PropertyName = dataReader.GetStringValue("PropertyName");
            resultCriterion.ShowInFilter = dataReader.GetValue<bool>("ShowInFilter");
            resultCriterion.StandardDeviation = dataReader.GetNullableValue<decimal>("StandardDeviation");
            resultCriterion.StandardDeviationDirection = dataReader.GetNullableValue<int>("StandardDeviationDirection");

            int? targetPreferenceId = dataReader.GetNullableValue<int>("TargetPreferenceId");
            if(targetPreferenceId.HasValue)
            {
                resultCriterion.TargetPreference = (Preference)targetPreferenceId.Value;
            }

            return resultCriterion;
        }

        /// <summary>
        /// Id and SpecificationId are read as short, a null SpecificationId stays null, and Kind is
        /// converted from its string column.
        /// </summary>
        private static ResultModel CreateResultModel(DataAccessReaderResult dataReader)
        {
            ResultModel result = new ResultModel
            {
                Id = dataReader.GetValue<short>("Id"),
                Code = dataReader.GetStringValue("Code"),
                Kind = EnumHelper.GetValueOfEnum<ResultModelKind>(dataReader.GetStringValue("Kind")),
            };

            short? specificationId = dataReader.GetNullableValue<short>("SpecificationId");
            result.SpecificationId = specificationId;

            return result;
        }
    }
}
