/*
 * Builds a letter-size Telerik report with a page header (logo, title, address and page count), a
 * job information panel and a table of order lines, plus a footer. The parameterless constructor
 * only lays out the items. The model constructor then binds the report and the order-detail data
 * source to the model. Header and panel expressions such as Fields.OrderHeader.JobName read from
 * the model itself, while table1 repeats its two body rows for each entry of the model's
 * OrderDetails.
 */
using QUANOTO.Engine.Report.DataService;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace QUANOTO.Engine.Report.Ecat {
    using Unit = Telerik.Reporting.Drawing.Unit;
    /// <summary>
    /// Report details for the individual unit tag.
    /// </summary>
    public class IndividualTag : Telerik.Reporting.Report {
        readonly DataService.Model.IndividualTagModel model;
        private PageHeaderSection pageHeaderSection1;
        private DetailSection detail;
        private PageFooterSection pageFooterSection1;
        private Telerik.Reporting.TextBox textBox84;
        private Telerik.Reporting.TextBox textBox83;
        private PictureBox ptbQuanotoLogo;
        private Telerik.Reporting.TextBox textBox82;
        private Telerik.Reporting.TextBox textBox86;
        private Telerik.Reporting.TextBox textBox85;
        private Telerik.Reporting.TextBox textBox1;
        private Panel panel1;
        private Telerik.Reporting.TextBox textBox3;
        private Telerik.Reporting.TextBox textBox4;
        private Telerik.Reporting.TextBox textBox5;
        private Telerik.Reporting.TextBox textBox6;
        private Telerik.Reporting.TextBox textBox7;
        private Telerik.Reporting.TextBox textBox2;
        private Telerik.Reporting.TextBox textBox45;
        private Telerik.Reporting.TextBox textBox49;
        private Telerik.Reporting.TextBox textBox50;
        private Telerik.Reporting.TextBox textBox51;
        private Telerik.Reporting.TextBox textBox52;
        private Telerik.Reporting.TextBox textBox53;
        private Table table1;
        private Telerik.Reporting.TextBox textBox54;
        private Telerik.Reporting.TextBox textBox13;
        private Telerik.Reporting.TextBox textBox17;
        private Telerik.Reporting.TextBox textBox9;
        private Telerik.Reporting.TextBox textBox11;
        private Telerik.Reporting.TextBox textBox41;
        private Telerik.Reporting.TextBox textBox42;
        private Telerik.Reporting.TextBox textBox44;
        private Telerik.Reporting.TextBox textBox46;
        /// <summary>
        /// Nested in the second row of each table1 entry; its DataSource binding to
        /// Fields.SpecialPriceInfo lists that entry's special price lines.
        /// </summary>
        private Table tblSPAInfo;
        private Telerik.Reporting.TextBox txtSPAInfo;
        /// <summary>
        /// With DataMember set to OrderDetails, this exposes that member of whatever object is
        /// assigned as its DataSource.
        /// </summary>
        private ObjectDataSource odsOrderDetail;
        private Telerik.Reporting.TextBox textBox8;
        private Telerik.Reporting.TextBox textBox10;
        private Telerik.Reporting.TextBox textBox12;
        private Telerik.Reporting.TextBox textBox14;
        private Telerik.Reporting.TextBox textBox16;
        private ObjectDataSource odsIndividualTag;

        /// <summary>
        /// Constructor.
        /// </summary>
        public IndividualTag() {
            // The InitializeComponent() call is required for Visual Studio design support.
            InitializeComponent();
        }

        /// <summary>
        /// Parameterized Constructor.
        /// </summary>
        /// <param name="model">Model containing report data.</param>
        public IndividualTag(DataService.Model.IndividualTagModel model) : this() {
            this.model = model;
            // Lets report-level expressions like Fields.Header.Title resolve against the model.
            DataSource = model;
            // This must follow this(), because odsOrderDetail is only created in
            // InitializeComponent.
            odsOrderDetail.DataSource = model;
        }

        /// <summary>
        /// Creates every item first, then styles and places each one between BeginInit and EndInit,
        /// and adds the three sections to the report last.
        /// </summary>
        private void InitializeComponent() {
            TableGroup tableGroup1 = new TableGroup();
            TableGroup tableGroup2 = new TableGroup();
            TableGroup tableGroup3 = new TableGroup();
            TableGroup tableGroup4 = new TableGroup();
            TableGroup tableGroup5 = new TableGroup();
            TableGroup tableGroup6 = new TableGroup();
            TableGroup tableGroup7 = new TableGroup();
            TableGroup tableGroup8 = new TableGroup();
            TableGroup tableGroup9 = new TableGroup();
            TableGroup tableGroup10 = new TableGroup();
            StyleRule styleRule1 = new StyleRule();
            textBox8 = new Telerik.Reporting.TextBox();
            textBox10 = new Telerik.Reporting.TextBox();
            textBox12 = new Telerik.Reporting.TextBox();
            textBox14 = new Telerik.Reporting.TextBox();
            textBox16 = new Telerik.Reporting.TextBox();
            pageHeaderSection1 = new PageHeaderSection();
            textBox84 = new Telerik.Reporting.TextBox();
            textBox83 = new Telerik.Reporting.TextBox();
            ptbQuanotoLogo = new PictureBox();
            textBox82 = new Telerik.Reporting.TextBox();
            detail = new DetailSection();
            textBox1 = new Telerik.Reporting.TextBox();
            panel1 = new Panel();
            textBox3 = new Telerik.Reporting.TextBox();
            textBox4 = new Telerik.Reporting.TextBox();
            textBox5 = new Telerik.Reporting.TextBox();
            textBox6 = new Telerik.Reporting.TextBox();
            textBox7 = new Telerik.Reporting.TextBox();
            textBox2 = new Telerik.Reporting.TextBox();
            textBox45 = new Telerik.Reporting.TextBox();
            textBox49 = new Telerik.Reporting.TextBox();
            textBox50 = new Telerik.Reporting.TextBox();
            textBox51 = new Telerik.Reporting.TextBox();
            textBox52 = new Telerik.Reporting.TextBox();
            textBox53 = new Telerik.Reporting.TextBox();
            table1 = new Table();
            textBox54 = new Telerik.Reporting.TextBox();
            textBox13 = new Telerik.Reporting.TextBox();
            textBox17 = new Telerik.Reporting.TextBox();
            textBox9 = new Telerik.Reporting.TextBox();
            textBox11 = new Telerik.Reporting.TextBox();
            textBox41 = new Telerik.Reporting.TextBox();
            textBox42 = new Telerik.Reporting.TextBox();
            textBox44 = new Telerik.Reporting.TextBox();
            textBox46 = new Telerik.Reporting.TextBox();
            tblSPAInfo = new Table();
            txtSPAInfo = new Telerik.Reporting.TextBox();
            odsOrderDetail = new ObjectDataSource();
            pageFooterSection1 = new PageFooterSection();
            textBox86 = new Telerik.Reporting.TextBox();
            textBox85 = new Telerik.Reporting.TextBox();
            odsIndividualTag = new ObjectDataSource();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            // 
            // textBox8
            // 
            textBox8.Name = "textBox8";
            textBox8.Size = new SizeU(Unit.Inch(0.33), Unit.Inch(0.241));
            textBox8.Style.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 128);
            textBox8.Style.BorderStyle.Bottom = BorderType.Dashed;
            textBox8.Style.BorderWidth.Bottom = Unit.Point(0.5);
            textBox8.Style.Font.Bold = true;
            textBox8.Style.Font.Name = "Century Schoolbook";
            textBox8.Style.Font.Size = Unit.Point(10d);
            textBox8.Value = "No\t";
            // 
            // textBox10
            // 
            textBox10.Name = "textBox10";
            textBox10.Size = new SizeU(Unit.Inch(0.36), Unit.Inch(0.241));
            textBox10.Style.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 128);
            textBox10.Style.BorderStyle.Bottom = BorderType.Dashed;
            textBox10.Style.BorderWidth.Bottom = Unit.Point(0.5);
            textBox10.Style.Font.Bold = true;
            textBox10.Style.Font.Name = "Century Schoolbook";
            textBox10.Style.Font.Size = Unit.Point(10d);
            textBox10.Value = "Qty";
            // 
            // textBox12
            // 
            textBox12.Name = "textBox12";
            textBox12.Size = new SizeU(Unit.Inch(4.042), Unit.Inch(0.241));
            textBox12.Style.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 128);
            textBox12.Style.BorderStyle.Bottom = BorderType.Dashed;
            textBox12.Style.BorderWidth.Bottom = Unit.Point(0.5);
            textBox12.Style.Font.Bold = true;
            textBox12.Style.Font.Name = "Century Schoolbook";
            textBox12.Style.Font.Size = Unit.Point(10d);
            textBox12.Value = "Description";
            // 
            // textBox14
            // 
            textBox14.Name = "textBox14";
            textBox14.Size = new SizeU(Unit.Inch(1.083), Unit.Inch(0.241));
            textBox14.Style.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 128);
            textBox14.Style.BorderStyle.Bottom = BorderType.Dashed;
            textBox14.Style.BorderWidth.Bottom = Unit.Point(0.5);
            textBox14.Style.Font.Bold = true;
            textBox14.Style.Font.Name = "Century Schoolbook";
            textBox14.Style.Font.Size = Unit.Point(10d);
            textBox14.StyleName = "";
            textBox14.Value = "Tagging";
            // 
            // textBox16
            // 
            textBox16.Name = "textBox16";
            textBox16.Size = new SizeU(Unit.Inch(1.675), Unit.Inch(0.241));
            textBox16.Style.BackgroundColor = System.Drawing.Color.FromArgb(255, 255, 128);
            textBox16.Style.BorderStyle.Bottom = BorderType.Dashed;
            textBox16.Style.BorderWidth.Bottom = Unit.Point(0.5);
            textBox16.Style.Font.Bold = true;
            textBox16.Style.Font.Name = "Century Schoolbook";
            textBox16.Style.Font.Size = Unit.Point(10d);
            textBox16.StyleName = "";
            textBox16.Value = "Individual Unit Tag";
            // 
            // pageHeaderSection1
            // 
            pageHeaderSection1.Height = Unit.Inch(1d);
            pageHeaderSection1.Items.AddRange(new ReportItemBase[] { textBox84, textBox83, ptbQuanotoLogo, textBox82 });
            pageHeaderSection1.Name = "pageHeaderSection1";
            // 
            // textBox84
            // 
            textBox84.Location = new PointU(Unit.Inch(0d), Unit.Inch(0.65));
            textBox84.Name = "textBox84";
            textBox84.Size = new SizeU(Unit.Inch(4.3), Unit.Inch(0.2));
            textBox84.Style.Font.Name = "Arial";
            textBox84.Style.Font.Size = Unit.Point(7d);
            textBox84.Style.TextAlign = HorizontalAlign.Left;
            textBox84.Value = "= Fields.Header.Address";
            // 
            // textBox83
            // 
            textBox83.Location = new PointU(Unit.Inch(6.8), Unit.Inch(0.65));
            textBox83.Name = "textBox83";
            textBox83.Size = new SizeU(Unit.Inch(1.2), Unit.Inch(0.2));
            textBox83.Style.Font.Name = "Arial";
            textBox83.Style.Font.Size = Unit.Point(7d);
            textBox83.Value = "=\"Page \" + PageNumber + \" Of \" + PageCount";
            // 
            // ptbQuanotoLogo
            // 
            ptbQuanotoLogo.Location = new PointU(Unit.Inch(0d), Unit.Inch(0.15));
            ptbQuanotoLogo.MimeType = "";
            ptbQuanotoLogo.Name = "ptbQuanotoLogo";
            ptbQuanotoLogo.Size = new SizeU(Unit.Inch(1.2), Unit.Inch(0.5));
            ptbQuanotoLogo.Value = "= Fields.Header.QuanotoLogo";
            // 
            // textBox82
            // 
            textBox82.CanShrink = true;
            textBox82.Location = new PointU(Unit.Inch(3.3), Unit.Inch(0.15));
            textBox82.Name = "textBox82";
            textBox82.Size = new SizeU(Unit.Inch(4.7), Unit.Inch(0.4));
            textBox82.Style.Font.Name = "Arial Black";
            textBox82.Style.Font.Size = Unit.Point(20d);
            textBox82.Style.TextAlign = HorizontalAlign.Right;
            textBox82.TextWrap = true;
            textBox82.Value = "= Fields.Header.Title";
            // 
            // detail
            // 
            detail.Height = Unit.Inch(3.4);
            detail.Items.AddRange(new ReportItemBase[] { textBox1, panel1, table1 });
            detail.Name = "detail";
            // 
            // textBox1
            // 
            textBox1.Location = new PointU(Unit.Inch(0.1), Unit.Inch(0d));
            textBox1.Name = "textBox1";
            textBox1.Size = new SizeU(Unit.Inch(1.9), Unit.Inch(0.2));
            textBox1.Style.Font.Bold = true;
            textBox1.Style.Font.Italic = true;
            textBox1.Style.Font.Name = "Century Schoolbook";
            textBox1.Style.Font.Size = Unit.Point(11d);
            textBox1.Value = "Job Information";
            // 
            // panel1
            // 
            panel1.Items.AddRange(new ReportItemBase[] { textBox3, textBox4, textBox5, textBox6, textBox7, textBox2, textBox45, textBox49, textBox50, textBox51, textBox52, textBox53 });
            panel1.Location = new PointU(Unit.Inch(0.1), Unit.Inch(0.2));
            panel1.Name = "panel1";
            panel1.Size = new SizeU(Unit.Inch(7.5), Unit.Inch(0.539));
            panel1.Style.Font.Name = "Times New Roman";
            panel1.Style.Font.Size = Unit.Point(8d);
            // 
            // textBox3
            // 
            textBox3.Location = new PointU(Unit.Inch(0.1), Unit.Inch(0.178));
            textBox3.Name = "textBox3";
            textBox3.Size = new SizeU(Unit.Inch(1.5), Unit.Inch(0.178));
            textBox3.Style.Font.Name = "Century Schoolbook";
            textBox3.Style.Font.Size = Unit.Point(11d);
            textBox3.Value = "Job Number:\t";
            // 
            // textBox4
            // 
            textBox4.Location = new PointU(Unit.Inch(0.1), Unit.Inch(0.356));
            textBox4.Name = "textBox4";
            textBox4.Size = new SizeU(Unit.Inch(1.5), Unit.Inch(0.178));
            textBox4.Style.Font.Name = "Century Schoolbook";
            textBox4.Style.Font.Size = Unit.Point(11d);
            textBox4.Value = "Site Altitude:\t";
            // 
            // textBox5
            // 
            textBox5.Location = new PointU(Unit.Inch(4d), Unit.Inch(0d));
            textBox5.Name = "textBox5";
            textBox5.Size = new SizeU(Unit.Inch(1.5), Unit.Inch(0.178));
            textBox5.Style.Font.Name = "Century Schoolbook";
            textBox5.Style.Font.Size = Unit.Point(11d);
            textBox5.Value = "Summary For:";
            // 
            // textBox6
            // 
            textBox6.Location = new PointU(Unit.Inch(4d), Unit.Inch(0.178));
            textBox6.Name = "textBox6";
            textBox6.Size = new SizeU(Unit.Inch(1.5), Unit.Inch(0.178));
            textBox6.Style.Font.Name = "Century Schoolbook";
            textBox6.Style.Font.Size = Unit.Point(11d);
            textBox6.Value = "QUANOTO Contact:";
            // 
            // textBox7
            // 
            textBox7.Location = new PointU(Unit.Inch(4d), Unit.Inch(0.361));
            textBox7.Name = "textBox7";
            textBox7.Size = new SizeU(Unit.Inch(1.5), Unit.Inch(0.178));
            textBox7.Style.Font.Name = "Century Schoolbook";
            textBox7.Style.Font.Size = Unit.Point(11d);
            textBox7.Value = "Summary Date:";
            // 
            // textBox2
            // 
            textBox2.Location = new PointU(Unit.Inch(0.1), Unit.Inch(0d));
            textBox2.Name = "textBox2";
            textBox2.Size = new SizeU(Unit.Inch(1.5), Unit.Inch(0.178));
            textBox2.Style.Font.Name = "Century Schoolbook";
            textBox2.Style.Font.Size = Unit.Point(11d);
            textBox2.Value = "Job Name:";
            // 
            // textBox45
            // 
            textBox45.Location = new PointU(Unit.Inch(5.5), Unit.Inch(0.178));
            textBox45.Name = "textBox45";
            textBox45.Size = new SizeU(Unit.Inch(2d), Unit.Inch(0.178));
            textBox45.Style.Font.Italic = true;
            textBox45.Style.Font.Name = "Century Schoolbook";
            textBox45.Style.Font.Size = Unit.Point(11d);
            textBox45.Value = "= Fields.OrderHeader.QuanotoContact";
            // 
            // textBox49
            // 
            textBox49.Location = new PointU(Unit.Inch(1.6), Unit.Inch(0d));
            textBox49.Name = "textBox49";
            textBox49.Size = new SizeU(Unit.Inch(2d), Unit.Inch(0.178));
            textBox49.Style.Font.Italic = true;
            textBox49.Style.Font.Name = "Century Schoolbook";
            textBox49.Style.Font.Size = Unit.Point(11d);
            textBox49.Value = "= Fields.OrderHeader.JobName";
            // 
            // textBox50
            // 
            textBox50.Location = new PointU(Unit.Inch(1.6), Unit.Inch(0.178));
            textBox50.Name = "textBox50";
            textBox50.Size = new SizeU(Unit.Inch(2d), Unit.Inch(0.178));
            textBox50.Style.Font.Italic = true;
            textBox50.Style.Font.Name = "Century Schoolbook";
            textBox50.Style.Font.Size = Unit.Point(11d);
            textBox50.Value = "= Fields.OrderHeader.JobNo";
            // 
            // textBox51
            // 
            textBox51.Location = new PointU(Unit.Inch(1.6), Unit.Inch(0.356));
            textBox51.Name = "textBox51";
            textBox51.Size = new SizeU(Unit.Inch(2d), Unit.Inch(0.178));
            textBox51.Style.Font.Italic = true;
            textBox51.Style.Font.Name = "Century Schoolbook";
            textBox51.Style.Font.Size = Unit.Point(11d);
            textBox51.Value = "= Fields.OrderHeader.SiteAltitude";
            // 
            // textBox52
            // 
            textBox52.Location = new PointU(Unit.Inch(5.5), Unit.Inch(0d));
            textBox52.Name = "textBox52";
            textBox52.Size = new SizeU(Unit.Inch(2d), Unit.Inch(0.178));
            textBox52.Style.Font.Italic = true;
            textBox52.Style.Font.Name = "Century Schoolbook";
            textBox52.Style.Font.Size = Unit.Point(11d);
            textBox52.Value = "= Fields.OrderHeader.CustomerInfo.CustomerName";
            // 
            // textBox53
            // 
            textBox53.Format = "{0:d}";
            textBox53.Location = new PointU(Unit.Inch(5.5), Unit.Inch(0.356));
            textBox53.Name = "textBox53";
            textBox53.Size = new SizeU(Unit.Inch(2d), Unit.Inch(0.178));
            textBox53.Style.Font.Italic = true;
            textBox53.Style.Font.Name = "Century Schoolbook";
            textBox53.Style.Font.Size = Unit.Point(11d);
            textBox53.Value = "= Today()";
            // 
            // table1
            // 
            table1.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.33)));
            table1.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.36)));
            table1.Body.Columns.Add(new TableBodyColumn(Unit.Inch(4.042)));
            table1.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.083)));
            table1.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.675)));
            table1.Body.Rows.Add(new TableBodyRow(Unit.Inch(0.22)));
            table1.Body.Rows.Add(new TableBodyRow(Unit.Inch(0.2)));
            table1.Body.SetCellContent(0, 2, textBox54);
            table1.Body.SetCellContent(0, 4, textBox13);
            table1.Body.SetCellContent(0, 0, textBox17);
            table1.Body.SetCellContent(0, 1, textBox9);
            table1.Body.SetCellContent(0, 3, textBox11);
            table1.Body.SetCellContent(1, 0, textBox41);
            table1.Body.SetCellContent(1, 1, textBox42);
            table1.Body.SetCellContent(1, 3, textBox44);
            table1.Body.SetCellContent(1, 4, textBox46);
            table1.Body.SetCellContent(1, 2, tblSPAInfo);
            tableGroup1.Name = "tableGroup";
            tableGroup1.ReportItem = textBox8;
            tableGroup2.Name = "tableGroup1";
            tableGroup2.ReportItem = textBox10;
            tableGroup3.Name = "tableGroup2";
            tableGroup3.ReportItem = textBox12;
            tableGroup4.Name = "group";
            tableGroup4.ReportItem = textBox14;
            tableGroup5.Name = "group1";
            tableGroup5.ReportItem = textBox16;
            table1.ColumnGroups.Add(tableGroup1);
            table1.ColumnGroups.Add(tableGroup2);
            table1.ColumnGroups.Add(tableGroup3);
            table1.ColumnGroups.Add(tableGroup4);
            table1.ColumnGroups.Add(tableGroup5);
            table1.DataSource = odsOrderDetail;
            table1.Items.AddRange(new ReportItemBase[] { textBox17, textBox9, textBox54, textBox11, textBox13, textBox41, textBox42, tblSPAInfo, textBox44, textBox46, textBox8, textBox10, textBox12, textBox14, textBox16 });
            table1.Location = new PointU(Unit.Inch(0.11), Unit.Inch(1d));
            table1.Name = "table1";
            tableGroup7.Name = "group6";
            tableGroup8.Name = "group7";
            tableGroup6.ChildGroups.Add(tableGroup7);
            tableGroup6.ChildGroups.Add(tableGroup8);
            tableGroup6.Groupings.Add(new Grouping(null));
            tableGroup6.Name = "detailTableGroup";
            table1.RowGroups.Add(tableGroup6);
            table1.Size = new SizeU(Unit.Inch(7.49), Unit.Inch(0.661));
            table1.Style.Font.Name = "Century Schoolbook";
            // 
            // textBox54
            // 
            textBox54.Multiline = true;
            textBox54.Name = "textBox54";
            textBox54.Size = new SizeU(Unit.Inch(4.042), Unit.Inch(0.22));
            textBox54.Style.BorderStyle.Bottom = BorderType.Solid;
            textBox54.Style.BorderWidth.Bottom = Unit.Point(0.5);
            textBox54.Style.Font.Bold = true;
            textBox54.Style.Font.Name = "Century Gothic";
            textBox54.Style.Font.Size = Unit.Point(10d);
            textBox54.StyleName = "";
            textBox54.Value = "= Fields.Description";
            // 
            // textBox13
            // 
            textBox13.Format = "{0:C2}";
            textBox13.Name = "textBox13";
            textBox13.Size = new SizeU(Unit.Inch(1.675), Unit.Inch(0.22));
            textBox13.Style.BorderStyle.Bottom = BorderType.Solid;
            textBox13.Style.BorderWidth.Bottom = Unit.Point(0.5);
            textBox13.Style.Font.Name = "Century Gothic";
            textBox13.Style.Font.Size = Unit.Point(10d);
            textBox13.StyleName = "";
            // 
            // textBox17
            // 
            textBox17.Name = "textBox17";
            textBox17.Size = new SizeU(Unit.Inch(0.33), Unit.Inch(0.22));
            textBox17.Style.BorderStyle.Bottom = BorderType.Solid;
            textBox17.Style.BorderWidth.Bottom = Unit.Point(0.5);
            textBox17.Style.Font.Name = "Century Gothic";
            textBox17.Style.Font.Size = Unit.Point(10d);
            textBox17.StyleName = "";
            textBox17.Value = "= Fields.RowNo";
            // 
            // textBox9
            // 
            textBox9.Name = "textBox9";
            textBox9.Size = new SizeU(Unit.Inch(0.36), Unit.Inch(0.22));
            textBox9.Style.BorderStyle.Bottom = BorderType.Solid;
            textBox9.Style.BorderWidth.Bottom = Unit.Point(0.5);
            textBox9.Style.Font.Name = "Century Gothic";
            textBox9.Style.Font.Size = Unit.Point(10d);
            textBox9.StyleName = "";
            textBox9.Value = "= Fields.Qty";
            // 
            // textBox11
            // 
            textBox11.Name = "textBox11";
            textBox11.Size = new SizeU(Unit.Inch(1.083), Unit.Inch(0.22));
            textBox11.Style.BorderStyle.Bottom = BorderType.Solid;
            textBox11.Style.BorderWidth.Bottom = Unit.Point(0.5);
            textBox11.Style.Font.Bold = true;
            textBox11.Style.Font.Name = "Century Gothic";
            textBox11.Style.Font.Size = Unit.Point(10d);
            textBox11.StyleName = "";
            textBox11.Value = "= Fields.Tag";
            // 
            // textBox41
            // 
            textBox41.CanShrink = true;
            textBox41.Name = "textBox41";
            textBox41.Size = new SizeU(Unit.Inch(0.33), Unit.Inch(0.2));
            textBox41.Style.BorderWidth.Bottom = Unit.Point(0.5);
            textBox41.Style.Font.Name = "Century Gothic";
            textBox41.StyleName = "";
            // 
            // textBox42
            // 
            textBox42.CanShrink = true;
            textBox42.Name = "textBox42";
            textBox42.Size = new SizeU(Unit.Inch(0.36), Unit.Inch(0.2));
            textBox42.Style.BorderWidth.Bottom = Unit.Point(0.5);
            textBox42.Style.Font.Name = "Century Gothic";
            textBox42.StyleName = "";
            // 
            // textBox44
            // 
            textBox44.CanShrink = true;
            textBox44.Name = "textBox44";
            textBox44.Size = new SizeU(Unit.Inch(1.083), Unit.Inch(0.2));
            textBox44.Style.BorderWidth.Bottom = Unit.Point(0.5);
            textBox44.Style.Font.Bold = true;
            textBox44.Style.Font.Name = "Century Gothic";
            textBox44.StyleName = "";
            // 
            // textBox46
            // 
            textBox46.CanShrink = true;
            textBox46.Name = "textBox46";
            textBox46.Size = new SizeU(Unit.Inch(1.675), Unit.Inch(0.2));
            textBox46.Style.BorderWidth.Bottom = Unit.Point(0.5);
            textBox46.Style.Font.Name = "Century Gothic";
            textBox46.StyleName = "";
            // 
            // tblSPAInfo
            // 
            tblSPAInfo.Bindings.Add(new Binding("DataSource", "= Fields.SpecialPriceInfo"));
            tblSPAInfo.Body.Columns.Add(new TableBodyColumn(Unit.Inch(4.042)));
            tblSPAInfo.Body.Rows.Add(new TableBodyRow(Unit.Inch(0.2)));
            tblSPAInfo.Body.SetCellContent(0, 0, txtSPAInfo);
            tableGroup9.Name = "tableGroup5";
            tblSPAInfo.ColumnGroups.Add(tableGroup9);
            tblSPAInfo.DataSource = odsOrderDetail;
            tblSPAInfo.Items.AddRange(new ReportItemBase[] { txtSPAInfo });
            tblSPAInfo.Name = "tblSPAInfo";
            tableGroup10.Groupings.Add(new Grouping(null));
            tableGroup10.Name = "detailTableGroup2";
            tblSPAInfo.RowGroups.Add(tableGroup10);
            tblSPAInfo.Size = new SizeU(Unit.Inch(4.042), Unit.Inch(0.2));
            tblSPAInfo.Style.BorderWidth.Bottom = Unit.Point(0.5);
            tblSPAInfo.Style.Font.Bold = true;
            tblSPAInfo.Style.Font.Name = "Century Gothic";
            tblSPAInfo.StyleName = "";
            // 
            // txtSPAInfo
            // 
            txtSPAInfo.CanShrink = true;
            txtSPAInfo.Name = "txtSPAInfo";
            txtSPAInfo.Size = new SizeU(Unit.Inch(4.042), Unit.Inch(0.2));
            txtSPAInfo.Style.Font.Bold = false;
            txtSPAInfo.Style.Font.Italic = true;
            txtSPAInfo.Style.Font.Name = "Century Schoolbook";
            // 
            // odsOrderDetail
            // 
            odsOrderDetail.DataMember = "OrderDetails";
            odsOrderDetail.Name = "odsOrderDetail";
            // 
            // pageFooterSection1
            // 
            pageFooterSection1.Height = Unit.Inch(0.1);
            pageFooterSection1.Items.AddRange(new ReportItemBase[] { textBox86, textBox85 });
            pageFooterSection1.Name = "pageFooterSection1";
            // 
            // textBox86
            // 
            textBox86.Location = new PointU(Unit.Inch(0.021), Unit.Inch(0d));
            textBox86.Name = "textBox86";
            textBox86.Size = new SizeU(Unit.Inch(4d), Unit.Inch(0.098));
            textBox86.Style.Font.Bold = true;
            textBox86.Style.Font.Name = "Times New Roman";
            textBox86.Style.Font.Size = Unit.Point(6d);
            textBox86.Value = "Date Created/Modified: 5/9/2019 2:45:59 PM Using Ver.4.272 (OSN# 0123456)";
            // 
            // textBox85
            // 
            textBox85.Location = new PointU(Unit.Inch(4.979), Unit.Inch(0d));
            textBox85.Name = "textBox85";
            textBox85.Size = new SizeU(Unit.Inch(3.021), Unit.Inch(0.097));
            textBox85.Style.Font.Bold = true;
            textBox85.Style.Font.Name = "Times New Roman";
            textBox85.Style.Font.Size = Unit.Point(6d);
            textBox85.Style.TextAlign = HorizontalAlign.Right;
            textBox85.StyleName = "";
            textBox85.Value = "=\"Date Printed:\" + Now()";
            // 
            // odsIndividualTag
            // 
            odsIndividualTag.Name = "odsIndividualTag";
            // 
            // IndividualTag
            // 
            Items.AddRange(new ReportItemBase[] { pageHeaderSection1, detail, pageFooterSection1 });
            Name = "IndividualTag";
            PageSettings.ContinuousPaper = false;
            PageSettings.Landscape = false;
            PageSettings.Margins = new MarginsU(Unit.Inch(0.2), Unit.Inch(0.2), Unit.Inch(0.2), Unit.Inch(0.2));
            PageSettings.PaperKind = System.Drawing.Printing.PaperKind.Letter;
            styleRule1.Selectors.AddRange(new ISelector[] { new TypeSelector(typeof(TextItemBase)), new TypeSelector(typeof(HtmlTextBox)) });
            styleRule1.Style.Padding.Left = Unit.Point(2d);
            styleRule1.Style.Padding.Right = Unit.Point(2d);
            StyleSheet.AddRange(new StyleRule[] { styleRule1 });
            Width = Unit.Inch(8d);
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
        }
    }
}
