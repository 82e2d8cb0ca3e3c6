namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers;
    using Lanlavik.Porc.Core.Breeding.Inputs.Outputs;

    /// <summary>
    /// Règle d'import des reproductions
    /// </summary>
    public static partial class ImportBreedingRule
    {
        /// <summary>
        /// Génère la chaîne de caractère contenant les info d'import des mises bas dont la race est identifiée par le code femelle
        /// </summary>
        /// <param name="domainId">identifiant du domaine</param>
        /// <param name="farrowings">Liste des mises bas</param>
        /// <param name="breeds">liste des identifiants de race ordonnée par le croisement du code exploitation&code des races</param>
        /// <returns>Chaine de caractère contenant les données d'import des mises bas</returns>
        public static string FmtBreedingFarrowing(int domainId, List<ImportBreedingEvent> farrowings, Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingBreed> breeds)
        {
            StringBuilder fileString = new StringBuilder();
            // With a null or empty list the result is an empty string, with no header line either,
            // so the caller gets no block at all for this kind of record.
            if (farrowings.IsNotNullOrEmpty())
            {
                fileString.AppendLine("DOMAINID|BREEDINGEVENTID|LIVEBORN|STILLBORN|MUMMIFIED|ADOPTED|REMOVED|DEAD|KEPT|LIVEBORNWEIGHT|OPERATORTHIRDID|MALELIVEBORN|CHILDBREEDID");
                string lineString = string.Empty;
                foreach (ImportBreedingEvent farrowing in farrowings)
                {
                    // Every row ends with a trailing "|" after its last column, so a row holds one
                    // more separator than its header. With 13 header columns, a farrowing row has
                    // 13 separators.
                    lineString = domainId.ToString(System.Globalization.CultureInfo.CurrentCulture) + "|";
                    lineString += farrowing.BreedingEventId.ToString() + "|";
                    // A missing count is written as 0 and not left blank, so the loader cannot
                    // tell an unknown value from a real zero.
                    lineString += farrowing.LiveBorn.GetValueOrDefault() + "|";
                    lineString += farrowing.StillBorn.GetValueOrDefault() + "|";
                    lineString += farrowing.Mummified + "|";
                    lineString += farrowing.WeaningAdopted.GetValueOrDefault() + "|";
                    lineString += farrowing.WeaningRemoved.GetValueOrDefault() + "|";
                    lineString += farrowing.WeaningDead.GetValueOrDefault() + "|";
                    // KEPT is always left empty.
                    lineString += "|"; // KEPT
                    // The weight uses the invariant culture so that the decimal separator is
                    // always a dot, whatever the server culture. For example, 12.5 is written as
                    // "12.5" and not as "12,5".
                    lineString += farrowing.LiveBornWeight.HasValue
                        ? farrowing.LiveBornWeight.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) + "|"
                        : "|";
                    lineString += "|"; // OPERATORTHIRDID
                    lineString += farrowing.MaleLiveBorn + "|";
                    // The key pairs the farm with the code, so the same breed code can map to
                    // different breeds on different farms.
                    ImportBreedingFarmCodeIndex breedIndex = new ImportBreedingFarmCodeIndex()
                    {
                        FarmId = farrowing.FarmId.GetValueOrDefault(),
                        Code = farrowing.TattooingBreedCode
                    };
                    // The breed id is filled only when a tattooing breed code is present, the
                    // breed map holds the key for this farm and code, and the id found is not
                    // empty; otherwise the column is left blank. A missing farm id looks up farm
                    // 0.
                    if (farrowing.TattooingBreedCode.IsNotNullOrEmpty() && breeds.IsNotNullOrEmpty() && breeds.ContainsKey(breedIndex) && !GuidHelper.IsNullOrEmpty(breeds[breedIndex].Id))
                    {
                        lineString += breeds[breedIndex].Id.ToString() + "|";
                    }
                    else
                    {
                        lineString += "|";
                    }

                    fileString.AppendLine(lineString);
                }
            }

            return fileString.ToString();
        }

        /// <summary>
        /// Génère la chaîne de caractère contenant les info d'import des avortements
        /// </summary>
        /// <param name="domainId">identifiant du domaine</param>
        /// <param name="abortions">Liste des avortements</param>
        /// <returns>Chaine de caractère contenant les données d'import des avortements</returns>
        public static string FmtBreedingAbortion(int domainId, List<ImportBreedingEvent> abortions)
        {
            StringBuilder fileString = new StringBuilder();
            if (abortions.IsNotNullOrEmpty())
            {
                fileString.AppendLine("DOMAINID|BREEDINGEVENTID|RUNT");
                string lineString = string.Empty;
                foreach (ImportBreedingEvent abortion in abortions)
                {
                    lineString = domainId.ToString(System.Globalization.CultureInfo.CurrentCulture) + "|";
                    lineString += abortion.BreedingEventId.ToString() + "|";
                    lineString += abortion.Runt + "|";
                    fileString.AppendLine(lineString);
                }
            }

            return fileString.ToString();
        }

        /// <summary>
        /// Génère la chaîne de caractère contenant les info d'import des sevrages
        /// </summary>
        /// <param name="domainId">identifiant du domaine</param>
        /// <param name="weanings">Liste des sevrages</param>
        /// <returns>Chaine de caractère contenant les données d'import des sevrages</returns>
        public static string FmtBreedingWeaning(int domainId, List<ImportBreedingEvent> weanings)
        {
            StringBuilder fileString = new StringBuilder();
            if (weanings.IsNotNullOrEmpty())
            {
                fileString.AppendLine("DOMAINID|BREEDINGEVENTID|WEANEDBY|WEANEDOF|WEANEDTOTALWEIGHT|OPERATORTHIRDID");
                string lineString = string.Empty;
                foreach (ImportBreedingEvent weaning in weanings)
                {
                    lineString = domainId.ToString(System.Globalization.CultureInfo.CurrentCulture) + "|";
                    lineString += weaning.BreedingEventId.ToString() + "|";
                    lineString += weaning.WeanedBy + "|";
                    // WEANEDOF is always left empty.
                    lineString += "|"; // WEANEDOF
                    lineString += weaning.WeanedTotalWeight.HasValue
                        ? weaning.WeanedTotalWeight.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) + "|"
                        : "|";
                    lineString += "|"; // OPERATORTHIRDID
                    fileString.AppendLine(lineString);
                }
            }

            return fileString.ToString();
        }

        /// <summary>
        /// Génère la chaîne de caractère contenant les info d'import des sevrages adoptifs
        /// </summary>
        /// <param name="domainId">identifiant du domaine</param>
        /// <param name="weanings">Liste des sevrages adoptifs</param>
        /// <returns>Chaine de caractère contenant les données d'import des sevrages adoptifs</returns>
        public static string FmtBreedingAdoptiveWeaning(int domainId, List<ImportBreedingEvent> weanings)
        {
            StringBuilder fileString = new StringBuilder();
            if (weanings.IsNotNullOrEmpty())
            {
                fileString.AppendLine("DOMAINID|BREEDINGEVENTID|ADOPTED|REMOVED|DEAD|WEANEDBY|WEANEDAVERAGEAGE|WEANEDTOTALWEIGHT|OPERATORTHIRDID");
                string lineString = string.Empty;
                foreach (ImportBreedingEvent weaning in weanings)
                {
                    lineString = domainId.ToString(System.Globalization.CultureInfo.CurrentCulture) + "|";
                    lineString += weaning.BreedingEventId.ToString() + "|";
                    lineString += weaning.AdoptiveWeaningAdopted.GetValueOrDefault() + "|";
                    lineString += weaning.AdoptiveWeaningRemoved.GetValueOrDefault() + "|";
                    lineString += weaning.AdoptiveWeaningDead.GetValueOrDefault() + "|";
                    lineString += weaning.AdoptiveWeanedBy.GetValueOrDefault() + "|";
                    // The average age has no HasValue check here, so when it is null it ends up as
                    // a blank column through the string concatenation.
                    lineString += weaning.AdoptiveWeanedAverageAge + "|";
                    lineString += weaning.AdoptiveWeanedTotalWeight.HasValue
                        ? weaning.AdoptiveWeanedTotalWeight.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) + "|"
                        : "|";
                    lineString += "|"; // OPERATORTHIRDID
                    fileString.AppendLine(lineString);
                }
            }

            return fileString.ToString();
        }

        /// <summary>
        /// Génère la chaîne de caractère contenant les info d'import des sorties
        /// </summary>
        /// <param name="domainId">identifiant du domaine</param>
        /// <param name="outputs">Liste des sorties</param>
        /// <param name="cullingCauses">liste des identifiant de cause de reforme ordonnée par le croisement du code exploitation&code des causes de reforme</param>
        /// <returns>Chaine de caractère contenant les données d'import des sorties</returns>
        public static string FmtBreedingOutput(int domainId, List<ImportBreedingEvent> outputs, Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingCullingCause> cullingCauses)
        {
            StringBuilder fileString = new StringBuilder();
            if (outputs.IsNotNullOrEmpty())
            {
                fileString.AppendLine("DOMAINID|BREEDINGEVENTID|CULLINGCAUSEID|RECIPIENTTHIRDID|PREGNANCY|LEAVINGREASON|INVOICENUMBER|VOUCHERNUMBER|SALEPRICE|WEIGHT|SALEREASON");
                string lineString = string.Empty;
                foreach (ImportBreedingEvent output in outputs)
                {
                    lineString = domainId.ToString(System.Globalization.CultureInfo.CurrentCulture) + "|";
                    lineString += output.BreedingEventId.ToString() + "|";

                    // The key pairs the farm with the code, so the same culling cause code can map
                    // to a different cause on each farm.
                    ImportBreedingFarmCodeIndex breedIndex = new ImportBreedingFarmCodeIndex()
                    {
                        FarmId = output.FarmId.GetValueOrDefault(),
                        Code = output.CullingCauseCode
                    };
                    // The culling cause id follows the same rule as the breed: it is written only
                    // when the code is present, the map holds this farm and code, and the id found
                    // is not empty. Otherwise the column stays blank.
                    if (output.CullingCauseCode.IsNotNullOrEmpty() && cullingCauses.IsNotNullOrEmpty() && cullingCauses.ContainsKey(breedIndex) && !GuidHelper.IsNullOrEmpty(cullingCauses[breedIndex].Id))
                    {
                        lineString += cullingCauses[breedIndex].Id.ToString() + "|";
                    }
                    else
                    {
                        lineString += "|";
                    }

                    // The recipient, invoice, voucher, price and weight columns are always left
                    // empty for outputs.
                    lineString += "|"; // RECIPIENTTHIRDID
                    // Pregnancy and sale reason are written through their data values, while the
                    // leaving reason is written through its numeric value, so the two kinds of
                    // enum column use different encodings.
                    lineString += EnumHelper.GetDataValue<PregnancyState?>(output.Pregnancy) + "|";
                    lineString += EnumHelper.GetNumericValue<LeavingMode>(output.LeavingReason) + "|";
                    lineString += "|"; // INVOICENUMBER
                    lineString += "|"; // VOUCHERNUMBER
                    lineString += "|"; // SALEPRICE
                    lineString += "|"; // WEIGHT
                    lineString += EnumHelper.GetDataValue<SaleReason?>(output.SaleReason) + "|";
                    fileString.AppendLine(lineString);
                }
            }

            return fileString.ToString();
        }

        /// <summary>
        /// Génère la chaîne de caractère contenant les info d'import des transferts
        /// </summary>
        /// <param name="domainId">identifiant du domaine</param>
        /// <param name="transfers">Liste des transfer</param>
        /// <returns>Chaine de caractère contenant les données d'import des transferts</returns>
        public static string FmtBreedingTransfer(int domainId, List<ImportBreedingTransfer> transfers)
        {
            StringBuilder fileString = new StringBuilder();
            if (transfers.IsNotNullOrEmpty())
            {
                fileString.AppendLine("DOMAINID|BREEDINGEVENTENTRYID|BREEDINGEVENTOUTPUTID");
                string lineString = string.Empty;
                foreach (ImportBreedingTransfer transfer in transfers)
                {
                    lineString = domainId.ToString(System.Globalization.CultureInfo.CurrentCulture) + "|";
                    // Each transfer row links the entry event to the output event for the same
                    // animal move, with the entry id in the first column and the output id in the
                    // second.
                    lineString += transfer.BreedingEventEntryId.ToString() + "|";
                    lineString += transfer.BreedingEventOutPutId.ToString() + "|";
                    fileString.AppendLine(lineString);
                }
            }

            return fileString.ToString();
        }

        /// <summary>
        /// Génère la chaîne de caractère contenant les info d'import des robots de nurserie
        /// </summary>
        /// <param name="domainId">identifiant du domaine</param>
        /// <param name="nursingRobots">Liste des nursingRobot</param>
        /// <returns>Chaine de caractère contenant les données d'import des robots de nurserie</returns>
        public static string FmtNursingRobot(int domainId, List<ImportBreedingNursingRobot> nursingRobots)
        {
            StringBuilder fileString = new StringBuilder();
            if (nursingRobots.IsNotNullOrEmpty())
            {
                fileString.AppendLine("DOMAINID|ID|PRODUCTIONUNITID|CODE|NAME|VISIBLE");
                string lineString = string.Empty;
                foreach (ImportBreedingNursingRobot nursingRobot in nursingRobots)
                {
                    lineString = domainId.ToString(System.Globalization.CultureInfo.CurrentCulture) + "|";
                    lineString += nursingRobot.Id.ToString() + "|";
                    lineString += nursingRobot.ProductionUnitId.ToString() + "|";
                    lineString += nursingRobot.Code + "|";
                    lineString += nursingRobot.Name + "|";
                    // VISIBLE is always written as 1 for every imported robot.
                    lineString += "1" + "|";
                    fileString.AppendLine(lineString);
                }
            }

            return fileString.ToString();
        }

        /// <summary>
        /// Génère la chaîne de caractère contenant les info d'import des sevrages artificiels
        /// </summary>
        /// <param name="domainId">identifiant du domaine</param>
        /// <param name="artificialWeanings">Liste des artificialWeaning</param>
        /// <returns>Chaine de caractère contenant les données d'import des sevrages artificiels</returns>
        public static string FmtArtificialWeaning(int domainId, List<ImportBreedingArtificialWeaning> artificialWeanings)
        {

            StringBuilder fileString = new StringBuilder();
            if (artificialWeanings.IsNotNullOrEmpty())
            {

                fileString.AppendLine("DOMAINID|ID|PRODUCTIONUNITID|NURSINGROBOTID|ADOPTIONDATE|WEANINGDATE|ADOPTED|REMOVED|DEAD|WEANEDBY|WEANEDAVERAGEAGE|WEANEDTOTALWEIGHT");
                string lineString = string.Empty;
                foreach (ImportBreedingArtificialWeaning artificialWeaning in artificialWeanings)
                {
                    lineString = domainId.ToString(System.Globalization.CultureInfo.CurrentCulture) + "|";
                    lineString += artificialWeaning.Id.ToString() + "|";
                    lineString += artificialWeaning.ProductionUnitId.ToString() + "|";
                    lineString += artificialWeaning.NursingRobotId.ToString() + "|";
                    lineString += artificialWeaning.AdoptionDate.HasValue
                    ? artificialWeaning.AdoptionDate.Value.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.CurrentCulture) + "|"
                    : "|";
                    lineString += artificialWeaning.WeaningDate.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.CurrentCulture) + "|";
                    lineString += artificialWeaning.Adopted + "|";
                    lineString += artificialWeaning.Removed + "|";
                    lineString += artificialWeaning.Dead + "|";
                    lineString += artificialWeaning.WeanedBy + "|";
                    // The average age is added without an explicit culture, while the weight below
                    // uses the invariant culture.
                    lineString += artificialWeaning.WeanedAverageAge.HasValue
                    ? artificialWeaning.WeanedAverageAge + "|"
                    : "|";
                    lineString += artificialWeaning.WeanedTotalWeight.HasValue
                    ? artificialWeaning.WeanedTotalWeight.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) + "|"
                    : "|";
                    fileString.AppendLine(lineString);
                }
            }
            return fileString.ToString();
        }

        /// <summary>
        /// Génère la chaîne de caractère contenant une ligne de livraison vide pour l'import
        /// </summary>
        /// <param name="domainId">identifiant du domaine</param>
        /// <returns>Chaine de caractère contenant les données d'import des livraisons</returns>
        public static string FmtDelivery(int domainId)
        {
            StringBuilder fileString = new StringBuilder();
            // The delivery block is always produced, even when there is no other data. It holds a
            // single row with only the domain id filled in.
            fileString.AppendLine("DOMAINID|ID|PRODUCTIONUNITID|RECIPIENTTHIRDID|DELIVERYDATE|LOADINGTIME|CARRIERTHIRDID|THIRDDRIVERID|THIRDREGISTRATIONID|NUMBER|ISUSEDFOREXPORT|ISEDITED|ISEXPORTED|COMMENT|TOTALWEIGHT");
            string lineString = string.Empty;
            // The domain id is followed by 15 separators, one for each of the 15 header columns,
            // so this row matches the trailing-separator layout of the other blocks.
            lineString = domainId.ToString(System.Globalization.CultureInfo.CurrentCulture) + "|";
            lineString += "|";
            lineString += "|";
            lineString += "|";
            lineString += "|";
            lineString += "|";
            lineString += "|";
            lineString += "|";
            lineString += "|";
            lineString += "|";
            lineString += "|";
            lineString += "|";
            lineString += "|";
            lineString += "|";
            lineString += "|";
            fileString.AppendLine(lineString);

            return fileString.ToString();
        }

        /// <summary>
        /// Génère la chaîne de caractère contenant les info d'import d'identification individuelle des porcelets des mises bas
        /// </summary>
        /// <param name="domainId">identifiant du domaine</param>
        /// <param name="tattooings">Liste des tattooing</param>
        /// <param name="farrowings">Liste des Farrowings</param>
        /// <returns>Chaine de caractère contenant les données d'import d'identification individuelle</returns>
        public static string FmtTattooing(int domainId, List<ImportBreedingEvent> farrowings, List<ImportBreedingTattooing> tattooings)
        {
            StringBuilder fileString = new StringBuilder();
            // The block is driven by the tattooings list. If the tattooings are not empty but none
            // of them matches a farrowing, the result is a header line with no rows under it.
            if (tattooings.IsNotNullOrEmpty())
            {
                fileString.AppendLine("DOMAINID|ID|BREEDINGEVENTID|TATTOOINGNO|SEX|EARTAGNO|SPECIFICNO|REGISTERNO|ISSTILLBORN|ISCASTRATED|ISDEAD|ISRENEWAL|ISSOLD|DELIVERYID|PIGLETMORTALITYDATE|PIGLETMORTALITYID|GOODTEATSNUMBER|BADTEATSNUMBER|GOODLEFTTEATSNUMBER|GOODRIGHTTEATSNUMBER|BADLEFTTEATSNUMBER|BADRIGHTTEATSNUMBER");
                string lineString = string.Empty;
                foreach (ImportBreedingTattooing tattooing in tattooings)
                {
                    // A tattooing row is written only when its breeding event is one of the given
                    // farrowings; other tattooings are dropped. This scans the farrowings once per
                    // tattooing, so the cost is tattooings times farrowings.
                    if (farrowings.Any(fa => GuidHelper.IsEqual(fa.BreedingEventId, tattooing.BreedingEventId)))
                    {
                        lineString = domainId.ToString(System.Globalization.CultureInfo.CurrentCulture) + "|";
                        lineString += tattooing.TattooingId.ToString() + "|";
                        lineString += tattooing.BreedingEventId.ToString() + "|";
                        lineString += tattooing.TattooingNo + "|";
                        // The sex is written as its data value, not as its name.
                        lineString += EnumHelper.GetDataValue<Sex>(tattooing.Sex) + "|";
                        lineString += tattooing.EarTagNo + "|";
                        lineString += tattooing.SpecificNo + "|";
                        lineString += tattooing.RegisterNo + "|";
                        // Boolean flags are written as "1" or "0" and never left blank.
                        lineString += (tattooing.IsStillborn ? "1" : "0") + "|";
                        lineString += (tattooing.IsCastrated ? "1" : "0") + "|";
                        lineString += (tattooing.IsDead ? "1" : "0") + "|";
                        lineString += (tattooing.IsRenewal ? "1" : "0") + "|";
                        lineString += (tattooing.IsSold ? "1" : "0") + "|";
                        // The delivery, mortality and teat columns are always left empty for each
                        // piglet.
                        lineString += "|"; // DELIVERYID
                        lineString += "|"; // PIGLETMORTALITYDATE
                        lineString += "|"; // PIGLETMORTALITYID
                        lineString += "|"; // GOODTEATSNUMBER
                        lineString += "|"; // BADTEATSNUMBER
                        lineString += "|"; // GOODLEFTTEATSNUMBER
                        lineString += "|"; // GOODRIGHTTEATSNUMBER
                        lineString += "|"; // BADLEFTTEATSNUMBER
                        lineString += "|"; // BADRIGHTTEATSNUMBER
                        fileString.AppendLine(lineString);
                    }
                }
            }

            return fileString.ToString();
        }
    }
}
