using System;

namespace Lanlavik.Porc.Core.Genetic
{
    /// <summary>Classe de règles métier associées tatouages.</summary>
    public static class TattooingRule
    {
        /// <summary>Obtention du statut tatouage.</summary>
        /// <param name="isSold">Propriétaire réformé identifié par vente.</param>
        /// <param name="isRenewal">Propriétaire réformé identifié par renouvellement.</param>
        /// <param name="isDead">Propriétaire réformé identifié par mortalité.</param>
        /// <returns>Statut du tatouage spécifié en paramètre.</returns>
        public static Logs.TattooingStatus GetTattooingStatus(bool isSold, bool isRenewal, bool isDead)
        {
            // Nothing is returned only when none of the three flags is set.
            Logs.TattooingStatus status = Logs.TattooingStatus.None;

            // The order of checks sets precedence: a piglet flagged as sold reports Sold even if
            // it is also renewal or dead, and renewal wins over dead.
            if (isSold)
            {
                status = Core.Genetic.Logs.TattooingStatus.SoldAsBreeder;
            }
            else if (isRenewal)
            {
                status = Core.Genetic.Logs.TattooingStatus.Renewal;
            }
            else if (isDead)
            {
                status = Core.Genetic.Logs.TattooingStatus.Dead;
            }

            return status;
        }

        /// <summary>Obtention de l'ordre d'un numéro de tatouage.</summary>
        /// <param name="tattooingNo">Numéro de tatouage.</param>
        /// <param name="identificationKind">le type de tatouage sélectionner par défaut pour la ferme </param>
        /// <returns>Numéro de tatouage formaté.</returns>
        public static string GetTattooingOrderNo(string tattooingNo, Breeding.IdentificationKind identificationKind)
        {
            // A null number passes through as null, unlike an unrecognised format, which gives an
            // empty string.
            if (tattooingNo == null)
            {
                return null;
            }
            else
            {
                // Only a national number of exactly the full length yields an order number; free
                // numbers and national numbers of any other length return an empty string.
                if (identificationKind == Breeding.IdentificationKind.French)
                {
                    if (tattooingNo.Length == Common.Constants.FrenchAdditionalNoLength)
                    {
                        // Starts at the last FrenchFormatedTattooingNoYearLength digits of the
                        // year field, so the result is the short year followed by the order
                        // number.
                        return tattooingNo.Substring(Common.Constants.FrenchAdditionalNoSiteNumberLength + Common.Constants.FrenchAdditionalNoYearLength - Common.Constants.FrenchFormatedTattooingNoYearLength
                            , Common.Constants.FrenchAdditionalNoOrderNoLength + Common.Constants.FrenchFormatedTattooingNoYearLength);
                    }
                }
                
                return string.Empty;
            }
        }
        /// <summary>Obtention du formatage du numéro de tatouage.</summary>
        /// <param name="tattooingNo">Numéro de tatouage.</param>
        /// <param name="identificationKind">le type de tatouage sélectionner par défaut pour la ferme </param>
        /// <returns>Numéro de tatouage formaté.</returns>
        public static string GetFmtTattooingNo(string tattooingNo, Breeding.IdentificationKind identificationKind)
        {
            // Null passes through as null; any number that is not a full-length national one is
            // returned unchanged.
            if (tattooingNo == null)
            {
                return null;
            }
            else
            {
                string fmtTattooingNo = tattooingNo;
                if (identificationKind == Breeding.IdentificationKind.French)
                {
                    if (tattooingNo.Length == Common.Constants.FrenchAdditionalNoLength)
                    {
                        // Rebuilds the number as site number + short year + order number, dropping
                        // the leading year digits that lie before the short year.
                        fmtTattooingNo = tattooingNo.Substring(0, Common.Constants.FrenchAdditionalNoSiteNumberLength)
                            + tattooingNo.Substring(Common.Constants.FrenchAdditionalNoSiteNumberLength + Common.Constants.FrenchAdditionalNoYearLength - Common.Constants.FrenchFormatedTattooingNoYearLength
                                , Common.Constants.FrenchFormatedTattooingNoYearLength)
                            + tattooingNo.Substring(Common.Constants.FrenchAdditionalNoSiteNumberLength + Common.Constants.FrenchAdditionalNoYearLength
                                , Common.Constants.FrenchAdditionalNoOrderNoLength);
                    }
                }

                return fmtTattooingNo;
            }
        }
        /// <summary>Vérification d'un numero de tatouage</summary>
        /// <param name="tattooingNo">Numéro de tatouage.</param>
        /// <param name="identificationKind">Le Type de tatouage  libre ou Nationnal</param>
        /// <param name="siteNumber">Numero de site du contributeur.</param>
        /// <param name="birthDate">Date de naissance.</param>
        /// <returns>Résultat vérification.</returns>
        public static Data.BusinessResult CheckTattooingNo(string tattooingNo, Breeding.IdentificationKind identificationKind, string siteNumber, DateTime birthDate)
        {
            Data.BusinessResult result = new Data.BusinessResult();
            // Any identification kind other than Free or French adds no error, so the result is a
            // success.
            if (identificationKind == Breeding.IdentificationKind.Free)
            {
                // The free and national checks do not guard against null, so tattooingNo must not
                // be null here.
                result.Merge(CheckFreeTattooingNo(tattooingNo));
            }
            else if (identificationKind == Breeding.IdentificationKind.French)
            {
                result.Merge(CheckFrenchTattooingNo(tattooingNo, siteNumber, birthDate));
            }

            return result;
        }
        /// <summary>Vérification d'un numéro de tatouage français.</summary>
        /// <param name="tattooingNo">Numéro de tatouage.</param>
        /// <param name="siteNumber">Numero de site du contributeur</param>
        /// <param name="birthDate">Date de naissance.</param>
        /// <returns>Résultat vérification.</returns>
        private static Data.BusinessResult CheckFrenchTattooingNo(string tattooingNo, string siteNumber, DateTime birthDate)
        {
            Data.BusinessResult result = new Data.BusinessResult();

            // The national number must have exactly the full length; the later Substring calls
            // rely on this, so each check runs only while the result is still a success.
            if (tattooingNo.Length != Core.Common.Constants.FrenchAdditionalNoLength)
            {
                result.AddError(BusinessErrorKindsCore.WrongLength, "Core.Common.Errors.WrongMaxLength"
                    , new object[] { Core.Common.Constants.FrenchAdditionalNoLength });
            }

            if (result.IsSuccess)
            {
                // The first 7 characters must match the contributor's site number, compared
                // without regard to case.
                if (!tattooingNo.Substring(0, 7).Equals(siteNumber, StringComparison.CurrentCultureIgnoreCase))
                {
                    result.AddError(BusinessErrorKindsCore.InvalidFormat, "Core.Common.Errors.InvalidFormat");
                }
            }

            if (result.IsSuccess)
            {
                int year;
                // Characters 7 to 10 hold a four-digit year that must parse and equal the year of
                // birth, so a piglet born in 2023 needs "2023" at that position.
                if (!int.TryParse(tattooingNo.Substring(7, 4), out year)
                    || year != birthDate.Year)
                {
                    result.AddError(BusinessErrorKindsCore.InvalidFormat, "Core.Common.Errors.InvalidFormat");
                }
            }

            return result;
        }
        /// <summary>Vérification d'un numéro de tatouage libre.</summary>
        /// <param name="tattooingNo">Numéro de tatouage.</param>
        /// <returns>Résultat vérification.</returns>
        private static Data.BusinessResult CheckFreeTattooingNo(string tattooingNo)
        {
            Data.BusinessResult result = new Data.BusinessResult();

            // Free numbers only have a maximum length, so an empty string is accepted.
            if (tattooingNo.Length > Core.Common.Constants.FreeAdditionalNoMaxLength)
            {
                result.AddError(BusinessErrorKindsCore.WrongLength, "Core.Common.Errors.WrongMaxLength"
                    , new object[] { Core.Common.Constants.FreeAdditionalNoMaxLength });
            }

            return result;
        }
    }
}
