/*
 * Checks one tattooing remark value sent back by the mobile app against the remark and list-value
 * catalogues. It first finds the remark by id, then switches on that remark's kind to test the
 * matching typed field. Each failure adds one localized line, keyed by the tattooing number, to
 * reportComment and sets the result's Value to false. Numeric values are reformatted in place, so
 * the caller's object may change even when the check fails.
 */
#region

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Genetic;
using Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding;

#endregion

namespace Lanlavik.Porc.Core.Mobility.Genetic
{
    public static class MobileGeneticRule
    {
        /// <summary>
        /// Vérifie que les valeurs des commentaires d'un tatouage soient valides.
        /// </summary>
        /// <param name="tattooingRemarkValue">Commentaire d'un tatouage à contrôler</param>
        /// <param name="tattooingNo">Numéro du tatouage</param>
        /// <param name="remarks">Liste de tous les commentaires disponibles</param>
        /// <param name="remarkListValues">Liste de toutes les valeurs avec préconditions disponibles</param>
        /// <param name="reportComment">Pour renseigner le rapport de retour</param>
        public static BusinessResult<bool> CheckTattooingRemarkValues(MobileTattooingRemarkValue tattooingRemarkValue, string tattooingNo, List<MobileRemark> remarks,
            List<MobileRemarkListValue> remarkListValues, StringBuilder reportComment)
        {
            // Argument checks run before any lookup, so a null input throws instead of being
            // reported.
            if (tattooingRemarkValue == null)
            {
                throw new ArgumentNullException("tattooingRemarkValue");
            }

            if (remarks == null)
            {
                throw new ArgumentNullException("remarks");
            }

            if (remarkListValues == null)
            {
                throw new ArgumentNullException("remarkListValues");
            }

            // Value starts true, and only a failed check turns it false; the outcome is carried by
            // Value rather than by an error on the result.
            var result = new BusinessResult<bool> { Value = true };

            // Vérifie que le commentaire du tatouage a bien été envoyé à l'applicatif mobile
            MobileRemark remark = remarks.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, tattooingRemarkValue.RemarkId));
            // An unknown remark id is reported here, and the kind checks below are skipped.
            if (remark == null)
            {
                reportComment.AppendLine(ApplicationResources.Instance.GetString("Core.Mobility.Errors.TattooingRemarkUnknown", tattooingNo));
                result.Value = false;
            }
            
            // This guard keeps remark.Kind from being read when the remark was not found above.
            if (result.Value)
            {
                // Vérifie les formats de chaque type de commentaire
                RemarkKind remarkKind = remark.Kind.ToString(CultureInfo.InvariantCulture).GetValueOfEnum<RemarkKind>();
                // Kind is turned into invariant-culture text and mapped to RemarkKind. A value
                // matching no listed case falls to default and is reported as a format error.
                switch (remarkKind)
                {
                    // A remark without a kind needs no value, so it passes unchanged.
                    case RemarkKind.None:
                    {
                        break;
                    }
                    case RemarkKind.Numeric:
                    {
                        // The formatted value replaces NumericValue on the incoming object. A null
                        // result is treated as a value that does not fit remark.FormatText.
                        tattooingRemarkValue.NumericValue = FormatTextHelper.UpdateValueWithFormatText(tattooingRemarkValue.NumericValue, remark.FormatText);
                        if (tattooingRemarkValue.NumericValue == null)
                        {
                            reportComment.AppendLine(ApplicationResources.Instance.GetString("Core.Mobility.Errors.TattooingRemarkFormatError", tattooingNo));
                result.Value = false;
                        }

                        break;
                    }
                    case RemarkKind.List:
                    {
                        // A list remark needs a chosen value id, and that id must belong to this
                        // same remark. An id that exists only under another remark fails the
                        // second test and is reported as unknown.
                        if (GuidHelper.IsNullOrEmpty(tattooingRemarkValue.RemarkListValueId))
                        {
                            reportComment.AppendLine(ApplicationResources.Instance.GetString("Core.Mobility.Errors.TattooingRemarkFormatError", tattooingNo));
                result.Value = false;
                        }
                        else if (!remarkListValues.Any(item => GuidHelper.IsEqual(item.RemarkId, tattooingRemarkValue.RemarkId) && GuidHelper.IsEqual(item.Id, tattooingRemarkValue.RemarkListValueId.Value)))
                        {
                            reportComment.AppendLine(ApplicationResources.Instance.GetString("Core.Mobility.Errors.TattooingRemarkListUnknown", tattooingNo));
                result.Value = false;
                        }

                        break;
                    }
                    // Date and Boolean remarks only need their nullable field to be set. The
                    // content of the value itself is not checked.
                    case RemarkKind.Date:
                    {
                        if (tattooingRemarkValue.DateValue == null)
                        {
                            reportComment.AppendLine(ApplicationResources.Instance.GetString("Core.Mobility.Errors.TattooingRemarkFormatError", tattooingNo));
                result.Value = false;
                        }

                        break;
                    }
                    case RemarkKind.Time:
                    {
                        // Time is kept as text, so an empty or whitespace-only string such as "  "
                        // counts as missing.
                        if (string.IsNullOrWhiteSpace(tattooingRemarkValue.TimeValue))
                        {
                            reportComment.AppendLine(ApplicationResources.Instance.GetString("Core.Mobility.Errors.TattooingRemarkFormatError", tattooingNo));
                result.Value = false;
                        }

                        break;
                    }
                    case RemarkKind.Text:
                    {
                        // Text remarks follow the same rule: an empty or whitespace-only string
                        // fails.
                        if (string.IsNullOrWhiteSpace(tattooingRemarkValue.TextValue))
                        {
                            reportComment.AppendLine(ApplicationResources.Instance.GetString("Core.Mobility.Errors.TattooingRemarkFormatError", tattooingNo));
                result.Value = false;
                        }

                        break;
                    }
                    case RemarkKind.Boolean:
                    {
                        if (tattooingRemarkValue.BoolValue == null)
                        {
                            reportComment.AppendLine(ApplicationResources.Instance.GetString("Core.Mobility.Errors.TattooingRemarkFormatError", tattooingNo));
                result.Value = false;
                        }

                        break;
                    }
                    default:
                    {
                        // A kind with no case of its own cannot be checked, so it is reported as a
                        // format error.
                        reportComment.AppendLine(ApplicationResources.Instance.GetString("Core.Mobility.Errors.TattooingRemarkFormatError", tattooingNo));
                        result.Value = false;
                        break;
                    }
                }
            }

            // Value is false if the remark was unknown or its value failed the check for its kind.
            return result;
        }
    }
}
