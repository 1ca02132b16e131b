/*
 * Language contract: initialize from a local folder, read languages by a UInt32 index below
 * GetLanguageCount, switch with ChangeLanguage and look up strings by key. LanguageChangedEvent
 * reports a switch.
 */
using System;

namespace CYSAREX.Service
{
    public interface ILanguageService
    {
        event EventHandler LanguageChangedEvent;

        void InitializeLanguage(String localFolder);

        void ChangeLanguage(LanguageInfo info);

        LanguageInfo GetCurrentLanguageInfo();

        LanguageInfo GetLanguageInfo(UInt32 index);

        UInt32 GetLanguageCount();

        String GetCurrentLanguageFlag();

        String GetString(String key);
    }
}
