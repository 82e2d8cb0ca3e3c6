/*
 * Keeps simple key=value settings in an im.config file beside the entry assembly. Each call reads
 * the whole file and splits every line at its first '='; writes and deletes then rewrite the whole
 * file in UTF-8, so nothing is cached between calls.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Lanlavik.Zenrolin.Common
{
    public static class IMConfigFileHelper
    {
        /// <summary>
        /// Resolved once, when the type is first used, from the entry assembly's folder.
        /// </summary>
        private static string _configPath = Path.Combine(new FileInfo(Assembly.GetEntryAssembly().Location).Directory.FullName, "im.config");
        public static readonly string LogicalBaseNameIdentifier = "LogicalBaseName_";
        public static readonly string InstanceIdentifier = "DefaultInstance_";

        public static void WriteToConfigFile(string key, string value)
        {
            if (File.Exists(_configPath))
            {
                var lines = File.ReadAllLines(_configPath, Encoding.UTF8);
                // Each line must contain '=' and each key must be unique: a line without '=' makes
                // Substring throw, and a repeated key makes ToDictionary throw. Text after the
                // first '=' is the value, so a=b=c gives key a and value b=c.
                var configItems = lines.ToDictionary(x => x.Substring(0, x.IndexOf('=')),
                    x => x.Substring(x.IndexOf('=') + 1, x.Length - x.IndexOf('=') - 1));
                if (configItems.Any(P => string.Equals(P.Key, key)))
                {
                    configItems[key] = value;
                }
                else
                {
                    configItems.Add(key, value);
                }
                // The whole file is rewritten with one key=value line per entry.
                File.WriteAllLines(_configPath, configItems.Select(T => T.Key + '=' + T.Value), Encoding.UTF8);
            }
            else
            {
                // When there is no file yet, it is created holding just this pair.
                File.WriteAllText(_configPath, key + "=" + value, Encoding.UTF8);
            }
        }

        public static string GetValueFromConfigFile(string key)
        {
            if (File.Exists(_configPath))
            {
                var lines = File.ReadAllLines(_configPath, Encoding.UTF8);
                var configItems = lines.ToDictionary(x => x.Substring(0, x.IndexOf('=')),
                    x => x.Substring(x.IndexOf('=') + 1, x.Length - x.IndexOf('=') - 1));
                if (configItems.Any(P => string.Equals(P.Key, key, System.StringComparison.Ordinal)))
                {
                    return configItems[key];
                }
            }

            // A missing file and a missing key both yield an empty string, so neither can be told
            // apart from a stored empty value.
            return string.Empty;
        }

        public static void DeleteValueFromConfigFile(string key)
        {
            if (File.Exists(_configPath))
            {
                var lines = File.ReadAllLines(_configPath, Encoding.UTF8);
                // Every line whose key equals the given one is removed, and the other lines are
                // written back unchanged.
                var newLines = lines.Where(L => !string.Equals(L.Substring(0, L.IndexOf('=')), key));
                File.WriteAllLines(_configPath, newLines, Encoding.UTF8);
            }
        }
    }
}
