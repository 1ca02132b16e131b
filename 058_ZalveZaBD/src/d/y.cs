/*
 * Stores six default contact values in an XML file in the parent of the program's startup folder.
 * LoadTable reads that file into a DataTable and keeps the table in a static field. If reading
 * fails, it falls back to an empty six-column table instead. SaveValues edits the existing file's
 * elements in place when the file exists. Otherwise it fills the kept table, or a fresh one, with
 * a single row and writes it out with its schema, the form LoadTable reads back.
 */
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace d
{
    internal partial class y
    {
        /// <summary>
        /// Set by LoadTable and used by SaveValues only when no file exists yet; typed as object,
        /// so it is cast back to DataTable before use.
        /// </summary>
        private static object defaultValueTable;

        public y()
        {
            u.ba.ytt();
            pc(this);
        }

        private static string GetFilePath()
        {
            // For a startup folder such as X:\App\bin this yields X:\App\LocalDefaultValue.xml;
            // the separator check below avoids a doubled backslash when FullName already ends in
            // one.
            string text = new DirectoryInfo(Application.StartupPath).Parent.FullName;
            if (!text.EndsWith("\\"))
            {
                text = text + "\\";
            }
            return text + "LocalDefaultValue.xml";
        }

        public static DataTable LoadTable()
        {
            DataTable result;
            // Any failure while reading, such as a missing or malformed file, yields an empty
            // table with the expected columns rather than an exception, so callers always get a
            // usable table.
            try
            {
                result = new DataTable();
                result.ReadXml(GetFilePath());
            }
            catch
            {
                result = CreateTable();
            }
            defaultValueTable = result;
            return result;
        }

        public static DataTable CreateTable()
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

        public static bool SaveValues(object company, object fax, object managerName, object managerMobile, object serialCode, object companyAddress)
        {
            bool result = false;
            if (File.Exists(GetFilePath()))
            {
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load(GetFilePath());
                // Uses whatever root element the file has, as DataTable.WriteXml names it
                // differently for a standalone table and for a table in an unnamed DataSet.
                XmlNodeList xmlNodeList = xmlDocument.DocumentElement.ChildNodes;
                // Only the first element named LocalDefaultValue is updated, because the break at
                // the end of the body stops the loop after it.
                foreach (XmlNode xmlNode in xmlNodeList)
                {
                    XmlElement xmlElement = (XmlElement) xmlNode;
                    if (xmlElement.Name != "LocalDefaultValue")
                    {
                        continue;
                    }
                    // Child elements with other names are left as they are, and a column that is
                    // absent from the file is not added here.
                    foreach (XmlNode childNode in xmlElement.ChildNodes)
                    {
                        XmlElement xmlElement2 = (XmlElement) childNode;
                        if (xmlElement2.Name == "TSCompany")
                        {
                            xmlElement2.InnerText = (string) company;
                        }
                        else if (xmlElement2.Name == "TSFax")
                        {
                            xmlElement2.InnerText = (string) fax;
                        }
                        else if (xmlElement2.Name == "TSManagerName")
                        {
                            xmlElement2.InnerText = (string) managerName;
                        }
                        else if (xmlElement2.Name == "TSManagerMoblie")
                        {
                            xmlElement2.InnerText = (string) managerMobile;
                        }
                        else if (xmlElement2.Name == "TSSerialCode")
                        {
                            xmlElement2.InnerText = (string) serialCode;
                        }
                        else if (xmlElement2.Name == "TSCompanyAddress")
                        {
                            xmlElement2.InnerText = (string) companyAddress;
                        }
                    }
                    break;
                }
                xmlDocument.Save(GetFilePath());
            }
            else
            {
                if (defaultValueTable == null)
                {
                    defaultValueTable = CreateTable();
                }
                DataTable table = (DataTable) defaultValueTable;
                // Clearing first keeps the written file to exactly one row, even if the table
                // still holds rows from an earlier load or save.
                table.Clear();
                DataRow dataRow = table.NewRow();
                dataRow["TSCompany"] = company;
                dataRow["TSFax"] = fax;
                dataRow["TSManagerName"] = managerName;
                dataRow["TSManagerMoblie"] = managerMobile;
                dataRow["TSSerialCode"] = serialCode;
                dataRow["TSCompanyAddress"] = companyAddress;
                table.Rows.Add(dataRow);
                table.AcceptChanges();
                File.Delete(GetFilePath());
                // Writing the schema lets LoadTable's ReadXml rebuild the six columns from the
                // file alone, with no table set up beforehand.
                table.WriteXml(GetFilePath(), XmlWriteMode.WriteSchema);
            }
            return result;
        }

        static y()
        {
            u.ba.ytt();
        }
    }
}
