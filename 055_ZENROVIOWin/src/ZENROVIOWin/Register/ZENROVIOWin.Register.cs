/*
 * Keeps one row of local default values (company, fax, manager name and mobile, serial code,
 * company address) in LocalDefaultValue.xml beside the executable. LoadLocalDefaultValue reads the
 * file into a DataTable, or falls back to an empty six-column table, and caches the result in a
 * static field. SaveLocalDefaultValue edits an existing parsable file in place through
 * XmlDocument. Otherwise it rewrites the file from the cached table, refilled with one new row.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace ZENROVIOWin.Register
{
    internal class LocalDefaultValueManager
    {
        /// <summary>
        /// Set by LoadLocalDefaultValue and reused, cleared and refilled by the rewrite path of
        /// SaveLocalDefaultValue.
        /// </summary>
        private static DataTable localDefaultValue;

        private static string GetFilePath()
        {
            string str = Application.StartupPath;
            // Adds a separator only when the startup path lacks one, so a root folder path does
            // not get a doubled backslash.
            if (!str.EndsWith("\\"))
                str += "\\";
            return str + "LocalDefaultValue.xml";
        }

        private static void AppendIfMissing(XmlDocument xmlDocument, XmlElement parent, string name, object value)
        {
            // The indexer returns the first child element with that name, so an existing field is
            // never duplicated, and a null value adds nothing.
            if (value != null && parent[name] == null)
            {
                XmlElement child = xmlDocument.CreateElement(name);
                child.InnerText = (string)value;
                parent.AppendChild(child);
            }
        }

        public static DataTable LoadLocalDefaultValue()
        {
            DataTable dataTable = null;
            try
            {
                dataTable = new DataTable();
                // DataTable.ReadXml cannot infer a schema, so this depends on the inline schema
                // that the rewrite path writes; any failure, including a missing file, yields the
                // empty six-column table instead.
                dataTable.ReadXml(GetFilePath());
            }
            catch
            {
                dataTable = CreateLocalDefaultValueTable();
            }
            localDefaultValue = dataTable;
            return dataTable;
        }

        public static DataTable CreateLocalDefaultValueTable()
        {
            DataTable dataTable = new DataTable("LocalDefaultValue");
            dataTable.Columns.Add("TSCompany");
            dataTable.Columns.Add("TSFax");
            dataTable.Columns.Add("TSManagerName");
            dataTable.Columns.Add("TSManagerMoblie");
            dataTable.Columns.Add("TSSerialCode");
            dataTable.Columns.Add("TSCompanyAddress");
            return dataTable;
        }

        public static bool SaveLocalDefaultValue(object company, object fax, object managerName, object managerMobile, object serialCode, object companyAddress)
        {
            bool flag = false;
            // An existing readable file is edited in place, keeping its schema; only the first
            // LocalDefaultValue element is updated, and non-null values missing from it are added.
            XmlDocument xmlDocument = new XmlDocument();
            // With no resolver, loading does not fetch external DTDs or entities the file may
            // reference.
            xmlDocument.XmlResolver = null;
            XmlNode dataSetNode = null;
            if (File.Exists(GetFilePath()))
            {
                try
                {
                    xmlDocument.Load(GetFilePath());
                    dataSetNode = xmlDocument.SelectSingleNode("NewDataSet");
                }
                catch (XmlException)
                {
                }
            }
            // Null here when the file is missing, is not well-formed XML or has another root;
            // other load errors such as I/O failures are not caught and propagate.
            if (dataSetNode != null)
            {
                // The root must be NewDataSet, the default DataSet name ReadXml and
                // WriteXml use; non-element children make the cast throw.
                foreach (XmlElement xmlElement in dataSetNode.ChildNodes)
                {
                    if (xmlElement.Name == "LocalDefaultValue")
                    {
                        foreach (XmlElement xmlElement2 in xmlElement.ChildNodes)
                        {
                            if (xmlElement2.Name == "TSCompany")
                                xmlElement2.InnerText = (string)company;
                            else if (xmlElement2.Name == "TSFax")
                                xmlElement2.InnerText = (string)fax;
                            else if (xmlElement2.Name == "TSManagerName")
                                xmlElement2.InnerText = (string)managerName;
                            else if (xmlElement2.Name == "TSManagerMoblie")
                                xmlElement2.InnerText = (string)managerMobile;
                            else if (xmlElement2.Name == "TSSerialCode")
                                xmlElement2.InnerText = (string)serialCode;
                            else if (xmlElement2.Name == "TSCompanyAddress")
                                xmlElement2.InnerText = (string)companyAddress;
                        }
                        AppendIfMissing(xmlDocument, xmlElement, "TSCompany", company);
                        AppendIfMissing(xmlDocument, xmlElement, "TSFax", fax);
                        AppendIfMissing(xmlDocument, xmlElement, "TSManagerName", managerName);
                        AppendIfMissing(xmlDocument, xmlElement, "TSManagerMoblie", managerMobile);
                        AppendIfMissing(xmlDocument, xmlElement, "TSSerialCode", serialCode);
                        AppendIfMissing(xmlDocument, xmlElement, "TSCompanyAddress", companyAddress);
                        break;
                    }
                }
                xmlDocument.Save(GetFilePath());
            }
            else
            {
                if (localDefaultValue == null)
                    localDefaultValue = CreateLocalDefaultValueTable();
                // Clearing first keeps exactly one row, so values from an earlier load or save are
                // replaced rather than added to.
                localDefaultValue.Clear();
                DataRow row = localDefaultValue.NewRow();
                row["TSCompany"] = company;
                row["TSFax"] = fax;
                row["TSManagerName"] = managerName;
                row["TSManagerMoblie"] = managerMobile;
                row["TSSerialCode"] = serialCode;
                row["TSCompanyAddress"] = companyAddress;
                localDefaultValue.Rows.Add(row);
                localDefaultValue.AcceptChanges();
                // Deleting first replaces a file that exists but could not be parsed or had the
                // wrong root; File.Delete does nothing when the file is absent.
                File.Delete(GetFilePath());
                // The inline schema is what lets LoadLocalDefaultValue read the file back.
                localDefaultValue.WriteXml(GetFilePath(), XmlWriteMode.WriteSchema);
            }
            return flag;
        }
    }
}
