/*
 * Loads per-language WPF resource dictionaries from subfolders of a local folder. A language is
 * applied by copying its entries into the default dictionary supplied at construction, which
 * GetString then reads. InitializeLanguage must run first: it fills the language list, picks the
 * current language and calls ChangeLanguage. ChangeLanguage sets the thread culture, saves the
 * choice to the registry and raises LanguageChangedEvent; the same registry value is read at
 * start, so a choice made once is restored next time.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Threading;
using System.Collections;
using System.Linq;
using System.Globalization;
using System.IO;
using System.Windows.Markup;
using CYSAREX.Common.Helper;
using Microsoft.Win32;

namespace CYSAREX.Service
{
    /// <summary>
    /// One entry per language folder: Flag is the folder name, and Header and Info come from the
    /// "language_name" and "language" entries of its dictionary; Info stays null when no specific
    /// culture has that name.
    /// </summary>
    public class LanguageInfo
    {
        public string Header { get; set; }
        public string Flag { get; set; }
        public Uri Icon { get; set; }
        public CultureInfo Info { get; set; }
        public ResourceDictionary Resource { get; set; }
    }

    public class LanguageService : ILanguageService
    {
        public event EventHandler LanguageChangedEvent;

        private List<LanguageInfo> _LanguageInfos = new List<LanguageInfo>();

        private LanguageInfo _CurrentLanguage;

        private ResourceDictionary _DefaultRD;

        public LanguageService(ResourceDictionary rd)
        {
            this._DefaultRD = rd;
        }

        public void InitializeLanguage(string localFolder)
        {
            try
            {
                // The saved flag read here is compared with the folder names below and is written
                // back by ChangeLanguage.
                var flag = RegistryHelper.GetRegistryData(Registry.LocalMachine, @"SoftWare\Microsoft\Windows\CurrentVersion\Uninstall\{GaltaNix iOS Data Recovery}_is1", "Inno Setup: Language");
                IList<CultureInfo> cultureInfos = CultureInfo.GetCultures(CultureTypes.SpecificCultures).ToList();
                var names = Directory.GetDirectories(localFolder);
                foreach (var folder in names)
                {
                    ResourceDictionary rd = new ResourceDictionary();
                    // Each folder must contain a XAML file named after the folder, such as
                    // "fr/fr.xaml" for a folder "fr". Setting Source loads it, and a missing or
                    // invalid file throws, ending the whole scan.
                    rd.Source = new Uri(Path.Combine(folder, Path.GetFileNameWithoutExtension(folder) + ".xaml"));
                    LanguageInfo li = new LanguageInfo()
                    {
                        Flag = Path.GetFileNameWithoutExtension(folder),
                        Icon = new Uri($"pack://application:,,,/iCareFone;component/Languages/{Path.GetFileNameWithoutExtension(folder)}/{Path.GetFileNameWithoutExtension(folder)}.png", UriKind.RelativeOrAbsolute),
                        Resource = rd
                    };
                    int temp = 0;
                    // The loop stops once both keys have been found; until then it walks the
                    // dictionary entries.
                    foreach (DictionaryEntry entry in rd)
                    {
                        if (entry.Key.Equals("language_name"))
                        {
                            li.Header = entry.Value as string;
                            temp++;
                        }
                        else if (entry.Key.Equals("language"))
                        {
                            // Matching uses the exact culture name, for example "en-US"; neutral
                            // names such as "en" are not among the specific cultures and leave
                            // Info null.
                            li.Info = cultureInfos.ToList().Find(p => p.Name.Equals(entry.Value));
                            temp++;
                        }
                        if (2 == temp)
                            break;
                    }
                    _LanguageInfos.Add(li);

                    if (Path.GetFileNameWithoutExtension(folder).Equals(flag))
                    {
                        _CurrentLanguage = li;
                    }
                }
                // Fallback order when no folder matches the saved flag: the installed UI culture,
                // then "en-US". If neither is present, _CurrentLanguage stays null and the call
                // below fails, which the catch turns into a XamlParseException.
                if (_CurrentLanguage == null)
                {
                    //在没有系统语言配置的情况下
                    var sysLanguage = CultureInfo.InstalledUICulture.Name;
                    // A language folder whose culture did not resolve has a null Info, and this
                    // lookup skips it.
                    var result = _LanguageInfos.Find(p => p.Info != null && p.Info.Name.Equals(sysLanguage));
                    if (result != null)
                    {
                        _CurrentLanguage = result;
                    }
                    else
                    {
                        _CurrentLanguage = _LanguageInfos.Find(p => p.Info != null && p.Info.Name.Equals("en-US"));
                    }
                }
                ChangeLanguage(_CurrentLanguage);
            }
            catch (Exception ex)
            {
                // Every failure is rethrown as XamlParseException with the original as the inner
                // exception, so callers see one exception type.
                throw new XamlParseException(ex.Message, ex);
            }
        }

        public void ChangeLanguage(LanguageInfo info)
        {
            CultureInfo culture = info.Info;
            // Only the calling thread's cultures change; other threads keep theirs.
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;

            _CurrentLanguage = info;
            RegistryHelper.SetRegistryData(Registry.LocalMachine, @"SoftWare\Microsoft\Windows\CurrentVersion\Uninstall\{GaltaNix iOS Data Recovery}_is1", "Inno Setup: Language", info.Flag);
            // Entries are copied by key: a key present in both dictionaries takes the new value,
            // and a key found only in the previous language keeps its old value. BeginInit and
            // EndInit wrap the batch of changes.
            _DefaultRD.BeginInit();
            foreach (DictionaryEntry entry in info.Resource)
            {
                if (_DefaultRD.Contains(entry.Key))
                {
                    _DefaultRD.Remove(entry.Key);
                }
                _DefaultRD.Add(entry.Key, entry.Value);
            }
            _DefaultRD.EndInit();

            OnLanguageChanged();
        }

        LanguageInfo ILanguageService.GetCurrentLanguageInfo()
        {
            return _CurrentLanguage;
        }

        public LanguageInfo GetLanguageInfo(uint index)
        {
            LanguageInfo info = null;
            // index is unsigned, so the lower bound always holds; an index at or past the count
            // returns null.
            if (0 <= index && index < _LanguageInfos.Count)
            {
                info = _LanguageInfos[(int)index];
            }
            return info;
        }

        public uint GetLanguageCount()
        {
            return (uint)_LanguageInfos.Count;
        }

        public string GetCurrentLanguageFlag()
        {
            string flag = null;
            if (_CurrentLanguage != null)
            {
                flag = _CurrentLanguage.Flag;
            }
            return flag;
        }

        /// <summary>
        /// A missing key returns the key itself, and a literal backslash followed by n in the
        /// resource text becomes a newline. An empty or non-string value falls back to the language
        /// whose Header is "English", and then to the key if that also has nothing. The fallback
        /// text does not get the newline replacement.
        /// </summary>
        public string GetString(string key)
        {
            if (!_DefaultRD.Contains(key))
            {
                return key;
            }
            string content = _DefaultRD[key] as string;
            if (!string.IsNullOrEmpty(content))
            {
                content = content.Replace("\\n", "\n");
            }

            if (string.IsNullOrEmpty(content))
            {
                foreach (var item in _LanguageInfos)
                {
                    if (item.Header == "English")
                    {
                        content = item.Resource[key] as string;
                        break;
                    }
                }

                if (string.IsNullOrEmpty(content))
                {
                    content = key;
                }
            }

            return content;
        }

        private void OnLanguageChanged()
        {
            LanguageChangedEvent?.Invoke(this, new EventArgs());
        }
    }
}
