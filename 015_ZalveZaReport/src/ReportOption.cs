/*
 * Holds a report's option settings and converts them to and from an XML text form. The constructor
 * passes the text through ParameterDataSetName.ConvertToXMLString, loads it, and fills each
 * property from the matching child element of the root. ToString writes all six elements under a
 * ReportOption root and passes the XML through ParameterDataSetName.ConvertToNormalString. Text
 * that fails to load or parse becomes the Description, and ParameterDataSetName is reset to an
 * empty one; settings already read before the failure keep their values.
 */
using System;
using System.Xml;

namespace ZalveZa.Report
{
    /// <summary>
    /// 报表的设置
    /// </summary>
    internal class ReportOption
    {
        private String _Description;    //描述
        private Int32 _PageRowCount = 0;//分页行数
        private Boolean _IsPageSubtotal;//小计分页打印
        private Boolean _IsPageTotal = false;//合计分页打印
        private Boolean _IsFillBlank;//数据不足补空行
        private ParameterDataSetName _ParameterDataSetName = null;//可列印数据集

        //描述
        public String Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        //分页行数
        public Int32 PageRowCount
        {
            get { return _PageRowCount; }
            set { _PageRowCount = value; }
        }

        //小计分页打印
        public Boolean IsPageSubtotal
        {
            get { return _IsPageSubtotal; }
            set { _IsPageSubtotal = value; }
        }

        //合计分页打印
        public Boolean IsPageTotal
        {
            get { return _IsPageTotal; }
            set { _IsPageTotal = value; }
        }

        //数据不足补空行
        public Boolean IsFillBlank
        {
            get { return _IsFillBlank; }
            set { _IsFillBlank = value; }
        }

        //可列印数据集
        public ParameterDataSetName ParameterDataSetName
        {
            get { return _ParameterDataSetName; }
        }

        public ReportOption(String text)
        {
            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                // With no resolver, external resources referenced by the option text are not
                // fetched while loading.
                xmlDocument.XmlResolver = null;

                String innerXml = ParameterDataSetName.ConvertToXMLString(text);
                xmlDocument.LoadXml(innerXml);
                // Unknown elements are ignored and missing ones keep their field defaults (a missing
                // ParameterDataSetName becomes an empty one), so older option text without some
                // elements still loads.
                foreach (XmlNode node in xmlDocument.DocumentElement.ChildNodes)
                {
                    switch (node.Name)
                    {
                        case "Description":
                            Description = node.InnerText;
                            break;
                        case "PageRowCount":
                            // Int32.Parse and Boolean.Parse throw on text they cannot read, such
                            // as "yes" for a flag, which sends the whole text to the catch below.
                            PageRowCount = Int32.Parse(node.InnerText);
                            break;
                        case "IsPageSubtotal":
                            IsPageSubtotal = Boolean.Parse(node.InnerText);
                            break;
                        case "IsPageTotal":
                            IsPageTotal = Boolean.Parse(node.InnerText);
                            break;
                        case "IsFillBlank":
                            IsFillBlank = Boolean.Parse(node.InnerText);
                            break;
                        case "ParameterDataSetName":
                            _ParameterDataSetName = ParameterDataSetName.FromXmlNode(node);
                            break;
                        default:
                            break;
                    }
                }
                if (_ParameterDataSetName == null)
                {
                    _ParameterDataSetName = new ParameterDataSetName();
                }
            }
            catch
            {
                // Any failure, including text that is not XML at all, keeps the raw text as the
                // description.
                _Description = text;
                _ParameterDataSetName = new ParameterDataSetName();
            }
        }

        /// <summary>
        /// Writes every setting, defaults included, so the text can be read back by the
        /// constructor; booleans come out as True or False, which Boolean.Parse accepts.
        /// </summary>
        public override string ToString()
        {
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.LoadXml("<ReportOption></ReportOption>");

            XmlNode descriptionNode = xmlDocument.CreateElement("Description");
            descriptionNode.InnerText = Description;
            xmlDocument.DocumentElement.AppendChild(descriptionNode);

            XmlNode pageRowCountNode = xmlDocument.CreateElement("PageRowCount");
            pageRowCountNode.InnerText = PageRowCount.ToString();
            xmlDocument.DocumentElement.AppendChild(pageRowCountNode);

            XmlNode isPageSubtotalNode = xmlDocument.CreateElement("IsPageSubtotal");
            isPageSubtotalNode.InnerText = IsPageSubtotal.ToString();
            xmlDocument.DocumentElement.AppendChild(isPageSubtotalNode);

            XmlNode isPageTotalNode = xmlDocument.CreateElement("IsPageTotal");
            isPageTotalNode.InnerText = IsPageTotal.ToString();
            xmlDocument.DocumentElement.AppendChild(isPageTotalNode);

            XmlNode isFillBlankNode = xmlDocument.CreateElement("IsFillBlank");
            isFillBlankNode.InnerText = IsFillBlank.ToString();
            xmlDocument.DocumentElement.AppendChild(isFillBlankNode);

            XmlNode parameterDataSetNameNode = xmlDocument.CreateElement("ParameterDataSetName");
            // This dereferences ParameterDataSetName, which the constructor always sets, using an
            // empty one when the loaded XML had no ParameterDataSetName element.
            ParameterDataSetName.AppendToXmlNode(parameterDataSetNameNode);
            xmlDocument.DocumentElement.AppendChild(parameterDataSetNameNode);

            // The XML is passed through ConvertToNormalString before it is returned, while the
            // constructor passes incoming text through ConvertToXMLString before loading it.
            return ParameterDataSetName.ConvertToNormalString(xmlDocument.InnerXml);
        }
    }
}
