using System.Globalization;
using System.Xml;
using System.Xml.Linq;

namespace MsmsImportExport
{
    /// <summary>
    /// Reads required and optional parts of an XML document. A missing required part, or a value
    /// that is not a number, throws XmlException naming it.
    /// </summary>
    internal static class XmlExtension
    {
        public static XElement RequiredElement(this XContainer container, XName name)
        {
            var element = container.Element(name);
            if (element == null)
            {
                throw new XmlException(string.Format(CultureInfo.CurrentCulture, "Element '{0}' not found.", name.LocalName));
            }
            return element;
        }

        public static XAttribute RequiredAttribute(this XElement element, XName name)
        {
            var attribute = element.Attribute(name);
            if (attribute == null)
            {
                throw new XmlException(string.Format(CultureInfo.CurrentCulture, "Attribute '{0}' of element '{1}' not found.", name, element.Name.LocalName));
            }
            return attribute;
        }

        public static double RequiredAttributeAsNumber(this XElement element, XName name)
        {
            return ToNumber(element.RequiredAttribute(name));
        }

        /// <summary>
        /// Returns null when the attribute is absent.
        /// </summary>
        public static string OptionalAttributeText(this XElement element, XName name)
        {
            var attribute = element.Attribute(name);
            return attribute == null ? null : attribute.Value;
        }

        public static double OptionalAttributeNumber(this XElement element, XName name, double defaultValue)
        {
            var attribute = element.Attribute(name);
            return attribute == null ? defaultValue : ToNumber(attribute);
        }

        /// <summary>
        /// pepXML writes numbers in the invariant culture, whatever the machine's culture.
        /// </summary>
        private static double ToNumber(XAttribute attribute)
        {
            double value;
            if (!double.TryParse(attribute.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                throw new XmlException(string.Format(CultureInfo.CurrentCulture, "Attribute '{0}' of element '{1}' is not a number: '{2}'.", attribute.Name, attribute.Parent.Name.LocalName, attribute.Value));
            }
            return value;
        }
    }
}
