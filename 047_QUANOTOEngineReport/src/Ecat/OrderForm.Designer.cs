using Telerik.Reporting.Processing;
using System.ComponentModel;
using System.Drawing;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;
namespace QUANOTO.Engine.Report.Ecat
{
    /// <summary>
    /// Summary description for OrderForm.
    /// </summary>
    public partial class OrderForm
    {
        #region Component Designer generated code
        /// <summary>
        /// Required method for telerik Reporting designer support - 
        /// do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.Reporting.TableGroup tableGroup = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group50 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup orderHeaderOrderedDate = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup orderHeaderShippingInfo = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group16 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group5 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group18 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group19 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group20 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup detailTableGroup = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group4 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group3 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group8 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group9 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group10 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group11 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group12 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group13 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group14 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group7 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group49 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group17 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group51 = new Telerik.Reporting.TableGroup();
            this.textBox43 = new Telerik.Reporting.TextBox();
            this.textBox119 = new Telerik.Reporting.TextBox();
            this.textBox121 = new Telerik.Reporting.TextBox();
            this.textBox124 = new Telerik.Reporting.TextBox();
            this.textBox134 = new Telerik.Reporting.TextBox();
            this.textBox136 = new Telerik.Reporting.TextBox();
            this.textBox3 = new Telerik.Reporting.TextBox();
            this.textBox39 = new Telerik.Reporting.TextBox();
            this.textBox7 = new Telerik.Reporting.TextBox();
            this.textBox21 = new Telerik.Reporting.TextBox();
            this.textBox29 = new Telerik.Reporting.TextBox();
            this.textBox35 = new Telerik.Reporting.TextBox();
            this.textBox25 = new Telerik.Reporting.TextBox();
            this.textBox45 = new Telerik.Reporting.TextBox();
            this.textBox48 = new Telerik.Reporting.TextBox();
            this.textBox50 = new Telerik.Reporting.TextBox();
            this.textBox52 = new Telerik.Reporting.TextBox();
            this.textBox54 = new Telerik.Reporting.TextBox();
            this.textBox64 = new Telerik.Reporting.TextBox();
            this.textBox66 = new Telerik.Reporting.TextBox();
            this.textBox68 = new Telerik.Reporting.TextBox();
            this.textBox70 = new Telerik.Reporting.TextBox();
            this.textBox72 = new Telerik.Reporting.TextBox();
            this.textBox84 = new Telerik.Reporting.TextBox();
            this.detail = new Telerik.Reporting.DetailSection();
            this.tblHeaderInfo = new Telerik.Reporting.Table();
            this.textBox144 = new Telerik.Reporting.TextBox();
            this.textBox83 = new Telerik.Reporting.TextBox();
            this.textBox105 = new Telerik.Reporting.TextBox();
            this.textBox137 = new Telerik.Reporting.TextBox();
            this.textBox138 = new Telerik.Reporting.TextBox();
            this.textBox143 = new Telerik.Reporting.TextBox();
            this.textBox150 = new Telerik.Reporting.TextBox();
            this.textBox99 = new Telerik.Reporting.TextBox();
            this.textBox102 = new Telerik.Reporting.TextBox();
            this.textBox100 = new Telerik.Reporting.TextBox();
            this.textBox156 = new Telerik.Reporting.TextBox();
            this.textBox131 = new Telerik.Reporting.TextBox();
            this.textBox199 = new Telerik.Reporting.TextBox();
            this.textBox135 = new Telerik.Reporting.TextBox();
            this.textBox130 = new Telerik.Reporting.TextBox();
            this.textBox153 = new Telerik.Reporting.TextBox();
            this.textBox186 = new Telerik.Reporting.TextBox();
            this.textBox185 = new Telerik.Reporting.TextBox();
            this.textBox179 = new Telerik.Reporting.TextBox();
            this.textBox174 = new Telerik.Reporting.TextBox();
            this.textBox173 = new Telerik.Reporting.TextBox();
            this.textBox168 = new Telerik.Reporting.TextBox();
            this.textBox167 = new Telerik.Reporting.TextBox();
            this.textBox162 = new Telerik.Reporting.TextBox();
            this.textBox97 = new Telerik.Reporting.TextBox();
            this.textBox92 = new Telerik.Reporting.TextBox();
            this.textBox114 = new Telerik.Reporting.TextBox();
            this.textBox81 = new Telerik.Reporting.TextBox();
            this.textBox98 = new Telerik.Reporting.TextBox();
            this.textBox101 = new Telerik.Reporting.TextBox();
            this.textBox140 = new Telerik.Reporting.TextBox();
            this.textBox132 = new Telerik.Reporting.TextBox();
            this.textBox187 = new Telerik.Reporting.TextBox();
            this.textBox145 = new Telerik.Reporting.TextBox();
            this.textBox142 = new Telerik.Reporting.TextBox();
            this.textBox141 = new Telerik.Reporting.TextBox();
            this.textBox139 = new Telerik.Reporting.TextBox();
            this.textBox188 = new Telerik.Reporting.TextBox();
            this.textBox160 = new Telerik.Reporting.TextBox();
            this.textBox159 = new Telerik.Reporting.TextBox();
            this.textBox158 = new Telerik.Reporting.TextBox();
            this.textBox151 = new Telerik.Reporting.TextBox();
            this.textBox148 = new Telerik.Reporting.TextBox();
            this.textBox128 = new Telerik.Reporting.TextBox();
            this.textBox146 = new Telerik.Reporting.TextBox();
            this.textBox152 = new Telerik.Reporting.TextBox();
            this.textBox82 = new Telerik.Reporting.TextBox();
            this.textBox200 = new Telerik.Reporting.TextBox();
            this.textBox202 = new Telerik.Reporting.TextBox();
            this.textBox27 = new Telerik.Reporting.TextBox();
            this.textBox33 = new Telerik.Reporting.TextBox();
            this.textBox95 = new Telerik.Reporting.TextBox();
            this.textBox18 = new Telerik.Reporting.TextBox();
            this.textBox103 = new Telerik.Reporting.TextBox();
            this.textBox110 = new Telerik.Reporting.TextBox();
            this.textBox111 = new Telerik.Reporting.TextBox();
            this.textBox112 = new Telerik.Reporting.TextBox();
            this.textBox113 = new Telerik.Reporting.TextBox();
            this.tblDetailWrapper = new Telerik.Reporting.Table();
            this.lstOrderDetail = new Telerik.Reporting.List();
            this.tblDetailItem = new Telerik.Reporting.Table();
            this.textBox164 = new Telerik.Reporting.TextBox();
            this.textBox80 = new Telerik.Reporting.TextBox();
            this.textBox2 = new Telerik.Reporting.TextBox();
            this.rptFeatureString = new Telerik.Reporting.SubReport();
            this.textBox106 = new Telerik.Reporting.TextBox();
            this.textBox42 = new Telerik.Reporting.TextBox();
            this.textBox116 = new Telerik.Reporting.TextBox();
            this.textBox157 = new Telerik.Reporting.TextBox();
            this.tblMainFormSPA = new Telerik.Reporting.Table();
            this.textBox88 = new Telerik.Reporting.TextBox();
            this.odsOrderDetail = new Telerik.Reporting.ObjectDataSource();
            this.odsAdditionalUnitInfo = new Telerik.Reporting.ObjectDataSource();
            this.table1 = new Telerik.Reporting.Table();
            this.textBox11 = new Telerik.Reporting.TextBox();
            this.textBox12 = new Telerik.Reporting.TextBox();
            this.textBox14 = new Telerik.Reporting.TextBox();
            this.textBox15 = new Telerik.Reporting.TextBox();
            this.txtMultiplierLabel = new Telerik.Reporting.TextBox();
            this.textBox9 = new Telerik.Reporting.TextBox();
            this.textBox30 = new Telerik.Reporting.TextBox();
            this.textBox31 = new Telerik.Reporting.TextBox();
            this.textBox32 = new Telerik.Reporting.TextBox();
            this.textBox36 = new Telerik.Reporting.TextBox();
            this.textBox37 = new Telerik.Reporting.TextBox();
            this.textBox38 = new Telerik.Reporting.TextBox();
            this.textBox44 = new Telerik.Reporting.TextBox();
            this.textBox23 = new Telerik.Reporting.TextBox();
            this.textBox5 = new Telerik.Reporting.TextBox();
            this.textBox16 = new Telerik.Reporting.TextBox();
            this.textBox13 = new Telerik.Reporting.TextBox();
            this.textBox10 = new Telerik.Reporting.TextBox();
            this.textBox22 = new Telerik.Reporting.TextBox();
            this.textBox24 = new Telerik.Reporting.TextBox();
            this.textBox26 = new Telerik.Reporting.TextBox();
            this.textBox41 = new Telerik.Reporting.TextBox();
            this.textBox1 = new Telerik.Reporting.TextBox();
            this.textBox4 = new Telerik.Reporting.TextBox();
            this.odsOrderFormModel = new Telerik.Reporting.ObjectDataSource();
            this.textBox8 = new Telerik.Reporting.TextBox();
            this.textBox20 = new Telerik.Reporting.TextBox();
            this.pnlOrderFormSecondPage = new Telerik.Reporting.Panel();
            this.table2 = new Telerik.Reporting.Table();
            this.textBox47 = new Telerik.Reporting.TextBox();
            this.textBox49 = new Telerik.Reporting.TextBox();
            this.textBox51 = new Telerik.Reporting.TextBox();
            this.textBox53 = new Telerik.Reporting.TextBox();
            this.textBox55 = new Telerik.Reporting.TextBox();
            this.textBox57 = new Telerik.Reporting.TextBox();
            this.textBox60 = new Telerik.Reporting.TextBox();
            this.textBox61 = new Telerik.Reporting.TextBox();
            this.textBox62 = new Telerik.Reporting.TextBox();
            this.textBox63 = new Telerik.Reporting.TextBox();
            this.textBox56 = new Telerik.Reporting.TextBox();
            this.tblSecondPageSummary = new Telerik.Reporting.Table();
            this.textBox65 = new Telerik.Reporting.TextBox();
            this.textBox67 = new Telerik.Reporting.TextBox();
            this.textBox69 = new Telerik.Reporting.TextBox();
            this.textBox71 = new Telerik.Reporting.TextBox();
            this.textBox73 = new Telerik.Reporting.TextBox();
            this.textBox85 = new Telerik.Reporting.TextBox();
            this.textBox86 = new Telerik.Reporting.TextBox();
            this.textBox87 = new Telerik.Reporting.TextBox();
            this.textBox89 = new Telerik.Reporting.TextBox();
            this.textBox94 = new Telerik.Reporting.TextBox();
            this.textBox96 = new Telerik.Reporting.TextBox();
            this.tblSPA = new Telerik.Reporting.Table();
            this.textBox104 = new Telerik.Reporting.TextBox();
            this.pageFooterSection1 = new Telerik.Reporting.PageFooterSection();
            this.textBox75 = new Telerik.Reporting.TextBox();
            this.textBox19 = new Telerik.Reporting.TextBox();
            this.textBox40 = new Telerik.Reporting.TextBox();
            this.textBox28 = new Telerik.Reporting.TextBox();
            this.textBox59 = new Telerik.Reporting.TextBox();
            this.textBox77 = new Telerik.Reporting.TextBox();
            this.textBox79 = new Telerik.Reporting.TextBox();
            this.textBox90 = new Telerik.Reporting.TextBox();
            this.textBox91 = new Telerik.Reporting.TextBox();
            this.ptbQuanotoLogo = new Telerik.Reporting.PictureBox();
            this.textBox17 = new Telerik.Reporting.TextBox();
            this.reportFooterSection1 = new Telerik.Reporting.ReportFooterSection();
            this.textBox6 = new Telerik.Reporting.TextBox();
            this.pageHeaderSection1 = new Telerik.Reporting.PageHeaderSection();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // textBox43
            // 
            this.textBox43.Name = "textBox43";
            this.textBox43.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(10.4D), Telerik.Reporting.Drawing.Unit.Inch(0.1139999982714653D));
            this.textBox43.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox43.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox43.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.10000000149011612D);
            this.textBox43.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox43.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox43.Style.Font.Bold = true;
            this.textBox43.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.textBox43.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox43.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox43.StyleName = "";
            // 
            // textBox119
            // 
            this.textBox119.CanGrow = false;
            this.textBox119.Name = "textBox119";
            this.textBox119.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.577D), Telerik.Reporting.Drawing.Unit.Pixel(19.850000381469727D));
            this.textBox119.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox119.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox119.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox119.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox119.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox119.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox119.Style.Font.Bold = false;
            this.textBox119.Style.Font.Name = "Times New Roman";
            this.textBox119.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.textBox119.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox119.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox119.Style.Visible = true;
            this.textBox119.Value = "Qty";
            // 
            // textBox121
            // 
            this.textBox121.CanGrow = false;
            this.textBox121.Name = "textBox121";
            this.textBox121.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.3500000238418579D), Telerik.Reporting.Drawing.Unit.Pixel(19.850000381469727D));
            this.textBox121.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox121.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox121.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox121.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox121.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox121.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox121.Style.Font.Bold = false;
            this.textBox121.Style.Font.Name = "Times New Roman";
            this.textBox121.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.textBox121.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox121.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox121.Style.Visible = true;
            this.textBox121.Value = "Part #";
            // 
            // textBox124
            // 
            this.textBox124.Name = "textBox124";
            this.textBox124.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(5.8730006217956543D), Telerik.Reporting.Drawing.Unit.Pixel(19.850000381469727D));
            this.textBox124.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox124.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox124.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox124.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox124.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox124.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox124.Style.Font.Bold = false;
            this.textBox124.Style.Font.Name = "Times New Roman";
            this.textBox124.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.textBox124.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox124.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox124.Style.Visible = true;
            this.textBox124.Value = "Description\t";
            // 
            // textBox134
            // 
            this.textBox134.Name = "textBox134";
            this.textBox134.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.2999999523162842D), Telerik.Reporting.Drawing.Unit.Pixel(19.850000381469727D));
            this.textBox134.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox134.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox134.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox134.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox134.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox134.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox134.Style.Font.Bold = false;
            this.textBox134.Style.Font.Name = "Times New Roman";
            this.textBox134.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.textBox134.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox134.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox134.Style.Visible = true;
            this.textBox134.StyleName = "";
            this.textBox134.Value = "Part Net Ea.";
            // 
            // textBox136
            // 
            this.textBox136.Name = "textBox136";
            this.textBox136.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.2999999523162842D), Telerik.Reporting.Drawing.Unit.Pixel(19.850000381469727D));
            this.textBox136.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox136.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox136.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox136.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox136.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox136.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox136.Style.Font.Bold = false;
            this.textBox136.Style.Font.Name = "Times New Roman";
            this.textBox136.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.textBox136.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox136.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox136.Style.Visible = true;
            this.textBox136.StyleName = "";
            this.textBox136.Value = "Ext. Price";
            // 
            // textBox3
            // 
            this.textBox3.KeepTogether = false;
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.6420000791549683D), Telerik.Reporting.Drawing.Unit.Inch(0.3510000006357829D));
            this.textBox3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox3.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.10000000149011612D);
            this.textBox3.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBox3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox3.Value = "Rep Contact: ";
            // 
            // textBox39
            // 
            this.textBox39.Name = "textBox39";
            this.textBox39.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.6619999408721924D), Telerik.Reporting.Drawing.Unit.Inch(0.3510000006357829D));
            this.textBox39.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox39.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.10000000149011612D);
            this.textBox39.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox39.StyleName = "";
            this.textBox39.Value = "= Fields.Rep1.Name";
            // 
            // textBox7
            // 
            this.textBox7.Name = "textBox7";
            this.textBox7.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.6040000915527344D), Telerik.Reporting.Drawing.Unit.Inch(0.3510000006357829D));
            this.textBox7.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox7.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.10000000149011612D);
            this.textBox7.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBox21
            // 
            this.textBox21.Name = "textBox21";
            this.textBox21.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.0820000171661377D), Telerik.Reporting.Drawing.Unit.Inch(0.3510000006357829D));
            this.textBox21.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox21.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.10000000149011612D);
            this.textBox21.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox21.StyleName = "";
            // 
            // textBox29
            // 
            this.textBox29.Name = "textBox29";
            this.textBox29.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.20900000631809235D), Telerik.Reporting.Drawing.Unit.Inch(0.3510000006357829D));
            this.textBox29.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox29.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.10000000149011612D);
            this.textBox29.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox29.StyleName = "";
            // 
            // textBox35
            // 
            this.textBox35.Name = "textBox35";
            this.textBox35.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.068000078201294D), Telerik.Reporting.Drawing.Unit.Inch(0.3510000006357829D));
            this.textBox35.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox35.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.10000000149011612D);
            this.textBox35.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBox35.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox35.StyleName = "";
            this.textBox35.Value = "Total List Price $:";
            // 
            // textBox25
            // 
            this.textBox25.Format = "{0:C2}";
            this.textBox25.Name = "textBox25";
            this.textBox25.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.1339999437332153D), Telerik.Reporting.Drawing.Unit.Inch(0.3510000006357829D));
            this.textBox25.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox25.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.10000000149011612D);
            this.textBox25.Style.Font.Bold = true;
            this.textBox25.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox25.StyleName = "";
            this.textBox25.Value = "= Fields.TotalListPrice";
            // 
            // textBox45
            // 
            this.textBox45.Name = "textBox45";
            this.textBox45.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.1120002269744873D), Telerik.Reporting.Drawing.Unit.Inch(0.17999999225139618D));
            this.textBox45.Style.Font.Name = "Times New Roman";
            this.textBox45.Value = "Job Name:";
            // 
            // textBox48
            // 
            this.textBox48.Name = "textBox48";
            this.textBox48.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.1120002269744873D), Telerik.Reporting.Drawing.Unit.Inch(0.17999999225139618D));
            this.textBox48.Style.Font.Italic = true;
            this.textBox48.Style.Font.Name = "Times New Roman";
            this.textBox48.Value = "= Fields.OrderHeaderDomain.JobName";
            // 
            // textBox50
            // 
            this.textBox50.Name = "textBox50";
            this.textBox50.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.3200000524520874D), Telerik.Reporting.Drawing.Unit.Inch(0.17999999225139618D));
            // 
            // textBox52
            // 
            this.textBox52.Name = "textBox52";
            this.textBox52.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.1120002269744873D), Telerik.Reporting.Drawing.Unit.Inch(0.17999999225139618D));
            this.textBox52.Style.Font.Name = "Times New Roman";
            this.textBox52.StyleName = "";
            this.textBox52.Value = "Summary For:";
            // 
            // textBox54
            // 
            this.textBox54.Name = "textBox54";
            this.textBox54.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.1120002269744873D), Telerik.Reporting.Drawing.Unit.Inch(0.17999999225139618D));
            this.textBox54.Style.Font.Italic = true;
            this.textBox54.StyleName = "";
            this.textBox54.Value = "= Fields.OrderHeaderDomain.CustomerName";
            // 
            // textBox64
            // 
            this.textBox64.Name = "textBox64";
            this.textBox64.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.57599997520446777D), Telerik.Reporting.Drawing.Unit.Inch(0.35999998450279236D));
            this.textBox64.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.textBox64.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox64.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox64.Style.Font.Name = "Times New Roman";
            this.textBox64.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox64.Value = "No";
            // 
            // textBox66
            // 
            this.textBox66.Name = "textBox66";
            this.textBox66.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.57599997520446777D), Telerik.Reporting.Drawing.Unit.Inch(0.35999998450279236D));
            this.textBox66.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.textBox66.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox66.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox66.Style.Font.Name = "Times New Roman";
            this.textBox66.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox66.Value = "Qty";
            // 
            // textBox68
            // 
            this.textBox68.Name = "textBox68";
            this.textBox68.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.1489996910095215D), Telerik.Reporting.Drawing.Unit.Inch(0.35999998450279236D));
            this.textBox68.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.textBox68.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox68.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox68.Style.Font.Name = "Times New Roman";
            this.textBox68.Value = "Description";
            // 
            // textBox70
            // 
            this.textBox70.Name = "textBox70";
            this.textBox70.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.93599998950958252D), Telerik.Reporting.Drawing.Unit.Inch(0.35999998450279236D));
            this.textBox70.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.textBox70.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox70.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox70.Style.Font.Name = "Times New Roman";
            this.textBox70.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox70.StyleName = "";
            this.textBox70.Value = "Tagging";
            // 
            // textBox72
            // 
            this.textBox72.Name = "textBox72";
            this.textBox72.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.95999997854232788D), Telerik.Reporting.Drawing.Unit.Inch(0.35999998450279236D));
            this.textBox72.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.textBox72.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox72.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox72.Style.Font.Name = "Times New Roman";
            this.textBox72.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox72.StyleName = "";
            this.textBox72.Value = "Multiplier";
            // 
            // textBox84
            // 
            this.textBox84.Name = "textBox84";
            this.textBox84.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.2799999713897705D), Telerik.Reporting.Drawing.Unit.Inch(0.35999998450279236D));
            this.textBox84.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.textBox84.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox84.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox84.Style.Font.Name = "Times New Roman";
            this.textBox84.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox84.StyleName = "";
            this.textBox84.Value = "Requested Ship Date";
            // 
            // detail
            // 
            this.detail.CanShrink = true;
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Inch(6.2999997138977051D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.tblHeaderInfo});
            this.detail.Name = "detail";
            this.detail.PageBreak = Telerik.Reporting.PageBreak.After;
            // 
            // tblHeaderInfo
            // 
            this.tblHeaderInfo.Anchoring = ((Telerik.Reporting.AnchoringStyles)((Telerik.Reporting.AnchoringStyles.Top | Telerik.Reporting.AnchoringStyles.Left)));
            this.tblHeaderInfo.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.61800402402877808D)));
            this.tblHeaderInfo.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(3.1939997673034668D)));
            this.tblHeaderInfo.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.5390002727508545D)));
            this.tblHeaderInfo.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.6160000562667847D)));
            this.tblHeaderInfo.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.3369997739791873D)));
            this.tblHeaderInfo.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(2.0959999561309814D)));
            this.tblHeaderInfo.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.20000001788139343D)));
            this.tblHeaderInfo.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.20000001788139343D)));
            this.tblHeaderInfo.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.20000001788139343D)));
            this.tblHeaderInfo.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.20000001788139343D)));
            this.tblHeaderInfo.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.20000001788139343D)));
            this.tblHeaderInfo.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.20000001788139343D)));
            this.tblHeaderInfo.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.20000001788139343D)));
            this.tblHeaderInfo.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.20000001788139343D)));
            this.tblHeaderInfo.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.20000001788139343D)));
            this.tblHeaderInfo.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.20000001788139343D)));
            this.tblHeaderInfo.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.20000001788139343D)));
            this.tblHeaderInfo.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.20000001788139343D)));
            this.tblHeaderInfo.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.20000001788139343D)));
            this.tblHeaderInfo.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(3.5D)));
            this.tblHeaderInfo.Body.SetCellContent(5, 1, this.textBox144);
            this.tblHeaderInfo.Body.SetCellContent(0, 0, this.textBox83, 6, 1);
            this.tblHeaderInfo.Body.SetCellContent(6, 1, this.textBox105);
            this.tblHeaderInfo.Body.SetCellContent(7, 1, this.textBox137);
            this.tblHeaderInfo.Body.SetCellContent(8, 1, this.textBox138);
            this.tblHeaderInfo.Body.SetCellContent(9, 1, this.textBox143);
            this.tblHeaderInfo.Body.SetCellContent(0, 1, this.textBox150);
            this.tblHeaderInfo.Body.SetCellContent(1, 1, this.textBox99);
            this.tblHeaderInfo.Body.SetCellContent(2, 1, this.textBox102);
            this.tblHeaderInfo.Body.SetCellContent(3, 1, this.textBox100);
            this.tblHeaderInfo.Body.SetCellContent(4, 1, this.textBox156);
            this.tblHeaderInfo.Body.SetCellContent(2, 4, this.textBox131);
            this.tblHeaderInfo.Body.SetCellContent(8, 3, this.textBox199, 1, 3);
            this.tblHeaderInfo.Body.SetCellContent(10, 3, this.textBox135, 1, 3);
            this.tblHeaderInfo.Body.SetCellContent(10, 2, this.textBox130);
            this.tblHeaderInfo.Body.SetCellContent(9, 2, this.textBox153);
            this.tblHeaderInfo.Body.SetCellContent(8, 2, this.textBox186);
            this.tblHeaderInfo.Body.SetCellContent(7, 2, this.textBox185);
            this.tblHeaderInfo.Body.SetCellContent(6, 2, this.textBox179);
            this.tblHeaderInfo.Body.SetCellContent(5, 2, this.textBox174);
            this.tblHeaderInfo.Body.SetCellContent(4, 2, this.textBox173);
            this.tblHeaderInfo.Body.SetCellContent(3, 2, this.textBox168);
            this.tblHeaderInfo.Body.SetCellContent(2, 2, this.textBox167);
            this.tblHeaderInfo.Body.SetCellContent(1, 2, this.textBox162);
            this.tblHeaderInfo.Body.SetCellContent(0, 2, this.textBox97);
            this.tblHeaderInfo.Body.SetCellContent(1, 3, this.textBox92, 1, 3);
            this.tblHeaderInfo.Body.SetCellContent(0, 3, this.textBox114);
            this.tblHeaderInfo.Body.SetCellContent(0, 4, this.textBox81);
            this.tblHeaderInfo.Body.SetCellContent(0, 5, this.textBox98);
            this.tblHeaderInfo.Body.SetCellContent(4, 3, this.textBox101);
            this.tblHeaderInfo.Body.SetCellContent(3, 3, this.textBox140);
            this.tblHeaderInfo.Body.SetCellContent(7, 4, this.textBox132);
            this.tblHeaderInfo.Body.SetCellContent(6, 4, this.textBox187);
            this.tblHeaderInfo.Body.SetCellContent(5, 4, this.textBox145);
            this.tblHeaderInfo.Body.SetCellContent(4, 4, this.textBox142);
            this.tblHeaderInfo.Body.SetCellContent(3, 4, this.textBox141);
            this.tblHeaderInfo.Body.SetCellContent(7, 5, this.textBox139);
            this.tblHeaderInfo.Body.SetCellContent(6, 5, this.textBox188);
            this.tblHeaderInfo.Body.SetCellContent(5, 5, this.textBox160);
            this.tblHeaderInfo.Body.SetCellContent(4, 5, this.textBox159);
            this.tblHeaderInfo.Body.SetCellContent(3, 5, this.textBox158);
            this.tblHeaderInfo.Body.SetCellContent(2, 5, this.textBox151);
            this.tblHeaderInfo.Body.SetCellContent(2, 3, this.textBox148);
            this.tblHeaderInfo.Body.SetCellContent(5, 3, this.textBox128);
            this.tblHeaderInfo.Body.SetCellContent(6, 3, this.textBox146);
            this.tblHeaderInfo.Body.SetCellContent(7, 3, this.textBox152);
            this.tblHeaderInfo.Body.SetCellContent(9, 3, this.textBox82, 1, 3);
            this.tblHeaderInfo.Body.SetCellContent(11, 4, this.textBox200);
            this.tblHeaderInfo.Body.SetCellContent(11, 2, this.textBox202);
            this.tblHeaderInfo.Body.SetCellContent(11, 3, this.textBox27);
            this.tblHeaderInfo.Body.SetCellContent(11, 5, this.textBox33);
            this.tblHeaderInfo.Body.SetCellContent(6, 0, this.textBox95, 6, 1);
            this.tblHeaderInfo.Body.SetCellContent(12, 0, this.textBox18);
            this.tblHeaderInfo.Body.SetCellContent(12, 1, this.textBox103);
            this.tblHeaderInfo.Body.SetCellContent(12, 2, this.textBox110);
            this.tblHeaderInfo.Body.SetCellContent(12, 3, this.textBox111);
            this.tblHeaderInfo.Body.SetCellContent(12, 4, this.textBox112);
            this.tblHeaderInfo.Body.SetCellContent(12, 5, this.textBox113);
            this.tblHeaderInfo.Body.SetCellContent(13, 0, this.tblDetailWrapper, 1, 6);
            this.tblHeaderInfo.Body.SetCellContent(11, 1, this.textBox8);
            this.tblHeaderInfo.Body.SetCellContent(10, 1, this.textBox20);
            group50.Name = "group50";
            tableGroup1.Name = "tableGroup1";
            tableGroup.ChildGroups.Add(group50);
            tableGroup.ChildGroups.Add(tableGroup1);
            tableGroup.Name = "tableGroup";
            group16.Name = "group16";
            group5.Name = "group5";
            orderHeaderShippingInfo.ChildGroups.Add(group16);
            orderHeaderShippingInfo.ChildGroups.Add(group5);
            orderHeaderShippingInfo.Name = "orderHeaderShippingInfo";
            group19.Name = "group19";
            group20.Name = "group20";
            group18.ChildGroups.Add(group19);
            group18.ChildGroups.Add(group20);
            group18.Name = "group18";
            orderHeaderOrderedDate.ChildGroups.Add(orderHeaderShippingInfo);
            orderHeaderOrderedDate.ChildGroups.Add(group18);
            orderHeaderOrderedDate.Name = "orderHeaderOrderedDate";
            this.tblHeaderInfo.ColumnGroups.Add(tableGroup);
            this.tblHeaderInfo.ColumnGroups.Add(orderHeaderOrderedDate);
            this.tblHeaderInfo.DataSource = this.odsOrderFormModel;
            this.tblHeaderInfo.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox83,
            this.textBox150,
            this.textBox97,
            this.textBox114,
            this.textBox81,
            this.textBox98,
            this.textBox99,
            this.textBox162,
            this.textBox92,
            this.textBox102,
            this.textBox167,
            this.textBox148,
            this.textBox131,
            this.textBox151,
            this.textBox100,
            this.textBox168,
            this.textBox140,
            this.textBox141,
            this.textBox158,
            this.textBox156,
            this.textBox173,
            this.textBox101,
            this.textBox142,
            this.textBox159,
            this.textBox144,
            this.textBox174,
            this.textBox128,
            this.textBox145,
            this.textBox160,
            this.textBox95,
            this.textBox105,
            this.textBox179,
            this.textBox146,
            this.textBox187,
            this.textBox188,
            this.textBox137,
            this.textBox185,
            this.textBox152,
            this.textBox132,
            this.textBox139,
            this.textBox138,
            this.textBox186,
            this.textBox199,
            this.textBox143,
            this.textBox153,
            this.textBox82,
            this.textBox20,
            this.textBox130,
            this.textBox135,
            this.textBox8,
            this.textBox202,
            this.textBox27,
            this.textBox200,
            this.textBox33,
            this.textBox18,
            this.textBox103,
            this.textBox110,
            this.textBox111,
            this.textBox112,
            this.textBox113,
            this.tblDetailWrapper});
            this.tblHeaderInfo.KeepTogether = true;
            this.tblHeaderInfo.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.087999999523162842D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.tblHeaderInfo.Name = "tblHeaderInfo";
            group4.Name = "group4";
            group3.Name = "group3";
            group2.Name = "group2";
            group1.Name = "group1";
            group8.Name = "group8";
            group9.Name = "group9";
            group10.Name = "group10";
            group11.Name = "group11";
            group12.Name = "group12";
            group13.Name = "group13";
            group14.Name = "group14";
            group7.Name = "group7";
            group49.Name = "group49";
            detailTableGroup.ChildGroups.Add(group4);
            detailTableGroup.ChildGroups.Add(group3);
            detailTableGroup.ChildGroups.Add(group2);
            detailTableGroup.ChildGroups.Add(group1);
            detailTableGroup.ChildGroups.Add(group8);
            detailTableGroup.ChildGroups.Add(group9);
            detailTableGroup.ChildGroups.Add(group10);
            detailTableGroup.ChildGroups.Add(group11);
            detailTableGroup.ChildGroups.Add(group12);
            detailTableGroup.ChildGroups.Add(group13);
            detailTableGroup.ChildGroups.Add(group14);
            detailTableGroup.ChildGroups.Add(group7);
            detailTableGroup.ChildGroups.Add(group49);
            detailTableGroup.Groupings.Add(new Telerik.Reporting.Grouping(null));
            detailTableGroup.Name = "detailTableGroup";
            group51.Name = "group51";
            group17.ChildGroups.Add(group51);
            group17.Name = "group17";
            this.tblHeaderInfo.RowGroups.Add(detailTableGroup);
            this.tblHeaderInfo.RowGroups.Add(group17);
            this.tblHeaderInfo.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(10.4D), Telerik.Reporting.Drawing.Unit.Inch(6.0999999046325684D));
            this.tblHeaderInfo.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.tblHeaderInfo.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.10000000149011612D);
            // 
            // textBox144
            // 
            this.textBox144.Name = "textBox144";
            this.textBox144.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.1939997673034668D), Telerik.Reporting.Drawing.Unit.Inch(0.20000001788139343D));
            this.textBox144.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox144.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox144.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.10000000149011612D);
            this.textBox144.Style.BorderWidth.Left = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox144.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox144.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox144.Style.Font.Bold = true;
            this.textBox144.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox144.StyleName = "";
            // 
            // textBox83
            // 
            this.textBox83.Angle = -90D;
            this.textBox83.Name = "textBox83";
            this.textBox83.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.61800402402877808D), Telerik.Reporting.Drawing.Unit.Inch(1.2000000476837158D));
            this.textBox83.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox83.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox83.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.5D);
            this.textBox83.Style.Font.Bold = true;
            this.textBox83.Style.Font.Name = "Century Schoolbook";
            this.textBox83.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.textBox83.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox83.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox83.StyleName = "";
            this.textBox83.Value = "Sold To";
            // 
            // textBox105
            // 
            this.textBox105.Name = "textBox105";
            this.textBox105.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.1939997673034668D), Telerik.Reporting.Drawing.Unit.Inch(0.20000001788139343D));
            this.textBox105.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(196)))));
            this.textBox105.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
        }
        #endregion
    }
}
