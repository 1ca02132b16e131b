/*
 * Fills three out strings with the name, features and site listed for the highest enabled
 * RENVATORGreen tier. All three stay empty when web registration is off, when the XML file is
 * absent or when no tier flag is set. Errors raised while reading the elements go to
 * WinFunction.DealWithError and are not rethrown.
 */
using System;
using System.Linq;
using System.IO;
using System.Xml.Linq;
using ZalveZa;
using ZalveZa.Base;
using ZalveZa.UIBase;
using ZalveZa.BaseQuery;
using ZalveZa.PERef;
using System.Windows.Forms;
using ZalveZa.StyleResource;
using ZalveZa.Constants;
using ZalveZa.Framework;

namespace ZalveZa.PageCommon.RENVATORGreenHelp
{
    /// <summary>
    /// Looks up the licensed tier's name, features and site in RENVATORGreenProduct.xml beside the
    /// client executable.
    /// </summary>
    public class RENVATORGreenHelper 
    {
        public void GetProductInfo(out string VersionName, out string VersionFunction, out string VersionSite)
        {
            // Out parameters must be assigned before any early return, so they start empty and are
            // only overwritten on a successful match.
            VersionName = VersionFunction = VersionSite = string.Empty;
            if (!AppConfig.Settings.NeedWebRegister)
                return;
            string startupPath = new StartupPathHelp().WinStartupPath;
            if (!File.Exists(startupPath + @"\RENVATORGreenProduct.xml"))
                return;
            XDocument document = XDocument.Load(startupPath + @"\RENVATORGreenProduct.xml");
            var version = string.Empty;
            // Flags are checked from v5 down, so the highest one set wins: with V4 and V2 both
            // true, version becomes "v4".
            if (CommonHelper.RENVATORGreen_V5)
                version = "v5";
            else if (CommonHelper.RENVATORGreen_V4)
                version = "v4";
            else if (CommonHelper.RENVATORGreen_V3)
                version = "v3";
            else if (CommonHelper.RENVATORGreen_V2)
                version = "v2";
            else if (CommonHelper.RENVATORGreen_V1)
                version = "v1";
            if (string.IsNullOrWhiteSpace(version))
                return;
            try
            {
                // A Version element matches when its lower-cased VersionCode contains the tag
                // anywhere, so "V4-Pro" matches "v4". The query is deferred and runs again for
                // each FirstOrDefault call below.
                var item = from a in document.Descendants("Version")
                           where a.Element("VersionCode").Value.ToLower().Contains(version)
                           select
                            new
                            {
                                VersionName = a.Element("VersionName").Value,
                                VersionFunction = a.Element("VersionFunction").Value,
                                VersionSite = a.Element("VersionSite").Value
                            };

                // With no matching element, FirstOrDefault returns null and the property read
                // throws, which ends in the catch with the outputs left empty.
                VersionName = item.FirstOrDefault().VersionName;
                VersionFunction = item.FirstOrDefault().VersionFunction;
                VersionSite = item.FirstOrDefault().VersionSite;
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }
    }
}
