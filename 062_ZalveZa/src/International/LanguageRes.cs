/*
 * Looks up localized texts in an XML language table that is stored as a project resource and
 * chosen by an enCountry value. The constructor loads the XML once and keeps its root "Language"
 * element in m_GeneralNode. Every lookup starts there: the private GetNode walks down up to five
 * named levels, and GetString reads the "Text" attribute of a child under the node it reaches. The
 * public Get and GetNode overloads check their arguments, call these helpers and turn any
 * exception into an errorMsg string. Lookups on an object whose load failed return "" or null.
 */
using System;
using System.Resources;
using System.Xml;

using ZalveZa.Properties;


namespace ZalveZa.International
{
    public class LanguageRes
    {
        /// <summary>
        /// Starts as None, so the constructor's comparison loads XML only for a country other than
        /// None; for None, m_GeneralNode stays null.
        /// </summary>
        private enCountry m_LanguageRes = enCountry.None;
        private XmlDocument m_XmlDocLanguage;
        /// <summary>
        /// Root "Language" element and the starting point of every lookup except Get(XmlNode, ...);
        /// while it is null, every other lookup returns "" or null.
        /// </summary>
        private XmlNode m_GeneralNode;
        private string m_sLilbariPathName = "";


        /// <summary>
        /// Gets the resource whose name is the enum value's name, turns it into a string and parses
        /// it as XML. Any failure, such as a missing resource or malformed XML, is swallowed and
        /// leaves m_GeneralNode null rather than throwing.
        /// </summary>
        public LanguageRes(enCountry country)
        {
            try
            {
                if (!(m_LanguageRes == country))
                {
                    m_LanguageRes = country;
                    string languageXml = Resources.ResourceManager.GetObject(m_LanguageRes.ToString()).ToString();
                    m_XmlDocLanguage = new XmlDocument();
                    m_XmlDocLanguage.LoadXml(languageXml);
                    // SelectSingleNode takes an XPath expression, so "Language" matches a root
                    // element of that name; if none exists, this is null and every lookup comes
                    // back empty.
                    m_GeneralNode = (XmlNode) m_XmlDocLanguage.SelectSingleNode("Language");
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Descends one level per argument, each as an XPath step relative to the node before. It
        /// stops at the first null or empty name and ignores any names after it, so ("Menu", "",
        /// "File") returns the Menu node. If a non-empty level is not found, the result becomes
        /// null and deeper levels are skipped. ("Menu", "File", "Open") with no File node therefore
        /// returns null, not Menu.
        /// </summary>
        private XmlNode GetNode(string parentNode1, string parentNode2, string parentNode3, 
            string parentNode4, string parentNode5)
        {
            XmlNode node2ResultNode = null;
            XmlNode node1TempParent = null;
            XmlNode node2TempParent = null;
            XmlNode node3TempParent = null;
            XmlNode node4TempParent = null;
            XmlNode node5TempParent = null;

            if (m_GeneralNode == null)
            {
                return node2ResultNode;
            }

            if ((parentNode1 != null) && (parentNode1 != ""))
            {
                node1TempParent = (XmlNode)m_GeneralNode.SelectSingleNode(parentNode1);
                // The result is overwritten at each level, including with null, so a missing level
                // never yields a shallower node.
                node2ResultNode = node1TempParent;
                if ((parentNode2 != null) && (parentNode2 != "") && (node1TempParent != null))
                {
                    node2TempParent = (XmlNode)node1TempParent.SelectSingleNode(parentNode2);
                    node2ResultNode = node2TempParent;
                    if ((parentNode3 != null) && (parentNode3 != "") && (node2TempParent != null))
                    {
                        node3TempParent = (XmlNode)node2TempParent.SelectSingleNode(parentNode3);
                        node2ResultNode = node3TempParent;
                        if ((parentNode4 != null) && (parentNode4 != "") && (node3TempParent != null))
                        {
                            node4TempParent = (XmlNode)node3TempParent.SelectSingleNode(parentNode4);
                            node2ResultNode = node4TempParent;
                            if ((parentNode5 != null) && (parentNode5 != "") && (node4TempParent != null))
                            {
                                node5TempParent = (XmlNode)node4TempParent.SelectSingleNode(parentNode5);
                                node2ResultNode = node5TempParent;
                            }
                        }
                    }
                }
            }

            return node2ResultNode;
        }

        /// <summary>
        /// Returns the "Text" attribute of the node named childNodeName, looked up under the path
        /// from GetNode, or directly under the root when parentNode1 is empty. Any miss, whether
        /// root, path, child or attribute, gives "". Invalid XPath in a name makes SelectSingleNode
        /// throw, and callers catch that.
        /// </summary>
        private String GetString(string parentNode1, string parentNode2, string parentNode3,
            string parentNode4, string parentNode5, string childNodeName)
        {
            String lsName = "";
            XmlNode node1TempParent = null;
            XmlNode node1AttributeNode = null;
            String s2ResultValue = "";

            if ((m_GeneralNode == null) || (childNodeName == null) || (childNodeName == ""))
            {
                return s2ResultValue;
            }

            // When parentNode1 is empty, the other parent names are not used, matching GetNode's
            // stop at the first empty name.
            if ((parentNode1 != null) && (parentNode1 != ""))
            {
                node1TempParent = GetNode(parentNode1, parentNode2, parentNode3, parentNode4, parentNode5);
                if (node1TempParent != null)
                {
                    node1AttributeNode = (XmlNode)node1TempParent.SelectSingleNode(childNodeName);
                }
            }
            else
            {
                node1AttributeNode = (XmlNode)m_GeneralNode.SelectSingleNode(childNodeName);
            }

            // A child without a "Text" attribute counts as not found and gives "", not an error.
            if ((node1AttributeNode != null) && (((XmlAttributeCollection)node1AttributeNode.Attributes)["Text"] != null))
            {
                lsName = ((((XmlAttributeCollection)node1AttributeNode.Attributes)["Text"]).Value).ToString();
            }
            s2ResultValue = lsName;

            return s2ResultValue;

        }

        /// <summary>
        /// Five-level lookup. Unless all five parent names are non-empty, the method returns "" and
        /// leaves errorMsg empty, so a caller cannot tell a bad argument from a missing entry.
        /// Unlike the child-only and XmlNode overloads, it keeps a literal backslash-n as two
        /// characters.
        /// </summary>
        public String Get(string parentNode1, string parentNode2, string parentNode3, 
            string parentNode4, string parentNode5, string childNodeName, out string errorMsg)
        {
            String s2ResultValue = "";
            errorMsg = "";
            try
            {
                // All five parent names must be given; with any one empty or null, GetString is
                // not called.
                if (((parentNode1 != null) && (parentNode1 != "")) && (
                    (parentNode2 != null) && (parentNode2 != "")) && (
                    (parentNode3 != null) && (parentNode3 != "")) && (
                    (parentNode4 != null) && (parentNode4 != "")) && (
                    (parentNode5 != null) && (parentNode5 != "")))
                {
                    s2ResultValue = GetString(parentNode1, parentNode2, parentNode3, parentNode4, parentNode5, childNodeName);
                }
            }
            catch (Exception exception)
            {
                errorMsg = exception.Message;
            }
           return s2ResultValue;
        }

        /// <summary>
        /// Four-level variant with the same rules: every parent name must be non-empty, otherwise
        /// "" with no error message.
        /// </summary>
        public String Get(string parentNode1, string parentNode2, string parentNode3,
            string parentNode4, string childNodeName, out string errorMsg)
        {
            String s2ResultValue = "";
            errorMsg = "";
            try
            {
                if (((parentNode1 != null) && (parentNode1 != "")) && (
                    (parentNode2 != null) && (parentNode2 != "")) && (
                    (parentNode3 != null) && (parentNode3 != "")) && (
                    (parentNode4 != null) && (parentNode4 != "")))
                {
                    s2ResultValue = GetString(parentNode1, parentNode2, parentNode3, parentNode4, null, childNodeName);
                }
            }
            catch (Exception exception)
            {
                errorMsg = exception.Message;
            }
            return s2ResultValue;
        }

        /// <summary>
        /// Three-level variant; it returns "" unless all three parent names are non-empty, and
        /// errorMsg is set only when a lookup throws.
        /// </summary>
        public String Get(string parentNode1, string parentNode2, string parentNode3, string childNodeName, out string errorMsg)
        {
            String s2ResultValue = "";
            errorMsg = "";
            try
            {
                if (((parentNode1 != null) && (parentNode1 != "")) && (
                    (parentNode2 != null) && (parentNode2 != "")) && (
                    (parentNode3 != null) && (parentNode3 != "")))
                {
                    s2ResultValue = GetString(parentNode1, parentNode2, parentNode3, null, null, childNodeName);
                }
            }
            catch (Exception exception)
            {
                errorMsg = exception.Message;
            }
            return s2ResultValue;
        }

        /// <summary>
        /// Two-level variant; it returns "" unless both parent names are non-empty.
        /// </summary>
        public String Get(string parentNode1, string parentNode2, string childNodeName, out string errorMsg)
        {
            String s2ResultValue = "";
            errorMsg = "";
            try
            {
                if (((parentNode1 != null) && (parentNode1 != "")) && (
                    (parentNode2 != null) && (parentNode2 != "")))
                {
                    s2ResultValue = GetString(parentNode1, parentNode2, null, null, null, childNodeName);
                }
            }
            catch (Exception exception)
            {
                errorMsg = exception.Message;
            }
            return s2ResultValue;
        }

        /// <summary>
        /// One-level variant: reads the Text of childNodeName under the first-level node
        /// parentNode1 below the root.
        /// </summary>
        public String Get(string parentNode1, string childNodeName, out string errorMsg)
        {
            String s2ResultValue = "";
            errorMsg = "";
            try
            {
                if ((parentNode1 != null) && (parentNode1 != ""))
                {
                    s2ResultValue = GetString(parentNode1, null, null, null, null, childNodeName);
                }
            }
            catch (Exception exception)
            {
                errorMsg = exception.Message;
            }
            return s2ResultValue;
        }

        /// <summary>
        /// Reads a child directly under the root "Language" element. Only this overload and
        /// Get(XmlNode, ...) expand escapes.
        /// </summary>
        public String Get(string childNodeName, out string errorMsg)
        {
            String s2ResultValue = "";
            errorMsg = "";
            try
            {
                s2ResultValue = GetString(null, null, null, null, null, childNodeName);

                // Turns each two-character sequence backslash-n from the XML into a real newline,
                // so "Line1\nLine2" in the file becomes two lines.
                s2ResultValue = s2ResultValue.Replace(@"\n", "\n");
            }
            catch (Exception exception)
            {
                errorMsg = exception.Message;
            }
            return s2ResultValue;
        }

        /// <summary>
        /// Returns the node five levels down, or null if any name is empty or any level is missing.
        /// Callers can keep the node and read several children through Get(XmlNode, ...) without
        /// walking the path again.
        /// </summary>
        public XmlNode GetNode(string parentNode1, string parentNode2, string parentNode3, 
            string parentNode4, string parentNode5,out string errorMsg)
        {
            XmlNode node2ResultNode = null;
            errorMsg = "";
            try
            {
                if (((parentNode1 != null) && (parentNode1 != "")) && (
                    (parentNode2 != null) && (parentNode2 != "")) && (
                    (parentNode3 != null) && (parentNode3 != "")) && (
                    (parentNode4 != null) && (parentNode4 != "")) && (
                    (parentNode5 != null) && (parentNode5 != "")))
                {
                    node2ResultNode = GetNode(parentNode1, parentNode2, parentNode3, parentNode4, parentNode5);
                }
            }
            catch (Exception exception)
            {
                errorMsg = exception.Message;
            }
            return node2ResultNode;
        }

        /// <summary>
        /// Four-level node lookup; it returns null with an empty errorMsg unless all four names are
        /// non-empty.
        /// </summary>
        public XmlNode GetNode(string parentNode1, string parentNode2, string parentNode3, 
            string parentNode4, out string errorMsg)
        {
            XmlNode node2ResultNode = null;
            errorMsg = "";
            try
            {
                if (((parentNode1 != null) && (parentNode1 != "")) && (
                    (parentNode2 != null) && (parentNode2 != "")) && (
                    (parentNode3 != null) && (parentNode3 != "")) && (
                    (parentNode4 != null) && (parentNode4 != "")))
                {
                    node2ResultNode = GetNode(parentNode1, parentNode2, parentNode3, parentNode4, null);
                }
            }
            catch (Exception exception)
            {
                errorMsg = exception.Message;
            }
            return node2ResultNode;
        }
        /// <summary>
        /// Three-level node lookup with the same all-names-required rule.
        /// </summary>
        public XmlNode GetNode(string parentNode1, string parentNode2, string parentNode3, out string errorMsg)
        {
            XmlNode node2ResultNode = null;
            errorMsg = "";
            try
            {
                if (((parentNode1 != null) && (parentNode1 != "")) && (
                    (parentNode2 != null) && (parentNode2 != "")) && (
                    (parentNode3 != null) && (parentNode3 != "")))
                {
                    node2ResultNode = GetNode(parentNode1, parentNode2, parentNode3, null, null);
                }
            }
            catch (Exception exception)
            {
                errorMsg = exception.Message;
            }
            return node2ResultNode;
        }
        /// <summary>
        /// Two-level node lookup; it returns null unless both names are non-empty.
        /// </summary>
        public XmlNode GetNode(string parentNode1, string parentNode2, out string errorMsg)
        {
            XmlNode node2ResultNode = null;
            errorMsg = "";
            try
            {
                if (((parentNode1 != null) && (parentNode1 != "")) && (
                    (parentNode2 != null) && (parentNode2 != "")))
                {
                    node2ResultNode = GetNode(parentNode1, parentNode2, null, null, null);
                }
            }
            catch (Exception exception)
            {
                errorMsg = exception.Message;
            }
            return node2ResultNode;
        }
        /// <summary>
        /// Returns the first-level node named parentNode1 under the root, or null.
        /// </summary>
        public XmlNode GetNode(string parentNode1, out string errorMsg)
        {
            XmlNode node2ResultNode = null;
            errorMsg = "";
            try
            {
                if ((parentNode1 != null) && (parentNode1 != ""))
                {
                    node2ResultNode = GetNode(parentNode1, null, null, null, null);
                }
            }
            catch (Exception exception)
            {
                errorMsg = exception.Message;
            }
            return node2ResultNode;
        }

        /// <summary>
        /// Reads the Text of childNodeName under a node the caller already holds, usually one from
        /// GetNode. It does not use m_GeneralNode, so it works on any XmlNode. A null node throws
        /// inside the try block, so the call returns "" with the exception message in errorMsg.
        /// </summary>
        public String Get(XmlNode node, string childNodeName,  out string errorMsg)
        {
            String s2ResultValue = "";
            XmlNode node1AttributeNode = null;
            errorMsg = "";
            try
            {
                if ((childNodeName != null) && (childNodeName != ""))
                {
                    // A null or empty childNodeName skips the lookup and gives "" with no error
                    // message.
                    node1AttributeNode = (XmlNode)node.SelectSingleNode(childNodeName);
                    if ((node1AttributeNode != null) && (((XmlAttributeCollection)node1AttributeNode.Attributes)["Text"] != null))
                    {
                        s2ResultValue = ((((XmlAttributeCollection)node1AttributeNode.Attributes)["Text"]).Value).ToString();
                        // Applies the same backslash-n to newline step as the child-only Get, so
                        // both overloads return the same multi-line text for one entry.
                        s2ResultValue = s2ResultValue.Replace(@"\n", "\n");
                    }
                }
            }
            catch (Exception exception)
            {
                errorMsg = exception.Message;
            }
            return s2ResultValue;
        }
    }
}
