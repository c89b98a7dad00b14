/*
 * Tests the rules directly, without the main window: epoch-second conversion, unzipping with its
 * completion callback, and whether a game needs downloading according to its version file. The
 * class implements IDzipInterface itself, so UnZipFile reports the finished tag into completed.
 * The version check runs inside Launcher.Run so it uses the same Games folder and server list as
 * the launcher tests.
 */
using System;
using System.IO;
using System.IO.Compression;
using DZip;
using Xunit;

namespace GameManager.Tests
{
    /// <summary>
    /// The rules that login, download and the game list rest on.
    /// </summary>
    public class RulesTests : IDzipInterface
    {
        /// <summary>
        /// This holds the tag passed to the last unzip callback.
        /// </summary>
        string completed;

        void IDzipInterface.unzipFileCompleted(string tag)
        {
            completed = tag;
        }

        [Fact]
        public void ConvertDateTimeIntCountsSecondsFromTheEpochToTheGivenTimeInUtc()
        {
            DateTime dayAfterEpoch = new DateTime(1970, 1, 2, 0, 0, 0, DateTimeKind.Utc);
            // Midnight of 2 January 1970 UTC is 86400 seconds after the epoch. The local-time copy
            // gives the same result, so the conversion works in UTC whatever the input's kind.
            Assert.Equal(86400, AutoLoginClass.ConvertDateTimeInt(dayAfterEpoch));
            Assert.Equal(86400, AutoLoginClass.ConvertDateTimeInt(dayAfterEpoch.ToLocalTime()));
        }

        [Fact]
        public void UnZipFileOverwritesCreatesFoldersAndCallsBack()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string zip = dir + ".zip";
            using (ZipArchive archive = ZipFile.Open(zip, ZipArchiveMode.Create))
            using (StreamWriter entry = new StreamWriter(archive.CreateEntry("game/sub/play.exe").Open()))
                entry.Write("new");
            // A file already exists at the entry's path with different content, so the assert
            // shows it was overwritten with new.
            Directory.CreateDirectory(Path.Combine(dir, "game", "sub"));
            File.WriteAllText(Path.Combine(dir, "game", "sub", "play.exe"), "old content");
            try
            {
                // The last argument is the tag that comes back through unzipFileCompleted.
                UNZip.UnZipFile(zip, dir, this, "game");
                Assert.Equal("new", File.ReadAllText(Path.Combine(dir, "game", "sub", "play.exe")));
                Assert.Equal("game", completed);
            }
            finally
            {
                File.Delete(zip);
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void AGameNeedsADownloadUnlessItsVersionFileHoldsTheListedVersion()
        {
            Launcher.Run(() =>
            {
                string versionFile = Path.Combine(Launcher.Games, "partygame", "version.txt");
                // A new AutoUpdateGames is built on each call, so checkUpdate reads version.txt
                // again.
                Func<bool> needsDownload = () =>
                {
                    AutoUpdateGames games = new AutoUpdateGames();
                    games.checkUpdate();
                    return games.xmlNodeList.Find(g => g.tagstr == "partygame").needUpdate;
                };
                // A missing file and 1.1 both need a download. Only 1.2, the listed version, does
                // not.
                Assert.True(needsDownload());
                Directory.CreateDirectory(Path.GetDirectoryName(versionFile));
                File.WriteAllText(versionFile, "1.1");
                Assert.True(needsDownload());
                File.WriteAllText(versionFile, "1.2");
                Assert.False(needsDownload());
            });
        }
    }
}
