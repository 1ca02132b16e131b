/*
 * Static entry point that starts an update check for a product in a chosen language and shows the
 * updater window. Each public entry first runs SetLanguage, then stores the product id and owner
 * window in static fields. SetLanguage maps the language to the downloader's flag, merges the
 * shared asset dictionary, applies the ini theme colour and loads the embedded language XML into
 * application resources. The auto-check path asks TCPDownloader to check and shows the window from
 * the completion handler only when an update exists. The menu path shows the window at once.
 * Because all state is static, a later call replaces the language, id and owner that an earlier
 * pending check will use.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Media.Media3D;
using System.Xml;
using TSCommon;
using UpdateCom.EnumAndTemplateSelector;

namespace UpdateCom.Helpers
{
    public class UpdaterHelper
    {
        /// <summary>
        /// This owner is captured by the entry points and read later by the check-finished handler,
        /// which disables it and parents the updater window to it. Null means no owner.
        /// </summary>
        private static Window windowOwner = null;
        /// <summary>
        /// The product id is sent to the downloader as a string and passed to
        /// MainWindow.GetInstance. It stays 0 until an entry point sets it.
        /// </summary>
        private static int productId = 0;
        /// <summary>
        /// This language is used to build the updater window and to switch Arabic to right-to-left.
        /// It stays English until SetLanguage runs.
        /// </summary>
        private static LanguageType languageType = LanguageType.English;
        /// <summary>
        /// This is the flag sent with CheckUpdate. It must match languageType, which SetLanguage
        /// ensures by setting both together.
        /// </summary>
        private static UpdaterLanguage updateLanguagetype = UpdaterLanguage.enUS;
        /// <summary>
        /// Read by SetFontFamilyForWindow when each updater window is constructed. Null leaves
        /// windows on their own font.
        /// </summary>
        internal static System.Windows.Media.FontFamily FontFamily { get; private set; } = null;
        /// <summary>
        /// 设置更新语言和各个ui的Language。
        /// </summary>
        private static void SetLanguage(LanguageType type)
        {
            // The steps after the flag both touch Application.Current, and InitResourceDictionary
            // uses it without a null check, so a WPF Application must already be running.
            updateLanguagetype = GetUpdaterLanguageFlag(type);
            WriteLog(string.Format("Set Lanuage:{0}", type));
            languageType = type;
            InitResourceDictionary();
            InitLanguageResource(type);
        }
        internal static void WriteLog(string log)
        {
            // Each message gets a fixed prefix before it is passed to LogHelper.
            LogHelper.WriteLog("UpdaterHelper Log:" +log);
        }
        #region 单线程界面Api
        /// <summary>
        /// 启动更新
        /// </summary>
        /// <param name="type">语种</param>
        /// <param name="pid">产品id</param>
        /// <param name="owner">Owner窗体，用于设置非活跃状态</param>
        [Obsolete("当前方法已过时，请使用另一重载方法", false)]
        public static void CheckUpdateWithAutoCheck(LanguageType type, int pid, Window owner = null)
        {
            SetLanguage(type);
            productId = pid;
            windowOwner = owner;
            // SetLanguage and the productId assignment must come first, because
            // InitCheckAutoUpdate sends productId and updateLanguagetype as they stand at that
            // moment.
            InitCheckAutoUpdate();
        }
        /// <summary>
        /// 启动更新
        /// </summary>
        /// <param name="culture">语种</param>
        /// <param name="pid">产品id</param>
        /// <param name="winOwner">Owner窗体，用于设置非活跃状态</param>
        public static void CheckUpdateWithAutoCheck(CultureInfo culture, int pid, Window winOwner = null)
        {
            // Culture goes to a flag and then to a language. For example, zh-CN gives "zhcn",
            // which gives Chinese; fr-CA gives "fr", which gives French; null gives "en", which
            // gives English; an unmapped code such as "pl" also ends as English.
            SetLanguage(GetLanguageType(GetCurrentLanguageFlag(culture)));
            productId = pid;
            windowOwner = winOwner;
            InitCheckAutoUpdate();
        }
        [Obsolete("当前方法已过时，请使用另一重载方法", false)]
        public static void CheckUpdateWithMenu(LanguageType type, int pid, Window winOwner = null)
        {
            SetLanguage(type);
            productId = pid;
            windowOwner = winOwner;
            // Dispatcher.Invoke runs the body synchronously on the UI thread, so this can be
            // called from a worker thread and returns once the window has been shown. Show is
            // modeless, so the call does not wait for the updater to close.
            Application.Current.Dispatcher.Invoke(() =>
            {
                MainWindow UpdaterWin = MainWindow.GetInstance(languageType, pid);
                if (winOwner != null)
                {
                    UpdaterWin.Owner = winOwner;
                    // Turning off focus and hit testing keeps the owner from taking mouse input
                    // while the updater is up.
                    winOwner.Focusable = false;
                    winOwner.IsHitTestVisible = false;
                }
                UpdaterWin.Show();
            });
        }
        /// <summary>
        /// 启动更新
        /// </summary>
        /// <param name="culture">语种</param>
        /// <param name="pid">产品id</param>
        /// <param name="winOwner">Owner窗体，用于设置非活跃状态</param>
        public static void CheckUpdateWithMenu(CultureInfo culture, int pid,Window winOwner = null)
        {
            // Same culture mapping as the auto-check overload, but the window is shown straight
            // away, whether or not an update exists.
            SetLanguage(GetLanguageType(GetCurrentLanguageFlag(culture)));
            productId = pid;
            windowOwner = winOwner;
            Application.Current.Dispatcher.Invoke(() =>
            {
                MainWindow UpdaterWin = MainWindow.GetInstance(languageType, pid);
                if (winOwner != null)
                {
                    UpdaterWin.Owner = winOwner;
                    winOwner.Focusable = false;
                    winOwner.IsHitTestVisible = false;
                }
                UpdaterWin.Show();
            });
        }
        #endregion
        #region 读取Ini

        /// <summary>
        /// Reads Updater.ini from the application base directory; a missing file gives an empty
        /// dictionary. Each line containing '=' yields a key made of the text before the first '='
        /// and a value made of the text between the first and second '='. For example,
        /// "ThemeColor=0AB3CB" gives ThemeColor to 0AB3CB, and "a=b=c" gives a to b. Nothing is
        /// trimmed, so "ThemeColor = 0AB3CB" gives the key "ThemeColor " with a trailing space. The
        /// first occurrence of a key wins, and section headers are ignored unless they contain '='.
        /// </summary>
        internal static Dictionary<string, string> ReadIniData()
        {
            var updateIniPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Updater.ini");
            Dictionary<string, string> dataDic = new Dictionary<string, string>();

            if (File.Exists(updateIniPath))
            {
                using (FileStream fileStream = new FileStream(updateIniPath, FileMode.Open, FileAccess.Read))
                {
                    using (StreamReader streamReader = new StreamReader(fileStream))
                    {
                        var line = streamReader.ReadLine();
                        while (line != null)
                        {
                            if (line.Contains("=") && !dataDic.ContainsKey(line.Split('=')[0]))
                            {
                                dataDic.Add(line.Split('=')[0], line.Split('=')[1]);
                            }
                            line = streamReader.ReadLine();
                        }

                    }
                }
            }
            return dataDic;
        }


        #endregion
        #region TSCommon CheckUpdate API

        #region 自动检查更新
        /// <summary>
        /// 自动检查更新调用的api接口
        /// </summary>
        private static void InitCheckAutoUpdate()
        {
            // Removing the handler before adding it keeps at most one subscription even when this
            // runs repeatedly. Removing a handler that is not attached does nothing.
            TCPDownloader.Instance().CheckFinishedValidEvent -= UpdaterHelper_CheckFinishedValidEvent;
            TCPDownloader.Instance().CheckFinishedValidEvent += UpdaterHelper_CheckFinishedValidEvent;
            // The id goes out as text, so 123 is sent as "123".
            TCPDownloader.Instance().CheckUpdate(productId.ToString(), updateLanguagetype);
        }
        /// <summary>
        /// 获取Updater.Lan路径下的语言包文件名
        /// 语言包的名字都以：Lan_Languge.xml格式。
        /// Lan是Lanuage的简称，后续Languge指的是语言包的名字见下文中Zh-CN.xml（中文简体）
        /// </summary>
        /// <returns>ex:zhcn 中文简体 en 英文（美国）等等</returns>
        internal static string GetLangugeFlag(LanguageType type)
        {
            // Returns the middle part of the embedded resource name, so Chinese loads
            // "UpdateCom.Lan.zhcn.xml" and Korean loads "UpdateCom.Lan.kr.xml". English and any
            // unlisted value give "en".
            switch (type)
            {
                case LanguageType.CNTaiWan:
                    return "zhtw";
                case LanguageType.Chinese:
                    return "zhcn";
                case LanguageType.Italian:
                    return "it";
                case LanguageType.Arabic:
                    return "ar";
                case LanguageType.Portuguese:
                    return "pt";
                case LanguageType.Russian:
                    return "ru";
                case LanguageType.Japanese:
                    return "ja";
                case LanguageType.French:
                    return "fr";
                case LanguageType.Spanish:
                    return "es";
                case LanguageType.German:
                    return "de";
                case LanguageType.Korean:
                    return "kr";
                case LanguageType.Dutch:
                    return "nl";
                case LanguageType.Thai:
                    return "th";
                case LanguageType.Turkish:
                    return "tr";
                case LanguageType.Indonesian:
                    return "id";
                case LanguageType.Hindi:
                    return "hi";
                case LanguageType.English:
                default:
                    return "en";
            }
        }
        /// <summary>
        /// 通过twoLetterISOLanguageName获得玩家游戏中对应的语言包名字
        /// </summary>
        private static LanguageType GetLanguageType(string twoLetterISOLanguageName)
        {
            // Input is either "zhcn" or "zhtw" from GetCurrentLanguageFlag, or a two-letter ISO
            // code. Matching is case-sensitive, and every unlisted code, including a plain "zh",
            // gives English.
            switch (twoLetterISOLanguageName)
            {
                case "ar":
                    return LanguageType.Arabic;
                case "de":
                    return LanguageType.German;
                case "en":
                    return LanguageType.English;
                case "es":
                    return LanguageType.Spanish;
                case "fr":
                    return LanguageType.French;
                case "it":
                    return LanguageType.Italian;
                case "ja":
                    return LanguageType.Japanese;
                case "pt":
                    return LanguageType.Portuguese;
                case "ru":
                    return LanguageType.Russian;
                case "zhcn":
                    return LanguageType.Chinese;
                case "zhtw":
                    return LanguageType.CNTaiWan;
                case "nl":
                    return LanguageType.Dutch;
                case "ko":
                    return LanguageType.Korean;
                case "id":
                    return LanguageType.Indonesian;
                case "hi":
                    return LanguageType.Hindi;
                case "tr":
                    return LanguageType.Turkish;
                case "th":
                    return LanguageType.Thai;
                default:
                    return LanguageType.English;
            }
        }
        /// <summary>
        /// 通过Updater.Lan的xml语言包文件获得当前游戏语言包
        /// </summary>
        private static string GetCurrentLanguageFlag(CultureInfo cultureInfo)
        {
            // Chinese cultures are told apart by ThreeLetterWindowsLanguageName, because
            // TwoLetterISOLanguageName is "zh" for both scripts. A culture matching zh-Hans
            // returns "zhcn", one matching zh-TW returns "zhtw", and any other Chinese culture
            // falls through to "zh". Other cultures return their ISO code, for example de-AT gives
            // "de".
            if (cultureInfo == null)
            {
                return "en";
            }
            else
            {
                CultureInfo cultureInfoZhCN = new CultureInfo("zh-Hans");
                CultureInfo cultureInfoZhTw = new CultureInfo("zh-TW");

                if (cultureInfoZhCN.ThreeLetterWindowsLanguageName == cultureInfo.ThreeLetterWindowsLanguageName)
                {
                    return "zhcn";
                }
                else if (cultureInfoZhTw.ThreeLetterWindowsLanguageName == cultureInfo.ThreeLetterWindowsLanguageName)
                {
                    return "zhtw";
                }
                return cultureInfo.TwoLetterISOLanguageName;
            }
        }

        /// <summary>
        /// 通过语言包的名字转化为获取Updater更新文件时所需的参数
        /// </summary>
        internal static UpdaterLanguage GetUpdaterLanguageFlag(LanguageType type)
        {
            // Maps each language to the TSCommon UpdaterLanguage value sent with the check.
            // Anything unlisted is sent as enUS.
            switch (type)
            {
                case LanguageType.Arabic:
                    return UpdaterLanguage.ar;
                case LanguageType.German:
                    return UpdaterLanguage.deDE;
                case LanguageType.Spanish:
                    return UpdaterLanguage.esES;
                case LanguageType.French:
                    return UpdaterLanguage.frFR;
                case LanguageType.Japanese:
                    return UpdaterLanguage.jaJP;
                case LanguageType.Portuguese:
                    return UpdaterLanguage.ptBR;
                case LanguageType.Russian:
                    return UpdaterLanguage.ruRU;
                case LanguageType.Chinese:
                    return UpdaterLanguage.zhCN;
                case LanguageType.CNTaiWan:
                    return UpdaterLanguage.zhTw;
                case LanguageType.Italian:
                    return UpdaterLanguage.itIT;
                case LanguageType.Korean:
                    return UpdaterLanguage.koKR;
                case LanguageType.English:
                    return UpdaterLanguage.enUS;
                case LanguageType.Dutch:
                    return UpdaterLanguage.nlNL;
                case LanguageType.Hindi:
                    return UpdaterLanguage.hiIN;
                case LanguageType.Indonesian:
                    return UpdaterLanguage.id;
                case LanguageType.Turkish:
                    return UpdaterLanguage.trTR;
                case LanguageType.Thai:
                    return UpdaterLanguage.th;
                default:
                    return UpdaterLanguage.enUS;
            }
        }
        /// <summary>
        /// Only ErrorCode 0 with IsCanUpdate true opens the window, in the CheckDone_HasNew state.
        /// A failed check, or one that finds nothing new, shows nothing. The handler detaches
        /// itself from the sending TCPDownloader on every completion, so each InitCheckAutoUpdate
        /// gets one callback.
        /// </summary>
        private static void UpdaterHelper_CheckFinishedValidEvent(object sender, CheckFinishedEventArgs args)
        {
            if (args.ErrorCode == 0)
            {
                if ((TCPDownloader.Instance()).IsCanUpdate())
                {
                    // The window is created and shown through the dispatcher because WPF windows
                    // must be built on the UI thread, whichever thread raises the event.
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        MainWindow UpdaterWin = MainWindow.GetInstance(languageType, productId);
                        UpdaterWin.SetCurrentUpdateState(EnumAndTemplateSelector.UpdateState.CheckDone_HasNew);
                        // Only Arabic is switched to right-to-left here.
                        if (languageType == LanguageType.Arabic)
                        {
                            UpdaterWin.FlowDirection = FlowDirection.RightToLeft;
                        }
                        if (windowOwner != null)
                        {
                            // The owner is disabled and set before Show, matching the menu path.
                            windowOwner.IsHitTestVisible = false;
                            windowOwner.Focusable = false;
                            UpdaterWin.Owner = windowOwner;
                        }
                        UpdaterWin.Show();
                    });
                }
            }
            ((TCPDownloader)sender).CheckFinishedValidEvent -= UpdaterHelper_CheckFinishedValidEvent;
        }
        #endregion
        #endregion
        #region Init资源
        /// <summary>
        /// 加载对应语种的xml内存
        /// </summary>
        private static void InitLanguageResource(LanguageType type)
        {
            // The resource name is built from GetLangugeFlag, so German loads
            // "UpdateCom.Lan.de.xml". If no such resource exists, the method returns and the
            // strings already in application resources stay in place.
            var stream = Assembly.GetExecutingAssembly()
                .GetManifestResourceStream(string.Format("UpdateCom.Lan.{0}.xml", GetLangugeFlag(type)));
            if (stream == null)
            {
                return;
            }
            // CloseInput makes disposing the reader also close the resource stream, so the finally
            // block releases both.
            var reader = XmlReader.Create(stream, new XmlReaderSettings { CloseInput = true });
            if (reader == null)
            {
                stream.Dispose();
                return;
            }
            if (Application.Current == null)
            {
                reader.Dispose();
                return;
            }

            try
            {
                // ReadElementString leaves the reader on the node after the closing tag. If that
                // node is itself an item start tag, calling Read would skip it, so the condition
                // handles an item the reader already sits on before calling Read. For example, two
                // items with no whitespace between them are both loaded.
                while ((reader.NodeType == XmlNodeType.Element && reader.Name.Equals("item")) || reader.Read())
                {
                    if (XmlNodeType.Element == reader.NodeType)
                    {
                        if (reader.Name.Equals("item"))
                        {
                            var tempKey = reader.GetAttribute("Key");
                            // The value is the element's text with surrounding whitespace trimmed.
                            // An item with child elements makes ReadElementString throw, which
                            // ends loading; items already stored stay.
                            var tempValue = reader.ReadElementString().Trim();

                            // Each item is stored on the UI thread through its own Invoke.
                            // Existing keys are overwritten, so calling again with another
                            // language replaces matching strings, while keys absent from the new
                            // file keep their old text.
                            Application.Current.Dispatcher.Invoke(() =>
                            {
                                if (!Application.Current.Resources.Contains(tempKey))
                                {
                                    Application.Current.Resources.Add(tempKey, tempValue);
                                }
                                else
                                {
                                    Application.Current.Resources[tempKey] = tempValue;
                                }
                            });

                        }
                    }
                }
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Dispose();
                    reader = null;
                }
            }
        }
        /// <summary>
        /// 初始化项目中同名的资源，同时使用进行合并字典。
        /// </summary>
        private static void InitResourceDictionary()
        {
            Application.Current.Dispatcher.Invoke(() =>
           {

               // Checking the source path before merging keeps repeated SetLanguage calls from
               // adding the shared asset dictionary more than once.
               if (!Application.Current.Resources.MergedDictionaries.Any(x => x.Source != null && x.Source.OriginalString.Contains("/WPFAssets;component/Assets.xaml")))
               {
                   Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary { Source = new Uri("pack://application:,,,/WPFAssets;component/Assets.xaml", UriKind.RelativeOrAbsolute) });
               }

               var bc = new System.Windows.Media.BrushConverter();
               var iniDict = ReadIniData();
               // The ini value is treated as six hex digits of RGB with alpha forced to FF. For
               // example, ThemeColor=0AB3CB becomes "#FF0AB3CB", which is also the colour used
               // when the key is absent.
               System.Windows.Media.SolidColorBrush themeColor = (System.Windows.Media.SolidColorBrush)bc.ConvertFromString(iniDict.ContainsKey("ThemeColor") ? "#FF" + iniDict["ThemeColor"] : "#FF0AB3CB");
               ResetResource("Assets_App.ColorBrush.Button.Normal", themeColor);

           });

        }
        /// <summary>
        /// 重置资源
        /// </summary>
        private static void ResetResource(string resourceKey, object resourceValue)
        {
            // Writing to the application's top-level dictionary wins over the same key in merged
            // dictionaries, because top-level entries are searched first. This is how the theme
            // colour overrides the value from the shared asset dictionary.
            ResourceDictionary resDict = Application.Current.Resources;
            resDict.BeginInit();
            if (resDict.Contains(resourceKey))
            {
                resDict.Remove(resourceKey);
            }

            resDict[resourceKey] = resourceValue;
            resDict.EndInit();
        }
        #endregion
        /// <summary>
        /// 设置字体
        /// </summary>
        public static void SetFontFamily(System.Windows.Media.FontFamily obj)
        {
            // The font is read only when a window is constructed, so it must be set before the
            // updater or dialog windows are created. Windows already open keep their font.
            FontFamily = obj;
        }
        /// <summary>
        /// 设置更新窗体字体
        /// </summary>
        internal static void SetFontFamilyForWindow(Window win)
        {
            // A null font leaves the window's own font untouched.
            if (FontFamily != null)
            {
                win.FontFamily = FontFamily;
            }
        }
    }
}
