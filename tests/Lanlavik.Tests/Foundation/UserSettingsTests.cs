using System;
using System.Configuration;
using System.IO;
using Lanlavik.Configuration;
using Lanlavik.Progiciel;
using Lanlavik.Progiciel.Configuration;
using Xunit;

namespace Lanlavik.Tests.Foundation
{
    public class UserSettingsTests
    {
        /// <summary>
        /// A preferences section as the generated ones are written (see 014 Parameters).
        /// </summary>
        [SettingsProvider(typeof(UserComputerApplicationProvider)), SettingsGroupName("Default.Test.Preferences")]
        public class PreferencesSection : ParameterSectionBase
        {
            [SettingValue]
            public string Theme
            {
                get { return (string)this["Theme"]; }
                set { this["Theme"] = value; }
            }

            [SettingValue, DefaultSettingValue("12")]
            public int? FontSize
            {
                get { return (int?)this["FontSize"]; }
                set { this["FontSize"] = value; }
            }
        }

        [Fact]
        public void SavedPreferencesAreReadBackFromTheUserFile()
        {
            UserInformations.RadicalApplication = "T" + Guid.NewGuid().ToString("N");
            string directory = UserInformations.UserComputerApplicationDirectoryPath;
            try
            {
                var saved = new PreferencesSection();
                Assert.Equal(12, saved.FontSize);
                saved.Theme = "Dark";
                saved.Save();

                var read = new PreferencesSection();
                Assert.Equal("Dark", read.Theme);
                Assert.Equal(12, read.FontSize);
                Assert.NotEmpty(Directory.GetFiles(directory, "ProgicielUserInformations*.config"));
            }
            finally
            {
                UserInformations.RadicalApplication = null;
                Directory.Delete(directory, true);
            }
        }
        [Fact]
        public void UnreadableUserFileIsSetAsideAndDefaultsAreUsed()
        {
            UserInformations.RadicalApplication = "T" + Guid.NewGuid().ToString("N");
            string directory = UserInformations.UserComputerApplicationDirectoryPath;
            try
            {
                var saved = new PreferencesSection { Theme = "Dark" };
                saved.Save();
                string file = Directory.GetFiles(directory, "*.config")[0];
                File.WriteAllText(file, "<configuration><broken");

                var read = new PreferencesSection();
                Assert.Null(read.Theme);
                Assert.Equal(12, read.FontSize);
                Assert.True(ConfigFileStore.ConfigFileCorrupted);
                Assert.Equal(file, ConfigFileStore.ConfigFileCorruptedPath);
                Assert.False(File.Exists(file));
                Assert.Single(Directory.GetFiles(directory, "*.bak"));
            }
            finally
            {
                UserInformations.RadicalApplication = null;
                Directory.Delete(directory, true);
            }
        }
    }
}
