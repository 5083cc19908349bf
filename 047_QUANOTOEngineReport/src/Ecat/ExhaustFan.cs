/*
 * Builds a printable exhaust fan page: a header, two-column category/value tables for job, wheel,
 * operating, motor and performance data, an eight-band sound power table, an optional fan drawing
 * and a footer. Every table and the report itself read from odsExhaustFan, so one model feeds all
 * sections. A caller either passes a FanReportModel to the constructor, or uses the parameterless
 * constructor and lets OnDataBinding build the model from the two order GUID parameters. Both
 * paths go through InitiateReport.
 */
using System;
using QUANOTO.Engine.Report.Shared;
using Telerik.Reporting.Processing;
using QUANOTO.Engine.Report.DataService;
using QUANOTO.Engine.Report.DataService.Model;

namespace QUANOTO.Engine.Report.Ecat
{
    public class ExhaustFan : Telerik.Reporting.Report
    {
        private Telerik.Reporting.DetailSection detail;
        private Telerik.Reporting.TextBox textBox90;
        public Telerik.Reporting.TextBox textBox83;
        private Telerik.Reporting.PictureBox pictureBox1;
        private Telerik.Reporting.Shape shape1;
        private Telerik.Reporting.Shape shape2;
        private Telerik.Reporting.Panel panel1;
        private Telerik.Reporting.TextBox textBox9;
        private Telerik.Reporting.TextBox textBox10;
        private Telerik.Reporting.Panel panel2;
        private Telerik.Reporting.TextBox textBox1;
        private Telerik.Reporting.TextBox textBox2;
        private Telerik.Reporting.Panel panel3;
        private Telerik.Reporting.TextBox textBox3;
        private Telerik.Reporting.TextBox textBox4;
        private Telerik.Reporting.Table table1;
        private Telerik.Reporting.TextBox textBox6;
        private Telerik.Reporting.TextBox textBox8;
        private Telerik.Reporting.Table table2;
        private Telerik.Reporting.TextBox textBox5;
        private Telerik.Reporting.TextBox textBox7;
        private Telerik.Reporting.Table table5;
        private Telerik.Reporting.TextBox textBox15;
        private Telerik.Reporting.TextBox textBox16;
        private Telerik.Reporting.Table table3;
        private Telerik.Reporting.TextBox textBox11;
        private Telerik.Reporting.TextBox textBox12;
        private Telerik.Reporting.Table table4;
        private Telerik.Reporting.TextBox textBox13;
        private Telerik.Reporting.TextBox textBox14;
        private Telerik.Reporting.PictureBox picExhaustFanDrawing;
        private Telerik.Reporting.TextBox textBox85;
        /// <summary>
        /// Shared by the report and all six tables; each table also binds its DataSource to one
        /// model collection, such as Fields.JobInfo.
        /// </summary>
        private Telerik.Reporting.ObjectDataSource odsExhaustFan;
        private Telerik.Reporting.PageFooterSection pageFooterSection1;
        private Telerik.Reporting.TextBox textBox21;
        private Telerik.Reporting.TextBox textBox23;
        private Telerik.Reporting.Table table6;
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
        private Telerik.Reporting.ObjectDataSource odsReturnFan;

        /// <summary>
        /// Used when the report is driven by paraOrderGuid and paraOrderDetailGuid; no model exists
        /// until ItemDataBinding fires.
        /// </summary>
        public ExhaustFan()
        {
            InitializeComponent();
            ItemDataBinding += OnDataBinding;
        }

        public ExhaustFan(FanReportModel model)
        {
            InitializeComponent();
            InitiateReport(model);

            if (string.IsNullOrEmpty(model.FanImgPath))
                picExhaustFanDrawing.Visible = false;
        }

        /// <summary>
        /// Parses both parameters as GUIDs and asks ReportEngine for an exhaust fan model with an
        /// empty chart list. It sets that model on odsExhaustFan and on the processing report. Any
        /// failure is rethrown as InvalidOperationException with the original as inner exception.
        /// This includes a null parameter value (ToString on null), text that is not a GUID, or a
        /// model that is not a FanReportModel.
        /// </summary>
        private void OnDataBinding(object sender, EventArgs e)
        {
            var report = (Telerik.Reporting.Processing.Report)sender;
            try
            {
                string orderGuid = report.Parameters["paraOrderGuid"].Value.ToString();
                string orderDetailGuid = report.Parameters["paraOrderDetailGuid"].Value.ToString();

                var model = ReportEngine.Instance.MakeReportModel(new Guid(orderGuid),
                    new EcatReportType(EcatReport.ExhaustFan), new Guid(orderDetailGuid), Array.Empty<FanChartInfo>());
                InitiateReport((FanReportModel)model);
                report.DataSource = model;
                ProcessingGuid(orderGuid, orderDetailGuid);
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("The exhaust fan report could not be built from the order parameters.", ex);
            }
        }

        /// <summary>
        /// With a null or empty FanImgPath the drawing is hidden, so no empty picture box renders;
        /// its Value binding stays in place.
        /// </summary>
        private void InitiateReport(FanReportModel model)
        {
            odsExhaustFan.DataSource = model;

            if (string.IsNullOrEmpty(model.FanImgPath))
                picExhaustFanDrawing.Visible = false;
        }

        /// <summary>
        /// Handles null parameter exception for order guid and order detail guid
        /// </summary>
        /// <param name="orderGuid"></param>
        /// <param name="orderDetailGuid"></param>
        /// <exception cref="ArgumentNullException"></exception>
        private void ProcessingGuid(string orderGuid, string orderDetailGuid)
        {
            // Throws only when both strings are null; one null alone passes.
            if (orderGuid == null && orderDetailGuid == null)
            {
                throw new ArgumentNullException();
            }
        }

        /// <summary>
        /// The sound power table has eight 0.44 in columns under two header groups: "Octave Band:"
        /// over bands 1–4 and the reference label over bands 5–8. A footer row spans all eight
        /// columns with the A-weighted total. Both parameters allow null, so null values reach
        /// OnDataBinding.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.Reporting.TableGroup table1ColumnGroup1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup table1ColumnGroup2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup table1DetailGroup = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup table2ColumnGroup1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup table2ColumnGroup2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup table2DetailGroup = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup table5ColumnGroup1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup table5ColumnGroup2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup table5DetailGroup = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup table3ColumnGroup1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup table3ColumnGroup2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup table3DetailGroup = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup table4ColumnGroup1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup table4ColumnGroup2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup table4DetailGroup = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup octaveBandGroup = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup band1Group = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup band2Group = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup band3Group = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup band4Group = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup referenceGroup = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup band5Group = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup band6Group = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup band7Group = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup band8Group = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup table6DetailGroup = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup table6FooterGroup = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.ReportParameter orderGuidParameter = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter orderDetailGuidParameter = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.Drawing.StyleRule paddingStyleRule = new Telerik.Reporting.Drawing.StyleRule();
            detail = new Telerik.Reporting.DetailSection();
            textBox90 = new Telerik.Reporting.TextBox();
            textBox83 = new Telerik.Reporting.TextBox();
            pictureBox1 = new Telerik.Reporting.PictureBox();
            shape1 = new Telerik.Reporting.Shape();
            shape2 = new Telerik.Reporting.Shape();
            panel1 = new Telerik.Reporting.Panel();
            textBox9 = new Telerik.Reporting.TextBox();
            textBox10 = new Telerik.Reporting.TextBox();
            table1 = new Telerik.Reporting.Table();
            textBox6 = new Telerik.Reporting.TextBox();
            textBox8 = new Telerik.Reporting.TextBox();
            odsExhaustFan = new Telerik.Reporting.ObjectDataSource();
            table2 = new Telerik.Reporting.Table();
            textBox5 = new Telerik.Reporting.TextBox();
            textBox7 = new Telerik.Reporting.TextBox();
            panel2 = new Telerik.Reporting.Panel();
            textBox1 = new Telerik.Reporting.TextBox();
            textBox2 = new Telerik.Reporting.TextBox();
            table5 = new Telerik.Reporting.Table();
            textBox15 = new Telerik.Reporting.TextBox();
            textBox16 = new Telerik.Reporting.TextBox();
            panel3 = new Telerik.Reporting.Panel();
            textBox3 = new Telerik.Reporting.TextBox();
            textBox4 = new Telerik.Reporting.TextBox();
            table3 = new Telerik.Reporting.Table();
            textBox11 = new Telerik.Reporting.TextBox();
            textBox12 = new Telerik.Reporting.TextBox();
            table4 = new Telerik.Reporting.Table();
            textBox13 = new Telerik.Reporting.TextBox();
            textBox14 = new Telerik.Reporting.TextBox();
            picExhaustFanDrawing = new Telerik.Reporting.PictureBox();
            textBox85 = new Telerik.Reporting.TextBox();
            pageFooterSection1 = new Telerik.Reporting.PageFooterSection();
            textBox21 = new Telerik.Reporting.TextBox();
            textBox23 = new Telerik.Reporting.TextBox();
            table6 = new Telerik.Reporting.Table();
            textBox76 = new Telerik.Reporting.TextBox();
            textBox61 = new Telerik.Reporting.TextBox();
            textBox63 = new Telerik.Reporting.TextBox();
            textBox65 = new Telerik.Reporting.TextBox();
            textBox67 = new Telerik.Reporting.TextBox();
            textBox69 = new Telerik.Reporting.TextBox();
            textBox71 = new Telerik.Reporting.TextBox();
            textBox73 = new Telerik.Reporting.TextBox();
            textBox77 = new Telerik.Reporting.TextBox();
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
            odsReturnFan = new Telerik.Reporting.ObjectDataSource();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();

            // detail
            detail.Height = Telerik.Reporting.Drawing.Unit.Inch(7.604);
            detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] { textBox90, textBox83, pictureBox1, shape1, shape2, panel1, panel2, panel3, picExhaustFanDrawing });
            detail.Name = "detail";

            // textBox90
            textBox90.CanShrink = true;
            textBox90.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(5.5), Telerik.Reporting.Drawing.Unit.Inch(0.6));
            textBox90.Name = "textBox90";
            textBox90.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.5), Telerik.Reporting.Drawing.Unit.Inch(0.2));
            textBox90.Style.Font.Name = "Arial";
            textBox90.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7);
            textBox90.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            textBox90.Value = "= Fields.Header.Address + Fields.Header.EcatVersion";

            // textBox83
            textBox83.CanShrink = false;
            textBox83.Culture = new System.Globalization.CultureInfo("aa-DJ");
            textBox83.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(2.752), Telerik.Reporting.Drawing.Unit.Inch(0));
            textBox83.Multiline = false;
            textBox83.Name = "textBox83";
            textBox83.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(5.248), Telerik.Reporting.Drawing.Unit.Inch(0.4));
            textBox83.Style.Font.Name = "Arial Black";
            textBox83.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(20);
            textBox83.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            textBox83.TextWrap = true;
            textBox83.Value = "= Fields.Header.Title";

            // pictureBox1
            pictureBox1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.336), Telerik.Reporting.Drawing.Unit.Inch(0));
            pictureBox1.MimeType = "";
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.167), Telerik.Reporting.Drawing.Unit.Inch(1));
            pictureBox1.Sizing = Telerik.Reporting.Drawing.ImageSizeMode.Normal;
            pictureBox1.Value = "= Fields.Header.QuanotoLogo";

            // shape1
            shape1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.503), Telerik.Reporting.Drawing.Unit.Inch(0.5));
            shape1.Name = "shape1";
            shape1.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            shape1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(4.497), Telerik.Reporting.Drawing.Unit.Inch(0.052));
            shape1.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(0.8);

            // shape2
            shape2.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0), Telerik.Reporting.Drawing.Unit.Inch(0.5));
            shape2.Name = "shape2";
            shape2.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            shape2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.336), Telerik.Reporting.Drawing.Unit.Inch(0.052));
            shape2.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(0.8);

            // panel1
            panel1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] { textBox9, textBox10, table1, table2 });
            panel1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0), Telerik.Reporting.Drawing.Unit.Inch(1.2));
            panel1.Name = "panel1";
            panel1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(7.5), Telerik.Reporting.Drawing.Unit.Inch(0.32));

            // textBox9
            textBox9.Angle = 0;
            textBox9.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0), Telerik.Reporting.Drawing.Unit.Inch(0));
            textBox9.Name = "textBox9";
            textBox9.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.2), Telerik.Reporting.Drawing.Unit.Inch(0.145));
            textBox9.Style.Font.Bold = true;
            textBox9.Style.Font.Name = "Times New Roman";
            textBox9.Value = "JOB INFORMATION:";

            // textBox10
            textBox10.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.8), Telerik.Reporting.Drawing.Unit.Inch(0));
            textBox10.Name = "textBox10";
            textBox10.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.2), Telerik.Reporting.Drawing.Unit.Inch(0.145));
            textBox10.Style.Font.Bold = true;
            textBox10.Style.Font.Name = "Times New Roman";
            textBox10.Value = "WHEEL SPECIFICATION:";

            // table1
            table1.Bindings.Add(new Telerik.Reporting.Binding("DataSource", "= Fields.JobInfo"));
            table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.75)));
            table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.75)));
            table1.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.175)));
            table1.Body.SetCellContent(0, 0, textBox6);
            table1.Body.SetCellContent(0, 1, textBox8);
            table1ColumnGroup1.Name = "tableGroup";
            table1ColumnGroup2.Name = "tableGroup1";
            table1.ColumnGroups.Add(table1ColumnGroup1);
            table1.ColumnGroups.Add(table1ColumnGroup2);
            table1.DataSource = odsExhaustFan;
            table1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] { textBox6, textBox8 });
            table1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0), Telerik.Reporting.Drawing.Unit.Inch(0.145));
            table1.Name = "table1";
            table1DetailGroup.Groupings.Add(new Telerik.Reporting.Grouping(null));
            table1DetailGroup.Name = "detailTableGroup";
            table1.RowGroups.Add(table1DetailGroup);
            table1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.5), Telerik.Reporting.Drawing.Unit.Inch(0.175));

            // textBox6
            textBox6.Name = "textBox6";
            textBox6.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.75), Telerik.Reporting.Drawing.Unit.Inch(0.175));
            textBox6.Style.Font.Bold = true;
            textBox6.Style.Font.Name = "Times New Roman";
            textBox6.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9);
            textBox6.Value = "= Fields.Categories";

            // textBox8
            textBox8.Name = "textBox8";
            textBox8.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.75), Telerik.Reporting.Drawing.Unit.Inch(0.175));
            textBox8.Style.Font.Italic = true;
            textBox8.Style.Font.Name = "Times New Roman";
            textBox8.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9);
            textBox8.Value = "= Fields.Value\r\n";

            // odsExhaustFan
            odsExhaustFan.Name = "odsExhaustFan";

            // table2
            table2.Bindings.Add(new Telerik.Reporting.Binding("DataSource", "= Fields.WheelSpecification"));
            table2.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.75)));
            table2.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.75)));
            table2.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.175)));
            table2.Body.SetCellContent(0, 0, textBox5);
            table2.Body.SetCellContent(0, 1, textBox7);
            table2ColumnGroup1.Name = "tableGroup";
            table2ColumnGroup2.Name = "tableGroup1";
            table2.ColumnGroups.Add(table2ColumnGroup1);
            table2.ColumnGroups.Add(table2ColumnGroup2);
            table2.DataSource = odsExhaustFan;
            table2.Items.AddRange(new Telerik.Reporting.ReportItemBase[] { textBox5, textBox7 });
            table2.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4), Telerik.Reporting.Drawing.Unit.Inch(0.145));
            table2.Name = "table2";
            table2DetailGroup.Groupings.Add(new Telerik.Reporting.Grouping(null));
            table2DetailGroup.Name = "detailTableGroup";
            table2.RowGroups.Add(table2DetailGroup);
            table2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.5), Telerik.Reporting.Drawing.Unit.Inch(0.175));

            // textBox5
            textBox5.Name = "textBox5";
            textBox5.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.75), Telerik.Reporting.Drawing.Unit.Inch(0.175));
            textBox5.Style.Font.Bold = true;
            textBox5.Style.Font.Name = "Times New Roman";
            textBox5.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9);
            textBox5.Value = "= Fields.Categories";

            // textBox7
            textBox7.Name = "textBox7";
            textBox7.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.75), Telerik.Reporting.Drawing.Unit.Inch(0.175));
            textBox7.Style.Font.Italic = true;
            textBox7.Style.Font.Name = "Times New Roman";
            textBox7.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9);
            textBox7.Value = "= Fields.Value";

            // panel2
            panel2.Items.AddRange(new Telerik.Reporting.ReportItemBase[] { textBox1, textBox2, table5, table6 });
            panel2.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0), Telerik.Reporting.Drawing.Unit.Inch(2));
            panel2.Name = "panel2";
            panel2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(7.5), Telerik.Reporting.Drawing.Unit.Inch(0.72));

            // textBox1
            textBox1.Angle = 0;
            textBox1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0), Telerik.Reporting.Drawing.Unit.Inch(0));
            textBox1.Name = "textBox1";
            textBox1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.2), Telerik.Reporting.Drawing.Unit.Inch(0.145));
            textBox1.Style.Font.Bold = true;
            textBox1.Style.Font.Name = "Times New Roman";
            textBox1.Value = "FAN PERFORMANCE";

            // textBox2
            textBox2.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.8), Telerik.Reporting.Drawing.Unit.Inch(0));
            textBox2.Name = "textBox2";
            textBox2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.38), Telerik.Reporting.Drawing.Unit.Inch(0.145));
            textBox2.Style.Font.Bold = true;
            textBox2.Style.Font.Name = "Times New Roman";
            textBox2.Value = "FAN SOUND POWER (Inlet/Outlet)";

            // table5
            table5.Bindings.Add(new Telerik.Reporting.Binding("DataSource", "= Fields.FanPerformance"));
            table5.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.75)));
            table5.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.75)));
            table5.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.175)));
            table5.Body.SetCellContent(0, 0, textBox15);
            table5.Body.SetCellContent(0, 1, textBox16);
            table5ColumnGroup1.Name = "tableGroup";
            table5ColumnGroup2.Name = "tableGroup1";
            table5.ColumnGroups.Add(table5ColumnGroup1);
            table5.ColumnGroups.Add(table5ColumnGroup2);
            table5.DataSource = odsExhaustFan;
            table5.Items.AddRange(new Telerik.Reporting.ReportItemBase[] { textBox15, textBox16 });
            table5.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0), Telerik.Reporting.Drawing.Unit.Inch(0.145));
            table5.Name = "table5";
            table5DetailGroup.Groupings.Add(new Telerik.Reporting.Grouping(null));
            table5DetailGroup.Name = "detailTableGroup";
            table5.RowGroups.Add(table5DetailGroup);
            table5.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.5), Telerik.Reporting.Drawing.Unit.Inch(0.175));

            // textBox15
            textBox15.Name = "textBox15";
            textBox15.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.75), Telerik.Reporting.Drawing.Unit.Inch(0.175));
            textBox15.Style.Font.Bold = true;
            textBox15.Style.Font.Name = "Times New Roman";
            textBox15.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9);
            textBox15.Value = "= Fields.Categories";

            // textBox16
            textBox16.Name = "textBox16";
            textBox16.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.75), Telerik.Reporting.Drawing.Unit.Inch(0.175));
            textBox16.Style.Font.Italic = true;
            textBox16.Style.Font.Name = "Times New Roman";
            textBox16.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9);
            textBox16.Value = "= Fields.Value";

            // panel3
            panel3.Items.AddRange(new Telerik.Reporting.ReportItemBase[] { textBox3, textBox4, table3, table4 });
            panel3.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0), Telerik.Reporting.Drawing.Unit.Inch(1.6));
            panel3.Name = "panel3";
            panel3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(7.5), Telerik.Reporting.Drawing.Unit.Inch(0.32));

            // textBox3
            textBox3.Angle = 0;
            textBox3.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0), Telerik.Reporting.Drawing.Unit.Inch(0));
            textBox3.Name = "textBox3";
            textBox3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.2), Telerik.Reporting.Drawing.Unit.Inch(0.145));
            textBox3.Style.Font.Bold = true;
            textBox3.Style.Font.Name = "Times New Roman";
            textBox3.Value = "OPERATING CONDITIONS";

            // textBox4
            textBox4.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.8), Telerik.Reporting.Drawing.Unit.Inch(0));
            textBox4.Name = "textBox4";
            textBox4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.2), Telerik.Reporting.Drawing.Unit.Inch(0.145));
            textBox4.Style.Font.Bold = true;
            textBox4.Style.Font.Name = "Times New Roman";
            textBox4.Value = "MOTOR SELECTION";

            // table3
            table3.Bindings.Add(new Telerik.Reporting.Binding("DataSource", "= Fields.OperatingCondition"));
            table3.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.75)));
            table3.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.75)));
            table3.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.175)));
            table3.Body.SetCellContent(0, 0, textBox11);
            table3.Body.SetCellContent(0, 1, textBox12);
            table3ColumnGroup1.Name = "tableGroup";
            table3ColumnGroup2.Name = "tableGroup1";
            table3.ColumnGroups.Add(table3ColumnGroup1);
            table3.ColumnGroups.Add(table3ColumnGroup2);
            table3.DataSource = odsExhaustFan;
            table3.Items.AddRange(new Telerik.Reporting.ReportItemBase[] { textBox11, textBox12 });
            table3.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0), Telerik.Reporting.Drawing.Unit.Inch(0.145));
            table3.Name = "table3";
            table3DetailGroup.Groupings.Add(new Telerik.Reporting.Grouping(null));
            table3DetailGroup.Name = "detailTableGroup";
            table3.RowGroups.Add(table3DetailGroup);
            table3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.5), Telerik.Reporting.Drawing.Unit.Inch(0.175));

            // textBox11
            textBox11.Name = "textBox11";
            textBox11.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.75), Telerik.Reporting.Drawing.Unit.Inch(0.175));
            textBox11.Style.Font.Bold = true;
            textBox11.Style.Font.Name = "Times New Roman";
            textBox11.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9);
            textBox11.Value = "= Fields.Categories";

            // textBox12
            textBox12.Name = "textBox12";
            textBox12.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.75), Telerik.Reporting.Drawing.Unit.Inch(0.175));
            textBox12.Style.Font.Italic = true;
            textBox12.Style.Font.Name = "Times New Roman";
            textBox12.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9);
            textBox12.Value = "= Fields.Value";

            // table4
            table4.Bindings.Add(new Telerik.Reporting.Binding("DataSource", "= Fields.MotorSelection"));
            table4.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.75)));
            table4.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.75)));
            table4.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.175)));
            table4.Body.SetCellContent(0, 0, textBox13);
            table4.Body.SetCellContent(0, 1, textBox14);
            table4ColumnGroup1.Name = "tableGroup";
            table4ColumnGroup2.Name = "tableGroup1";
            table4.ColumnGroups.Add(table4ColumnGroup1);
            table4.ColumnGroups.Add(table4ColumnGroup2);
            table4.DataSource = odsExhaustFan;
            table4.Items.AddRange(new Telerik.Reporting.ReportItemBase[] { textBox13, textBox14 });
            table4.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4), Telerik.Reporting.Drawing.Unit.Inch(0.145));
            table4.Name = "table4";
            table4DetailGroup.Groupings.Add(new Telerik.Reporting.Grouping(null));
            table4DetailGroup.Name = "detailTableGroup";
            table4.RowGroups.Add(table4DetailGroup);
            table4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.5), Telerik.Reporting.Drawing.Unit.Inch(0.175));

            // textBox13
            textBox13.Name = "textBox13";
            textBox13.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.75), Telerik.Reporting.Drawing.Unit.Inch(0.175));
            textBox13.Style.Font.Bold = true;
            textBox13.Style.Font.Name = "Times New Roman";
            textBox13.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9);
            textBox13.Value = "= Fields.Categories";

            // textBox14
            textBox14.Name = "textBox14";
            textBox14.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.75), Telerik.Reporting.Drawing.Unit.Inch(0.175));
            textBox14.Style.Font.Italic = true;
            textBox14.Style.Font.Name = "Times New Roman";
            textBox14.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9);
            textBox14.Value = "= Fields.Value";

            // picExhaustFanDrawing
            picExhaustFanDrawing.Anchoring = Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right;
            picExhaustFanDrawing.Bindings.Add(new Telerik.Reporting.Binding("Value", "= Fields.FanImgPath"));
            picExhaustFanDrawing.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.4), Telerik.Reporting.Drawing.Unit.Inch(2.9));
            picExhaustFanDrawing.Name = "picExhaustFanDrawing";
            picExhaustFanDrawing.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(7.1), Telerik.Reporting.Drawing.Unit.Inch(4.6));
            picExhaustFanDrawing.Sizing = Telerik.Reporting.Drawing.ImageSizeMode.ScaleProportional;

            // textBox85
            textBox85.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(6.679), Telerik.Reporting.Drawing.Unit.Inch(0.001));
            textBox85.Name = "textBox85";
            textBox85.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.321), Telerik.Reporting.Drawing.Unit.Inch(0.097));
            textBox85.Style.Font.Bold = true;
            textBox85.Style.Font.Name = "Times New Roman";
            textBox85.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6);
            textBox85.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            textBox85.StyleName = "";
            textBox85.Value = "=\"Date Printed:\" + Now()";

            // pageFooterSection1
            pageFooterSection1.Height = Telerik.Reporting.Drawing.Unit.Inch(0.2);
            pageFooterSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] { textBox85, textBox21, textBox23 });
            pageFooterSection1.Name = "pageFooterSection1";

            // textBox21
            textBox21.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0), Telerik.Reporting.Drawing.Unit.Inch(0.102));
            textBox21.Name = "textBox21";
            textBox21.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3), Telerik.Reporting.Drawing.Unit.Inch(0.098));
            textBox21.Style.Font.Bold = true;
            textBox21.Style.Font.Name = "Times New Roman";
            textBox21.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6);
            textBox21.Value = "=\"Date Created/Modified:\" + Fields.OrderHeader.LastDateModified + \" Using Version:\" + Fields.PerformanceVersion";

            // textBox23
            textBox23.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0), Telerik.Reporting.Drawing.Unit.Inch(0.004));
            textBox23.Name = "textBox23";
            textBox23.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3), Telerik.Reporting.Drawing.Unit.Inch(0.098));
            textBox23.Style.Font.Bold = true;
            textBox23.Style.Font.Name = "Times New Roman";
            textBox23.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6);
            textBox23.Value = "=\"Last Modified By:\" + Fields.LastModifiedBy";

            // table6
            table6.Bindings.Add(new Telerik.Reporting.Binding("DataSource", "= Fields.FanSoundPowers"));
            for (int column = 0; column < 8; column++)
            {
                table6.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.44)));
            }
            table6.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.14)));
            table6.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.14)));
            table6.Body.SetCellContent(0, 0, textBox76);
            table6.Body.SetCellContent(0, 1, textBox61);
            table6.Body.SetCellContent(0, 2, textBox63);
            table6.Body.SetCellContent(0, 3, textBox65);
            table6.Body.SetCellContent(0, 4, textBox67);
            table6.Body.SetCellContent(0, 5, textBox69);
            table6.Body.SetCellContent(0, 6, textBox71);
            table6.Body.SetCellContent(0, 7, textBox73);
            table6.Body.SetCellContent(1, 0, textBox77, 1, 8);
            band1Group.Name = "group5";
            band1Group.ReportItem = textBox60;
            band2Group.Name = "group6";
            band2Group.ReportItem = textBox62;
            band3Group.Name = "group7";
            band3Group.ReportItem = textBox64;
            band4Group.Name = "group8";
            band4Group.ReportItem = textBox66;
            octaveBandGroup.ChildGroups.Add(band1Group);
            octaveBandGroup.ChildGroups.Add(band2Group);
            octaveBandGroup.ChildGroups.Add(band3Group);
            octaveBandGroup.ChildGroups.Add(band4Group);
            octaveBandGroup.Name = "tableGroup";
            octaveBandGroup.ReportItem = textBox75;
            band5Group.Name = "group9";
            band5Group.ReportItem = textBox68;
            band6Group.Name = "group10";
            band6Group.ReportItem = textBox70;
            band7Group.Name = "group11";
            band7Group.ReportItem = textBox72;
            band8Group.Name = "group12";
            band8Group.ReportItem = textBox74;
            referenceGroup.ChildGroups.Add(band5Group);
            referenceGroup.ChildGroups.Add(band6Group);
            referenceGroup.ChildGroups.Add(band7Group);
            referenceGroup.ChildGroups.Add(band8Group);
            referenceGroup.Name = "group1";
            referenceGroup.ReportItem = textBox80;
            table6.ColumnGroups.Add(octaveBandGroup);
            table6.ColumnGroups.Add(referenceGroup);
            table6.DataSource = odsExhaustFan;
            table6.Items.AddRange(new Telerik.Reporting.ReportItemBase[] { textBox76, textBox61, textBox63, textBox65, textBox67, textBox69, textBox71, textBox73, textBox77, textBox75, textBox60, textBox62, textBox64, textBox66, textBox80, textBox68, textBox70, textBox72, textBox74 });
            table6.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.9), Telerik.Reporting.Drawing.Unit.Inch(0.145));
            table6.Name = "table6";
            table6DetailGroup.Groupings.Add(new Telerik.Reporting.Grouping(null));
            table6DetailGroup.Name = "detailTableGroup";
            table6FooterGroup.Name = "group";
            table6.RowGroups.Add(table6DetailGroup);
            table6.RowGroups.Add(table6FooterGroup);
            table6.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.52), Telerik.Reporting.Drawing.Unit.Inch(0.53));
            table6.Style.Font.Name = "Century Schoolbook";
            table6.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8);

            // sound power band values
            SetupBandValueTextBox(textBox76, "textBox76", "= Fields.Band1");
            SetupBandValueTextBox(textBox61, "textBox61", "= Fields.Band2");
            SetupBandValueTextBox(textBox63, "textBox63", "= Fields.Band3");
            SetupBandValueTextBox(textBox65, "textBox65", "= Fields.Band4");
            SetupBandValueTextBox(textBox67, "textBox67", "= Fields.Band5");
            SetupBandValueTextBox(textBox69, "textBox69", "= Fields.Band6");
            SetupBandValueTextBox(textBox71, "textBox71", "= Fields.Band7");
            SetupBandValueTextBox(textBox73, "textBox73", "= Fields.Band8");

            // textBox77
            textBox77.Name = "textBox77";
            textBox77.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.52), Telerik.Reporting.Drawing.Unit.Inch(0.14));
            textBox77.Style.Font.Bold = true;
            textBox77.Style.Font.Name = "Times New Roman";
            textBox77.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8);
            textBox77.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            textBox77.StyleName = "";
            textBox77.Value = "= \"SOUND POWER A-Weighted: \" + Fields.SoundPowerAWeighted + \" dB\"";

            // octave band headers
            SetupBandHeaderTextBox(textBox60, "textBox60", "1", false);
            SetupBandHeaderTextBox(textBox62, "textBox62", "2", false);
            SetupBandHeaderTextBox(textBox64, "textBox64", "3", false);
            SetupBandHeaderTextBox(textBox66, "textBox66", "4", true);

            // textBox75
            textBox75.Name = "textBox75";
            textBox75.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.76), Telerik.Reporting.Drawing.Unit.Inch(0.13));
            textBox75.Style.Font.Bold = true;
            textBox75.Style.Font.Name = "Times New Roman";
            textBox75.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8);
            textBox75.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            textBox75.StyleName = "";
            textBox75.Value = "Octave Band:";

            SetupBandHeaderTextBox(textBox68, "textBox68", "5", true);
            SetupBandHeaderTextBox(textBox70, "textBox70", "6", true);
            SetupBandHeaderTextBox(textBox72, "textBox72", "7", true);
            SetupBandHeaderTextBox(textBox74, "textBox74", "8", true);

            // textBox80
            textBox80.Name = "textBox80";
            textBox80.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.76), Telerik.Reporting.Drawing.Unit.Inch(0.13));
            textBox80.Style.Font.Bold = true;
            textBox80.Style.Font.Name = "Times New Roman";
            textBox80.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8);
            textBox80.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            textBox80.StyleName = "";
            textBox80.Value = "(Re 10^-12 watts)";

            // odsReturnFan
            odsReturnFan.Name = "odsReturnFan";

            // ExhaustFan
            DataSource = odsExhaustFan;
            Items.AddRange(new Telerik.Reporting.ReportItemBase[] { detail, pageFooterSection1 });
            Name = "ExhaustFan";
            PageSettings.ContinuousPaper = false;
            PageSettings.Landscape = false;
            PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Inch(0.2), Telerik.Reporting.Drawing.Unit.Inch(0.3), Telerik.Reporting.Drawing.Unit.Inch(0.2), Telerik.Reporting.Drawing.Unit.Inch(0.2));
            PageSettings.PaperKind = System.Drawing.Printing.PaperKind.Letter;
            orderGuidParameter.AllowNull = true;
            orderGuidParameter.Name = "paraOrderGuid";
            orderDetailGuidParameter.AllowNull = true;
            orderDetailGuidParameter.Name = "paraOrderDetailGuid";
            ReportParameters.Add(orderGuidParameter);
            ReportParameters.Add(orderDetailGuidParameter);
            paddingStyleRule.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
                new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.TextItemBase)),
                new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.HtmlTextBox))});
            paddingStyleRule.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Point(2);
            paddingStyleRule.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Point(2);
            StyleSheet.AddRange(new Telerik.Reporting.Drawing.StyleRule[] { paddingStyleRule });
            Width = Telerik.Reporting.Drawing.Unit.Inch(8);
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
        }

        /// <summary>
        /// Formats one detail cell of the sound power table. Its 0.44 in width matches each body
        /// column, so eight cells give 8 × 0.44 = 3.52 in, the table width.
        /// </summary>
        private static void SetupBandValueTextBox(Telerik.Reporting.TextBox textBox, string name, string value)
        {
            textBox.Name = name;
            textBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.44), Telerik.Reporting.Drawing.Unit.Inch(0.14));
            textBox.Style.Font.Name = "Times New Roman";
            textBox.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8);
            textBox.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            textBox.StyleName = "";
            textBox.Value = value;
        }

        /// <summary>
        /// Formats one octave band header cell; value is the literal band number shown, not a field
        /// expression.
        /// </summary>
        private static void SetupBandHeaderTextBox(Telerik.Reporting.TextBox textBox, string name, string value, bool clearStyleName)
        {
            textBox.Name = name;
            textBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.44), Telerik.Reporting.Drawing.Unit.Inch(0.12));
            textBox.Style.Font.Bold = true;
            textBox.Style.Font.Name = "Times New Roman";
            textBox.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8);
            textBox.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            textBox.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            // Bands 1 to 3 pass false and keep the StyleName the text box already has; bands 4 to
            // 8 set it empty.
            if (clearStyleName)
                textBox.StyleName = "";
            textBox.Value = value;
        }
    }
}
