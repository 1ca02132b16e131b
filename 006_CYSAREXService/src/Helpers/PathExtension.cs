/*
 * Path helpers. One looks up a MIME type in the registry's file-extension keys. The others build a
 * file path in a directory that is short enough and does not collide with an existing file,
 * truncating and numbering the name as needed.
 */
using System.IO;
using Microsoft.Win32;


namespace CYSAREX.Service.Helpers
{
    public static class PathExtension
    {
        /// <summary>
        /// A local length limit used by Combined; paths must stay below it.
        /// </summary>
        private static readonly int MAX_PATH = 255;

        /// <summary>
        /// Reads the "Content Type" value under the extension's key in HKEY_CLASSES_ROOT and falls
        /// back to "application/unknown" when the key or value is absent.
        /// </summary>
        public static string GetMimeType(string fileName)
        {
            string mimeType = "application/unknown";
            string ext = Path.GetExtension(fileName)?.ToLower();

            using (var regkey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(ext))
            {
                if (regkey != null && regkey.GetValue("Content Type") != null)
                {
                    mimeType = regkey.GetValue("Content Type").ToString();
                }
            }
            return mimeType;
        }

        /// <summary>
        /// Returns directory plus name if it is under 255 characters and not taken. Otherwise it
        /// shortens the name, appends "(1)" up to "(99)", and keeps the extension.
        /// </summary>
        public static string Combined(this string localDirectory, string tempNameWithExtend)
        {
            var localName = Path.Combine(localDirectory, tempNameWithExtend);
            if (localName.Length < MAX_PATH && !File.Exists(localName))
            {
                return localName;
            }

            var tempName = Path.GetFileNameWithoutExtension(tempNameWithExtend);
            var tempExtend = Path.GetExtension(tempNameWithExtend);
            var extLen = string.IsNullOrEmpty(tempExtend) ? 0 : tempExtend.Length;
            // Five characters stay free for the "(n)" counter. With ".jpg", lenMax is 246, so a
            // truncated path plus "(99)" plus ".jpg" is 254.
            var lenMax = MAX_PATH - extLen - 5;

            if(localName.Length >= MAX_PATH)
            {
                localName = Path.Combine(localDirectory, tempName);
                // The cut applies to the whole combined path, so a directory longer than lenMax is
                // itself cut short.
                if (localName.Length > lenMax) localName = localName.Substring(0, lenMax);
                if (extLen > 0) localName += tempExtend;
                if (!File.Exists(localName))
                {
                    return localName;
                }
            }

            int nameCount = 1;
            do
            {
                var localPath = Path.Combine(localDirectory, tempName);
                if (localPath.Length > lenMax) localPath = localPath.Substring(0, lenMax);
                localPath = $"{localPath}({nameCount:D})";
                if (extLen > 0) localPath += tempExtend;
                if (!File.Exists(localPath))
                {
                    localName = localPath;
                    break;
                }
                nameCount++;
            } while ((nameCount < 100));
            // If all 99 numbered names exist, this returns the earlier candidate, which already
            // exists.
            return localName;
        }

        /// <summary>
        /// Same steps as the overload above, except the extension is taken as passed and is not
        /// split off the name.
        /// </summary>
        public static string Combined(this string localDirectory, string tempName, string tempExtend)
        {
            var localName = Path.Combine(localDirectory, tempName + tempExtend);
            if (localName.Length < MAX_PATH && !File.Exists(localName))
            {
                return localName;
            }

            var extLen = string.IsNullOrEmpty(tempExtend) ? 0 : tempExtend.Length;
            var lenMax = MAX_PATH - extLen - 5;

            if (localName.Length >= MAX_PATH)
            {
                localName = Path.Combine(localDirectory, tempName);
                if (localName.Length > lenMax) localName = localName.Substring(0, lenMax);
                if (extLen > 0) localName += tempExtend;
                if (!File.Exists(localName))
                {
                    return localName;
                }
            }

            int nameCount = 1;
            do
            {
                var localPath = Path.Combine(localDirectory, tempName);
                if (localPath.Length > lenMax) localPath = localPath.Substring(0, lenMax);
                localPath = $"{localPath}({nameCount:D})";
                if (extLen > 0) localPath += tempExtend;
                if (!File.Exists(localPath))
                {
                    localName = localPath;
                    break;
                }
                nameCount++;
            } while ((nameCount < 100));
            return localName;
        }
    }
}
