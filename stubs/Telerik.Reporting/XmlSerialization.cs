// Stand-in for Telerik Reporting's XML report serializer (Telerik.Reporting.XmlSerialization):
// reads a .trdx report definition (elements named after the report item types, attributes named
// after their properties) back into the report object model.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting.XmlSerialization
{
    public class ReportXmlSerializer
    {
        private static readonly Dictionary<string, Type> Types = typeof(Report).Assembly.GetTypes()
            .Where(t => t.IsPublic && !t.IsAbstract && (t.Namespace == "Telerik.Reporting" || t.Namespace == "Telerik.Reporting.Drawing" || t.Namespace == "Telerik.Reporting.Drawing.Shapes"))
            .GroupBy(t => t.Name).ToDictionary(g => g.Key, g => g.OrderBy(t => t.Namespace.Length).First());

        private static readonly Dictionary<string, Type> Aliases = new()
        {
            ["Column"] = typeof(TableBodyColumn),
            ["Row"] = typeof(TableBodyRow),
        };

        private readonly List<(object item, string name)> pendingSources = new();

        public object Deserialize(XmlReader reader) => Read(XDocument.Load(reader).Root);
        public object Deserialize(Stream stream) { using var r = XmlReader.Create(stream); return Deserialize(r); }
        public object Deserialize(TextReader textReader) { using var r = XmlReader.Create(textReader); return Deserialize(r); }
        public object Deserialize(string fileName) { using var r = XmlReader.Create(fileName); return Deserialize(r); }

        private object Read(XElement root)
        {
            pendingSources.Clear();
            object result = Create(root, typeof(object));
            if (result is Report report)
            {
                // Names are matched only against ObjectDataSource instances, so an item naming a
                // SqlDataSource, CsvDataSource or other kind throws here, while Telerik
                // Reporting's serializer links those kinds as well.
                var sources = report.GetDataSources().OfType<ObjectDataSource>().ToList();
                foreach (var (item, name) in pendingSources)
                {
                    var ods = sources.FirstOrDefault(s => s.Name == name)
                        ?? throw new XmlException($"The report names data source '{name}', which it does not declare.");
                    item.GetType().GetProperty("DataSource").SetValue(item, ods);
                }
            }
            return result;
        }

        private static Type TypeOf(string name) =>
            Aliases.TryGetValue(name, out var t) ? t : Types.GetValueOrDefault(name);

        private object Create(XElement e, Type expected)
        {
            var type = TypeOf(e.Name.LocalName);
            if (type == null || !expected.IsAssignableFrom(type))
            {
                throw new XmlException($"Unknown report element <{e.Name.LocalName}>.");
            }
            object obj = Activator.CreateInstance(type);
            Fill(obj, e);
            return obj;
        }

        private void Fill(object obj, XElement e)
        {
            var type = obj.GetType();
            foreach (var at in e.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                string name = at.Name.LocalName;
                if (name == "DataSourceName") { pendingSources.Add((obj, at.Value)); continue; }
                var prop = type.GetProperty(name);
                if (prop == null || !prop.CanWrite)
                {
                    throw new XmlException($"<{e.Name.LocalName}> has no attribute '{name}'.");
                }
                prop.SetValue(obj, Convert(at.Value, prop.PropertyType));
            }
            foreach (var child in e.Elements())
            {
                string name = child.Name.LocalName;
                var prop = type.GetProperty(name);
                if (prop == null)
                {
                    if (obj is ReportItemBase owner && TypeOf(name) != null)
                    {
                        owner.Items.Add((ReportItemBase)Create(child, typeof(ReportItemBase)));
                        continue;
                    }
                    throw new XmlException($"<{e.Name.LocalName}> has no element <{name}>.");
                }
                var value = prop.GetValue(obj);
                if (value is IList list && prop.PropertyType != typeof(string))
                {
                    var itemType = prop.PropertyType.GetInterfaces().Concat([prop.PropertyType])
                        .Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IList<>))
                        .Select(i => i.GetGenericArguments()[0]).FirstOrDefault() ?? typeof(object);
                    foreach (var g in child.Elements())
                    {
                        object item = Create(g, itemType);
                        var add = prop.PropertyType.GetMethod("Add", [itemType]) ?? prop.PropertyType.GetMethod("Add", [item.GetType()]);
                        if (add != null) add.Invoke(value, [item]); else list.Add(item);
                    }
                    continue;
                }
                var inner = child.Elements().FirstOrDefault();
                if (inner != null && !child.HasAttributes && TypeOf(inner.Name.LocalName) is { } t && prop.PropertyType.IsAssignableFrom(t)
                    && child.Elements().Count() == 1)
                {
                    prop.SetValue(obj, Create(inner, prop.PropertyType));
                    continue;
                }
                if (value == null)
                {
                    value = Activator.CreateInstance(prop.PropertyType);
                    prop.SetValue(obj, value);
                }
                Fill(value, child);
            }
        }

        private static object Convert(string text, Type type)
        {
            if (type == typeof(string) || type == typeof(object)) return text;
            if (type == typeof(Unit)) return Unit.Parse(text);
            if (type == typeof(PointU) || type == typeof(SizeU))
            {
                var parts = text.Split(',');
                var a = Unit.Parse(parts[0]);
                var b = Unit.Parse(parts[1]);
                return type == typeof(PointU) ? new PointU(a, b) : new SizeU(a, b);
            }
            if (type == typeof(System.Drawing.Color))
            {
                if (text.StartsWith('#'))
                {
                    int v = int.Parse(text[1..], NumberStyles.HexNumber);
                    return text.Length > 7 ? System.Drawing.Color.FromArgb(v) : System.Drawing.Color.FromArgb(255, (v >> 16) & 255, (v >> 8) & 255, v & 255);
                }
                return System.Drawing.Color.FromName(text);
            }
            if (type == typeof(Type))
            {
                return TypeOf(text) ?? Type.GetType(text, true);
            }
            if (type.IsEnum) return Enum.Parse(type, text.Replace(" ", ""), true);
            if (type == typeof(CultureInfo)) return new CultureInfo(text);
            var underlying = Nullable.GetUnderlyingType(type) ?? type;
            return System.Convert.ChangeType(text, underlying, CultureInfo.InvariantCulture);
        }
    }
}
