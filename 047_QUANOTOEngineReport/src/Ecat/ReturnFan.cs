/*
 * Builds a portrait, Letter-size Telerik report for a return fan. It has a header (logo, title,
 * address), paired category/value tables for job information, wheel specification, operating
 * conditions, motor selection and fan performance, an octave-band sound power table, a fan drawing
 * and a dated footer. Every table and the report itself read from the single ObjectDataSource
 * odsReturnFan. Its DataSource is set to a FanReportModel in one of two ways: directly by the
 * model constructor, or, in the parameterless path, by the ItemDataBinding handler, which builds
 * the model from two GUID report parameters.
 */
namespace QUANOTO.Engine.Report.Ecat
{
    using QUANOTO.Engine.Report.DataService.Model;
    using QUANOTO.Engine.Report.Shared;
    using System;
    using System.Drawing;
    using Telerik.Reporting;
    using Telerik.Reporting.Drawing;
    using Telerik.Reporting.Processing;
    public class ReturnFan : Telerik.Reporting.Report
    {
        #region Components Declaration

        private Telerik.Reporting.DetailSection detail;
        private Telerik.Reporting.Panel panel1;
        private Telerik.Reporting.TextBox textBox9;
        private Telerik.Reporting.TextBox textBox10;
        private Telerik.Reporting.Table table5;
        private Telerik.Reporting.TextBox textBox2;
        private Telerik.Reporting.TextBox textBox4;
        /// <summary>
        /// Shared source for all tables. Because its DataSource is the whole model, each table
        /// binding such as "= Fields.JobInfo" selects one collection from that model, and each row
        /// then shows Fields.Categories and Fields.Value.
        /// </summary>
        private Telerik.Reporting.ObjectDataSource odsReturnFan;
        private Telerik.Reporting.Table table6;
        private Telerik.Reporting.TextBox textBox7;
        private Telerik.Reporting.TextBox textBox11;
        private Telerik.Reporting.Panel panel2;
        private Telerik.Reporting.TextBox textBox1;
        private Telerik.Reporting.TextBox textBox3;
        private Telerik.Reporting.Table table1;
        private Telerik.Reporting.TextBox textBox5;
        private Telerik.Reporting.TextBox textBox6;
        private Telerik.Reporting.Table table2;
        private Telerik.Reporting.TextBox textBox8;
        private Telerik.Reporting.TextBox textBox12;
        private Telerik.Reporting.Panel panel3;
        private Telerik.Reporting.TextBox textBox13;
        private Telerik.Reporting.TextBox textBox14;
        private Telerik.Reporting.Table table3;
        private Telerik.Reporting.TextBox textBox15;
        private Telerik.Reporting.TextBox textBox16;
        /// <summary>
        /// Bound to Fields.FanImgPath and scaled proportionally inside a 7 by 4 inch box. The code
        /// hides it when the model's path is null or empty.
        /// </summary>
        private Telerik.Reporting.PictureBox picReturnFanDrawing;
        private Telerik.Reporting.TextBox textBox86;
        private Telerik.Reporting.TextBox textBox85;
        /// <summary>
        /// Printed at the page bottom, holding the print time and the order's last-modified date
        /// with the performance version.
        /// </summary>
        private Telerik.Reporting.ReportFooterSection reportFooterSection1;
        private Telerik.Reporting.PictureBox pictureBox1;
        private Telerik.Reporting.Shape shape1;
        private Telerik.Reporting.Shape shape2;
        public Telerik.Reporting.TextBox textBox83;
        private Telerik.Reporting.TextBox textBox90;
        /// <summary>
        /// Eight 0.44-inch band columns total 3.52 inches. They sit under two header groups of four
        /// numbered bands labelled "Octave Band:" and "(Re 10^-12 watts)", and a second row spans
        /// all eight columns for the A-weighted total.
        /// </summary>
        private Telerik.Reporting.Table table4;
        private Telerik.Reporting.TextBox textBox76;
        private Telerik.Reporting.TextBox textBox61;
        private Telerik.Reporting.TextBox textBox63;
        private Telerik.Reporting.TextBox textBox65;
        private Telerik.Reporting.TextBox textBox67;
        private Telerik.Reporting.TextBox textBox69;
        private Telerik.Reporting.TextBox textBox71;
        private Telerik.Reporting.TextBox textBox73;
        private Telerik.Reporting.TextBox textBox77;
        private Telerik.Reporting.TextBox textBox60;
        private Telerik.Reporting.TextBox textBox62;
        private Telerik.Reporting.TextBox textBox64;
        private Telerik.Reporting.TextBox textBox66;
        private Telerik.Reporting.TextBox textBox75;
        private Telerik.Reporting.TextBox textBox68;
        private Telerik.Reporting.TextBox textBox70;
        private Telerik.Reporting.TextBox textBox72;
        private Telerik.Reporting.TextBox textBox74;
        private Telerik.Reporting.TextBox textBox80;

        #endregion
        /// <summary>
        /// Use by the ASP.NET Core for invoking report
        /// </summary>
        /// <param name="model"></param>
        public ReturnFan(FanReportModel model)
        {
            // InitializeComponent must run first, because InitiateReport writes to odsReturnFan
            // and picReturnFanDrawing, which it creates.
            InitializeComponent();
            InitiateReport(model);
            if (string.IsNullOrEmpty(model.FanImgPath))
                picReturnFanDrawing.Visible = false;
        }
        /// <summary>
        /// Use by Telerik Report Viewer Or Designer Tools
        /// </summary>
        public ReturnFan()
        {
            //
            // Required for telerik Reporting designer support
            //
            InitializeComponent();
            // No model exists yet, so loading is deferred until the processing report starts
            // binding and its parameters are available.
            ItemDataBinding += OnDataBinding;
        }

        private void OnDataBinding(object sender, EventArgs e)
        {
            // The sender is the processing instance, so parameters are read from it and its
            // DataSource is replaced, not this definition's.
            Telerik.Reporting.Processing.Report instanceReportSource = (Telerik.Reporting.Processing.Report)sender;
            string? orderGuid = instanceReportSource.Parameters["paraOrderGuid"].Value.ToString();
            string? orderDetailGuid = instanceReportSource.Parameters["paraOrderDetailGuid"].Value.ToString();

            // Both strings must parse as GUIDs, otherwise new Guid throws FormatException before
            // any model is built.
            var model = (FanReportModel)ReportEngine.Instance.MakeReportModel(new Guid(orderGuid), new EcatReportType(EcatReport.ReturnFan), new Guid(orderDetailGuid));
            InitiateReport(model);
            instanceReportSource.DataSource = model;
            ProcessingGuid(orderGuid, orderDetailGuid);
        }
        private void ProcessingGuid(string? orderGuid, string? orderDetailGuid)
        {
            // Throws only when both values are null; a single null passes.
            if (orderGuid == null && orderDetailGuid == null) throw new ArgumentNullException();
        }
        #region Initialization
        private void InitiateReport(FanReportModel model)
        {
            // Setting this one source feeds every table, since each table's DataSource is
            // odsReturnFan.
            odsReturnFan.DataSource = model;

            if (string.IsNullOrEmpty(model.FanImgPath))
                picReturnFanDrawing.Visible = false;
        }
        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            Telerik.Reporting.TableGroup tableGroup1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup3 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup4 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup5 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup6 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup7 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup8 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup9 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup10 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup11 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup12 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup13 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup14 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup15 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup16 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup17 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup18 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup19 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup20 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup21 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup22 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup23 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup24 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup25 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup26 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup27 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.ReportParameter reportParameter1 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter2 = new Telerik.Reporting.ReportParameter();
            StyleRule styleRule1 = new StyleRule();
            textBox60 = new Telerik.Reporting.TextBox();
            textBox62 = new Telerik.Reporting.TextBox();
            textBox64 = new Telerik.Reporting.TextBox();
            textBox66 = new Telerik.Reporting.TextBox();
            textBox75 = new Telerik.Reporting.TextBox();
            textBox68 = new Telerik.Reporting.TextBox();
            textBox70 = new Telerik.Reporting.TextBox();
            textBox72 = new Telerik.Reporting.TextBox();
            textBox74 = new Telerik.Reporting.TextBox();
            textBox80 = new Telerik.Reporting.TextBox();
            detail = new Telerik.Reporting.DetailSection();
            panel1 = new Telerik.Reporting.Panel();
            textBox9 = new Telerik.Reporting.TextBox();
            textBox10 = new Telerik.Reporting.TextBox();
            table5 = new Telerik.Reporting.Table();
            textBox2 = new Telerik.Reporting.TextBox();
            textBox4 = new Telerik.Reporting.TextBox();
            odsReturnFan = new Telerik.Reporting.ObjectDataSource();
            table6 = new Telerik.Reporting.Table();
            textBox7 = new Telerik.Reporting.TextBox();
            textBox11 = new Telerik.Reporting.TextBox();
            panel2 = new Telerik.Reporting.Panel();
            textBox1 = new Telerik.Reporting.TextBox();
            textBox3 = new Telerik.Reporting.TextBox();
            table1 = new Telerik.Reporting.Table();
            textBox5 = new Telerik.Reporting.TextBox();
            textBox6 = new Telerik.Reporting.TextBox();
            table2 = new Telerik.Reporting.Table();
            textBox8 = new Telerik.Reporting.TextBox();
            textBox12 = new Telerik.Reporting.TextBox();
            panel3 = new Telerik.Reporting.Panel();
            textBox13 = new Telerik.Reporting.TextBox();
            textBox14 = new Telerik.Reporting.TextBox();
            table3 = new Telerik.Reporting.Table();
            textBox15 = new Telerik.Reporting.TextBox();
            textBox16 = new Telerik.Reporting.TextBox();
            table4 = new Telerik.Reporting.Table();
            textBox76 = new Telerik.Reporting.TextBox();
            textBox61 = new Telerik.Reporting.TextBox();
            textBox63 = new Telerik.Reporting.TextBox();
            textBox65 = new Telerik.Reporting.TextBox();
            textBox67 = new Telerik.Reporting.TextBox();
            textBox69 = new Telerik.Reporting.TextBox();
            textBox71 = new Telerik.Reporting.TextBox();
            textBox73 = new Telerik.Reporting.TextBox();
            textBox77 = new Telerik.Reporting.TextBox();
            picReturnFanDrawing = new Telerik.Reporting.PictureBox();
            pictureBox1 = new Telerik.Reporting.PictureBox();
            shape1 = new Telerik.Reporting.Shape();
            shape2 = new Telerik.Reporting.Shape();
            textBox83 = new Telerik.Reporting.TextBox();
            textBox90 = new Telerik.Reporting.TextBox();
            textBox85 = new Telerik.Reporting.TextBox();
            textBox86 = new Telerik.Reporting.TextBox();
            reportFooterSection1 = new Telerik.Reporting.ReportFooterSection();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            //
            // textBox60
            //
            textBox60.Name = "textBox60";
            textBox60.Size = new SizeU(Unit.Inch(0.44), Unit.Inch(0.12));
            textBox60.Style.Font.Bold = true;
            textBox60.Style.Font.Name = "Times New Roman";
            textBox60.Style.Font.Size = Unit.Point(8D);
            textBox60.Style.TextAlign = HorizontalAlign.Center;
            textBox60.Style.VerticalAlign = VerticalAlign.Top;
            textBox60.Value = "1";
            //
            // textBox62
            //
            textBox62.Name = "textBox62";
            textBox62.Size = new SizeU(Unit.Inch(0.44), Unit.Inch(0.12));
            textBox62.Style.Font.Bold = true;
            textBox62.Style.Font.Name = "Times New Roman";
            textBox62.Style.Font.Size = Unit.Point(8D);
            textBox62.Style.TextAlign = HorizontalAlign.Center;
            textBox62.Style.VerticalAlign = VerticalAlign.Top;
            textBox62.Value = "2";
            //
            // textBox64
            //
            textBox64.Name = "textBox64";
            textBox64.Size = new SizeU(Unit.Inch(0.44), Unit.Inch(0.12));
            textBox64.Style.Font.Bold = true;
            textBox64.Style.Font.Name = "Times New Roman";
            textBox64.Style.Font.Size = Unit.Point(8D);
            textBox64.Style.TextAlign = HorizontalAlign.Center;
            textBox64.Style.VerticalAlign = VerticalAlign.Top;
            textBox64.Value = "3";
            //
            // textBox66
            //
            textBox66.Name = "textBox66";
            textBox66.Size = new SizeU(Unit.Inch(0.44), Unit.Inch(0.12));
            textBox66.Style.Font.Bold = true;
            textBox66.Style.Font.Name = "Times New Roman";
            textBox66.Style.Font.Size = Unit.Point(8D);
            textBox66.Style.TextAlign = HorizontalAlign.Center;
            textBox66.Style.VerticalAlign = VerticalAlign.Top;
            textBox66.StyleName = "";
            textBox66.Value = "4";
            //
            // textBox75
            //
            textBox75.Name = "textBox75";
            textBox75.Size = new SizeU(Unit.Inch(1.76), Unit.Inch(0.13));
            textBox75.Style.Font.Bold = true;
            textBox75.Style.Font.Name = "Times New Roman";
            textBox75.Style.Font.Size = Unit.Point(8D);
            textBox75.Style.TextAlign = HorizontalAlign.Left;
            textBox75.StyleName = "";
            textBox75.Value = "Octave Band:";
            //
            // textBox68
            //
            textBox68.Name = "textBox68";
            textBox68.Size = new SizeU(Unit.Inch(0.44), Unit.Inch(0.12));
            textBox68.Style.Font.Bold = true;
            textBox68.Style.Font.Name = "Times New Roman";
            textBox68.Style.Font.Size = Unit.Point(8D);
            textBox68.Style.TextAlign = HorizontalAlign.Center;
            textBox68.Style.VerticalAlign = VerticalAlign.Top;
            textBox68.StyleName = "";
            textBox68.Value = "5";
            //
            // textBox70
            //
            textBox70.Name = "textBox70";
            textBox70.Size = new SizeU(Unit.Inch(0.44), Unit.Inch(0.12));
            textBox70.Style.Font.Bold = true;
            textBox70.Style.Font.Name = "Times New Roman";
            textBox70.Style.Font.Size = Unit.Point(8D);
            textBox70.Style.TextAlign = HorizontalAlign.Center;
            textBox70.Style.VerticalAlign = VerticalAlign.Top;
            textBox70.StyleName = "";
            textBox70.Value = "6";
            //
            // textBox72
            //
            textBox72.Name = "textBox72";
            textBox72.Size = new SizeU(Unit.Inch(0.44), Unit.Inch(0.12));
            textBox72.Style.Font.Bold = true;
            textBox72.Style.Font.Name = "Times New Roman";
            textBox72.Style.Font.Size = Unit.Point(8D);
            textBox72.Style.TextAlign = HorizontalAlign.Center;
            textBox72.Style.VerticalAlign = VerticalAlign.Top;
            textBox72.StyleName = "";
            textBox72.Value = "7";
            //
            // textBox74
            //
            textBox74.Name = "textBox74";
            textBox74.Size = new SizeU(Unit.Inch(0.44), Unit.Inch(0.12));
            textBox74.Style.Font.Bold = true;
            textBox74.Style.Font.Name = "Times New Roman";
            textBox74.Style.Font.Size = Unit.Point(8D);
            textBox74.Style.TextAlign = HorizontalAlign.Center;
            textBox74.Style.VerticalAlign = VerticalAlign.Top;
            textBox74.StyleName = "";
            textBox74.Value = "8";
            //
            // textBox80
            //
            textBox80.Name = "textBox80";
            textBox80.Size = new SizeU(Unit.Inch(1.76), Unit.Inch(0.13));
            textBox80.Style.Font.Bold = true;
            textBox80.Style.Font.Name = "Times New Roman";
            textBox80.Style.Font.Size = Unit.Point(8D);
            textBox80.Style.TextAlign = HorizontalAlign.Left;
            textBox80.StyleName = "";
            textBox80.Value = "(Re 10^-12 watts)";
            //
            // detail
            //
            detail.Height = Unit.Inch(7.2);
            detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
                panel1,
                panel2,
                panel3,
                picReturnFanDrawing,
                pictureBox1,
                shape1,
                shape2,
                textBox83,
                textBox90});
            detail.Name = "detail";
            //
            // panel1
            //
            panel1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
                textBox9,
                textBox10,
                table5,
                table6});
            panel1.Location = new PointU(Unit.Inch(0D), Unit.Inch(1.475));
            panel1.Name = "panel1";
            panel1.Size = new SizeU(Unit.Inch(7.5), Unit.Inch(0.325));
            //
            // textBox9
            //
            textBox9.Angle = 0D;
            textBox9.Location = new PointU(Unit.Inch(0D), Unit.Inch(0D));
            textBox9.Name = "textBox9";
            textBox9.Size = new SizeU(Unit.Inch(2.2), Unit.Inch(0.145));
            textBox9.Style.Font.Bold = true;
            textBox9.Style.Font.Name = "Times New Roman";
            textBox9.Value = "JOB INFORMATION:";
            //
            // textBox10
            //
            textBox10.Location = new PointU(Unit.Inch(3.833), Unit.Inch(0D));
            textBox10.Name = "textBox10";
            textBox10.Size = new SizeU(Unit.Inch(2.2), Unit.Inch(0.145));
            textBox10.Style.Font.Bold = true;
            textBox10.Style.Font.Name = "Times New Roman";
            textBox10.Value = "WHEEL SPECIFICATION:";
            //
            // table5
            //
            table5.Bindings.Add(new Telerik.Reporting.Binding("DataSource", "= Fields.JobInfo"));
            table5.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(1.75)));
            table5.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(1.75)));
            table5.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Unit.Inch(0.18)));
            table5.Body.SetCellContent(0, 0, textBox2);
            table5.Body.SetCellContent(0, 1, textBox4);
            tableGroup1.Name = "tableGroup";
            tableGroup2.Name = "tableGroup1";
            table5.ColumnGroups.Add(tableGroup1);
            table5.ColumnGroups.Add(tableGroup2);
            table5.DataSource = odsReturnFan;
            table5.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
                textBox2,
                textBox4});
            table5.Location = new PointU(Unit.Inch(0.1), Unit.Inch(0.145));
            table5.Name = "table5";
            tableGroup3.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup3.Name = "detailTableGroup";
            table5.RowGroups.Add(tableGroup3);
            table5.Size = new SizeU(Unit.Inch(3.5), Unit.Inch(0.18));
            //
            // textBox2
            //
            textBox2.Name = "textBox2";
            textBox2.Size = new SizeU(Unit.Inch(1.75), Unit.Inch(0.18));
            textBox2.Style.Font.Bold = true;
            textBox2.Style.Font.Name = "Times New Roman";
            textBox2.Style.Font.Size = Unit.Point(9D);
            textBox2.Value = "= Fields.Categories\r\n";
            //
            // textBox4
            //
            textBox4.Name = "textBox4";
            textBox4.Size = new SizeU(Unit.Inch(1.75), Unit.Inch(0.18));
            textBox4.Style.Font.Italic = true;
            textBox4.Style.Font.Name = "Times New Roman";
            textBox4.Style.Font.Size = Unit.Point(9D);
            textBox4.Value = "= Fields.Value";
            //
            // odsReturnFan
            //
            odsReturnFan.Name = "odsReturnFan";
            //
            // table6
            //
            table6.Bindings.Add(new Telerik.Reporting.Binding("DataSource", "= Fields.WheelSpecification"));
            table6.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(1.75)));
            table6.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(1.75)));
            table6.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Unit.Inch(0.18)));
            table6.Body.SetCellContent(0, 0, textBox7);
            table6.Body.SetCellContent(0, 1, textBox11);
            tableGroup4.Name = "tableGroup";
            tableGroup5.Name = "tableGroup1";
            table6.ColumnGroups.Add(tableGroup4);
            table6.ColumnGroups.Add(tableGroup5);
            table6.DataSource = odsReturnFan;
            table6.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
                textBox7,
                textBox11});
            table6.Location = new PointU(Unit.Inch(4D), Unit.Inch(0.145));
            table6.Name = "table6";
            tableGroup6.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup6.Name = "detailTableGroup";
            table6.RowGroups.Add(tableGroup6);
            table6.Size = new SizeU(Unit.Inch(3.5), Unit.Inch(0.18));
            //
            // textBox7
            //
            textBox7.Angle = 0D;
            textBox7.Name = "textBox7";
            textBox7.Size = new SizeU(Unit.Inch(1.75), Unit.Inch(0.18));
            textBox7.Style.Font.Bold = true;
            textBox7.Style.Font.Name = "Times New Roman";
            textBox7.Style.Font.Size = Unit.Point(9D);
            textBox7.Value = "= Fields.Categories\r\n";
            //
            // textBox11
            //
            textBox11.Name = "textBox11";
            textBox11.Size = new SizeU(Unit.Inch(1.75), Unit.Inch(0.18));
            textBox11.Style.Font.Italic = true;
            textBox11.Style.Font.Name = "Times New Roman";
            textBox11.Style.Font.Size = Unit.Point(9D);
            textBox11.Value = "= Fields.Value";
            //
            // panel2
            //
            panel2.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
                textBox1,
                textBox3,
                table1,
                table2});
            panel2.Location = new PointU(Unit.Inch(0D), Unit.Inch(1.875));
            panel2.Name = "panel2";
            panel2.Size = new SizeU(Unit.Inch(7.5), Unit.Inch(0.325));
            //
            // textBox1
            //
            textBox1.Location = new PointU(Unit.Inch(0D), Unit.Inch(0D));
            textBox1.Name = "textBox1";
            textBox1.Size = new SizeU(Unit.Inch(2.2), Unit.Inch(0.145));
            textBox1.Style.Font.Bold = true;
            textBox1.Style.Font.Name = "Times New Roman";
            textBox1.Value = "OPERATING CONDITIONS";
            //
            // textBox3
            //
            textBox3.Location = new PointU(Unit.Inch(3.833), Unit.Inch(0D));
            textBox3.Name = "textBox3";
            textBox3.Size = new SizeU(Unit.Inch(2.2), Unit.Inch(0.145));
            textBox3.Style.Font.Bold = true;
            textBox3.Style.Font.Name = "Times New Roman";
            textBox3.Value = "MOTOR SELECTION";
            //
            // table1
            //
            table1.Bindings.Add(new Telerik.Reporting.Binding("DataSource", "= Fields.OperatingCondition"));
            table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(1.75)));
            table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(1.75)));
            table1.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Unit.Inch(0.18)));
            table1.Body.SetCellContent(0, 0, textBox5);
            table1.Body.SetCellContent(0, 1, textBox6);
            tableGroup7.Name = "tableGroup";
            tableGroup8.Name = "tableGroup1";
            table1.ColumnGroups.Add(tableGroup7);
            table1.ColumnGroups.Add(tableGroup8);
            table1.DataSource = odsReturnFan;
            table1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
                textBox5,
                textBox6});
            table1.Location = new PointU(Unit.Inch(0.183), Unit.Inch(0.145));
            table1.Name = "table1";
            tableGroup9.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup9.Name = "detailTableGroup";
            table1.RowGroups.Add(tableGroup9);
            table1.Size = new SizeU(Unit.Inch(3.5), Unit.Inch(0.18));
            //
            // textBox5
            //
            textBox5.Name = "textBox5";
            textBox5.Size = new SizeU(Unit.Inch(1.75), Unit.Inch(0.18));
            textBox5.Style.Font.Bold = true;
            textBox5.Style.Font.Name = "Times New Roman";
            textBox5.Style.Font.Size = Unit.Point(9D);
            textBox5.Value = "= Fields.Categories\r\n";
            //
            // textBox6
            //
            textBox6.Name = "textBox6";
            textBox6.Size = new SizeU(Unit.Inch(1.75), Unit.Inch(0.18));
            textBox6.Style.Font.Italic = true;
            textBox6.Style.Font.Name = "Times New Roman";
            textBox6.Style.Font.Size = Unit.Point(9D);
            textBox6.Value = "= Fields.Value";
            //
            // table2
            //
            table2.Bindings.Add(new Telerik.Reporting.Binding("DataSource", "= Fields.MotorSelection"));
            table2.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(1.75)));
            table2.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(1.761)));
            table2.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Unit.Inch(0.18)));
            table2.Body.SetCellContent(0, 0, textBox8);
            table2.Body.SetCellContent(0, 1, textBox12);
            tableGroup10.Name = "tableGroup";
            tableGroup11.Name = "tableGroup1";
            table2.ColumnGroups.Add(tableGroup10);
            table2.ColumnGroups.Add(tableGroup11);
            table2.DataSource = odsReturnFan;
            table2.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
                textBox8,
                textBox12});
            table2.Location = new PointU(Unit.Inch(3.989), Unit.Inch(0.145));
            table2.Name = "table2";
            tableGroup12.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup12.Name = "detailTableGroup";
            table2.RowGroups.Add(tableGroup12);
            table2.Size = new SizeU(Unit.Inch(3.511), Unit.Inch(0.18));
            //
            // textBox8
            //
            textBox8.Name = "textBox8";
            textBox8.Size = new SizeU(Unit.Inch(1.75), Unit.Inch(0.18));
            textBox8.Style.Font.Bold = true;
            textBox8.Style.Font.Name = "Times New Roman";
            textBox8.Style.Font.Size = Unit.Point(9D);
            textBox8.Value = "= Fields.Categories\r\n";
            //
            // textBox12
            //
            textBox12.Name = "textBox12";
            textBox12.Size = new SizeU(Unit.Inch(1.761), Unit.Inch(0.18));
            textBox12.Style.Font.Italic = true;
            textBox12.Style.Font.Name = "Times New Roman";
            textBox12.Style.Font.Size = Unit.Point(9D);
            textBox12.Value = "= Fields.Value";
            //
            // panel3
            //
            panel3.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
                textBox13,
                textBox14,
                table3,
                table4});
            panel3.Location = new PointU(Unit.Inch(0D), Unit.Inch(2.275));
            panel3.Name = "panel3";
            panel3.Size = new SizeU(Unit.Inch(7.5), Unit.Inch(0.675));
            //
            // textBox13
            //
            textBox13.Location = new PointU(Unit.Inch(0D), Unit.Inch(0D));
            textBox13.Name = "textBox13";
            textBox13.Size = new SizeU(Unit.Inch(2.2), Unit.Inch(0.145));
            textBox13.Style.Font.Bold = true;
            textBox13.Style.Font.Name = "Times New Roman";
            textBox13.Value = "FAN PERFORMANCE:";
            //
            // textBox14
            //
            textBox14.Location = new PointU(Unit.Inch(3.833), Unit.Inch(0D));
            textBox14.Name = "textBox14";
            textBox14.Size = new SizeU(Unit.Inch(3.267), Unit.Inch(0.145));
            textBox14.Style.Font.Bold = true;
            textBox14.Style.Font.Name = "Times New Roman";
            textBox14.Value = "FAN SOUND POWER (Inlet/Outlet)";
            //
            // table3
            //
            table3.Bindings.Add(new Telerik.Reporting.Binding("DataSource", "= Fields.FanPerformance"));
            table3.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(1.75)));
            table3.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(1.75)));
            table3.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Unit.Inch(0.18)));
            table3.Body.SetCellContent(0, 0, textBox15);
            table3.Body.SetCellContent(0, 1, textBox16);
            tableGroup13.Name = "tableGroup";
            tableGroup14.Name = "tableGroup1";
            table3.ColumnGroups.Add(tableGroup13);
            table3.ColumnGroups.Add(tableGroup14);
            table3.DataSource = odsReturnFan;
            table3.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
                textBox15,
                textBox16});
            table3.Location = new PointU(Unit.Inch(0.183), Unit.Inch(0.145));
            table3.Name = "table3";
            tableGroup15.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup15.Name = "detailTableGroup";
            table3.RowGroups.Add(tableGroup15);
            table3.Size = new SizeU(Unit.Inch(3.5), Unit.Inch(0.18));
            //
            // textBox15
            //
            textBox15.Name = "textBox15";
            textBox15.Size = new SizeU(Unit.Inch(1.75), Unit.Inch(0.18));
            textBox15.Style.Font.Bold = true;
            textBox15.Style.Font.Name = "Times New Roman";
            textBox15.Style.Font.Size = Unit.Point(9D);
            textBox15.Value = "= Fields.Categories\r\n";
            //
            // textBox16
            //
            textBox16.Name = "textBox16";
            textBox16.Size = new SizeU(Unit.Inch(1.75), Unit.Inch(0.18));
            textBox16.Style.Font.Italic = true;
            textBox16.Style.Font.Name = "Times New Roman";
            textBox16.Style.Font.Size = Unit.Point(9D);
            textBox16.Value = "= Fields.Value";
            //
            // table4
            //
            table4.Bindings.Add(new Telerik.Reporting.Binding("DataSource", "= Fields.FanSoundPowers"));
            table4.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(0.44)));
            table4.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(0.44)));
            table4.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(0.44)));
            table4.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(0.44)));
            table4.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(0.44)));
            table4.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(0.44)));
            table4.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(0.44)));
            table4.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(0.44)));
            table4.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Unit.Inch(0.14)));
            table4.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Unit.Inch(0.14)));
            table4.Body.SetCellContent(0, 0, textBox76);
            table4.Body.SetCellContent(0, 1, textBox61);
            table4.Body.SetCellContent(0, 2, textBox63);
            table4.Body.SetCellContent(0, 3, textBox65);
            table4.Body.SetCellContent(0, 4, textBox67);
            table4.Body.SetCellContent(0, 5, textBox69);
            table4.Body.SetCellContent(0, 6, textBox71);
            table4.Body.SetCellContent(0, 7, textBox73);
            table4.Body.SetCellContent(1, 0, textBox77, 1, 8);
            tableGroup17.Name = "group5";
            tableGroup17.ReportItem = textBox60;
            tableGroup18.Name = "group6";
            tableGroup18.ReportItem = textBox62;
            tableGroup19.Name = "group7";
            tableGroup19.ReportItem = textBox64;
            tableGroup20.Name = "group8";
            tableGroup20.ReportItem = textBox66;
            tableGroup16.ChildGroups.Add(tableGroup17);
            tableGroup16.ChildGroups.Add(tableGroup18);
            tableGroup16.ChildGroups.Add(tableGroup19);
            tableGroup16.ChildGroups.Add(tableGroup20);
            tableGroup16.Name = "tableGroup";
            tableGroup16.ReportItem = textBox75;
            tableGroup22.Name = "group9";
            tableGroup22.ReportItem = textBox68;
            tableGroup23.Name = "group10";
            tableGroup23.ReportItem = textBox70;
            tableGroup24.Name = "group11";
            tableGroup24.ReportItem = textBox72;
            tableGroup25.Name = "group12";
            tableGroup25.ReportItem = textBox74;
            tableGroup21.ChildGroups.Add(tableGroup22);
            tableGroup21.ChildGroups.Add(tableGroup23);
            tableGroup21.ChildGroups.Add(tableGroup24);
            tableGroup21.ChildGroups.Add(tableGroup25);
            tableGroup21.Name = "group1";
            tableGroup21.ReportItem = textBox80;
            table4.ColumnGroups.Add(tableGroup16);
            table4.ColumnGroups.Add(tableGroup21);
            table4.DataSource = odsReturnFan;
            table4.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
                textBox76,
                textBox61,
                textBox63,
                textBox65,
                textBox67,
                textBox69,
                textBox71,
                textBox73,
                textBox77,
                textBox75,
                textBox60,
                textBox62,
                textBox64,
                textBox66,
                textBox80,
                textBox68,
                textBox70,
                textBox72,
                textBox74});
            table4.Location = new PointU(Unit.Inch(3.979), Unit.Inch(0.145));
            table4.Name = "table4";
            tableGroup26.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup26.Name = "detailTableGroup";
            tableGroup27.Name = "group";
            table4.RowGroups.Add(tableGroup26);
            table4.RowGroups.Add(tableGroup27);
            table4.Size = new SizeU(Unit.Inch(3.52), Unit.Inch(0.53));
            table4.Style.Font.Name = "Century Schoolbook";
            table4.Style.Font.Size = Unit.Point(8D);
            //
            // textBox76
            //
            textBox76.Name = "textBox76";
            textBox76.Size = new SizeU(Unit.Inch(0.44), Unit.Inch(0.14));
            textBox76.Style.Font.Name = "Times New Roman";
            textBox76.Style.Font.Size = Unit.Point(8D);
            textBox76.Style.TextAlign = HorizontalAlign.Center;
            textBox76.StyleName = "";
            textBox76.Value = "= Fields.Band1";
            //
            // textBox61
            //
            textBox61.Name = "textBox61";
            textBox61.Size = new SizeU(Unit.Inch(0.44), Unit.Inch(0.14));
            textBox61.Style.Font.Name = "Times New Roman";
            textBox61.Style.Font.Size = Unit.Point(8D);
            textBox61.Style.TextAlign = HorizontalAlign.Center;
            textBox61.StyleName = "";
            textBox61.Value = "= Fields.Band2";
            //
            // textBox63
            //
            textBox63.Name = "textBox63";
            textBox63.Size = new SizeU(Unit.Inch(0.44), Unit.Inch(0.14));
            textBox63.Style.Font.Name = "Times New Roman";
            textBox63.Style.Font.Size = Unit.Point(8D);
            textBox63.Style.TextAlign = HorizontalAlign.Center;
            textBox63.StyleName = "";
            textBox63.Value = "= Fields.Band3";
            //
            // textBox65
            //
            textBox65.Name = "textBox65";
            textBox65.Size = new SizeU(Unit.Inch(0.44), Unit.Inch(0.14));
            textBox65.Style.Font.Name = "Times New Roman";
            textBox65.Style.Font.Size = Unit.Point(8D);
            textBox65.Style.TextAlign = HorizontalAlign.Center;
            textBox65.StyleName = "";
            textBox65.Value = "= Fields.Band4";
            //
            // textBox67
            //
            textBox67.Name = "textBox67";
            textBox67.Size = new SizeU(Unit.Inch(0.44), Unit.Inch(0.14));
            textBox67.Style.Font.Name = "Times New Roman";
            textBox67.Style.Font.Size = Unit.Point(8D);
            textBox67.Style.TextAlign = HorizontalAlign.Center;
            textBox67.StyleName = "";
            textBox67.Value = "= Fields.Band5";
            //
            // textBox69
            //
            textBox69.Name = "textBox69";
            textBox69.Size = new SizeU(Unit.Inch(0.44), Unit.Inch(0.14));
            textBox69.Style.Font.Name = "Times New Roman";
            textBox69.Style.Font.Size = Unit.Point(8D);
            textBox69.Style.TextAlign = HorizontalAlign.Center;
            textBox69.StyleName = "";
            textBox69.Value = "= Fields.Band6";
            //
            // textBox71
            //
            textBox71.Name = "textBox71";
            textBox71.Size = new SizeU(Unit.Inch(0.44), Unit.Inch(0.14));
            textBox71.Style.Font.Name = "Times New Roman";
            textBox71.Style.Font.Size = Unit.Point(8D);
            textBox71.Style.TextAlign = HorizontalAlign.Center;
            textBox71.StyleName = "";
            textBox71.Value = "= Fields.Band7";
            //
            // textBox73
            //
            textBox73.Name = "textBox73";
            textBox73.Size = new SizeU(Unit.Inch(0.44), Unit.Inch(0.14));
            textBox73.Style.Font.Name = "Times New Roman";
            textBox73.Style.Font.Size = Unit.Point(8D);
            textBox73.Style.TextAlign = HorizontalAlign.Center;
            textBox73.StyleName = "";
            textBox73.Value = "= Fields.Band8";
            //
            // textBox77
            //
            textBox77.Name = "textBox77";
            textBox77.Size = new SizeU(Unit.Inch(3.52), Unit.Inch(0.14));
            textBox77.Style.Font.Bold = true;
            textBox77.Style.Font.Name = "Times New Roman";
            textBox77.Style.Font.Size = Unit.Point(8D);
            textBox77.Style.TextAlign = HorizontalAlign.Left;
            textBox77.StyleName = "";
            textBox77.Value = "= \"SOUND POWER A-Weighted: \" + Fields.SoundPowerAWeighted + \" dB\"";
            //
            // picReturnFanDrawing
            //
            picReturnFanDrawing.Anchoring = Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right;
            picReturnFanDrawing.Bindings.Add(new Telerik.Reporting.Binding("Value", "= Fields.FanImgPath"));
            picReturnFanDrawing.Location = new PointU(Unit.Inch(0.5), Unit.Inch(3.2));
            picReturnFanDrawing.Name = "picReturnFanDrawing";
            picReturnFanDrawing.Size = new SizeU(Unit.Inch(6.999), Unit.Inch(4D));
            picReturnFanDrawing.Sizing = ImageSizeMode.ScaleProportional;
            //
            // pictureBox1
            //
            pictureBox1.Location = new PointU(Unit.Inch(0.352), Unit.Inch(0D));
            pictureBox1.MimeType = "";
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new SizeU(Unit.Inch(3.176), Unit.Inch(1D));
            pictureBox1.Sizing = ImageSizeMode.Stretch;
            pictureBox1.Value = "= Fields.Header.QuanotoLogo";
            //
            // shape1
            //
            shape1.Location = new PointU(Unit.Inch(3.528), Unit.Inch(0.5));
            shape1.Name = "shape1";
            shape1.Size = new SizeU(Unit.Inch(4.472), Unit.Inch(0.052));
            shape1.Style.LineWidth = Unit.Point(0.8);
            //
            // shape2
            //
            shape2.Location = new PointU(Unit.Inch(0.016), Unit.Inch(0.5));
            shape2.Name = "shape2";
            shape2.Size = new SizeU(Unit.Inch(0.336), Unit.Inch(0.052));
            shape2.Style.LineWidth = Unit.Point(0.8);
            //
            // textBox83
            //
            textBox83.CanShrink = false;
            textBox83.Culture = new System.Globalization.CultureInfo("aa-DJ");
            textBox83.Location = new PointU(Unit.Inch(4D), Unit.Inch(0D));
            textBox83.Name = "textBox83";
            textBox83.Size = new SizeU(Unit.Inch(4D), Unit.Inch(0.4));
            textBox83.Style.Font.Name = "Arial Black";
            textBox83.Style.Font.Size = Unit.Point(20D);
            textBox83.Style.TextAlign = HorizontalAlign.Right;
            textBox83.TextWrap = true;
            textBox83.Value = "= Fields.Header.Title";
            //
            // textBox90
            //
            textBox90.Location = new PointU(Unit.Inch(5.5), Unit.Inch(0.552));
            textBox90.Name = "textBox90";
            textBox90.Size = new SizeU(Unit.Inch(2.5), Unit.Inch(0.2));
            textBox90.Style.Font.Name = "Arial";
            textBox90.Style.Font.Size = Unit.Point(7D);
            textBox90.Style.TextAlign = HorizontalAlign.Right;
            textBox90.Value = "= Fields.Header.Address + Fields.Header.EcatVersion";
            //
            // textBox85
            //
            textBox85.Location = new PointU(Unit.Inch(6.679), Unit.Inch(0.1));
            textBox85.Name = "textBox85";
            textBox85.Size = new SizeU(Unit.Inch(1.321), Unit.Inch(0.097));
            textBox85.Style.Font.Bold = true;
            textBox85.Style.Font.Name = "Times New Roman";
            textBox85.Style.Font.Size = Unit.Point(6D);
            textBox85.Style.TextAlign = HorizontalAlign.Right;
            textBox85.StyleName = "";
            textBox85.Value = "=\"Date Printed:\" + Now()";
            //
            // textBox86
            //
            textBox86.Location = new PointU(Unit.Inch(0D), Unit.Inch(0.1));
            textBox86.Name = "textBox86";
            textBox86.Size = new SizeU(Unit.Inch(3D), Unit.Inch(0.098));
            textBox86.Style.Font.Bold = true;
            textBox86.Style.Font.Name = "Times New Roman";
            textBox86.Style.Font.Size = Unit.Point(6D);
            textBox86.Value = "=\"Date Created/Modified:\" + Fields.OrderHeader.LastDateModified + \" Using Version:\" + Fields.PerformanceVersion";
            //
            // reportFooterSection1
            //
            reportFooterSection1.CanShrink = true;
            reportFooterSection1.Height = Unit.Inch(0.2);
            reportFooterSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
                textBox85,
                textBox86});
            reportFooterSection1.Name = "reportFooterSection1";
            reportFooterSection1.PrintAtBottom = true;
            //
            // ReturnFan
            //
            DataSource = odsReturnFan;
            Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
                detail,
                reportFooterSection1});
            Name = "ReturnFan";
            PageSettings.ContinuousPaper = false;
            PageSettings.Landscape = false;
            PageSettings.Margins = new MarginsU(Unit.Inch(0.2), Unit.Inch(0.3), Unit.Inch(0.2), Unit.Inch(0.2));
            PageSettings.PaperKind = System.Drawing.Printing.PaperKind.Letter;
            reportParameter1.AllowNull = true;
            reportParameter1.Name = "paraOrderGuid";
            reportParameter2.AllowNull = true;
            reportParameter2.Name = "paraOrderDetailGuid";
            ReportParameters.Add(reportParameter1);
            ReportParameters.Add(reportParameter2);
            styleRule1.Selectors.AddRange(new ISelector[] {
                new TypeSelector(typeof(Telerik.Reporting.TextItemBase)),
                new TypeSelector(typeof(Telerik.Reporting.HtmlTextBox))});
            styleRule1.Style.Padding.Left = Unit.Point(2D);
            styleRule1.Style.Padding.Right = Unit.Point(2D);
            StyleSheet.AddRange(new StyleRule[] {
                styleRule1});
            Width = Unit.Inch(8D);
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
        }

        #endregion
    }
}
