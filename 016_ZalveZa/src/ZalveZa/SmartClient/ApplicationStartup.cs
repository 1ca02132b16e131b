/*
 * Reads a list of application files and display names from AppList.Config, beside the running
 * assembly, into a two-column DataTable, and can rewrite that file with a single default entry.
 * makeTableSchema supplies the same schema for reading and for writing, so XML written by one path
 * is read back by the other. FileIcon fetches the shell icon associated with a file path through
 * Win32 calls and returns a managed copy.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using System.IO;
using System.Runtime.InteropServices;
using System.Drawing;

namespace ZalveZa.SmartClient
{
    internal class AppList
    {
        public static DataTable getAppList()
        {
            //Get the assembly's executing path
            string xmlFile = Assembly.GetExecutingAssembly().Location;
            //Trim out the assembly name (through the last directory separator).
            xmlFile = xmlFile.Substring( 0, xmlFile.LastIndexOf( Path.DirectorySeparatorChar ) );
            // A backslash is added only when the folder path lacks one: C:\App\bin\X.dll trims to
            // C:\App\bin and becomes C:\App\bin\AppList.Config.
            xmlFile = xmlFile + ( xmlFile.EndsWith( "\\" ) ? "" : "\\" ) + "AppList.Config";

            DataTable config = null;
            // Returns null, not an empty table, when the file does not exist.
            if( File.Exists( xmlFile ) )
            {
                config = AppList.makeTableSchema();
                //get the xml file info, put into a DataTable
                config.ReadXml( xmlFile );
            }

            return config;
        }

        /// <summary>
        /// 生成DataSet的结构
        /// </summary>
        private static DataTable makeTableSchema()
        {
            // ReadXml matches rows by this table name, which WriteXml also uses as the element
            // name, so both paths must keep the same name.
            DataTable appListDT = new DataTable( "AppListConfig" );
            appListDT.Columns.Add( "AppFile", typeof( string ) );
            appListDT.Columns.Add( "AppName", typeof( string ) );
            return appListDT;
        }

        /// <summary>
        /// 将.config文件写到根目录下
        /// </summary>
        private static void createAutoStartFiles()
        {
            string xmlFile = Assembly.GetExecutingAssembly().Location;
            xmlFile = xmlFile.Substring( 0, xmlFile.LastIndexOf( Path.DirectorySeparatorChar ) );
            xmlFile = xmlFile + ( xmlFile.EndsWith( "\\" ) ? "" : "\\" ) + "AppList.Config";
            // The old file is deleted so the list holds only the one default row written below.
            if( File.Exists( xmlFile ) )
                File.Delete( xmlFile );

            DataTable startupTable = AppList.makeTableSchema();
            DataRow newRow = startupTable.NewRow();
            newRow["AppFile"] = "ZalveZa.MainForm.exe";
            newRow["AppName"] = "杜特M3";
            startupTable.Rows.Add( newRow );
            startupTable.AcceptChanges();
            //写入根目录下
            startupTable.WriteXml( xmlFile );
        }
    }

    internal class FileIcon
    {
        private const uint FILE_ATTRIBUTE_NORMAL = 0x80;
        private const uint SHGFI_ICON = 0x100;
        private const uint SHGFI_TYPENAME = 0x400;

        [DllImport( "shell32.dll", EntryPoint = "ExtractIcon" )]
        private static extern int ExtractIcon( IntPtr hInst, string lpszExeFileName, int nIconIndex );

        [DllImport( "shell32.dll", EntryPoint = "SHGetFileInfo" )]
        private static extern IntPtr SHGetFileInfo( string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags );

        [DllImport( "User32.dll", EntryPoint = "DestroyIcon" )]
        private static extern int DestroyIcon( IntPtr hIcon );

        /// <summary>
        /// 获取文件关联的图标
        /// </summary>
        public static Icon GetFileIcon( string fileName )
        {
            Icon icon = null;
            SHFILEINFO fileInfo = new SHFILEINFO();
            try
            {
                // Asks the shell for the icon and the type name; the struct size tells the shell
                // how much it may fill.
                SHGetFileInfo( fileName, FILE_ATTRIBUTE_NORMAL, ref fileInfo, ( uint )Marshal.SizeOf( fileInfo ), SHGFI_ICON | SHGFI_TYPENAME );
                // Clone makes an icon independent of the native handle, which DestroyIcon then
                // releases.
                icon = ( Icon )Icon.FromHandle( fileInfo.hIcon ).Clone();
                DestroyIcon( fileInfo.hIcon );
            }
            catch
            {
            }
            // Any exception leaves icon null, so callers get null for a file the shell cannot
            // describe.
            return icon;
        }

        /// <summary>
        /// Field order and the fixed string lengths of 260 and 80 characters match the layout
        /// SHGetFileInfo writes into.
        /// </summary>
        private struct SHFILEINFO
        {
            public IntPtr hIcon;
            public IntPtr iIcon;
            public uint dwAttributes;
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 260 )]
            public string szDisplayName;
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 80 )]
            public string szTypeName;
        }
    }
}
