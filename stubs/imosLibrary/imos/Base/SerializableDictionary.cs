// Stand-in for imosLibrary.imos.Base.SerializableDictionary: a Dictionary that round-trips through XML, keeping each key's and value's type, also as a member of a class that XmlSerializer writes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace imosLibrary.imos.Base
{
    public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
    {
        private readonly Dictionary<Type, Converter<object, TKey>> _keyConverters = new Dictionary<Type, Converter<object, TKey>>();

        /// <summary>Lets FromXmlString take keys stored as another type (e.g. an older enum) and convert them.</summary>
        public void AddKeyConverter(Type storedKeyType, Converter<object, TKey> converter)
        {
            _keyConverters[storedKeyType] = converter;
        }

        public string ToXmlString()
        {
            return new XElement("dictionary", Items()).ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>Adds the entries of an XML string made by ToXmlString; an entry with an unknown type is skipped.</summary>
        public void FromXmlString(string xml)
        {
            Read(XElement.Parse(xml));
        }

        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            foreach (XElement item in Items())
                item.WriteTo(writer);
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            reader.MoveToContent();
            Read((XElement)XNode.ReadFrom(reader));
        }

        private IEnumerable<XElement> Items()
        {
            return this.Select(pair => new XElement("item", Element("key", pair.Key), Element("value", pair.Value)));
        }

        private void Read(XElement root)
        {
            foreach (XElement item in root.Elements("item"))
            {
                Type keyType = FindType((string)item.Element("key")?.Attribute("type"));
                if (keyType == null)
                    continue;
                object key = Deserialize(item.Element("key"), keyType);
                if (!(key is TKey))
                {
                    if (!_keyConverters.TryGetValue(keyType, out Converter<object, TKey> convert))
                        continue;
                    key = convert(key);
                }
                XElement valueElement = item.Element("value");
                Type valueType = FindType((string)valueElement?.Attribute("type"));
                this[(TKey)key] = valueType == null ? default(TValue) : (TValue)Deserialize(valueElement, valueType);
            }
        }

        private static XElement Element(string name, object value)
        {
            var element = new XElement(name);
            if (value == null)
                return element;
            Type type = value.GetType();
            element.SetAttributeValue("type", type.FullName + ", " + type.Assembly.GetName().Name);
            using (var writer = new StringWriter())
            {
                var namespaces = new XmlSerializerNamespaces();
                namespaces.Add(string.Empty, string.Empty);
                new XmlSerializer(type).Serialize(writer, value, namespaces);
                element.Add(XElement.Parse(writer.ToString()));
            }
            return element;
        }

        private static object Deserialize(XElement element, Type type)
        {
            XElement content = element.Elements().FirstOrDefault();
            if (content == null)
                return null;
            using (XmlReader reader = content.CreateReader())
                return new XmlSerializer(type).Deserialize(reader);
        }

        private static Type FindType(string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;
            Type type = Type.GetType(name, false);
            if (type != null)
                return type;
            string fullName = name.Split(',')[0].Trim();
            return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(fullName, false)).FirstOrDefault(t => t != null);
        }
    }
}
