// Stand-in for DevExpress (DevExpress.Utils.Serializing), which no registry here serves: the members the Dashboard add-in calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;

namespace DevExpress.Utils.Serializing
{
    /// <summary>Marks a property that layouts save and restore.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class XtraSerializablePropertyAttribute : System.Attribute
    {
        public XtraSerializablePropertyAttribute() : this(XtraSerializationVisibility.Visible) { }
        public XtraSerializablePropertyAttribute(XtraSerializationVisibility visibility) { Visibility = visibility; }
        public XtraSerializationVisibility Visibility { get; private set; }
    }

    /// <summary>Visible: the value itself is stored; Content: the properties of the object it returns are stored.</summary>
    public enum XtraSerializationVisibility { Hidden, Visible, Content }

    /// <summary>One stored property: a value or a list of child properties.</summary>
    public class XtraPropertyInfo
    {
        private readonly List<XtraPropertyInfo> _children = new List<XtraPropertyInfo>();

        public XtraPropertyInfo(string name) { Name = name; }
        public XtraPropertyInfo(string name, string value) { Name = name; Value = value; }

        public string Name { get; private set; }
        /// <summary>The value as invariant text; null for a null value or a property with children.</summary>
        public string Value { get; set; }
        public bool IsKey { get; set; }
        public List<XtraPropertyInfo> ChildProperties { get { return _children; } }

        public XtraPropertyInfo this[string name]
        {
            get
            {
                foreach (XtraPropertyInfo child in _children)
                {
                    if (child.Name == name) return child;
                }
                return null;
            }
        }
    }

    /// <summary>Saves and restores trees of properties; the XML and registry serializers say where.</summary>
    public abstract class XtraSerializer
    {
        public abstract void Serialize(object path, string appName, IList<XtraPropertyInfo> properties);
        public abstract IList<XtraPropertyInfo> Deserialize(object path, string appName);

        /// <summary>The [XtraSerializableProperty] properties of obj, as stored properties.</summary>
        public static List<XtraPropertyInfo> GetProperties(object obj)
        {
            List<XtraPropertyInfo> list = new List<XtraPropertyInfo>();
            if (obj == null) return list;
            foreach (PropertyInfo pi in obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                XtraSerializablePropertyAttribute attr = GetAttribute(pi);
                if (attr == null || attr.Visibility == XtraSerializationVisibility.Hidden || !pi.CanRead || pi.GetIndexParameters().Length > 0) continue;
                object value = pi.GetValue(obj, null);
                if (attr.Visibility == XtraSerializationVisibility.Content)
                {
                    XtraPropertyInfo content = new XtraPropertyInfo(pi.Name);
                    content.IsKey = true;
                    content.ChildProperties.AddRange(GetProperties(value));
                    list.Add(content);
                }
                else if (pi.CanWrite && CanConvert(pi.PropertyType))
                {
                    list.Add(new XtraPropertyInfo(pi.Name, ToText(value)));
                }
            }
            return list;
        }

        /// <summary>Sets the [XtraSerializableProperty] properties of obj from stored properties; unknown names are skipped.</summary>
        public static void SetProperties(object obj, IEnumerable<XtraPropertyInfo> properties)
        {
            if (obj == null || properties == null) return;
            foreach (XtraPropertyInfo info in properties)
            {
                PropertyInfo pi = null;
                XtraSerializablePropertyAttribute attr = null;
                foreach (PropertyInfo candidate in obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (candidate.Name != info.Name) continue;
                    attr = GetAttribute(candidate);
                    if (attr != null) { pi = candidate; break; }
                }
                if (pi == null) continue;
                if (attr.Visibility == XtraSerializationVisibility.Content)
                {
                    SetProperties(pi.GetValue(obj, null), info.ChildProperties);
                }
                else if (attr.Visibility == XtraSerializationVisibility.Visible && pi.CanWrite && CanConvert(pi.PropertyType))
                {
                    pi.SetValue(obj, FromText(info.Value, pi.PropertyType), null);
                }
            }
        }

        private static XtraSerializablePropertyAttribute GetAttribute(PropertyInfo pi)
        {
            object[] attrs = pi.GetCustomAttributes(typeof(XtraSerializablePropertyAttribute), true);
            return attrs.Length > 0 ? (XtraSerializablePropertyAttribute)attrs[0] : null;
        }

        private static bool CanConvert(Type type)
        {
            return type == typeof(string) || type.IsEnum || type.IsPrimitive || type == typeof(decimal)
                || type == typeof(DateTime) || typeof(MemoryStream).IsAssignableFrom(type);
        }

        public static string ToText(object value)
        {
            if (value == null) return null;
            MemoryStream ms = value as MemoryStream;
            if (ms != null) return Convert.ToBase64String(ms.ToArray());
            if (value is DateTime) return ((DateTime)value).ToString("o", CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>A stream holding the bytes that can still be written to (its owner may reuse it).</summary>
        private static MemoryStream ExpandableStream(byte[] bytes)
        {
            MemoryStream stream = new MemoryStream();
            stream.Write(bytes, 0, bytes.Length);
            stream.Position = 0;
            return stream;
        }

        public static object FromText(string text, Type type)
        {
            if (text == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type == typeof(string)) return text;
            if (type.IsEnum) return Enum.Parse(type, text);
            if (typeof(MemoryStream).IsAssignableFrom(type)) return ExpandableStream(Convert.FromBase64String(text));
            if (type == typeof(DateTime)) return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>Stores the properties as XML (root XtraSerializer with the application name) in a stream or a file.</summary>
    public class XmlXtraSerializer : XtraSerializer
    {
        public override void Serialize(object path, string appName, IList<XtraPropertyInfo> properties)
        {
            Stream stream = path as Stream;
            bool own = stream == null;
            if (own) stream = new FileStream(path.ToString(), FileMode.Create, FileAccess.Write);
            try
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.CloseOutput = false;
                settings.Encoding = new UTF8Encoding(false);
                using (XmlWriter writer = XmlWriter.Create(stream, settings))
                {
                    writer.WriteStartDocument();
                    writer.WriteStartElement("XtraSerializer");
                    writer.WriteAttributeString("version", "1.0");
                    writer.WriteAttributeString("application", appName);
                    foreach (XtraPropertyInfo info in properties) Write(writer, info);
                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                }
                stream.Flush();
            }
            finally
            {
                if (own) stream.Close();
            }
        }

        private static void Write(XmlWriter writer, XtraPropertyInfo info)
        {
            writer.WriteStartElement("property");
            writer.WriteAttributeString("name", info.Name);
            if (info.IsKey || info.ChildProperties.Count > 0)
            {
                writer.WriteAttributeString("iskey", "true");
                writer.WriteAttributeString("value", info.ChildProperties.Count.ToString(CultureInfo.InvariantCulture));
                foreach (XtraPropertyInfo child in info.ChildProperties) Write(writer, child);
            }
            else if (info.Value == null)
            {
                writer.WriteAttributeString("isnull", "true");
            }
            else
            {
                writer.WriteString(info.Value);
            }
            writer.WriteEndElement();
        }

        public override IList<XtraPropertyInfo> Deserialize(object path, string appName)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            Stream stream = path as Stream;
            if (stream != null)
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.CloseInput = false;
                settings.XmlResolver = null;
                using (XmlReader reader = XmlReader.Create(stream, settings)) doc.Load(reader);
            }
            else
            {
                using (FileStream fs = new FileStream(path.ToString(), FileMode.Open, FileAccess.Read)) doc.Load(fs);
            }
            return Read(doc.DocumentElement, appName);
        }

        internal static IList<XtraPropertyInfo> Read(XmlElement root, string appName)
        {
            if (root == null || root.Name != "XtraSerializer" || (appName != null && root.GetAttribute("application") != appName))
            {
                throw new InvalidDataException("The layout is not an XtraSerializer layout of application " + appName + ".");
            }
            return ReadChildren(root);
        }

        private static List<XtraPropertyInfo> ReadChildren(XmlElement parent)
        {
            List<XtraPropertyInfo> list = new List<XtraPropertyInfo>();
            foreach (XmlNode node in parent.ChildNodes)
            {
                XmlElement el = node as XmlElement;
                if (el == null || el.Name != "property") continue;
                XtraPropertyInfo info = new XtraPropertyInfo(el.GetAttribute("name"));
                if (el.GetAttribute("iskey") == "true")
                {
                    info.IsKey = true;
                    info.ChildProperties.AddRange(ReadChildren(el));
                }
                else if (el.GetAttribute("isnull") != "true")
                {
                    info.Value = el.InnerText;
                }
                list.Add(info);
            }
            return list;
        }
    }

    /// <summary>Stores the layout XML as a value of a registry key (path like HKEY_CURRENT_USER\Software\...).</summary>
    public class RegistryXtraSerializer : XtraSerializer
    {
        private static Microsoft.Win32.RegistryKey OpenKey(string path, bool write)
        {
            Microsoft.Win32.RegistryKey root = Microsoft.Win32.Registry.CurrentUser;
            const string machine = "HKEY_LOCAL_MACHINE\\";
            const string user = "HKEY_CURRENT_USER\\";
            if (path.StartsWith(machine, StringComparison.OrdinalIgnoreCase)) { root = Microsoft.Win32.Registry.LocalMachine; path = path.Substring(machine.Length); }
            else if (path.StartsWith(user, StringComparison.OrdinalIgnoreCase)) path = path.Substring(user.Length);
            return write ? root.CreateSubKey(path) : root.OpenSubKey(path);
        }

        public override void Serialize(object path, string appName, IList<XtraPropertyInfo> properties)
        {
            MemoryStream ms = new MemoryStream();
            new XmlXtraSerializer().Serialize(ms, appName, properties);
            using (Microsoft.Win32.RegistryKey key = OpenKey(path.ToString(), true))
            {
                key.SetValue(appName, Encoding.UTF8.GetString(ms.ToArray()));
            }
        }

        public override IList<XtraPropertyInfo> Deserialize(object path, string appName)
        {
            using (Microsoft.Win32.RegistryKey key = OpenKey(path.ToString(), false))
            {
                string xml = key == null ? null : key.GetValue(appName) as string;
                if (xml == null) throw new InvalidDataException("No layout stored at " + path + ".");
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(xml);
                return XmlXtraSerializer.Read(doc.DocumentElement, appName);
            }
        }
    }
}
