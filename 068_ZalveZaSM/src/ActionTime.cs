/*
 * Records the local time at which each key is first reached, in two separate static dictionaries,
 * each with its own recorder method and log property. A call whose action is Start replaces the
 * dictionary before recording, which begins a fresh trace. Later calls add their key only if it is
 * absent, so the earliest time is kept. The log properties print one "key : time" line per entry
 * from the same shared dictionaries.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;


namespace ZalveZa.SM
{
    public class ActionTime
    {
        public static Dictionary<string, string> DictTime_SMInvoiceDetailDoor;
        public static Dictionary<string, string> DictTime_WindowDetail;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SMInvoiceDetailDoor(string strKey, enActionTime eActionTime)
        {
            if (eActionTime == enActionTime.Start)
            {
                // Start discards the previous trace's entries, and the Start key itself is then
                // stored as the first entry of the new dictionary.
                ActionTime.DictTime_SMInvoiceDetailDoor = new Dictionary<string, string>();
            }
            System.DateTime now = System.DateTime.Now;
            // The millisecond count comes from the same "now" read and is written as three
            // zero-padded digits.
            string str = now.ToString("yy-MM-dd HH:mm:ss fff");
            // A repeated key keeps its first timestamp, so a later call with the same key changes
            // nothing.
            if (!ActionTime.DictTime_SMInvoiceDetailDoor.ContainsKey(strKey))
            {
                ActionTime.DictTime_SMInvoiceDetailDoor.Add(strKey, str);
            }
        }

        public static string Log_SMInvoiceDetailDoor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                StringBuilder stringBuilder = new StringBuilder();
                foreach (KeyValuePair<string, string> current in ActionTime.DictTime_SMInvoiceDetailDoor)
                {
                    stringBuilder.AppendLine(current.Key + " : " + current.Value);
                }
                // Gives an empty string when nothing has been recorded since the last reset.
                return stringBuilder.ToString();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SMWindowDetailDoor(string strKey, enActionTime eActionTime)
        {
            if (eActionTime == enActionTime.Start)
            {
                // Resetting here affects only the window trace; the invoice dictionary is
                // untouched.
                ActionTime.DictTime_WindowDetail = new Dictionary<string, string>();
            }
            System.DateTime now = System.DateTime.Now;
            // Same single-read millisecond behaviour as the invoice screen.
            string str = now.ToString("yy-MM-dd HH:mm:ss fff");
            if (!ActionTime.DictTime_WindowDetail.ContainsKey(strKey))
            {
                ActionTime.DictTime_WindowDetail.Add(strKey, str);
            }
        }

        public static string Log_WindowDetailDoor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                StringBuilder stringBuilder = new StringBuilder();
                foreach (KeyValuePair<string, string> current in ActionTime.DictTime_WindowDetail)
                {
                    stringBuilder.AppendLine(current.Key + " : " + current.Value);
                }
                return stringBuilder.ToString();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static ActionTime()
        {
            // Both dictionaries exist before first use, so a non-Start call made before any Start
            // adds to an empty dictionary.
            ActionTime.DictTime_SMInvoiceDetailDoor = new Dictionary<string, string>();
            ActionTime.DictTime_WindowDetail = new Dictionary<string, string>();
        }
    }
}
