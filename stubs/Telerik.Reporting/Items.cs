// Stand-in for Telerik Reporting's report object model (Telerik.Reporting): reports, sections,
// panels, text boxes, pictures, shapes, tables, sub-reports, bindings, data sources, parameters
// and report sources, with the members the suite's report classes and templates use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting
{
    [Flags]
    public enum AnchoringStyles { None = 0, Top = 1, Bottom = 2, Left = 4, Right = 8 }
    public enum DockingStyle { None, Top, Bottom, Left, Right, Fill }
    public enum PageBreak { None, Before, After, BeforeAndAfter }
    public enum SortDirection { Asc, Desc }
    public enum ReportParameterType { String, Integer, Float, DateTime, Boolean }

    public class ReportItemCollection : List<ReportItemBase>
    {
        private readonly ReportItemBase owner;
        public ReportItemCollection(ReportItemBase owner) { this.owner = owner; }
        public new void Add(ReportItemBase item) { item.Parent = owner; base.Add(item); }
        public new void AddRange(IEnumerable<ReportItemBase> items) { foreach (var i in items) Add(i); }
        public ReportItemBase this[string name] => this.FirstOrDefault(i => i.Name == name);
        /// <summary>Items with this name, searched in all descendants when recursive.</summary>
        public ReportItemBase[] Find(string name, bool recursive) =>
            Descendants(this, recursive).Where(i => i.Name == name).ToArray();
        private static IEnumerable<ReportItemBase> Descendants(IEnumerable<ReportItemBase> items, bool recursive)
        {
            foreach (var i in items)
            {
                yield return i;
                if (recursive) foreach (var c in Descendants(i.Items, true)) yield return c;
            }
        }
    }

    public class Binding
    {
        public Binding() { }
        public Binding(string propertyPath, string expression) { PropertyPath = propertyPath; Expression = expression; }
        public string PropertyPath { get; set; }
        public string Expression { get; set; }
        /// <summary>The trdx attribute name of PropertyPath.</summary>
        public string Path { get => PropertyPath; set => PropertyPath = value; }
    }

    public class BindingCollection : List<Binding> { }

    public abstract class ReportItemBase : Component
    {
        protected ReportItemBase() { Items = new ReportItemCollection(this); }
        public string Name { get; set; }
        public ReportItemCollection Items { get; }
        public ReportItemBase Parent { get; internal set; }
        public bool Visible { get; set; } = true;
        public Style Style { get; set; } = new Style();
        public string StyleName { get; set; }
        public BindingCollection Bindings { get; } = new BindingCollection();
        public CultureInfo Culture { get; set; }
        public string DocumentMapText { get; set; }
        public string Bookmark { get; set; }

        public Report Report
        {
            get
            {
                ReportItemBase i = this;
                while (i != null && i is not Telerik.Reporting.Report) i = i.Parent;
                return (Report)i;
            }
        }

        public event EventHandler ItemDataBinding;
        public event EventHandler ItemDataBound;
        internal void OnItemDataBinding(object processingItem) => ItemDataBinding?.Invoke(processingItem, EventArgs.Empty);
        internal void OnItemDataBound(object processingItem) => ItemDataBound?.Invoke(processingItem, EventArgs.Empty);
        public override string ToString() => $"{GetType().Name} '{Name}'";
    }

    public abstract class ReportItem : ReportItemBase
    {
        public PointU Location { get; set; }
        public SizeU Size { get; set; }
        public Unit Left { get => Location.X; set => Location = new PointU(value, Location.Y); }
        public Unit Top { get => Location.Y; set => Location = new PointU(Location.X, value); }
        public Unit Width { get => Size.Width; set => Size = new SizeU(value, Size.Height); }
        public Unit Height { get => Size.Height; set => Size = new SizeU(Size.Width, value); }
        public AnchoringStyles Anchoring { get; set; }
        public DockingStyle Docking { get; set; }
        public bool KeepTogether { get; set; } = true;
        public PageBreak PageBreak { get; set; }
        public bool CanShrink { get; set; }
    }

    public abstract class TextItemBase : ReportItem
    {
        public string Value { get; set; } = string.Empty;
        public bool CanGrow { get; set; } = true;
        public bool Multiline { get; set; } = true;
        public bool TextWrap { get; set; } = true;
        public string Format { get; set; }
        public double Angle { get; set; }
    }

    public class TextBox : TextItemBase { }

    /// <summary>Text with simple HTML markup; tags are dropped when rendered.</summary>
    public class HtmlTextBox : TextItemBase { }

    public class PictureBox : ReportItem
    {
        /// <summary>An image, image bytes, a file path, SVG text or a =Fields expression.</summary>
        public object Value { get; set; }
        public ImageSizeMode Sizing { get; set; } = ImageSizeMode.ScaleProportional;
        public string MimeType { get; set; }
    }

    public class Panel : ReportItem { }

    public class Shape : ReportItem
    {
        public Drawing.Shapes.IShapeType ShapeType { get; set; }
        public bool Stretch { get; set; }
    }

    public class SubReport : ReportItem
    {
        public ReportSource ReportSource { get; set; }
    }

    /// <summary>An item that takes its rows from a data source.</summary>
    public abstract class DataItem : ReportItem
    {
        public object DataSource { get; set; }
        public string NoDataMessage { get; set; }
    }

    public class TableBodyColumn
    {
        public TableBodyColumn() { }
        public TableBodyColumn(Unit width) { Width = width; }
        public Unit Width { get; set; }
    }

    public class TableBodyRow
    {
        public TableBodyRow() { }
        public TableBodyRow(Unit height) { Height = height; }
        public Unit Height { get; set; }
    }

    public class TableBodyColumnCollection : System.Collections.ObjectModel.Collection<TableBodyColumn> { }
    public class TableBodyRowCollection : System.Collections.ObjectModel.Collection<TableBodyRow> { }

    public class TableCell
    {
        public int RowIndex { get; set; }
        public int ColumnIndex { get; set; }
        public int RowSpan { get; set; } = 1;
        public int ColumnSpan { get; set; } = 1;
        public ReportItem ReportItem { get; set; }
    }

    public class TableBody
    {
        public TableBodyColumnCollection Columns { get; } = new();
        public TableBodyRowCollection Rows { get; } = new();
        public List<TableCell> Cells { get; } = new();

        public void SetCellContent(int rowIndex, int columnIndex, ReportItem item) =>
            SetCellContent(rowIndex, columnIndex, item, 1, 1);

        public void SetCellContent(int rowIndex, int columnIndex, ReportItem item, int rowSpan, int columnSpan)
        {
            Cells.RemoveAll(c => c.RowIndex == rowIndex && c.ColumnIndex == columnIndex);
            Cells.Add(new TableCell { RowIndex = rowIndex, ColumnIndex = columnIndex, RowSpan = rowSpan, ColumnSpan = columnSpan, ReportItem = item });
        }

        public TableCell GetCell(int rowIndex, int columnIndex) =>
            Cells.FirstOrDefault(c => c.RowIndex == rowIndex && c.ColumnIndex == columnIndex);
    }

    public class Grouping
    {
        public Grouping() { }
        public Grouping(string expression) { Expression = expression; }
        public string Expression { get; set; }
    }

    public class Sorting
    {
        public Sorting() { }
        public Sorting(string expression, SortDirection direction) { Expression = expression; Direction = direction; }
        public string Expression { get; set; }
        public SortDirection Direction { get; set; }
    }

    public class TableGroup
    {
        public string Name { get; set; }
        /// <summary>The group's header cell (a column header or a row header).</summary>
        public ReportItem ReportItem { get; set; }
        public List<Grouping> Groupings { get; } = new();
        public List<Sorting> Sortings { get; } = new();
        public List<TableGroup> ChildGroups { get; } = new();
        /// <summary>A hidden group prints none of its rows.</summary>
        public bool Visible { get; set; } = true;
        /// <summary>True when this group or a parent repeats once per data row.</summary>
        internal bool IsDetail => Groupings.Count > 0;
    }

    public class Table : DataItem
    {
        public TableBody Body { get; } = new TableBody();
        public List<TableGroup> ColumnGroups { get; } = new();
        public List<TableGroup> RowGroups { get; } = new();
        public bool ColumnHeadersPrintOnEveryPage { get; set; }
        public bool RowHeadersPrintOnEveryPage { get; set; }
    }

    public class List : Table { }

    public class Crosstab : Table { }

    public abstract class SectionBase : ReportItemBase
    {
        public Unit Height { get; set; }
        public bool CanShrink { get; set; }
        public bool KeepTogether { get; set; }
        public PageBreak PageBreak { get; set; }
    }

    public class DetailSection : SectionBase { }
    public class ReportHeaderSection : SectionBase { }
    public class ReportFooterSection : SectionBase
    {
        public bool PrintAtBottom { get; set; }
    }

    public class PageHeaderSection : SectionBase
    {
        public bool PrintOnFirstPage { get; set; } = true;
        public bool PrintOnLastPage { get; set; } = true;
    }

    public class PageFooterSection : SectionBase
    {
        public bool PrintOnFirstPage { get; set; } = true;
        public bool PrintOnLastPage { get; set; } = true;
    }

    public class ObjectDataSource : Component
    {
        public ObjectDataSource() { }
        public ObjectDataSource(object dataSource, string dataMember) { DataSource = dataSource; DataMember = dataMember; }
        public string Name { get; set; }
        /// <summary>An object, a collection or a type to create.</summary>
        public object DataSource { get; set; }
        /// <summary>A property or method (without arguments) of DataSource that gives the data.</summary>
        public string DataMember { get; set; }
        /// <summary>
        /// These are never passed to the data member: Rows calls only a DataMember method without
        /// arguments, whereas Telerik passes these parameters by name to the method's arguments.
        /// </summary>
        public List<ObjectDataSourceParameter> Parameters { get; } = new();
        public string CalculatedFields { get; set; }
        /// <summary>Designer-only settings of a data source that the report host resolves by
        /// name; the stand-in keeps them and reads DataSource alone.</summary>
        public string SelectCommand { get; set; }
        public string DataObjectName { get; set; }
        public ParameterRefresh ParameterRefresh { get; set; }
        public bool IsNewItem { get; set; }
    }

    public enum ParameterRefresh { OnValueChanged, OnValueChanging }

    public class ObjectDataSourceParameter
    {
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class ReportParameter
    {
        public ReportParameter() { }
        public ReportParameter(string name, ReportParameterType type, object value) { Name = name; Type = type; Value = value; }
        public string Name { get; set; }
        public string Text { get; set; }
        public ReportParameterType Type { get; set; }
        public object Value { get; set; }
        public bool Visible { get; set; }
        public bool AllowNull { get; set; }
        public bool AllowBlank { get; set; } = true;
        public bool MultiValue { get; set; }
        public bool AutoRefresh { get; set; }
    }

    public class ReportParameterCollection : List<ReportParameter>
    {
        public ReportParameter this[string name] => this.FirstOrDefault(p => p.Name == name);
    }

    /// <summary>A parameter handed to a report source; Value may be a =expression.</summary>
    public class Parameter
    {
        public Parameter() { }
        public Parameter(string name, object value) { Name = name; Value = value; }
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class ParameterCollection : List<Parameter>
    {
        public Parameter this[string name] => this.FirstOrDefault(p => p.Name == name);
        public void Add(string name, object value) => Add(new Parameter(name, value));
    }

    public abstract class ReportSource
    {
        public ParameterCollection Parameters { get; } = new ParameterCollection();
        /// <summary>The report definition this source stands for.</summary>
        internal abstract Report GetReport();
    }

    public class InstanceReportSource : ReportSource
    {
        public object ReportDocument { get; set; }
        internal override Report GetReport() => ReportDocument as Report
            ?? throw new InvalidOperationException("InstanceReportSource.ReportDocument is not a report.");
    }

    /// <summary>Creates the report from its assembly-qualified type name.</summary>
    public class TypeReportSource : ReportSource
    {
        public string TypeName { get; set; }
        internal override Report GetReport()
        {
            string[] parts = TypeName.Split(',');
            string typeName = parts[0].Trim();
            Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(typeName)).FirstOrDefault(t => t != null);
            if (type == null && parts.Length > 1)
            {
                type = System.Reflection.Assembly.Load(parts[1].Trim()).GetType(typeName);
            }
            if (type == null) throw new TypeLoadException($"Report type '{TypeName}' not found.");
            return (Report)Activator.CreateInstance(type);
        }
    }

    public class XmlReportSource : ReportSource
    {
        public string Xml { get; set; }
        internal override Report GetReport()
        {
            using var reader = System.Xml.XmlReader.Create(new System.IO.StringReader(Xml));
            return (Report)new XmlSerialization.ReportXmlSerializer().Deserialize(reader);
        }
    }

    public class PageSettings
    {
        public System.Drawing.Printing.PaperKind PaperKind { get; set; } = System.Drawing.Printing.PaperKind.Letter;
        public SizeU PaperSize { get; set; } = new SizeU(Unit.Inch(8.5), Unit.Inch(11));
        public bool Landscape { get; set; }
        public MarginsU Margins { get; set; } = new MarginsU(Unit.Inch(1), Unit.Inch(1), Unit.Inch(1), Unit.Inch(1));
        public bool ContinuousPaper { get; set; }
        public int ColumnCount { get; set; } = 1;
        public Unit ColumnSpacing { get; set; }
    }

    public class Report : ReportItemBase, ISupportInitialize
    {
        public object DataSource { get; set; }
        public Unit Width { get; set; } = Unit.Inch(6.5);
        public PageSettings PageSettings { get; set; } = new PageSettings();
        public ReportParameterCollection ReportParameters { get; } = new ReportParameterCollection();
        public StyleSheet StyleSheet { get; } = new StyleSheet();
        public string DocumentName { get; set; }
        public string ReportName { get; set; }
        public UnitType UnitOfMeasure { get; set; } = UnitType.Inch;
        public List<Sorting> Sortings { get; } = new();
        public List<Grouping> Groups { get; } = new();
        /// <summary>Object data sources declared on the report (the trdx DataSources list).</summary>
        public List<ObjectDataSource> DataSources { get; } = new();

        public event EventHandler NeedDataSource;
        internal void OnNeedDataSource(object processingReport) => NeedDataSource?.Invoke(processingReport, EventArgs.Empty);

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>
        /// Every data source the report and its items name: the declared list, the report's own
        /// and each data item's DataSource that is an ObjectDataSource.
        /// </summary>
        public IEnumerable<object> GetDataSources()
        {
            var found = new List<object>();
            void AddOne(object ds) { if (ds is ObjectDataSource && !found.Contains(ds)) found.Add(ds); }
            foreach (var ds in DataSources) AddOne(ds);
            AddOne(DataSource);
            void Walk(IEnumerable<ReportItemBase> items)
            {
                foreach (var item in items)
                {
                    if (item is DataItem d) AddOne(d.DataSource);
                    if (item is Table t)
                    {
                        foreach (var c in t.Body.Cells) if (c.ReportItem != null) Walk([c.ReportItem]);
                    }
                    Walk(item.Items);
                }
            }
            Walk(Items);
            return found;
        }
    }
}
