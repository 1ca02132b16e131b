/*
 * Looks up localized strings in a XAML resource dictionary and falls back to the key text when
 * there is no entry. The CurrentLanguage field is used when it is set; otherwise the packaged zhcn
 * dictionary is used.
 */
using System;
using System.Windows;
using CYSAREX.ControlLibV2.Enums;

namespace CYSAREX.ControlLibV2.Utils
{
    internal static class LanguageUtil
    {
        private static ResourceDictionary CurrentLanguage;
        internal static ResourceDictionary currentLanguage
        {
            get
            {
                // Each access creates and loads a new dictionary from the component pack URI.
                return new ResourceDictionary() { Source = new Uri($"pack://application:,,,/CYSAREX.ControlLibV2;component/Languages/zhcn.xaml") };
            }
        }
        internal static ResourceDictionary GetLanguage()
        {
            return CurrentLanguage ?? currentLanguage;
        }
        internal static string ToValue(this LanguageKey key)
        {
            var language = GetLanguage();
            if (language == null)
                return key.ToString();
            // Missing entries return the enum name, so untranslated text shows the key itself.
            if (!language.Contains(key.ToString()))
                return key.ToString();
            return language[key.ToString()].ToString();
        }

        internal static string GetValue(string key)
        {
            var language = GetLanguage();
            if (language == null)
                return key;
            // Spaces are stripped to form the resource key, so "Open File" looks up "OpenFile". A
            // miss returns the original key with its spaces.
            var pattern = key.Replace(" ", "");
            if (!language.Contains(pattern))
                return key;

            return language[pattern].ToString();
        }
    }
}
