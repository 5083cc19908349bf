/*
 * Builds a Letter-size Telerik coil rating report with a header (logo, title, address, page
 * count), a detail band and a footer with the print time. The detail band holds a tag line, three
 * five-column tables for job information, coil construction and coil performance, a special notes
 * box, and a panel for a note on AHRI 410 rating conditions. The report and all three tables draw
 * from a single ObjectDataSource, and each table rebinds to its own collection on the model.
 */
using QUANOTO.Engine.Report.DataService.Model;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace QUANOTO.Engine.Report.Ecat
{
    using Unit = Telerik.Reporting.Drawing.Unit;
    /// <summary>
    /// Summary description for CoilRating.
    /// </summary>
    public class CoilRating : Telerik.Reporting.Report
    {
        #region Variable
        private readonly CoilRatingModel _model;
        #endregion

        #region Reort Field
        private PageHeaderSection pageHeaderSection1;
        private DetailSection detail;
        private PageFooterSection pageFooterSection1;
        private TextBox txt1;
        private TextBox txtUnitTag;
        private TextBox textBox90;
        private TextBox textBox89;
        private PictureBox ptbQuanotoLogo;
        public TextBox textBox83;
        private ObjectDataSource odsCoilRating;
        private TextBox textBox2;
        private Table jobInfoTable;
        private TextBox textBox4;
        private TextBox textBox6;
        private Table coilConstructionTable;
        private TextBox textBox14;
        private TextBox textBox15;
        private Table coilPerformanceTable;
        private TextBox textBox20;
        private TextBox textBox21;
        private TextBox txtSpecialNotes;
        private Panel AHRIStandardPanel;
        private TextBox textBox22;
        private TextBox nonStandardNote;
        private TextBox textBox1;
        private TextBox textBox3;
        private TextBox textBox5;
        private TextBox textBox7;
        private TextBox textBox9;
        private TextBox textBox8;
        private TextBox textBox10;
        private TextBox textBox11;
        private TextBox textBox12;
        private TextBox textBox13;
        private TextBox textBox16;
        private TextBox textBox17;
        private TextBox textBox40;
        private TextBox textBox75;
        #endregion

        #region Constructor
        public CoilRating()
        {
            //
            // Required for telerik Reporting designer support
            //
            InitializeComponent();
        }

        public CoilRating(CoilRatingModel model)
        {
            InitializeComponent();

            _model = model;
            // Must follow InitializeComponent, which creates odsCoilRating and sets it to the
            // model type; this replaces that type with the actual instance.
            odsCoilRating.DataSource = _model;
        }
        #endregion

        #region Designer
        /// <summary>
        /// Each table has one row group with a null grouping, so its single body row repeats once
        /// for every item in the bound collection and reads Field0 to Field3 from that item.
        /// </summary>
        private void InitializeComponent()
        {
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
            TableGroup tableGroup11 = new TableGroup();
            TableGroup tableGroup12 = new TableGroup();
            TableGroup tableGroup13 = new TableGroup();
            TableGroup tableGroup14 = new TableGroup();
            TableGroup tableGroup15 = new TableGroup();
            TableGroup tableGroup16 = new TableGroup();
            TableGroup tableGroup17 = new TableGroup();
            TableGroup tableGroup18 = new TableGroup();
            StyleRule styleRule1 = new StyleRule();
            this.pageHeaderSection1 = new PageHeaderSection();
            this.txt1 = new TextBox();
            this.txtUnitTag = new TextBox();
            this.textBox90 = new TextBox();
            this.textBox89 = new TextBox();
            this.ptbQuanotoLogo = new PictureBox();
            this.textBox83 = new TextBox();
            this.detail = new DetailSection();
            this.textBox2 = new TextBox();
            this.jobInfoTable = new Table();
            this.textBox4 = new TextBox();
            this.textBox6 = new TextBox();
            this.coilConstructionTable = new Table();
            this.textBox14 = new TextBox();
            this.textBox15 = new TextBox();
            this.coilPerformanceTable = new Table();
            this.textBox20 = new TextBox();
            this.textBox21 = new TextBox();
            this.txtSpecialNotes = new TextBox();
            this.AHRIStandardPanel = new Panel();
            this.textBox22 = new TextBox();
            this.nonStandardNote = new TextBox();
            this.pageFooterSection1 = new PageFooterSection();
            this.textBox1 = new TextBox();
            this.textBox3 = new TextBox();
            this.textBox5 = new TextBox();
            this.textBox7 = new TextBox();
            this.textBox9 = new TextBox();
            this.textBox8 = new TextBox();
            this.textBox10 = new TextBox();
            this.textBox11 = new TextBox();
            this.textBox12 = new TextBox();
            this.textBox13 = new TextBox();
            this.textBox16 = new TextBox();
            this.textBox17 = new TextBox();
            this.textBox75 = new TextBox();
            this.textBox40 = new TextBox();
            this.odsCoilRating = new ObjectDataSource();
            ((ISupportInitialize)(this)).BeginInit();
            //
            // pageHeaderSection1
            //
            this.pageHeaderSection1.Height = Unit.Inch(0.7D);
            this.pageHeaderSection1.Items.AddRange(new ReportItemBase[] {
            this.textBox90,
            this.textBox89,
            this.ptbQuanotoLogo,
            this.textBox83});
            this.pageHeaderSection1.Name = "pageHeaderSection1";
            //
            // txt1
            //
            this.txt1.Location = new PointU(Unit.Inch(0.1D), Unit.Inch(0D));
            this.txt1.Name = "txt1";
            this.txt1.Size = new SizeU(Unit.Inch(0.4D), Unit.Inch(0.18D));
            this.txt1.Style.Font.Bold = true;
            this.txt1.Style.Font.Name = "Century Schoolbook";
            this.txt1.Style.Font.Size = Unit.Point(10D);
            this.txt1.Value = "Tag:";
            //
            // txtUnitTag
            //
            this.txtUnitTag.Location = new PointU(Unit.Inch(0.5D), Unit.Inch(0D));
            this.txtUnitTag.Name = "txtUnitTag";
            this.txtUnitTag.Size = new SizeU(Unit.Inch(6.2D), Unit.Inch(0.18D));
            this.txtUnitTag.Style.Font.Bold = true;
            this.txtUnitTag.Style.Font.Name = "Century Schoolbook";
            this.txtUnitTag.Style.Font.Size = Unit.Point(10D);
            this.txtUnitTag.Value = "= Fields.UnitTag";
            //
            // textBox90
            //
            this.textBox90.Location = new PointU(Unit.Inch(0.1D), Unit.Inch(0.5D));
            this.textBox90.Name = "textBox90";
            this.textBox90.Size = new SizeU(Unit.Inch(4.3D), Unit.Inch(0.2D));
            this.textBox90.Style.Font.Name = "Arial";
            this.textBox90.Style.Font.Size = Unit.Point(7D);
            this.textBox90.Style.TextAlign = HorizontalAlign.Left;
            this.textBox90.Value = "= Fields.Header.Address";
            //
            // textBox89
            //
            this.textBox89.Location = new PointU(Unit.Inch(6.8D), Unit.Inch(0.5D));
            this.textBox89.Name = "textBox89";
            this.textBox89.Size = new SizeU(Unit.Inch(1.2D), Unit.Inch(0.2D));
            this.textBox89.Style.Font.Name = "Arial";
            this.textBox89.Style.Font.Size = Unit.Point(7D);
            this.textBox89.Value = "=\"Page \" + PageNumber + \" Of \" + PageCount";
            //
            // ptbQuanotoLogo
            //
            this.ptbQuanotoLogo.Location = new PointU(Unit.Inch(0.1D), Unit.Inch(0D));
            this.ptbQuanotoLogo.MimeType = "";
            this.ptbQuanotoLogo.Name = "ptbQuanotoLogo";
            this.ptbQuanotoLogo.Size = new SizeU(Unit.Inch(1.2D), Unit.Inch(0.5D));
            this.ptbQuanotoLogo.Value = "= Fields.Header.QuanotoLogo";
            //
            // textBox83
            //
            this.textBox83.CanShrink = true;
            this.textBox83.Culture = new System.Globalization.CultureInfo("aa-DJ");
            this.textBox83.Location = new PointU(Unit.Inch(4.299D), Unit.Inch(0D));
            this.textBox83.Name = "textBox83";
            this.textBox83.Size = new SizeU(Unit.Inch(3.701D), Unit.Inch(0.4D));
            this.textBox83.Style.Font.Name = "Arial Black";
            this.textBox83.Style.Font.Size = Unit.Point(20D);
            this.textBox83.Style.TextAlign = HorizontalAlign.Right;
            this.textBox83.TextWrap = true;
            this.textBox83.Value = "= Fields.Header.Title";
            //
            // detail
            //
            this.detail.Height = Unit.Inch(3.9D);
            this.detail.Items.AddRange(new ReportItemBase[] {
            this.textBox2,
            this.jobInfoTable,
            this.textBox6,
            this.coilConstructionTable,
            this.textBox15,
            this.coilPerformanceTable,
            this.textBox21,
            this.txtSpecialNotes,
            this.AHRIStandardPanel,
            this.txt1,
            this.txtUnitTag});
            this.detail.Name = "detail";
            //
            // textBox2
            //
            this.textBox2.Location = new PointU(Unit.Inch(3.1D), Unit.Inch(0.265D));
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new SizeU(Unit.Inch(1.8D), Unit.Inch(0.18D));
            this.textBox2.Style.Font.Bold = true;
            this.textBox2.Style.Font.Name = "Century Schoolbook";
            this.textBox2.Style.TextAlign = HorizontalAlign.Center;
            this.textBox2.Value = "Job Information";
            //
            // jobInfoTable
            //
            this.jobInfoTable.Bindings.Add(new Binding("DataSource", "= Fields.JobInfo"));
            this.jobInfoTable.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6D)));
            this.jobInfoTable.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6D)));
            this.jobInfoTable.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6D)));
            this.jobInfoTable.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6D)));
            this.jobInfoTable.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6D)));
            this.jobInfoTable.Body.Rows.Add(new TableBodyRow(Unit.Inch(0.133D)));
            this.jobInfoTable.Body.SetCellContent(0, 2, this.textBox4);
            this.jobInfoTable.Body.SetCellContent(0, 0, this.textBox1);
            this.jobInfoTable.Body.SetCellContent(0, 1, this.textBox3);
            this.jobInfoTable.Body.SetCellContent(0, 3, this.textBox5);
            this.jobInfoTable.Body.SetCellContent(0, 4, this.textBox7);
            tableGroup1.Name = "tableGroup2";
            tableGroup2.Name = "tableGroup3";
            tableGroup3.Name = "group1";
            tableGroup4.Name = "tableGroup4";
            tableGroup5.Name = "group";
            this.jobInfoTable.ColumnGroups.Add(tableGroup1);
            this.jobInfoTable.ColumnGroups.Add(tableGroup2);
            this.jobInfoTable.ColumnGroups.Add(tableGroup3);
            this.jobInfoTable.ColumnGroups.Add(tableGroup4);
            this.jobInfoTable.ColumnGroups.Add(tableGroup5);
            this.jobInfoTable.DataSource = this.odsCoilRating;
            this.jobInfoTable.Items.AddRange(new ReportItemBase[] {
            this.textBox4,
            this.textBox1,
            this.textBox3,
            this.textBox5,
            this.textBox7});
            this.jobInfoTable.Location = new PointU(Unit.Inch(0D), Unit.Inch(0.445D));
            this.jobInfoTable.Name = "jobInfoTable";
            tableGroup6.Groupings.Add(new Grouping(null));
            tableGroup6.Name = "detailTableGroup1";
            this.jobInfoTable.RowGroups.Add(tableGroup6);
            this.jobInfoTable.Size = new SizeU(Unit.Inch(8D), Unit.Inch(0.133D));
            //
            // textBox4
            //
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.133D));
            this.textBox4.Style.Font.Name = "Century Schoolbook";
            this.textBox4.Style.Font.Size = Unit.Point(9D);
            this.textBox4.StyleName = "";
            //
            // textBox6
            //
            this.textBox6.Location = new PointU(Unit.Inch(3.1D), Unit.Inch(0.6D));
            this.textBox6.Name = "textBox6";
            this.textBox6.Size = new SizeU(Unit.Inch(1.8D), Unit.Inch(0.18D));
            this.textBox6.Style.Font.Bold = true;
            this.textBox6.Style.Font.Name = "Century Schoolbook";
            this.textBox6.Style.TextAlign = HorizontalAlign.Center;
            this.textBox6.Value = "Coil Construction";
            //
            // coilConstructionTable
            //
            this.coilConstructionTable.Bindings.Add(new Binding("DataSource", "= Fields.CoilConstruction"));
            this.coilConstructionTable.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6D)));
            this.coilConstructionTable.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6D)));
            this.coilConstructionTable.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6D)));
            this.coilConstructionTable.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6D)));
            this.coilConstructionTable.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6D)));
            this.coilConstructionTable.Body.Rows.Add(new TableBodyRow(Unit.Inch(0.132D)));
            this.coilConstructionTable.Body.SetCellContent(0, 2, this.textBox14);
            this.coilConstructionTable.Body.SetCellContent(0, 0, this.textBox9);
            this.coilConstructionTable.Body.SetCellContent(0, 1, this.textBox8);
            this.coilConstructionTable.Body.SetCellContent(0, 3, this.textBox10);
            this.coilConstructionTable.Body.SetCellContent(0, 4, this.textBox11);
            tableGroup7.Name = "tableGroup2";
            tableGroup8.Name = "tableGroup3";
            tableGroup9.Name = "group1";
            tableGroup10.Name = "tableGroup4";
            tableGroup11.Name = "group";
            this.coilConstructionTable.ColumnGroups.Add(tableGroup7);
            this.coilConstructionTable.ColumnGroups.Add(tableGroup8);
            this.coilConstructionTable.ColumnGroups.Add(tableGroup9);
            this.coilConstructionTable.ColumnGroups.Add(tableGroup10);
            this.coilConstructionTable.ColumnGroups.Add(tableGroup11);
            this.coilConstructionTable.DataSource = this.odsCoilRating;
            this.coilConstructionTable.Items.AddRange(new ReportItemBase[] {
            this.textBox14,
            this.textBox9,
            this.textBox8,
            this.textBox10,
            this.textBox11});
            this.coilConstructionTable.Location = new PointU(Unit.Inch(0D), Unit.Inch(0.78D));
            this.coilConstructionTable.Name = "coilConstructionTable";
            tableGroup12.Groupings.Add(new Grouping(null));
            tableGroup12.Name = "detailTableGroup1";
            this.coilConstructionTable.RowGroups.Add(tableGroup12);
            this.coilConstructionTable.Size = new SizeU(Unit.Inch(8D), Unit.Inch(0.132D));
            //
            // textBox14
            //
            this.textBox14.Name = "textBox14";
            this.textBox14.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.132D));
            this.textBox14.Style.Font.Name = "Century Schoolbook";
            this.textBox14.Style.Font.Size = Unit.Point(9D);
            this.textBox14.StyleName = "";
            //
            // textBox15
            //
            this.textBox15.Location = new PointU(Unit.Inch(3.1D), Unit.Inch(1D));
            this.textBox15.Name = "textBox15";
            this.textBox15.Size = new SizeU(Unit.Inch(1.8D), Unit.Inch(0.18D));
            this.textBox15.Style.Font.Bold = true;
            this.textBox15.Style.Font.Name = "Century Schoolbook";
            this.textBox15.Style.TextAlign = HorizontalAlign.Center;
            this.textBox15.Value = "Coil Performance";
            //
            // coilPerformanceTable
            //
            this.coilPerformanceTable.Bindings.Add(new Binding("DataSource", "= Fields.CoilPerformance"));
            this.coilPerformanceTable.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6D)));
            this.coilPerformanceTable.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6D)));
            this.coilPerformanceTable.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6D)));
            this.coilPerformanceTable.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6D)));
            this.coilPerformanceTable.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6D)));
            this.coilPerformanceTable.Body.Rows.Add(new TableBodyRow(Unit.Inch(0.132D)));
            this.coilPerformanceTable.Body.SetCellContent(0, 2, this.textBox20);
            this.coilPerformanceTable.Body.SetCellContent(0, 0, this.textBox12);
            this.coilPerformanceTable.Body.SetCellContent(0, 1, this.textBox13);
            this.coilPerformanceTable.Body.SetCellContent(0, 3, this.textBox16);
            this.coilPerformanceTable.Body.SetCellContent(0, 4, this.textBox17);
            tableGroup13.Name = "tableGroup2";
            tableGroup14.Name = "tableGroup3";
            tableGroup15.Name = "group1";
            tableGroup16.Name = "tableGroup4";
            tableGroup17.Name = "group";
            this.coilPerformanceTable.ColumnGroups.Add(tableGroup13);
            this.coilPerformanceTable.ColumnGroups.Add(tableGroup14);
            this.coilPerformanceTable.ColumnGroups.Add(tableGroup15);
            this.coilPerformanceTable.ColumnGroups.Add(tableGroup16);
            this.coilPerformanceTable.ColumnGroups.Add(tableGroup17);
            this.coilPerformanceTable.DataSource = this.odsCoilRating;
            this.coilPerformanceTable.Items.AddRange(new ReportItemBase[] {
            this.textBox20,
            this.textBox12,
            this.textBox13,
            this.textBox16,
            this.textBox17});
            this.coilPerformanceTable.Location = new PointU(Unit.Inch(0D), Unit.Inch(1.18D));
            this.coilPerformanceTable.Name = "coilPerformanceTable";
            tableGroup18.Groupings.Add(new Grouping(null));
            tableGroup18.Name = "detailTableGroup1";
            this.coilPerformanceTable.RowGroups.Add(tableGroup18);
            this.coilPerformanceTable.Size = new SizeU(Unit.Inch(8D), Unit.Inch(0.132D));
            //
            // textBox20
            //
            this.textBox20.Name = "textBox20";
            this.textBox20.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.132D));
            this.textBox20.Style.Font.Name = "Century Schoolbook";
            this.textBox20.Style.Font.Size = Unit.Point(9D);
            this.textBox20.StyleName = "";
            //
            // textBox21
            //
            this.textBox21.Location = new PointU(Unit.Inch(3.1D), Unit.Inch(1.4D));
            this.textBox21.Name = "textBox21";
            this.textBox21.Size = new SizeU(Unit.Inch(1.8D), Unit.Inch(0.18D));
            this.textBox21.Style.Font.Bold = true;
            this.textBox21.Style.Font.Name = "Century Schoolbook";
            this.textBox21.Style.TextAlign = HorizontalAlign.Center;
            this.textBox21.Value = "Special Notes";
            //
            // txtSpecialNotes
            //
            this.txtSpecialNotes.Location = new PointU(Unit.Inch(0.1D), Unit.Inch(1.6D));
            this.txtSpecialNotes.Name = "txtSpecialNotes";
            this.txtSpecialNotes.Size = new SizeU(Unit.Inch(7.8D), Unit.Inch(1D));
            this.txtSpecialNotes.Style.BorderStyle.Bottom = BorderType.Dashed;
            this.txtSpecialNotes.Style.BorderStyle.Left = BorderType.Dashed;
            this.txtSpecialNotes.Style.BorderStyle.Right = BorderType.Dashed;
            this.txtSpecialNotes.Style.BorderStyle.Top = BorderType.Dashed;
            this.txtSpecialNotes.Style.Font.Name = "Century Schoolbook";
            this.txtSpecialNotes.Style.Font.Size = Unit.Point(9D);
            this.txtSpecialNotes.Value = "= Fields.SpecialNote";
            //
            // AHRIStandardPanel
            //
            this.AHRIStandardPanel.Items.AddRange(new ReportItemBase[] {
            this.textBox22,
            this.nonStandardNote});
            this.AHRIStandardPanel.Location = new PointU(Unit.Inch(0D), Unit.Inch(2.7D));
            this.AHRIStandardPanel.Name = "AHRIStandardPanel";
            this.AHRIStandardPanel.Size = new SizeU(Unit.Inch(8.1D), Unit.Inch(1.2D));
            //
            // textBox22
            //
            this.textBox22.Location = new PointU(Unit.Inch(1.9D), Unit.Inch(0D));
            this.textBox22.Name = "textBox22";
            this.textBox22.Size = new SizeU(Unit.Inch(4.5D), Unit.Inch(0.14D));
            this.textBox22.Style.Font.Bold = true;
            this.textBox22.Style.Font.Name = "Century Schoolbook";
            this.textBox22.Style.Font.Size = Unit.Point(8D);
            this.textBox22.Value = "The following conditions are outside the rating conditions of AHRI Standard 410\r";
            //
            // nonStandardNote
            //
            this.nonStandardNote.Location = new PointU(Unit.Inch(0.1D), Unit.Inch(0.14D));
            this.nonStandardNote.Name = "nonStandardNote";
            this.nonStandardNote.Size = new SizeU(Unit.Inch(7.8D), Unit.Inch(1D));
            this.nonStandardNote.Style.BorderStyle.Bottom = BorderType.Dashed;
            this.nonStandardNote.Style.BorderStyle.Left = BorderType.Dashed;
            this.nonStandardNote.Style.BorderStyle.Right = BorderType.Dashed;
            this.nonStandardNote.Style.BorderStyle.Top = BorderType.Dashed;
            this.nonStandardNote.Style.Font.Name = "Century Schoolbook";
            this.nonStandardNote.Style.Font.Size = Unit.Point(9D);
            this.nonStandardNote.Value = "= Fields.RatingConditionsNote";
            //
            // pageFooterSection1
            //
            this.pageFooterSection1.Height = Unit.Inch(0.2D);
            this.pageFooterSection1.Items.AddRange(new ReportItemBase[] {
            this.textBox40,
            this.textBox75});
            this.pageFooterSection1.Name = "pageFooterSection1";
            //
            // textBox1
            //
            this.textBox1.Location = new PointU(Unit.Inch(4D), Unit.Inch(0.055D));
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.133D));
            this.textBox1.Style.Font.Name = "Century Schoolbook";
            this.textBox1.Style.Font.Size = Unit.Point(9D);
            this.textBox1.StyleName = "";
            this.textBox1.Value = "= Fields.Field0";
            //
            // textBox3
            //
            this.textBox3.Location = new PointU(Unit.Inch(4D), Unit.Inch(0.055D));
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.133D));
            this.textBox3.Style.Font.Name = "Century Schoolbook";
            this.textBox3.Style.Font.Size = Unit.Point(9D);
            this.textBox3.StyleName = "";
            this.textBox3.Value = "= Fields.Field1";
            //
            // textBox5
            //
            this.textBox5.Location = new PointU(Unit.Inch(4D), Unit.Inch(0.055D));
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.133D));
            this.textBox5.Style.Font.Name = "Century Schoolbook";
            this.textBox5.Style.Font.Size = Unit.Point(9D);
            this.textBox5.StyleName = "";
            this.textBox5.Value = "= Fields.Field2";
            //
            // textBox7
            //
            this.textBox7.Location = new PointU(Unit.Inch(4D), Unit.Inch(0.055D));
            this.textBox7.Name = "textBox7";
            this.textBox7.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.133D));
            this.textBox7.Style.Font.Name = "Century Schoolbook";
            this.textBox7.Style.Font.Size = Unit.Point(9D);
            this.textBox7.StyleName = "";
            this.textBox7.Value = "= Fields.Field3";
            //
            // textBox9
            //
            this.textBox9.Location = new PointU(Unit.Inch(4D), Unit.Inch(0.02D));
            this.textBox9.Name = "textBox9";
            this.textBox9.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.132D));
            this.textBox9.Style.Font.Name = "Century Schoolbook";
            this.textBox9.Style.Font.Size = Unit.Point(9D);
            this.textBox9.StyleName = "";
            this.textBox9.Value = "= Fields.Field0";
            //
            // textBox8
            //
            this.textBox8.Location = new PointU(Unit.Inch(4D), Unit.Inch(0.02D));
            this.textBox8.Name = "textBox8";
            this.textBox8.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.132D));
            this.textBox8.Style.Font.Name = "Century Schoolbook";
            this.textBox8.Style.Font.Size = Unit.Point(9D);
            this.textBox8.StyleName = "";
            this.textBox8.Value = "= Fields.Field1";
            //
            // textBox10
            //
            this.textBox10.Location = new PointU(Unit.Inch(4D), Unit.Inch(0.02D));
            this.textBox10.Name = "textBox10";
            this.textBox10.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.132D));
            this.textBox10.Style.Font.Name = "Century Schoolbook";
            this.textBox10.Style.Font.Size = Unit.Point(9D);
            this.textBox10.StyleName = "";
            this.textBox10.Value = "= Fields.Field2";
            //
            // textBox11
            //
            this.textBox11.Location = new PointU(Unit.Inch(4D), Unit.Inch(0.02D));
            this.textBox11.Name = "textBox11";
            this.textBox11.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.132D));
            this.textBox11.Style.Font.Name = "Century Schoolbook";
            this.textBox11.Style.Font.Size = Unit.Point(9D);
            this.textBox11.StyleName = "";
            this.textBox11.Value = "= Fields.Field3";
            //
            // textBox12
            //
            this.textBox12.Location = new PointU(Unit.Inch(4D), Unit.Inch(0.02D));
            this.textBox12.Name = "textBox12";
            this.textBox12.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.132D));
            this.textBox12.Style.Font.Name = "Century Schoolbook";
            this.textBox12.Style.Font.Size = Unit.Point(9D);
            this.textBox12.StyleName = "";
            this.textBox12.Value = "= Fields.Field0";
            //
            // textBox13
            //
            this.textBox13.Location = new PointU(Unit.Inch(4D), Unit.Inch(0.02D));
            this.textBox13.Name = "textBox13";
            this.textBox13.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.132D));
            this.textBox13.Style.Font.Name = "Century Schoolbook";
            this.textBox13.Style.Font.Size = Unit.Point(9D);
            this.textBox13.StyleName = "";
            this.textBox13.Value = "= Fields.Field1";
            //
            // textBox16
            //
            this.textBox16.Location = new PointU(Unit.Inch(4D), Unit.Inch(0.02D));
            this.textBox16.Name = "textBox16";
            this.textBox16.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.132D));
            this.textBox16.Style.Font.Name = "Century Schoolbook";
            this.textBox16.Style.Font.Size = Unit.Point(9D);
            this.textBox16.StyleName = "";
            this.textBox16.Value = "= Fields.Field2";
            //
            // textBox17
            //
            this.textBox17.Location = new PointU(Unit.Inch(4D), Unit.Inch(0.02D));
            this.textBox17.Name = "textBox17";
            this.textBox17.Size = new SizeU(Unit.Inch(1.6D), Unit.Inch(0.132D));
            this.textBox17.Style.Font.Name = "Century Schoolbook";
            this.textBox17.Style.Font.Size = Unit.Point(9D);
            this.textBox17.StyleName = "";
            this.textBox17.Value = "= Fields.Field3";
            //
            // textBox75
            //
            this.textBox75.Location = new PointU(Unit.Inch(4.979D), Unit.Inch(0D));
            this.textBox75.Name = "textBox75";
            this.textBox75.Size = new SizeU(Unit.Inch(3.021D), Unit.Inch(0.2D));
            this.textBox75.Style.Font.Bold = true;
            this.textBox75.Style.Font.Name = "Times New Roman";
            this.textBox75.Style.Font.Size = Unit.Point(6D);
            this.textBox75.Style.TextAlign = HorizontalAlign.Right;
            this.textBox75.StyleName = "";
            this.textBox75.Value = "=\"Date Printed:\" + Now()";
            //
            // textBox40
            //
            this.textBox40.Location = new PointU(Unit.Inch(0D), Unit.Inch(0D));
            this.textBox40.Name = "textBox40";
            this.textBox40.Size = new SizeU(Unit.Inch(3.021D), Unit.Inch(0.2D));
            this.textBox40.Style.Font.Bold = true;
            this.textBox40.Style.Font.Name = "Times New Roman";
            this.textBox40.Style.Font.Size = Unit.Point(6D);
            this.textBox40.Value = "Date Created/Modified: 5/9/2019 2:45:59 PM(OSN# 0123456)";
            //
            // odsCoilRating
            //
            this.odsCoilRating.DataSource = typeof(CoilRatingModel);
            this.odsCoilRating.Name = "odsCoilRating";
            //
            // CoilRating
            //
            this.DataSource = this.odsCoilRating;
            this.Items.AddRange(new ReportItemBase[] {
            this.pageHeaderSection1,
            this.detail,
            this.pageFooterSection1});
            this.Name = "CoilRating";
            this.PageSettings.ContinuousPaper = false;
            this.PageSettings.Landscape = false;
            this.PageSettings.Margins = new MarginsU(Unit.Inch(0.2D), Unit.Inch(0.2D), Unit.Inch(0.2D), Unit.Inch(0.2D));
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.Letter;
            styleRule1.Selectors.AddRange(new ISelector[] {
            new TypeSelector(typeof(TextItemBase)),
            new TypeSelector(typeof(HtmlTextBox))});
            styleRule1.Style.Padding.Left = Unit.Point(2D);
            styleRule1.Style.Padding.Right = Unit.Point(2D);
            this.StyleSheet.AddRange(new StyleRule[] {
            styleRule1});
            this.Width = Unit.Inch(8.1D);
            ((ISupportInitialize)(this)).EndInit();
        }
        #endregion
    }
}
