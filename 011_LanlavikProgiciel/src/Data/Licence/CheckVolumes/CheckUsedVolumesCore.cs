/*
 * Decides whether a licence has at least one exhausted volume, and recomputes this only when the
 * stored used-volumes data is missing or is not dated today. The static CheckUsedVolumes decodes
 * the licence's stored blob and, when a recheck is due, creates an instance and sets its
 * _checkUsedVolumesData before calling the instance CheckUsedVolumes. The instance method copies
 * the licence volumes and hands them to a checker of the registered CheckUsedVolumeClass type.
 * Save then serialises the outcome back through DBLicenceProvider using the licence's client,
 * domain and application. When no recheck is due, the stored exhausted flag is returned, and null
 * counts as false.
 */
#region Using Directives
using System;
using System.IO;
using Lanlavik.IO;
using Lanlavik.Data;
#endregion

namespace Lanlavik.Progiciel.Data.Licence.CheckVolumes
{

    internal class CheckUsedVolumesCore
    {

        /// <summary>
        /// Shared by all callers; while it is null, the instance check performs nothing and reports
        /// no exhausted volume.
        /// </summary>
        private static Type _checkUsedVolumesClass;
        private ICheckUsedVolumesData _checkUsedVolumesData;

        public static Type CheckUsedVolumeClass
        {
            get { return _checkUsedVolumesClass; }
            // Only strict subclasses are accepted: IsSubclassOf is false for CheckUsedVolumesBase
            // itself, so assigning the base type throws. A null value fails on the IsSubclassOf
            // call instead of clearing the type.
            set
            {
                if (!value.IsSubclassOf(typeof(CheckUsedVolumesBase)))
                {
                    throw new ArgumentException("CheckUsedVolumeClass doit hériter de la classe CheckUsedVolumesBase");
                }
                _checkUsedVolumesClass = value;
            }
        }
        /// <summary>
        /// Vérifie les volumétries utilisés
        /// </summary>
        /// <param name="checkUsedVolumesData">Paramètres utiles à la vérification des volumétries utilisés</param>
        /// <param name="br">Résultat : aucun si tout se passe bien</param>
        public static bool CheckUsedVolumes(ICheckUsedVolumesData checkUsedVolumesData, out BusinessResult br)
        {
            br = new BusinessResult();
            // The initial true is overwritten on every path that follows the null-volumes return.
            bool atLeastOneVolumeExhausted = true;
            // A licence without volumes reports no exhaustion, and its blob is not decoded.
            if (checkUsedVolumesData.Licence.Volumes == null)
            {
                return false;
            }
            MemoryStream ms;
            // A null blob becomes an empty stream, which Read turns into null data and so forces a
            // fresh check.
            if (checkUsedVolumesData.Licence.UsedVolumesData != null)
            {
                ms = new MemoryStream(checkUsedVolumesData.Licence.UsedVolumesData);
            }
            else
            {
                ms = new MemoryStream();
            }
            ms.Seek(0, SeekOrigin.Begin);

            UsedVolumesData usedVolumesData = new UsedVolumesDataContainer(ms).Read();
            // LastCheck is saved as DateTime.Today. For example, data saved yesterday differs from
            // today's date and triggers a recheck, while data saved earlier today skips it.
            if (usedVolumesData == null || usedVolumesData.LastCheck != DateTime.Today)
            {
                //Vérification de la validité des volumétries et sauvegarde des volumétries utilisés en base
                CheckUsedVolumesCore checkUsedVolumesCore = new CheckUsedVolumesCore();
                // The decoded previous data is stored on the caller's object, and the instance
                // keeps that object because Save reads the licence identifiers from it.
                checkUsedVolumesData.UsedVolumesData = usedVolumesData;
                checkUsedVolumesCore._checkUsedVolumesData = checkUsedVolumesData;
                Lanlavik.Data.BusinessResult innerBr;
                // The inner BusinessResult is discarded; only the exhausted flag is returned.
                atLeastOneVolumeExhausted = checkUsedVolumesCore.CheckUsedVolumes(checkUsedVolumesData.Licence, out innerBr);
            }
            else if (usedVolumesData != null && usedVolumesData.ExhaustedVolumes != null)
            {
                atLeastOneVolumeExhausted = (bool)usedVolumesData.ExhaustedVolumes;
            }
            else
            {
                atLeastOneVolumeExhausted = false;
            }
            return atLeastOneVolumeExhausted;
        }
        public bool CheckUsedVolumes(InstalledLicence licence, out BusinessResult br)
        {
            br = new BusinessResult();
            if (CheckUsedVolumeClass != null)
            {
                // Activator.CreateInstance needs the registered type to have a public
                // parameterless constructor.
                CheckUsedVolumesBase checkerInstance = (CheckUsedVolumesBase)Activator.CreateInstance(CheckUsedVolumeClass);
                UsedVolumeCollection usedVolumes = CopyVolumes(licence.Volumes);
                checkerInstance.CheckUsedVolumes(usedVolumes);
                // The checker's verdict is saved before it is returned, so the next call today
                // reads it from the stored data.
                Save(usedVolumes, checkerInstance.AtLeastOneVolumeExhausted);
                return checkerInstance.AtLeastOneVolumeExhausted;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Each licence Volume becomes a new UsedVolume whose InstalledValue is the licensed value,
        /// while the used Value and Exhausted keep their defaults. The activity is copied as a new
        /// object with only its Code, and a null activity stays null.
        /// </summary>
        internal static UsedVolumeCollection CopyVolumes(VolumeCollection volumes)
        {
            UsedVolumeCollection result = new UsedVolumeCollection();
            foreach (Volume volume in volumes)
            {
                UsedVolume usedVolume = new UsedVolume();
                usedVolume.Code = volume.Code;
                if (volume.Activity == null)
                {
                    usedVolume.Activity = null;
                }
                else
                {
                    usedVolume.Activity = new Activity();
                    usedVolume.Activity.Code = volume.Activity.Code;
                }
                usedVolume.InstalledValue = volume.Value;
                result.Add(usedVolume);
            }
            return result;
        }

        /// <summary>
        /// Appends new copies to destUsedVolumes without clearing it, so any existing entries stay.
        /// Activity is copied by code only, and the other fields are copied one by one.
        /// </summary>
        internal static void CopyUsedVolumes(UsedVolumeCollection sourceUsedVolumes, UsedVolumeCollection destUsedVolumes)
        {
            foreach (UsedVolume usedVolume in sourceUsedVolumes)
            {
                UsedVolume newUsedVolume = new UsedVolume();
                newUsedVolume.Code = usedVolume.Code;
                if (usedVolume.Activity == null)
                {
                    newUsedVolume.Activity = null;
                }
                else
                {
                    newUsedVolume.Activity = new Activity();
                    newUsedVolume.Activity.Code = usedVolume.Activity.Code;
                }
                newUsedVolume.InstalledValue = usedVolume.InstalledValue;
                newUsedVolume.Exhausted = usedVolume.Exhausted;
                newUsedVolume.ResourceId = usedVolume.ResourceId;
                newUsedVolume.Value = usedVolume.Value;
                newUsedVolume.ActivityResourceId = usedVolume.ActivityResourceId;
                destUsedVolumes.Add(newUsedVolume);
            }
        }

        /// <summary>
        /// Builds a fresh UsedVolumesData stamped with today's date, serialises it and stores the
        /// bytes for the licence's client id, domain id and application name. The BusinessResult
        /// from the provider is returned to the caller.
        /// </summary>
        private BusinessResult Save(UsedVolumeCollection usedVolumes, bool atLeastOneVolumeExhausted)
        {
            BusinessResult br;
            UsedVolumesData usedVolumesData = new UsedVolumesData();
            usedVolumesData.ExhaustedVolumes = atLeastOneVolumeExhausted;
            usedVolumesData.LastCheck = DateTime.Today;
            CopyUsedVolumes(usedVolumes, usedVolumesData.UsedVolumes);
            UsedVolumesDataContainer usedVolumesDataContainer = new UsedVolumesDataContainer();
            usedVolumesDataContainer.Write(usedVolumesData);
            // The stream is rewound so that the copy starts from its first byte.
            usedVolumesDataContainer.UsedVolumesStream.Seek(0, SeekOrigin.Begin);
            MemoryStream usedVolumesStream = new MemoryStream();
            StreamHelper.CopyStream(usedVolumesDataContainer.UsedVolumesStream, usedVolumesStream);
            // The copy is rewound so that SetUsedVolumes reads it from its first byte.
            usedVolumesStream.Seek(0, SeekOrigin.Begin);
            DBLicenceProvider.SetUsedVolumes(_checkUsedVolumesData.Licence.ClientId, _checkUsedVolumesData.Licence.Domain.Id, _checkUsedVolumesData.Licence.ApplicationName, 
                usedVolumesStream, out br);
            return br;
        }
    }
}
