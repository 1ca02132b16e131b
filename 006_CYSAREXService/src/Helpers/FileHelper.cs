/*
 * File-system utilities built on System.IO: setting timestamps, shortening or sanitising names,
 * finding unused numbered names, and testing whether a file is locked. Most methods catch their
 * own exceptions and fall back to the input value, to false, or to a log entry, so callers seldom
 * see a throw.
 */
using System;
using System.IO;
using System.Linq;
using CYSAREX.Foundation.Helper;

namespace CYSAREX.Service.Helpers
{
    public class FileHelper
    {
        /// <summary>
        /// Does nothing for a missing path; any error from setting the time is logged and
        /// swallowed.
        /// </summary>
        public static void UpdateCreateTime(string path, DateTime dt)
        {
            try
            {
                if (File.Exists(path))
                {
                    var file = new FileInfo(path);
                    file.CreationTimeUtc = dt;
                }
            }
            catch (Exception ex)
            {
                LoggerHelper.Error("UpdateCreateTime exception, ", ex);
                return;
            }
        }

        public static void UpdateTime(string path, DateTime dtCreate, DateTime dtModify)
        {
            try
            {
                if (File.Exists(path))
                {
                    var file = new FileInfo(path);
                    file.CreationTimeUtc = dtCreate;
                    file.LastWriteTimeUtc = dtModify;
                }
            }
            catch (Exception ex)
            {
                LoggerHelper.Error("UpdateCreateTime exception, ", ex);
                return;
            }
        }

        /// <summary>
        /// Shortens only the file-name part to maxSize characters and keeps the extension. Example:
        /// a 70-character "x…x.txt" with maxSize 60 gives len 53, which yields 53 name characters,
        /// then "...", then ".txt", for 60 in total.
        /// </summary>
        public static string GetFullFileNameWithMaxLength(string fullPath, int maxSize = 60)
        {
            try
            {
                string fileName = Path.GetFileName(fullPath);
                if (fileName.Length <= maxSize)
                {
                    return fullPath;
                }

                var dir = Path.GetDirectoryName(fullPath);
                string suffix = Path.GetExtension(fileName);
                string name = Path.GetFileNameWithoutExtension(fileName);

                // If the extension is longer than maxSize minus 3, len is negative and Substring
                // throws; the catch rethrows it.
                int len = maxSize - suffix.Length - 3;

                return string.IsNullOrEmpty(dir) ?
                    name.Substring(0, len) + "..." + suffix:
                    dir + "\\" + name.Substring(0, len) + "..." + suffix;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Moves the file, not a copy, to the first free "name(i).ext" for i from 0 to 99 and
        /// returns the new full path. If all 100 names exist, cpyPath stays at name(99), the move
        /// fails, and the failure is logged and gives false.
        /// </summary>
        public static bool Rename(string srcFileName, out string reFileName)
        {
            bool bRes = false;

            reFileName = string.Empty;
            string absPath = srcFileName;

            if (File.Exists(absPath))
            {
                string cpyPath = string.Empty;
                try
                {
                    var srcPath = absPath;
                    var localDirectory = Path.GetDirectoryName(absPath);
                    for (int i = 0; i < 100; i++)
                    {
                        var tmpStr = $"{Path.GetFileNameWithoutExtension(absPath)}({i}){Path.GetExtension(absPath)}";
                        cpyPath = Path.Combine(localDirectory,tmpStr);
                        if (!File.Exists(cpyPath))
                        {
                            break;
                        }
                    }

                    File.Move(srcPath, cpyPath);

                    reFileName = cpyPath;
                    bRes = true;

                }
                catch (Exception ex)
                {
                    LoggerHelper.Info("DownlaodedPackageManager.Rename", ex);
                }
            }
            return bRes;
        }


        /// <summary>
        /// Tries to open the file for exclusive read and write. Any failure, access denied
        /// included, counts as in use, while a missing file counts as not in use.
        /// </summary>
        public static bool FileIsUsed(string fileFullName)
        {
            bool result = false;

            if (!System.IO.File.Exists(fileFullName))
            {
                result = false;
            }
            else
            {
                System.IO.FileStream fileStream = null;

                try
                {
                    fileStream = System.IO.File.Open(fileFullName, System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, System.IO.FileShare.None);
                }
                catch (System.IO.IOException)
                {
                    result = true;
                }
                catch (Exception)
                {
                    result = true;
                }
                finally
                {
                    if (fileStream != null)
                    {
                        fileStream.Close();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Rejects invalid filename characters, blank names and names over 240 characters. A null
        /// name throws inside Any, which the catch turns into false.
        /// </summary>
        public static bool IsValidFileName(string fileName)
        {
            try
            {
                char[] invalidChars = Path.GetInvalidFileNameChars();
                if (fileName.Any(ch => invalidChars.Contains(ch)))
                {
                    return false;
                }

                if (string.IsNullOrWhiteSpace(fileName))
                {
                    return false;
                }

                if (fileName.Length > 240)
                {
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Replaces each invalid character with an underscore, trims dots from both ends, then
        /// trims whitespace from both ends. Example: ". a:b" becomes ". a_b", then " a_b", then
        /// "a_b".
        /// </summary>
        public static string SanitizeFileName(string fileName)
        {
            try
            {
                var invalidCharactersString = new string(Path.GetInvalidFileNameChars());
                return System.Text.RegularExpressions.Regex.Replace(
                            System.Text.RegularExpressions.Regex.Replace(fileName, $"[{System.Text.RegularExpressions.Regex.Escape(invalidCharactersString)}]", "_")
                                  .Trim('.'), "^\\s+|\\s+$", "");
            }
            catch (Exception)
            {
                return fileName;
            }
        }

        /// <summary>
        /// Only builds a path in the same folder with the new name and the old extension; nothing
        /// on disk is renamed. The original path comes back when the file is missing or an error
        /// occurs.
        /// </summary>
        public static string ChangeFileName(string filePath, string newFileName)
        {
            try
            {
                if (!File.Exists(filePath))
                    return filePath;

                string fileDir = Path.GetDirectoryName(filePath);
                string fileSuffix = Path.GetExtension(filePath);

                if (!IsValidFileName(newFileName))
                {
                    newFileName = SanitizeFileName(newFileName);
                }
                return Path.Combine(fileDir, $"{newFileName + fileSuffix}");
            }
            catch (Exception)
            {
                return filePath;
            }
        }

        /// <summary>
        /// Returns the path unchanged if nothing is there. Otherwise it tries "name(1).ext",
        /// "name(2).ext" and so on with no upper bound and returns the first free one.
        /// </summary>
        public static string AddSuffixToFileName(string originalFilePath)
        {
            try
            {
                var directory = Path.GetDirectoryName(originalFilePath);
                var filenameWithoutExt = Path.GetFileNameWithoutExtension(originalFilePath);
                var extension = Path.GetExtension(originalFilePath);


                int index = 1;
                var newFilePath = originalFilePath;
                while (File.Exists(newFilePath))
                {
                    newFilePath = Path.Combine(directory, string.Format("{0}({1}){2}", filenameWithoutExt, index, extension));
                    index++;
                }
                return newFilePath;
            }
            catch (Exception)
            {
                return originalFilePath;
            }
        }

    }
}
