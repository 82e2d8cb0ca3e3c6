/*
 * Builds the used-volumes bytes that a licence stores after a check made today. It feeds them to
 * the session-closing check and expects the check's answer to equal the stored exhausted flag,
 * both when the volumes are exhausted and when they are not.
 */
using System;
using System.IO;
using Lanlavik.Data;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.Data.Licence.CheckVolumes;
using Lanlavik.Progiciel.Licence.CheckVolumes;
using Xunit;

namespace Lanlavik.Tests.Progiciel
{
    /// <summary>
    /// The volume check run when a session closes (CheckUsedVolumesCore): a check already made today is taken as
    /// stored, without counting again.
    /// </summary>
    public class UsedVolumesCheckTests
    {
        /// <summary>
        /// Serializes one used-volume entry through UsedVolumesDataContainer and returns its bytes.
        /// LastCheck is set to today so that the check takes the stored result instead of counting
        /// again.
        /// </summary>
        private static byte[] CheckedToday(bool exhausted)
        {
            DefaultLicenceKeys.SetDefaultLicenceKeys();
            var usedVolumes = new UsedVolumesData { LastCheck = DateTime.Today, ExhaustedVolumes = exhausted };
            // The counts agree with the flag: 520 over an installed 500 when exhausted, and 480
            // under it otherwise.
            usedVolumes.UsedVolumes.Add(new UsedVolume { Code = "SOWS", Value = exhausted ? 520 : 480, InstalledValue = 500, Exhausted = exhausted });
            using (var container = new UsedVolumesDataContainer())
            {
                container.Write(usedVolumes);
                var bytes = new MemoryStream();
                // CopyTo reads from the current position, so rewinding makes the copy start at the
                // first byte, whatever position Write left.
                container.UsedVolumesStream.Seek(0, SeekOrigin.Begin);
                container.UsedVolumesStream.CopyTo(bytes);
                return bytes.ToArray();
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void TodaysStoredCheckDecides(bool exhausted)
        {
            var licence = new InstalledLicence { ClientId = "C1", ApplicationName = "PO", UsedVolumesData = CheckedToday(exhausted) };

            BusinessResult br;
            // The BusinessResult returned through out is not checked; only the returned flag is
            // compared.
            Assert.Equal(exhausted, CheckUsedVolumesCore.CheckUsedVolumes(new CheckUsedVolumesData { Licence = licence }, out br));
        }
    }
}
