/*
 * Static helpers that open a URL or file path through the Windows shell.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;

namespace CYSAREX.Service.UtilFunc
{
    public class UtilFunc
    {
        public static void OpenWebSite(string url)
        {
            if(string.IsNullOrEmpty(url))
            {
                return;
            }

            try
            {
                System.Diagnostics.Process.Start(url);
            }
            catch(Exception ex)
            {
                // If the shell start throws, rundll32 is run with shell32.dll's OpenAs_RunDLL
                // entry and the path; an exception from that call reaches the caller.
                string brow = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.System), "shell32.dll");
                brow = brow + ",OpenAs_RunDLL " + url;
                System.Diagnostics.Process.Start("rundll32.exe", brow);
            }
        }

        public static void OpenFileWithSystemTool(string path)
        {
            UtilFunc.OpenWebSite(path);
        }
    }
}
