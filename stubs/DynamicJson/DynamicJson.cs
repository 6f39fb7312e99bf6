// Stand-in for Codeplex.Data.DynamicJson (DynamicJson.dll), a JSON library not served by the package registry.
// Only the members PersonRegist (032) uses: new DynamicJson(), setting and reading members, Parse, ToString, foreach
// over an array. JSON is read and written through the framework's JsonReaderWriterFactory.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace Codeplex.Data
{
    public class DynamicJson : DynamicObject, IEnumerable
    {
        private readonly XElement xml;

        /// <summary>An empty JSON object.</summary>
        public DynamicJson()
        {
            xml = new XElement("root", new XAttribute("type", "object"));
        }

        private DynamicJson(XElement element)
        {
            xml = element;
        }

        /// <summary>Reads a JSON text; an object or array gives a DynamicJson, a value its .NET value.</summary>
        public static dynamic Parse(string json)
        {
            using (XmlDictionaryReader reader = JsonReaderWriterFactory.CreateJsonReader(Encoding.UTF8.GetBytes(json), XmlDictionaryReaderQuotas.Max))
            {
                return ToValue(XElement.Load(reader));
            }
        }

        private static string Type(XElement element)
        {
            XAttribute type = element.Attribute("type");
            return type == null ? "string" : type.Value;
        }

        private static object ToValue(XElement element)
        {
            switch (Type(element))
            {
                case "object":
                case "array":
                    return new DynamicJson(element);
                case "number":
                    return double.Parse(element.Value, System.Globalization.CultureInfo.InvariantCulture);
                case "boolean":
                    return bool.Parse(element.Value);
                case "null":
                    return null;
                default:
                    return element.Value;
            }
        }

        private static XElement ToElement(string name, object value)
        {
            if (value == null)
            {
                return new XElement(name, new XAttribute("type", "null"));
            }
            DynamicJson json = value as DynamicJson;
            if (json != null)
            {
                return new XElement(name, json.xml.Attributes(), json.xml.Elements());
            }
            if (value is bool)
            {
                return new XElement(name, new XAttribute("type", "boolean"), ((bool)value) ? "true" : "false");
            }
            if (value is string)
            {
                return new XElement(name, new XAttribute("type", "string"), value);
            }
            IEnumerable items = value as IEnumerable;
            if (items != null)
            {
                return new XElement(name, new XAttribute("type", "array"), items.Cast<object>().Select(item => ToElement("item", item)));
            }
            // Any other IConvertible, char and DateTime included, is written typed as a number
            // here, while the library writes char and DateTime as strings.
            if (value is IConvertible)
            {
                return new XElement(name, new XAttribute("type", "number"), Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
            }
            // An object of any other class is written as its ToString text in this stub, while the
            // library writes its public properties as a JSON object.
            return new XElement(name, new XAttribute("type", "string"), value.ToString());
        }

        private XElement Member(string name)
        {
            // A name that is not an XML name is kept as <a:item item="name"> by the framework's JSON reader.
            return xml.Elements().FirstOrDefault(e => e.Name.LocalName == name
                || (e.Attribute("item") != null && e.Attribute("item").Value == name));
        }

        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            XElement element = Member(binder.Name);
            result = element == null ? null : ToValue(element);
            return element != null;
        }

        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            XElement element = Member(binder.Name);
            if (element != null)
            {
                element.Remove();
            }
            // A member that is set again is removed and added anew, so it moves to the end of the
            // object; the library keeps it in its place.
            xml.Add(ToElement(binder.Name, value));
            return true;
        }

        /// <summary>The elements of an array, or the values of an object.</summary>
        public IEnumerator GetEnumerator()
        {
            return xml.Elements().Select(ToValue).GetEnumerator();
        }

        /// <summary>The JSON text.</summary>
        public override string ToString()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                using (XmlDictionaryWriter writer = JsonReaderWriterFactory.CreateJsonWriter(stream, Encoding.UTF8, false))
                {
                    new XElement("root", xml.Attributes(), xml.Elements()).WriteTo(writer);
                }
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }
    }
}
