// Creates each module's start class (Factory/AssemblyStart) built into the client: its constructor joins
// the module's page factory (RequestPage.GetPageEvent) and its other hooks. SBBase (067) has no start class;
// its PageFactory.GetPage is joined here.
using System;
using System.Reflection;
using ZalveZa.BaseType;

namespace ZalveZa.MainForm
{
    public static class ModuleLoader
    {
        private static bool loaded;

        public static void Load()
        {
            if (loaded) return;
            loaded = true;
            Assembly client = typeof(RequestPage).Assembly;
            foreach (Type type in client.GetTypes())
                if (type.Name == "AssemblyStart" && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null)
                    Activator.CreateInstance(type);
            Type sbPageFactory = client.GetType("ZalveZa.SBBase.PageFactory");
            if (sbPageFactory != null)
                RequestPage.GetPageEvent += (RequestPage.GetPageEventHandle)Delegate.CreateDelegate(
                    typeof(RequestPage.GetPageEventHandle), sbPageFactory.GetMethod("GetPage", BindingFlags.Public | BindingFlags.Static));
        }
    }
}
