/*
 * Serializes any object to a XAML string by saving it through an XmlWriter into an in-memory
 * StringBuilder.
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Windows.Markup;

namespace CYSAREX.ControlLibV2.Utils {
    public static class XamlUtil {
        public static string ToXaml(this object obj) {
            StringBuilder str = new StringBuilder();
            using (StringWriter sw = new StringWriter(str))
                using (XmlWriter writer = XmlWriter.Create(sw))
                    XamlWriter.Save(obj, writer);
            // Read only after both writers are disposed, so buffered output has reached the
            // builder.
            return str.ToString();
        }
    }
}
