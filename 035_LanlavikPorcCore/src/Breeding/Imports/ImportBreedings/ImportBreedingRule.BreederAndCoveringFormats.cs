using System;
using System.Collections.Generic;
using System.Text;

using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers;

namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings
{
    /// <summary>
    /// Rules component for IMPORTBREEDING 
    /// </summary>
    public static partial class ImportBreedingRule
    {
        /// <summary>
        /// Format the list of the males and females Breeders for sql bulk loading
        /// </summary>
        /// <param name="domainId">the current domain identifier</param>
        /// <param name="farmId">the current farm identifier</param>
        /// <param name="males">the list of the males to convert</param>
        /// <param name="females">the list of the females to convert</param>
        /// <param name="breeds">the list of the breeds (key FarmId,code)</param>
        /// <returns>rows for each breeders</returns>
        public static string FmtBreeder(int domainId, Guid farmId, List<ImportBreedingStatementMale> males, List<ImportBreedingStatementFemale> females, Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingBreed> breeds)
        {
            StringBuilder result = new StringBuilder();
            // The header is written only when at least one list has items. With both lists null or
            // empty the result is an empty string.
            if (EnumerableHelper.IsNotNullOrEmpty(males) || EnumerableHelper.IsNotNullOrEmpty(females))
            {
                //Add head
                result.AppendLine("DOMAINID|ID|FARMID|BREEDID|BIRTHTHIRDID|BIRTHDATE|ADDITIONALNO|SEX|ORIGINNO|NAME|TOCULL|ISVALIDCAREER|SPECIFICNO|TEATSNUMBER");
                // One string is reused for every row and rebuilt from the domain id each time, so
                // nothing carries over from the previous row.
                string row = string.Empty;
                if (EnumerableHelper.IsNotNullOrEmpty(males))
                    foreach (ImportBreedingStatementMale item in males)
                    {
                        // Only males flagged as entry, artificial insemination boar or sire get a
                        // breeder row, so males that are none of these are left out of the breeder
                        // load.
                        if(item.IsEntry || item.BoarAI || item.DadyStatus)
                        {
                            // Every field is followed by a pipe, including the last one. The 14
                            // header columns therefore give 14 pipes per row, which the loader has
                            // to accept as a trailing empty field.
                            row = domainId.ToString(System.Globalization.CultureInfo.CurrentCulture) + "|";
                            row += item.BreederId.ToString() + "|";
                            row += farmId.ToString() + "|";
                            // The breed lookup uses the breeder's own FarmId, while the FARMID
                            // column is the current farm passed in.
                            ImportBreedingFarmCodeIndex farmCodeIndex = new ImportBreedingFarmCodeIndex
                            {
                                FarmId = item.FarmId,
                                Code = item.BreedCode
                            };
                            // The breed id is written only when the code is present, the breeds
                            // map is non-empty, the (FarmId, code) key exists and its id is not
                            // empty. Otherwise BREEDID stays empty so that the column count is
                            // kept.
                            if (EnumerableHelper.IsNotNullOrEmpty(item.BreedCode)
                                && EnumerableHelper.IsNotNullOrEmpty(breeds)
                                && breeds.ContainsKey(farmCodeIndex)
                                && !GuidHelper.IsNullOrEmpty(breeds[farmCodeIndex].Id))
                                row += breeds[farmCodeIndex].Id.ToString() + "|";
                            else
                                row += "|";
                            // BIRTHTHIRDID is always empty.
                            row += "|";    
                            // Dates use the yyyy-MM-dd format, so a birth on 5 March 2020 is
                            // written as 2020-03-05. A missing date gives an empty field.
                            row += (item.BirthDate.HasValue ? item.BirthDate.Value.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.CurrentCulture) : string.Empty) + "|";
                            row += item.AdditionalNo + "|";
                            row += EnumHelper.GetDataValue(Sex.Male) + "|";
                            row += item.OriginNo + "|";                  
                            row += item.Name + "|";
                            // A null ToCull counts as not to cull and is written as 0.
                            row += (item.ToCull.GetValueOrDefault(false) ? "1" : "0") + "|";
                            // ISVALIDCAREER is always 1 for imported breeders.
                            row += "1|";
                            row += item.SpecificNo + "|";
                            row += item.TeatsNumber + "|";
                            result.AppendLine(row);
                        }
                    }
                if (EnumerableHelper.IsNotNullOrEmpty(females))
                    foreach (ImportBreedingStatementFemale item in females)
                    {
                        // Females get a row only when they are an entry or a dam. Males and
                        // females share one output under a single header.
                        if(item.IsEntry || item.MamyStatus)
                        {
                            row = domainId.ToString(System.Globalization.CultureInfo.CurrentCulture) + "|";
                            row += item.BreederId.ToString() + "|";
                            row += farmId.ToString() + "|";
                            ImportBreedingFarmCodeIndex farmCodeIndex = new ImportBreedingFarmCodeIndex
                            {
                                FarmId = item.FarmId,
                                Code = item.BreedCode
                            };
                            if (EnumerableHelper.IsNotNullOrEmpty(item.BreedCode)
                                && EnumerableHelper.IsNotNullOrEmpty(breeds)
                                && breeds.ContainsKey(farmCodeIndex)
                                && !GuidHelper.IsNullOrEmpty(breeds[farmCodeIndex].Id))
                                    row += breeds[farmCodeIndex].Id.ToString() + "|";
                            else
                                row += "|";
                            row += "|";    
                            row += (item.BirthDate.HasValue ? item.BirthDate.Value.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.CurrentCulture) : string.Empty) + "|";
                            row += item.AdditionalNo + "|";
                            row += EnumHelper.GetDataValue(Sex.Female) + "|";
                            row += item.OriginNo + "|";
                            // NAME is always empty for females.
                            row += "|";
                            row += (item.ToCull.GetValueOrDefault(false) ? "1" : "0") + "|";
                            row += "1|";
                            row += item.SpecificNo + "|";
                            row += item.TeatsNumber + "|";
                            result.AppendLine(row);
                        }
                    }
            }
            return result.ToString();
        }

        /// <summary>
        /// Format the list of the Genealogies data for sql bulk loading
        /// </summary>
        /// <param name="domainId">the current domain identifier</param>
        /// <param name="genealogies">the list of the genealogies to convert</param>
        /// <returns>rows for each genealogies</returns>
        public static string FmtGenealogy(int domainId, List<ImportBreedingGenealogy> genealogies)
        {            
            StringBuilder result = new StringBuilder();
            // Each row links a parent breeder to a child breeder. An empty list gives an empty
            // string with no header.
            if (EnumerableHelper.IsNotNullOrEmpty(genealogies))
            {
                //Add head
                result.AppendLine("DOMAINID|PARENTBREEDERID|BREEDERID");
                string row = string.Empty;
                foreach (ImportBreedingGenealogy item in genealogies)
                {
                    row = domainId.ToString(System.Globalization.CultureInfo.CurrentCulture) + "|";
                    row += item.ParentBreederId.ToString() + "|";
                    row += item.BreederId.ToString() + "|";
                    result.AppendLine(row);
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// Format the list of the events for the ProductionUnitBreeder data for sql bulk loading
        /// </summary>
        /// <param name="domainId">the current domain identifier</param>
        /// <param name="entries">the list of the entries</param>
        /// <param name="productionUnitBreeders">the list of the productionUnitBreeders data indexed by ProductionUnitId,BreederId</param>
        /// <returns>rows for the productionUnitBreeder</returns>
        public static string FmtProductionUnitBreeder(int domainId, List<ImportBreedingEvent> entries, Dictionary<ImportBreedingProductionUnitBreederIndex, ImportBreedingProductionUnitBreeder> productionUnitBreeders)
        {
            // Unlike the other formatters, this one always writes the header, even when there is
            // nothing to convert.
            StringBuilder result = new StringBuilder();
            //Add head
            result.AppendLine("DOMAINID|PRODUCTIONUNITID|BREEDERID|REGISTERNO|EARTAGNO|LOCALIZATIONID");
            string row = string.Empty;

            if (    EnumerableHelper.IsNotNullOrEmpty(entries)
                 && EnumerableHelper.IsNotNullOrEmpty(productionUnitBreeders))
            {
                foreach (ImportBreedingEvent item in entries)
                {
                    row = domainId.ToString(System.Globalization.CultureInfo.CurrentCulture) + "|";
                    // A null ProductionUnitId is written as an empty field here, while the lookup
                    // key below uses Guid.Empty.
                    row += item.ProductionUnitId.ToString() + "|";
                    row += item.BreederId.ToString() + "|";
                    ImportBreedingProductionUnitBreederIndex index = new ImportBreedingProductionUnitBreederIndex
                    {
                        ProductionUnitId = item.ProductionUnitId.GetValueOrDefault(),
                        BreederId = item.BreederId
                    };
                    // Entries without a matching production unit breeder record get no row. The
                    // row text already built for them is overwritten on the next pass.
                    if(productionUnitBreeders.ContainsKey(index))
                    {
                        row += productionUnitBreeders[index].RegisterNo + "|";
                        row += productionUnitBreeders[index].EarTagNo + "|";
                        // LOCALIZATIONID is always left empty.
                        row += "|";
                        result.AppendLine(row);
                    }
                }
            }

            return result.ToString();
        }

        /// <summary>
        /// Format the list of the males Breeders for sql bulk loading
        /// </summary>
        /// <param name="domainId">the current domain identifier</param>
        /// <param name="boarsAI">the list of the boarsAI to convert</param>
        /// <returns>rows for each breeders</returns>
        public static string FmtBoarAI(int domainId, List<ImportBreedingStatementMale> boarsAI)
        {
            StringBuilder result = new StringBuilder();
            if (EnumerableHelper.IsNotNullOrEmpty(boarsAI))
            {
                //Add head
                result.AppendLine("DOMAINID|BREEDERID|CENTERAITHIRDID|THIRDFARMAIID|STARTPRODUCTIONDATE|ENDPRODUCTIONDATE|DATASOURCE");
                string row = string.Empty;
                foreach (ImportBreedingStatementMale item in boarsAI)
                {
                    // Only males flagged BoarAI produce a row. A list holding no such male still
                    // returns the header alone.
                    if (item.BoarAI)
                    {
                        row = domainId.ToString(System.Globalization.CultureInfo.CurrentCulture) + "|";
                        row += item.BreederId.ToString() + "|";
                        // CENTERAITHIRDID and THIRDFARMAIID are left empty.
                        row += "|";
                        row += "|";
                        if (item.StartProductionDate.HasValue)
                            row += item.StartProductionDate.Value.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.CurrentCulture) + "|";
                        else
                            row += "|";
                        if (item.EndProductionDate.HasValue)
                            row += item.EndProductionDate.Value.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.CurrentCulture) + "|";
                        else
                            row += "|";
                        // DATASOURCE is the constant B for every boar written here.
                        row += "B" + "|";
                        
                        result.AppendLine(row);
                    }
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// Format the list of the events data for sql bulk loading
        /// </summary>
        /// <param name="domainId">the current domain identifier</param>
        /// <param name="events">the list of the events to convert</param>
        /// <returns>rows for each events</returns>
        public static string FmtBreedingEvent(int domainId, List<ImportBreedingEvent> events)
        {
            StringBuilder result = new StringBuilder();
            if (EnumerableHelper.IsNotNullOrEmpty(events))
            {
                //Add head
                result.AppendLine("DOMAINID|ID|BATCHID|TRANSFERBATCHID|LOCALIZATIONID|BREEDERID|PRODUCTIONUNITID|EVENTDATE|KIND|PARITY|NATURE|ISREAL");
                string row = string.Empty;
                foreach (ImportBreedingEvent item in events)
                {
                    row = domainId.ToString(System.Globalization.CultureInfo.CurrentCulture) + "|";
                    row += item.BreedingEventId.ToString() + "|";
                    // BATCHID, TRANSFERBATCHID and LOCALIZATIONID are left empty for imported
                    // events.
                    row += "|";
                    row += "|";
                    row += "|";
                    row += item.BreederId.ToString() + "|";
                    row += item.ProductionUnitId.ToString() + "|";
                    // EventDate must have a value. .Value throws InvalidOperationException on a
                    // null date and stops the whole export.
                    row += item.EventDate.Value.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.CurrentCulture) + "|";
                    row += EnumHelper.GetDataValue(item.EventKind) + "|";
                    row += item.EventParity + "|";
                    row += EnumHelper.GetDataValue(item.EventNature) + "|";
                    // A null IsReal is written as 0.
                    row += (item.IsReal.GetValueOrDefault(false) ? "1" : "0") + "|";
                    
                    result.AppendLine(row);
                }
            }
            return result.ToString();
        }


        /// <summary>
        /// Format the list of the breeding events entries for sql bulk loading
        /// </summary>
        /// <param name="domainId">the current domain identifier</param>
        /// <param name="entries">the list of the breeding events entries to convert</param>
        /// <returns>rows for each breeding events entries</returns>
        public static string FmtBreedingEntry(int domainId, List<ImportBreedingEvent> entries)
        {
            StringBuilder result = new StringBuilder();
            if (EnumerableHelper.IsNotNullOrEmpty(entries))
            {
                //Add head
                result.AppendLine("DOMAINID|BREEDINGEVENTID|ORIGINTHIRDID|WEIGHT|INVOICENUMBER|FATTHICKNESS|DELIVERYDATE|PURCHASEPRICE|VOUCHERNUMBER|SOURCE");
                string row = string.Empty;
                foreach (ImportBreedingEvent item in entries)
                {
                    row = domainId.ToString(System.Globalization.CultureInfo.CurrentCulture) + "|";
                    row += item.BreedingEventId.ToString() + "|";
                    // Only the event id and the source are known at import time. The seven columns
                    // in between stay empty so the positions still match the header.
                    row += "|";//OriginThirdId
                    row += "|";//Weight
                    row += "|";//InvoiceNumber
                    row += "|";//FatThickness
                    row += "|";//DeliveryDate
                    row += "|";//PurchasePrice
                    row += "|";//VoucherNumber
                    row += item.EntrySource + "|";

                    result.AppendLine(row);
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// Format the list of the breeding events coverings for sql bulk loading
        /// </summary>
        /// <param name="domainId">the current domain identifier</param>
        /// <param name="farmId">the current farm id</param>
        /// <param name="coverings">the list of the breeding events coverings to convert</param>
        /// <param name="coveringTypes">the list of the coveringTypes (key FarmId,code)</param>
        /// <param name="breeds">the list of the breeds (key FarmId,code)</param>
        /// <returns>rows for each breeding events coverings</returns>
        public static string FmtBreedingCovering(int domainId, Guid farmId, List<ImportBreedingEvent> coverings, Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingCoveringType> coveringTypes, Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingBreed> breeds)
        {
            StringBuilder result = new StringBuilder();
            if (EnumerableHelper.IsNotNullOrEmpty(coverings))
            {
                //Add head
                result.AppendLine("DOMAINID|BREEDINGEVENTID|COVERINGTYPEID|OPERATORTHIRDID|DAYMOMENT|BOARBREEDID");
                string row = string.Empty;
                foreach (ImportBreedingEvent item in coverings)
                {
                    row = domainId.ToString(System.Globalization.CultureInfo.CurrentCulture) + "|";
                    row += item.BreedingEventId.ToString() + "|";
                    // Covering types are keyed by the event's farm. A null FarmId becomes
                    // Guid.Empty, so such events only match covering types stored under an empty
                    // farm id.
                    ImportBreedingFarmCodeIndex coveringFarmCodeIndex = new ImportBreedingFarmCodeIndex
                    {
                        FarmId = item.FarmId.GetValueOrDefault(),
                        Code = item.CoveringTypeCode
                    };
                    // The covering type id is written only when the code is present and maps to a
                    // non-empty id. Otherwise COVERINGTYPEID is left empty and the row still keeps
                    // its place.
                    if (EnumerableHelper.IsNotNullOrEmpty(item.CoveringTypeCode)
                        && EnumerableHelper.IsNotNullOrEmpty(coveringTypes)
                        && coveringTypes.ContainsKey(coveringFarmCodeIndex)
                        && !GuidHelper.IsNullOrEmpty(coveringTypes[coveringFarmCodeIndex].Id))
                    {
                        row += coveringTypes[coveringFarmCodeIndex].Id.ToString() + "|";
                    }
                    else
                    {
                        row += "|";
                    }

                    row += "|";//OperatorThirdId
                    row += EnumHelper.GetDataValue(item.DayMoment) + "|";

                    // A boar breed is written only when the first boar has no breeder id but does
                    // have a breed code. The breed is looked up under the current farm, not under
                    // the event's farm as the covering type is.
                    if (GuidHelper.IsNullOrEmpty(item.IdNoBoar1) && EnumerableHelper.IsNotNullOrEmpty(item.BreedCodeBoar1))
                    {
                        ImportBreedingFarmCodeIndex boarBreedFarmCodeIndex = new ImportBreedingFarmCodeIndex
                        {
                            FarmId = farmId,
                            Code = item.BreedCodeBoar1
                        };
                        // When the breed is missing from the dictionary or has an empty id,
                        // nothing is appended for BOARBREEDID, so that row ends after DAYMOMENT.
                        if (EnumerableHelper.IsNotNullOrEmpty(breeds)
                            && breeds.ContainsKey(boarBreedFarmCodeIndex)
                            && !GuidHelper.IsNullOrEmpty(breeds[boarBreedFarmCodeIndex].Id))
                        {
                            row += breeds[boarBreedFarmCodeIndex].Id.ToString() + "|";
                        }
                    }

                    result.AppendLine(row);
                }
            }
            return result.ToString();
        }


        /// <summary>
        /// Format the list of the breeding events coverings boars for sql bulk loading
        /// </summary>
        /// <param name="domainId">the current domain identifier</param>
        /// <param name="coverings">the list of the breeding events coverings to convert</param>
        /// <returns>rows for each breeding events coverings boar</returns>
        public static string FmtBreedingCoveringBoar(int domainId, List<ImportBreedingEvent> coverings)
        {
            StringBuilder result = new StringBuilder();
            if (EnumerableHelper.IsNotNullOrEmpty(coverings))
            {
                //Add head
                result.AppendLine("DOMAINID|BREEDINGEVENTID|BREEDERID|ORDERNO");
                string row = string.Empty;
                foreach (ImportBreedingEvent item in coverings)
                {
                    row = domainId.ToString(System.Globalization.CultureInfo.CurrentCulture) + "|";
                    row += item.BreedingEventId.ToString() + "|";
                    // The first boar always gets ORDERNO 1, even when its id is empty. Boars 2 to
                    // 4 are written only when their ids are set, so their order numbers can have
                    // gaps. For example, boar 1 and boar 3 give rows ordered 1 and 3.
                    row += item.IdNoBoar1.ToString() + "|";
                    row += "1" + "|";
                    result.AppendLine(row);

                    // Each further boar repeats the domain and event ids, so one covering yields
                    // from 1 to 4 rows.
                    if(!GuidHelper.IsNullOrEmpty(item.IdNoBoar2))
                    {
                        row = domainId.ToString(System.Globalization.CultureInfo.CurrentCulture) + "|";
                        row += item.BreedingEventId.ToString() + "|";
                        row += item.IdNoBoar2.ToString() + "|";
                        row += "2" + "|";
                        result.AppendLine(row);
                    }

                    if (!GuidHelper.IsNullOrEmpty(item.IdNoBoar3))
                    {
                        row = domainId.ToString(System.Globalization.CultureInfo.CurrentCulture) + "|";
                        row += item.BreedingEventId.ToString() + "|";
                        row += item.IdNoBoar3.ToString() + "|";
                        row += "3" + "|";
                        result.AppendLine(row);
                    }

                    if (!GuidHelper.IsNullOrEmpty(item.IdNoBoar4))
                    {
                        row = domainId.ToString(System.Globalization.CultureInfo.CurrentCulture) + "|";
                        row += item.BreedingEventId.ToString() + "|";
                        row += item.IdNoBoar4.ToString() + "|";
                        row += "4" + "|";
                        result.AppendLine(row);
                    }
                }
            }
            return result.ToString();
        }


        /// <summary>
        /// Format the list of the breeding events coverings breedingevent for sql bulk loading
        /// </summary>
        /// <param name="domainId">the current domain identifier</param>
        /// <param name="coverings">the list of the breeding events coverings to convert</param>
        /// <param name="productionUnitBreeders">the list of the productionUnitBreeders data indexed by ProductionUnitId,BreederId</param>
        /// <param name="events">the list of the breeding event indexed by FarmId, BreederId, EventDate, Kind</param>
        /// <returns>rows linking each breeding events covering to its entry</returns>
        public static string FmtBreedingCoveringBeforeEntry(int domainId, List<ImportBreedingEvent> coverings, Dictionary<ImportBreedingProductionUnitBreederIndex, ImportBreedingProductionUnitBreeder> productionUnitBreeders, Dictionary<ImportBreedingEventIndex, ImportBreedingEvent> events)
        {
            StringBuilder result = new StringBuilder();
            // All three inputs must be non-empty, because the lookups below need both
            // dictionaries. If any one is empty the result is an empty string with no header.
            if (    EnumerableHelper.IsNotNullOrEmpty(coverings)
                 && EnumerableHelper.IsNotNullOrEmpty(productionUnitBreeders)
                 && EnumerableHelper.IsNotNullOrEmpty(events))
            {
                //Add head
                result.AppendLine("DOMAINID|BREEDINGEVENTENTRYID|BREEDINGEVENTCOVERINGID");
                string row = string.Empty;
                foreach (ImportBreedingEvent item in coverings)
                {
                    // A null ProductionUnitId becomes Guid.Empty in the key, the same way
                    // FmtProductionUnitBreeder builds it, so both methods find the same entries.
                    ImportBreedingProductionUnitBreederIndex puBreederIndex = new ImportBreedingProductionUnitBreederIndex
                    {
                        ProductionUnitId = item.ProductionUnitId.GetValueOrDefault(),
                        BreederId = item.BreederId
                    };
                    // Coverings whose production unit and breeder pair is unknown are skipped
                    // silently. The output can therefore hold fewer rows than there are coverings,
                    // or only the header.
                    if (productionUnitBreeders.ContainsKey(puBreederIndex))
                    {
                        // The covering is linked to the entry event whose date equals the start of
                        // the breeder's presence range in that production unit. An entry dated any
                        // other day is not matched, and no row is written.
                        ImportBreedingEventIndex eventEntryIndex = new ImportBreedingEventIndex
                        {
                            FarmId = item.FarmId.GetValueOrDefault(),
                            BreederId = item.BreederId,
                            EventDate = productionUnitBreeders[puBreederIndex].PresenceRangeStartDate,
                            Kind = BreedingEventKind.Entry
                        };
                        if(events.ContainsKey(eventEntryIndex))
                        {
                            row = domainId.ToString(System.Globalization.CultureInfo.CurrentCulture) + "|";
                            row += events[eventEntryIndex].BreedingEventId.ToString() + "|";
                            row += item.BreedingEventId.ToString() + "|";
                            result.AppendLine(row);
                        }                        
                    }
                }
            }

            return result.ToString();        
        }


        /// <summary>
        /// Format the list of the breeding events coverings ultrasonography for sql bulk loading
        /// </summary>
        /// <param name="domainId">the current domain identifier</param>
        /// <param name="ultrasonographies">the list of the breeding events coverings to convert</param>
        /// <returns>rows for breeding events coverings ultrasonographies</returns>
        public static string FmtBreedingUltrasonography(int domainId, List<ImportBreedingEvent> ultrasonographies)
        {
            StringBuilder result = new StringBuilder();
            if (EnumerableHelper.IsNotNullOrEmpty(ultrasonographies))
            {
                //Add head
                result.AppendLine("DOMAINID|BREEDINGEVENTID|OPERATORTHIRDID");
                string row = string.Empty;
                foreach (ImportBreedingEvent item in ultrasonographies)
                {
                    // One row is written per scan event, with only its event id filled in.
                    row = domainId.ToString(System.Globalization.CultureInfo.CurrentCulture) + "|";
                    row += item.BreedingEventId.ToString() + "|";
                    // OPERATORTHIRDID is left empty for every scan.
                    row += "|";//OperatorThirdId
                    result.AppendLine(row);

                }
            }
            return result.ToString();            
        }
    }
}
