/*
 * Gathers graphics-related facts about the machine and switches a window's WPF render mode.
 * Hardware data come from WMI queries built by LaunchQuery. The DirectX version is read from the
 * registry and mapped through a fixed table to a release name, and the render tier comes from
 * RenderCapability. The video driver date is parsed once and cached in static fields;
 * HardwareIsCompatible compares it with RequiredDriverDate and turns the two exceptions raised for
 * a missing or empty date into false. ModifyRenderMode applies a chosen mode to the HwndTarget
 * behind a visual.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using System.Windows;
using System.Windows.Media;
using System.Windows.Interop;

using System.Management;

using Microsoft.Win32;

namespace Lanlavik.Windows.Media
{
    public static class RenderOptionsHelper
    {
        /// <summary>
        /// Threshold used by CheckDriverDate: driver dates on or after it pass.
        /// </summary>
        public static readonly DateTime RequiredDriverDate = new DateTime(2004, 11, 1);


        #region Informations

        /// <summary>
        /// Retourne le Tier du rendu
        /// Tier 1 = Rendu moyen
        /// Tier 2 = Rendu optimal
        /// </summary>
        public static int RenderTier
        {
            get
            {
                // WPF keeps the tier in the high word of Tier, so shifting right by 16 yields the
                // tier number. For example, 0x00020000 becomes 2.
                return (RenderCapability.Tier >> 16);
            }
        }

        /// <summary>
        /// Version DirectX, par exemple: 4.x.xxx.xxxx pour la version 9
        /// </summary>
        public static string DevelopmentVersionDirectX
        {
            get
            {
                string devVersion = null;
                // The LocalMachine handle is closed in finally even when OpenSubKey or GetValue
                // throws; the inner catch rethrows the exception unchanged.
                RegistryKey LocalMachineRegistry = Microsoft.Win32.Registry.LocalMachine;
                try
                {
                    try
                    {
                        // Opened read-only. When the key is absent the property returns null, and
                        // RealVersionDirectX then returns null as well.
                        RegistryKey rk = LocalMachineRegistry.OpenSubKey(@"SOFTWARE\Microsoft\DirectX", false);
                        if (rk != null)
                        {
                            // The cast throws InvalidCastException if Version is stored as a
                            // non-string registry type.
                            devVersion = (string)rk.GetValue("Version");
                            rk.Close();
                        }
                    }
                    catch
                    {
                        throw;
                    }
                }
                finally
                {
                    LocalMachineRegistry.Close();
                }
                return devVersion;
            }
        }

        /// <summary>
        /// Cached parse result, meaningful only once _videoControllerDriverDateLoaded is true.
        /// </summary>
        private static DateTime _videoControllerDriverDate;

        /// <summary>
        /// Date du driver
        /// </summary>
        public static DateTime VideoControllerDriverDate()
        {
            // The flag is set only after a successful parse, so a failed attempt runs the WMI
            // query again on the next call.
            if (!_videoControllerDriverDateLoaded)
            {
                string driver = null;
                Dictionary<string, object> information = LaunchQuery(new string[] { "DriverDate" }, ClassWmi.Win32_VideoController);
                object value = null;
                // The key is absent when WMI returns no video controller or no DriverDate, which
                // leads to the NullReferenceException below. A null value also ends in
                // NullReferenceException, from ToString. CheckDriverDate maps both cases to false.
                if (information.TryGetValue("DriverDate", out value))
                {
                    driver = value.ToString();
                    if (!string.IsNullOrEmpty(driver))
                    {
                        // WMI datetimes begin with yyyyMMdd. Inserting at index 6 first keeps
                        // index 4 valid: yyyyMMddhhmmss… becomes yyyyMM/ddhh…, then yyyy/MM/ddhh…,
                        // and the first ten characters give yyyy/MM/dd. Values shorter than eight
                        // characters make Insert or Substring throw ArgumentOutOfRangeException.
                        driver = driver.Insert(6, "/").Insert(4, "/").Substring(0, 10);

                        // Parsing uses the current culture, and the result carries a midnight
                        // time.
                        DateTime dt = DateTime.Parse(driver, System.Globalization.CultureInfo.CurrentCulture);
                        _videoControllerDriverDate = dt;
                        _videoControllerDriverDateLoaded = true;
                    }
                    else
                        throw new FormatException("Date du driver incorrect");
                }
                else
                    throw new System.NullReferenceException("Date du driver manquante");
            }
            return _videoControllerDriverDate;
        }

        /// <summary>
        /// Set only by VideoControllerDriverDate after a successful parse and never reset, so the
        /// first parsed date is kept for the life of the process.
        /// </summary>
        private static bool _videoControllerDriverDateLoaded = false;

        /// <summary>
        /// Version DirectX, par exemple: 9.0.9ex (pour Shader profile 3.0)
        /// </summary>
        public static string RealVersionDirectX
        {
            get
            {
                // Reads the registry on every access; nothing here is cached.
                return DevelopmentToRealVersionDirectX(DevelopmentVersionDirectX);
            }
        }

        /// <summary>
        /// Convertie une version de développemnt en numéro de version finale
        /// </summary>
        /// <param name="developmentVersion"></param>
        /// <returns></returns>
        public static string DevelopmentToRealVersionDirectX(string developmentVersion)
        {
            developmentVersion = string.IsNullOrEmpty(developmentVersion) ? DevelopmentVersionDirectX : developmentVersion;

            // A missing version or one not in the table gives null. Keys must match the registry
            // string exactly, so both the "00" and "0000" spellings are listed.
            return developmentVersion == null ? null : new System.Collections.Hashtable() 
        {
         { "4.02.0095" , "1.0"  },
         { "4.03.00.1096" , "2.0"  },
         { "4.04.0068" , "3.0"  },
         { "4.04.0069" , "3.0"  },
         { "4.04.00.0070" , "3.0a"  },
         { "4.05.00.0155" , "5.0"  },
         { "4.05.01.1600" , "5.2"  },
         { "4.05.01.1998" , "5.2"  },
         { "4.06.00.0318" , "6.0"  },
         { "4.06.02.0436" , "6.1"  },
         { "4.06.03.0518" , "6.1a"  },
         { "4.07.00.0700" , "7.0"  },
         { "4.07.00.0716" , "7.0a"  },
         { "4.07.01.3000" , "7.1"  },
         { "4.08.00.0400" , "8.0"  },
         { "4.08.01.0881" , "8.1"  },
         { "4.08.01.0810" , "8.1"  },
         { "4.08.01.0901" , "8.1a"  },
         { "4.08.02.0134" , "8.2"  },
         { "4.09.00.0900" , "9.0"  },
         { "4.09.0000.0900" , "9.0"  },
         { "4.09.00.0901" , "9.0a"  },
         { "4.09.0000.0901" , "9.0a"  },
         { "4.09.00.0902" , "9.0b"  },
         { "4.09.0000.0902" , "9.0b"  },
         { "4.09.00.0903" , "9.0c"  },
         { "4.09.0000.0903" , "9.0c"  },
         { "4.09.00.0904" , "9.0c"  },
         { "4.09.0000.0904" , "9.0c"  },
         { "6.0.6000.16386" , "10.0"  },
         { "6.0.6001.18000" , "10.1"  }}[developmentVersion] as string;
        }

        // d'après http://www.codeproject.com/KB/WMI/WMIDemo.aspx
        /// <summary>
        /// Permet de faire une simple requête WQL (http://msdn.microsoft.com/en-us/library/aa394606(v=VS.85).aspx)
        /// </summary>
        /// <param name="fields">Un tableau contenant le nom des variables à récupérer</param>
        /// <param name="wmiClass">La classe WMI (http://msdn.microsoft.com/en-us/library/aa394554(v=VS.85).aspx)</param>
        /// <returns></returns>
        private static Dictionary<string, object> LaunchQuery(string[] fields, ClassWmi wmiClass)
        {
            // The class name comes from wmiClass.ToString() and is placed in the query text as is.
            if (string.IsNullOrEmpty(wmiClass.ToString()))
                throw new ArgumentException("The WMI Class argument is not available", "wmiClass");

            // on génère la liste de champs demandés séparés par des virgules
            string select = "";
            if (fields != null)
            {
                // Example: { "CSName", "Caption" } gives "CSName,Caption". A null array, an empty
                // array or an array with a single empty string falls back to "*" below.
                for (int i = 0; i < fields.Length; i++)
                {
                    select += fields[i];
                    if (i < (fields.Length - 1))
                        select += ",";
                }
            }

            if (string.IsNullOrEmpty(select))
                select = "*";

            WqlObjectQuery query = new WqlObjectQuery("SELECT " + select + " FROM " + wmiClass.ToString());
            ManagementObjectSearcher objSearcher = new ManagementObjectSearcher(query);

            Dictionary<string, object> fieldValues = new Dictionary<string, object>();

            // Properties of every returned instance are merged by name, and the first instance
            // wins. On a machine with two video controllers, each value therefore describes the
            // first controller returned.
            foreach (ManagementObject obj in objSearcher.Get())
            {
                foreach (PropertyData data in obj.Properties)
                    if (!fieldValues.ContainsKey(data.Name))
                        fieldValues.Add(data.Name, data.Value);
            }

            return fieldValues;
        }

        /// <summary>
        /// Retourne les informations les plus importantes de l'ordinateur pour la gestion du rendu 3D
        /// </summary>
        public static Dictionary<string, object> ImportantInformations
        {
            get
            {
                Dictionary<string, object> fieldValues = new Dictionary<string, object>();

                Dictionary<string, object> info = new Dictionary<string, object>();

                // CSName must be in the result, because the indexer throws KeyNotFoundException
                // otherwise. Only this value is turned into a string; the other values keep their
                // WMI types.
                info = LaunchQuery(new string[] { "CSName", "Caption", "CSDVersion", "TotalVisibleMemorySize" }, ClassWmi.Win32_OperatingSystem);
                // on ajoute le nom de l'ordinateur une seule fois
                fieldValues.Add("OperatingSystem_CSName", info["CSName"].ToString());
                foreach (KeyValuePair<string, object> data in info)
                    if (!data.Key.Equals("CSName"))
                        fieldValues.Add("OperatingSystem_" + data.Key, data.Value);

                // RealVersionDirectX gives null when the registry version is absent or unknown.
                fieldValues.Add("DirectX", RealVersionDirectX);
                // The stored value is the shifted tier number, not the raw RenderCapability.Tier.
                fieldValues.Add("RenderTier", RenderTier);

                // The prefixes keep same-named properties apart: Name from this query becomes
                // VideoController_Name, and Name from the processor query becomes Processor_Name.
                // Dictionary.Add throws on a duplicate key, so the prefixes must stay distinct.
                info = LaunchQuery(new string[] { "AdapterCompatibility", "AdapterRAM", "Name", "DriverDate", "DriverVersion", "InstalledDisplayDrivers", "VideoProcessor" }, ClassWmi.Win32_VideoController);
                foreach (KeyValuePair<string, object> data in info)
                    fieldValues.Add("VideoController_" + data.Key, data.Value);
                info.Clear();

                info = LaunchQuery(new string[] { "MaxClockSpeed", "Name", "NumberOfCores" }, ClassWmi.Win32_Processor);
                foreach (KeyValuePair<string, object> data in info)
                    fieldValues.Add("Processor_" + data.Key, data.Value);
                info.Clear();

                return fieldValues;
            }
        }

        /// <summary>
        /// Toutes les informations trouvables
        /// </summary>
        public static Dictionary<string, object> AllInformations
        {
            get
            {
                Dictionary<string, object> fieldValues = new Dictionary<string, object>();

                Dictionary<string, object> info = new Dictionary<string, object>();

                // A null field list selects *, so every property of each class is merged into the
                // result under its prefix.
                info = LaunchQuery(null, ClassWmi.Win32_OperatingSystem);
                // on ajoute le nom de l'ordinateur une seule fois
                fieldValues.Add("OperatingSystem_CSName", info["CSName"].ToString());
                foreach (KeyValuePair<string, object> data in info)
                    if (!data.Key.Equals("CSName"))
                        fieldValues.Add("OperatingSystem_" + data.Key, data.Value);

                // Same order and prefixes as ImportantInformations; only the field lists differ.
                fieldValues.Add("DirectX", RealVersionDirectX);
                fieldValues.Add("RenderTier", RenderTier);

                info = LaunchQuery(null, ClassWmi.Win32_VideoController);
                foreach (KeyValuePair<string, object> data in info)
                    fieldValues.Add("VideoController_" + data.Key, data.Value);
                info.Clear();

                info = LaunchQuery(null, ClassWmi.Win32_Processor);
                foreach (KeyValuePair<string, object> data in info)
                    fieldValues.Add("Processor_" + data.Key, data.Value);
                info.Clear();

                return fieldValues;
            }
        }
        #endregion

        /// <summary>
        /// DriverDate >= 01/11/2004
        /// </summary>
        /// <returns></returns>
        private static bool CheckDriverDate()
        {
            // Only the two exceptions VideoControllerDriverDate raises for an empty or missing
            // date become false; any other exception propagates to the caller.
            try
            {
                // The parsed date has a midnight time, so a driver dated exactly on
                // RequiredDriverDate compares equal and passes.
                return VideoControllerDriverDate().CompareTo(RequiredDriverDate) >= 0;
            }
            catch (FormatException)// au cas où
            {
                return false;
            }
            catch (System.NullReferenceException)
            {
                return false;
            }
        }

        /// <summary>
        /// Retourne si l'ordinateur est compatible avec le rendu 3D par GPU
        /// </summary>
        /// <returns></returns>
        public static bool HardwareIsCompatible()
        {
            // Compatibility here depends only on the driver date check.
            if (!CheckDriverDate())
                return false;

            return true;
        }

        /// <summary>
        /// Modifie le rendu
        /// </summary>
        /// <param name="window"></param>
        /// <param name="renderMode"></param>
        public static void ModifyRenderMode(Visual window, ApplicationRenderMode renderMode)
        {
            // The visual must be displayed in an HwndSource. Otherwise FromVisual or the cast
            // yields null, and the next line throws NullReferenceException.
            HwndSource hwndSource = PresentationSource.FromVisual(window) as HwndSource;
            HwndTarget hwndTarget = hwndSource.CompositionTarget;

            // Auto is mapped to the same Default mode as Default; any other value leaves the
            // current render mode unchanged.
            switch (renderMode)
            {
                case ApplicationRenderMode.Default:
                    hwndTarget.RenderMode = System.Windows.Interop.RenderMode.Default;
                    break;
                case ApplicationRenderMode.Software:
                    hwndTarget.RenderMode = System.Windows.Interop.RenderMode.SoftwareOnly;
                    break;
                case ApplicationRenderMode.Auto:
                    hwndTarget.RenderMode = System.Windows.Interop.RenderMode.Default;
                    break;
            }
        }
    }
}
