/*
 * Used-volume entry built on NamedValue, which provides Code. It pairs the licensed InstalledValue
 * with the measured Value, an Exhausted flag, an optional Activity and two resource ids that start
 * as empty strings. The collection's ToString renders one invariant-culture line per entry.
 */
using System;

namespace Lanlavik.Progiciel.Data.Licence.CheckVolumes
{
    public class UsedVolume : NamedValue
    {
        /// <summary>
        /// Volumétrie utilisé
        /// </summary>
        public UsedVolume()
        {
            ResourceId = "";
            ActivityResourceId = "";
        }
        public double Value { get; set; }
        public bool Exhausted { get; set; }
        public Activity Activity { get; set; }
        public double InstalledValue { get; internal set; }
        public String ResourceId { get; set; }
        public String ActivityResourceId { get; set; }
    }

    /// <summary>
    /// Collection UsedVolume
    /// </summary>
    public class UsedVolumeCollection : NamedValueCollection<UsedVolume>
    {

        /// <summary>
        /// Méthode ToString
        /// </summary>
        public override string ToString()
        {
            // An empty collection gives an empty string. Each entry adds one line ending in "\n",
            // and a null activity prints as an empty activity code.
            String result = "";
            foreach (UsedVolume usedVolume in this)
            {
                result +=
                    String.Format(System.Globalization.CultureInfo.InvariantCulture,
                                  "Volumétrie : {0}; Activité: {1}; Volumétrie installée : {2}; Volumétrie utilisée : {3} \n",
                                  usedVolume.Code, (usedVolume.Activity != null ? usedVolume.Activity.Code : ""),
                                  usedVolume.InstalledValue, usedVolume.Value);
            }
            return result;
        }
    }
}
