// Part of the LayoutInflater stand-in: the attributes of one layout XML element.
using System.Linq;
using System.Xml.Linq;

namespace Android.Util
{
    internal sealed class XmlAttributeSet : Java.Lang.Object, IAttributeSet
    {
        readonly XAttribute[] _attributes;

        public XmlAttributeSet(XElement element)
        {
            _attributes = element.Attributes().Where(a => !a.IsNamespaceDeclaration).ToArray();
        }

        public int AttributeCount => _attributes.Length;

        public string GetAttributeName(int index) => _attributes[index].Name.LocalName;

        public string GetAttributeValue(int index) => _attributes[index].Value;

        public string GetAttributeValue(string namespaceURI, string name) =>
            _attributes.FirstOrDefault(a => a.Name.LocalName == name && (namespaceURI == null || a.Name.NamespaceName == namespaceURI))?.Value;
    }
}
