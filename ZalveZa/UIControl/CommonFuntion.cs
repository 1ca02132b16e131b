// Shared helpers of the client's UI controls: error display, the editors' global switches and the
// dialog/busy notifications that the page shells listen to. Written from its callers.
using System;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Windows.Forms;

namespace ZalveZa.UIControl
{
    public static partial class CommonFuntion
    {
        /// <summary>Raised before a control opens a modal dialog (pages stop their progress display).</summary>
        public static event EventHandler FormShowDialogEvent;

        /// <summary>Raised when a control starts a long-running step.</summary>
        public static event EventHandler DoBusyEvent;

        /// <summary>Developer errors (a page's wrong configuration) reported to whoever collects them.</summary>
        public static event TSDealErrorEventHandler DevError;

        public static bool TSEditorChangeStyleByFocus = false;
        public static bool TSDataGridAllowSortColumns = true;
        public static bool TSDataGridAllowOrderColumns = true;
        public static bool TSDataGridAllowExport = true;
        public static int TSInputStepPromptLength = -1;
        public static Keys TSPromptShortcut = Keys.F2;

        public static void OnBeginShowDialog_Static(object sender, EventArgs e)
        {
            FormShowDialogEvent?.Invoke(sender, e);
        }

        public static void OnDoBusy_Static(object sender, EventArgs e)
        {
            DoBusyEvent?.Invoke(sender, e);
        }

        /// <summary>Shows an exception to the user, owned by the form of the control (a cell or other object: no owner window).</summary>
        public static void ShowError(object source, Exception ex)
        {
            Control owner = source as Control;
            if (ex == null)
                return;
            Exception inner = ex;
            while (inner is System.Reflection.TargetInvocationException && inner.InnerException != null)
                inner = inner.InnerException;
            WriteLog(owner, inner);
            IWin32Window win = owner == null ? null : (IWin32Window)(owner.FindForm() ?? (Control)owner);
            MessageBox.Show(win, inner.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void WriteLog(Control owner, Exception ex)
        {
            System.Diagnostics.Trace.WriteLine((owner == null ? "" : owner.Name + ": ") + ex);
        }

        public static void Initialize_Form(Form form)
        {
            form.Font = Control.DefaultFont;
            form.KeyPreview = true;
        }

        public static bool IsNullOrEmpty(object value)
        {
            return value == null || value == DBNull.Value || value.ToString().Trim().Length == 0;
        }

        /// <summary>True when two cell/field values hold the same value (DBNull and empty are the same).</summary>
        public static bool CompareValueObject(object a, object b)
        {
            if (IsNullOrEmpty(a) && IsNullOrEmpty(b))
                return true;
            if (IsNullOrEmpty(a) || IsNullOrEmpty(b))
                return false;
            decimal da, db;
            if (decimal.TryParse(a.ToString(), out da) && decimal.TryParse(b.ToString(), out db))
                return da == db;
            return a.ToString().TrimEnd() == b.ToString().TrimEnd();
        }

        /// <summary>Compresses text (GZip, then Base64): long texts such as RTF are stored this way.</summary>
        public static string Zip(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            byte[] raw = Encoding.UTF8.GetBytes(text);
            using (MemoryStream ms = new MemoryStream())
            {
                using (GZipStream gz = new GZipStream(ms, CompressionMode.Compress, true))
                    gz.Write(raw, 0, raw.Length);
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        /// <summary>The picture of a database value (Base64 image bytes); null for an empty value.</summary>
        public static System.Drawing.Image GetImageFromValue4DB(string value)
        {
            if (string.IsNullOrEmpty(value))
                return null;
            return System.Drawing.Image.FromStream(new MemoryStream(Convert.FromBase64String(value)));
        }

        public static string UnZip(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            byte[] packed;
            try
            {
                packed = Convert.FromBase64String(text);
            }
            catch (FormatException)
            {
                return text; // stored unpacked
            }
            using (GZipStream gz = new GZipStream(new MemoryStream(packed), CompressionMode.Decompress))
            using (StreamReader sr = new StreamReader(gz, Encoding.UTF8))
                return sr.ReadToEnd();
        }

        /// <summary>
        /// Checks a typed value against an editor's settings (value type, length, range, code/NChar/percent);
        /// false with the message when it does not fit. An empty value passes (emptiness is checked elsewhere).
        /// </summary>
        public static bool ValidateInputValue(out string msg, object value, bool readOnly, object caption, enTSTextBoxValueType valueType,
            bool checkRange, int maxInputLength, object minValue, object maxValue, bool isCode, bool isNChar, bool isPercent, string format)
        {
            msg = "";
            string text = value == null || value == DBNull.Value ? "" : Convert.ToString(value).Trim();
            if (readOnly || text == "")
                return true;
            string name = Convert.ToString(caption);
            if (valueType == enTSTextBoxValueType.Number)
            {
                decimal d;
                string num = isPercent ? text.TrimEnd('%') : text;
                if (!decimal.TryParse(num, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out d))
                {
                    msg = "<" + name + ">必须输入数字。";
                    return false;
                }
                decimal limit;
                if (checkRange && decimal.TryParse(Convert.ToString(minValue), out limit) && d < limit)
                {
                    msg = "<" + name + ">不能小于" + limit + "。";
                    return false;
                }
                if (checkRange && decimal.TryParse(Convert.ToString(maxValue), out limit) && d > limit)
                {
                    msg = "<" + name + ">不能大于" + limit + "。";
                    return false;
                }
                return true;
            }
            if (valueType == enTSTextBoxValueType.DateTime)
            {
                DateTime dt;
                if (!DateTime.TryParse(text, out dt))
                {
                    msg = "<" + name + ">必须输入日期。";
                    return false;
                }
                return true;
            }
            int length = isNChar ? text.Length : System.Text.Encoding.Default.GetByteCount(text);
            if (maxInputLength > 0 && length > maxInputLength)
            {
                msg = "<" + name + ">最多输入" + maxInputLength + "个字符。";
                return false;
            }
            if (isCode && text.IndexOfAny(new[] { '\'', ' ' }) >= 0)
            {
                msg = "<" + name + ">不能含有单引号或空格。";
                return false;
            }
            return true;
        }

        /// <summary>The database value of a picture: its bytes (PNG) as Base64, as GetImageFromValue4DB reads them; "" for none.</summary>
        public static string GetValue4DBFromImage(System.Drawing.Image image)
        {
            if (image == null)
                return "";
            using (MemoryStream ms = new MemoryStream())
            {
                image.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        /// <summary>A picture's bytes (PNG) packed with GZip, as the item images are stored; null for none.</summary>
        public static byte[] GetZippedBytesFromImage(System.Drawing.Image image)
        {
            if (image == null)
                return null;
            using (MemoryStream png = new MemoryStream())
            {
                image.Save(png, System.Drawing.Imaging.ImageFormat.Png);
                byte[] raw = png.ToArray();
                using (MemoryStream ms = new MemoryStream())
                {
                    using (GZipStream gz = new GZipStream(ms, CompressionMode.Compress, true))
                        gz.Write(raw, 0, raw.Length);
                    return ms.ToArray();
                }
            }
        }

        /// <summary>The picture of bytes GetZippedBytesFromImage packed; null for none.</summary>
        public static System.Drawing.Image GetImageFromZippedBytes(byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0)
                return null;
            MemoryStream raw = new MemoryStream();
            using (GZipStream gz = new GZipStream(new MemoryStream(bytes), CompressionMode.Decompress))
                gz.CopyTo(raw);
            raw.Position = 0;
            return System.Drawing.Image.FromStream(raw);
        }

        /// <summary>The database value of a picture file (as GetValue4DBFromImage writes it); a missing file throws.</summary>
        public static string GetValue4DBFromFile(string fullFileName)
        {
            if (!File.Exists(fullFileName))
                throw new FileNotFoundException(null, fullFileName);
            using (System.Drawing.Image image = System.Drawing.Image.FromFile(fullFileName))
                return GetValue4DBFromImage(image);
        }

        /// <summary>Saves the picture of a database value as path\file (its extension after the picture's format); nothing for an empty value.</summary>
        public static void SaveFileFromValue4DB(string value4DB, string path, string file)
        {
            using (System.Drawing.Image image = GetImageFromValue4DB(value4DB))
            {
                if (image == null)
                    return;
                System.Drawing.Imaging.ImageFormat format = image.RawFormat;
                if (format.Equals(System.Drawing.Imaging.ImageFormat.Bmp)) file += ".bmp";
                else if (format.Equals(System.Drawing.Imaging.ImageFormat.Jpeg)) file += ".jpg";
                else if (format.Equals(System.Drawing.Imaging.ImageFormat.Gif)) file += ".gif";
                else if (format.Equals(System.Drawing.Imaging.ImageFormat.Tiff)) file += ".tif";
                else if (format.Equals(System.Drawing.Imaging.ImageFormat.Png)) file += ".png";
                using (System.Drawing.Image copy = new System.Drawing.Bitmap(image))
                    copy.Save(Path.Combine(path, file), format);
            }
        }
    }
}
