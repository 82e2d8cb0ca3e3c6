/*
 * Checks that SetupParameters.Client reads Parameter.Setup.Config from
 * SetupInformations.SetupConfigDirectory, that an environment variable overrides a value from the
 * file, and that settings missing from the file get defaults. The static directory and the process
 * environment are shared state, so both are restored in finally.
 */
using System;
using System.IO;
using Lanlavik.Configuration;
using Xunit;

namespace Lanlavik.Tests.Foundation
{
    public class SetupParametersTests
    {
        /// <summary>
        /// The file sets only RadicalApplication and InstallationLanguage, in the Default.Client
        /// section of the SetupParameters group.
        /// </summary>
        private const string SetupFile =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<configuration>\n  <configSections>\n" +
            "    <sectionGroup name=\"SetupParameters\" type=\"System.Configuration.ApplicationSettingsGroup, System, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\">\n" +
            "      <section name=\"Default.Client\" type=\"System.Configuration.ClientSettingsSection, System, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089\" />\n" +
            "    </sectionGroup>\n  </configSections>\n  <SetupParameters>\n    <Default.Client>\n" +
            "      <setting name=\"RadicalApplication\" serializeAs=\"String\"><value>PO</value></setting>\n" +
            "      <setting name=\"InstallationLanguage\" serializeAs=\"String\"><value>fr</value></setting>\n" +
            "    </Default.Client>\n  </SetupParameters>\n</configuration>\n";

        [Fact]
        public void ClientSettingsComeFromSetupFileUnlessOverriddenByEnvironment()
        {
            string directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            File.WriteAllText(Path.Combine(directory, "Parameter.Setup.Config"), SetupFile);
            string previous = SetupInformations.SetupConfigDirectory;
            SetupInformations.SetupConfigDirectory = directory;
            // The variable's name joins a prefix, the section Client and the setting name, and its
            // value en must win over the file's fr.
            EnvironmentVariableHelper.Set("IW.Client.InstallationLanguage", "en");
            try
            {
                ClientSection client = new SetupParameters().Client;
                Assert.Equal("PO", client.RadicalApplication);
                Assert.Equal("en", client.InstallationLanguage);
                // Neither setting is in the file, so Auto and true are the expected defaults.
                Assert.Equal("Auto", client.RequerySuggestedMode);
                Assert.True(client.DownloadEnabled);
            }
            finally
            {
                // Setting null is expected to remove the variable, so later tests see no override.
                EnvironmentVariableHelper.Set("IW.Client.InstallationLanguage", null);
                SetupInformations.SetupConfigDirectory = previous;
                Directory.Delete(directory, true);
            }
        }
    }
}
