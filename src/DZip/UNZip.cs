/*
 * Extracts a zip archive entry by entry into a folder, then passes a caller-supplied tag to a
 * callback. Both steps run on the calling thread, so the callback runs only if every entry
 * extracted without throwing.
 */
using System.IO;
using System.IO.Compression;

namespace DZip
{
    /// <summary>
    /// 解压完成的回调
    /// </summary>
    public interface IDzipInterface
    {
        void unzipFileCompleted(string tag);
    }

    public class UNZip
    {
        /// <summary>
        /// 解压到 dir，覆盖已有文件，建立所需的文件夹
        /// </summary>
        public static void UnZipLibFile(string zipFile, string dir)
        {
            using (ZipArchive archive = ZipFile.OpenRead(zipFile))
            {
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    string path = Path.Combine(dir, entry.FullName);
                    // Entries with an empty Name are folder entries such as "maps/"; for these,
                    // the code only creates the folder.
                    if (entry.Name == "")
                    {
                        Directory.CreateDirectory(path);
                        continue;
                    }
                    // An archive may list files without their folders, so each parent folder is
                    // made first. Overwrite true replaces files left from an earlier extraction.
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    entry.ExtractToFile(path, true);
                }
            }
        }

        /// <summary>
        /// 解压后通知 callback
        /// </summary>
        public static void UnZipFile(string zipFile, string dir, IDzipInterface callback, string tag)
        {
            UnZipLibFile(zipFile, dir);
            callback.unzipFileCompleted(tag);
        }
    }
}
