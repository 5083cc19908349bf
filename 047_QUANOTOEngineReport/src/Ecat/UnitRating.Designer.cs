namespace QUANOTO.Engine.Report.Ecat
{
    public partial class UnitRating : Telerik.Reporting.Report
    {
        private void InitializeComponent()
        {
            Telerik.Reporting.TypeReportSource typeReportSource8 = new Telerik.Reporting.TypeReportSource();
            this.textBox121 = new Telerik.Reporting.TextBox();
            this.textBox123 = new Telerik.Reporting.TextBox();
            this.textBox125 = new Telerik.Reporting.TextBox();
            this.textBox33 = new Telerik.Reporting.TextBox();
            this.textBox35 = new Telerik.Reporting.TextBox();
            this.textBoxElectricalDataTableHPheader = new Telerik.Reporting.TextBox();
            this.textBox39 = new Telerik.Reporting.TextBox();
            this.textBox41 = new Telerik.Reporting.TextBox();
            this.textBox43 = new Telerik.Reporting.TextBox();
            this.textBox45 = new Telerik.Reporting.TextBox();
            this.textBox47 = new Telerik.Reporting.TextBox();
            this.textBox187 = new Telerik.Reporting.TextBox();
            this.textBox188 = new Telerik.Reporting.TextBox();
            this.textBoxElectricalDataTable2HPheader = new Telerik.Reporting.TextBox();
            this.textBox190 = new Telerik.Reporting.TextBox();
            this.textBox191 = new Telerik.Reporting.TextBox();
            this.textBox192 = new Telerik.Reporting.TextBox();
            this.textBox193 = new Telerik.Reporting.TextBox();
            this.textBox194 = new Telerik.Reporting.TextBox();
            this.textBox54 = new Telerik.Reporting.TextBox();
            this.textBox56 = new Telerik.Reporting.TextBox();
            this.textBox58 = new Telerik.Reporting.TextBox();
            this.textBox60 = new Telerik.Reporting.TextBox();
            this.textBox62 = new Telerik.Reporting.TextBox();
            this.textBox64 = new Telerik.Reporting.TextBox();
            this.textBox66 = new Telerik.Reporting.TextBox();
            this.textBox68 = new Telerik.Reporting.TextBox();
            this.textBox70 = new Telerik.Reporting.TextBox();
            this.textBox150 = new Telerik.Reporting.TextBox();
            this.textBox151 = new Telerik.Reporting.TextBox();
            this.textBox152 = new Telerik.Reporting.TextBox();
            this.textBox153 = new Telerik.Reporting.TextBox();
            this.textBox155 = new Telerik.Reporting.TextBox();
            this.textBox77 = new Telerik.Reporting.TextBox();
            this.textBox79 = new Telerik.Reporting.TextBox();
            this.textBox81 = new Telerik.Reporting.TextBox();
            this.textBox114 = new Telerik.Reporting.TextBox();
            this.textBox117 = new Telerik.Reporting.TextBox();
            this.detail = new Telerik.Reporting.DetailSection();
            this.srptBLUnitRating = new Telerik.Reporting.SubReport();
            this.pnlPerformanceDataTbl = new Telerik.Reporting.Panel();
            this.table4 = new Telerik.Reporting.Table();
            this.textBox116 = new Telerik.Reporting.TextBox();
            this.textBox118 = new Telerik.Reporting.TextBox();
            this.textBox120 = new Telerik.Reporting.TextBox();
            this.textBox122 = new Telerik.Reporting.TextBox();
            this.textBox124 = new Telerik.Reporting.TextBox();
            this.textBox126 = new Telerik.Reporting.TextBox();
            this.textBox127 = new Telerik.Reporting.TextBox();
            this.textBox128 = new Telerik.Reporting.TextBox();
            this.tblPerformancePageJobInfo = new Telerik.Reporting.Table();
            this.textBox130 = new Telerik.Reporting.TextBox();
            this.textBox132 = new Telerik.Reporting.TextBox();
            this.textBox134 = new Telerik.Reporting.TextBox();
            this.textBox136 = new Telerik.Reporting.TextBox();
            this.textBox138 = new Telerik.Reporting.TextBox();
            this.textBox139 = new Telerik.Reporting.TextBox();
            this.pnlGeneralUnitRatingReport = new Telerik.Reporting.Panel();
            this.pnlJobInfo = new Telerik.Reporting.Panel();
            this.textBox2 = new Telerik.Reporting.TextBox();
            this.table1 = new Telerik.Reporting.Table();
            this.textBox5 = new Telerik.Reporting.TextBox();
            this.textBox3 = new Telerik.Reporting.TextBox();
            this.odsNewUnitRatings = new Telerik.Reporting.ObjectDataSource();
            this.pnlUnitInfo = new Telerik.Reporting.Panel();
            this.textBox4 = new Telerik.Reporting.TextBox();
            this.table2 = new Telerik.Reporting.Table();
            this.textBox6 = new Telerik.Reporting.TextBox();
            this.textBox7 = new Telerik.Reporting.TextBox();
            this.txtSPANote2 = new Telerik.Reporting.TextBox();
            this.pnlStaticPressure = new Telerik.Reporting.Panel();
            this.textBox8 = new Telerik.Reporting.TextBox();
            this.tblStaticPressure = new Telerik.Reporting.Table();
            this.textBox91 = new Telerik.Reporting.TextBox();
            this.textBox10 = new Telerik.Reporting.TextBox();
            this.textBox13 = new Telerik.Reporting.TextBox();
            this.textBox9 = new Telerik.Reporting.TextBox();
            this.textBox12 = new Telerik.Reporting.TextBox();
            this.tblSPLeft = new Telerik.Reporting.Table();
            this.textBox166 = new Telerik.Reporting.TextBox();
            this.textBox167 = new Telerik.Reporting.TextBox();
            this.tblSPRight = new Telerik.Reporting.Table();
            this.textBox168 = new Telerik.Reporting.TextBox();
            this.textBox169 = new Telerik.Reporting.TextBox();
            this.pnlHeatingSection = new Telerik.Reporting.Panel();
            this.textBox19 = new Telerik.Reporting.TextBox();
            this.table6 = new Telerik.Reporting.Table();
            this.textBox21 = new Telerik.Reporting.TextBox();
            this.textBox22 = new Telerik.Reporting.TextBox();
            this.pnlDXCoil = new Telerik.Reporting.Panel();
            this.textBox74 = new Telerik.Reporting.TextBox();
            this.textBox75 = new Telerik.Reporting.TextBox();
            this.txtSuctionTemp = new Telerik.Reporting.TextBox();
            this.pnlWaterSidePerformance = new Telerik.Reporting.Panel();
            this.textBox78 = new Telerik.Reporting.TextBox();
            this.table10 = new Telerik.Reporting.Table();
            this.textBox86 = new Telerik.Reporting.TextBox();
            this.textBox85 = new Telerik.Reporting.TextBox();
            this.textBox88 = new Telerik.Reporting.TextBox();
            this.textBox84 = new Telerik.Reporting.TextBox();
            this.pnlCoolingSectionCapacity = new Telerik.Reporting.Panel();
            this.tblCoolingCapacity = new Telerik.Reporting.Table();
            this.textBox111 = new Telerik.Reporting.TextBox();
            this.textBox108 = new Telerik.Reporting.TextBox();
            this.textBox110 = new Telerik.Reporting.TextBox();
            this.textBox112 = new Telerik.Reporting.TextBox();
            this.textBox174 = new Telerik.Reporting.TextBox();
            this.textBox175 = new Telerik.Reporting.TextBox();
            this.textBox103 = new Telerik.Reporting.TextBox();
            this.textBox109 = new Telerik.Reporting.TextBox();
            this.pnlListingInformation = new Telerik.Reporting.Panel();
            this.textBox99 = new Telerik.Reporting.TextBox();
            this.tblListingInformation = new Telerik.Reporting.Table();
            this.textBox106 = new Telerik.Reporting.TextBox();
            this.textBox107 = new Telerik.Reporting.TextBox();
            this.textBox102 = new Telerik.Reporting.TextBox();
            this.textBox104 = new Telerik.Reporting.TextBox();
            this.textBox101 = new Telerik.Reporting.TextBox();
            this.txtListingMatched = new Telerik.Reporting.TextBox();
            this.txtWhenMatchedWith = new Telerik.Reporting.TextBox();
            this.tblListingNote = new Telerik.Reporting.Table();
            this.txtListingNote = new Telerik.Reporting.TextBox();
            this.pnlRatingInfo = new Telerik.Reporting.Panel();
            this.pnlAdditionalRatingInfo = new Telerik.Reporting.Panel();
            this.tblRatingAdditionalInfo = new Telerik.Reporting.Table();
            this.textBox96 = new Telerik.Reporting.TextBox();
            this.textBox94 = new Telerik.Reporting.TextBox();
            this.textBox76 = new Telerik.Reporting.TextBox();
            this.textBox93 = new Telerik.Reporting.TextBox();
            this.textBox26 = new Telerik.Reporting.TextBox();
            this.txtRatingInformationLabel = new Telerik.Reporting.TextBox();
            this.tblMainRatingInfo = new Telerik.Reporting.Table();
            this.textBox100 = new Telerik.Reporting.TextBox();
            this.textBox23 = new Telerik.Reporting.TextBox();
            this.textBox24 = new Telerik.Reporting.TextBox();
            this.textBox27 = new Telerik.Reporting.TextBox();
            this.textBox95 = new Telerik.Reporting.TextBox();
            this.pnlElectricalData = new Telerik.Reporting.Panel();
            this.textBox28 = new Telerik.Reporting.TextBox();
            this.textBox29 = new Telerik.Reporting.TextBox();
            this.textBox30 = new Telerik.Reporting.TextBox();
            this.textBox31 = new Telerik.Reporting.TextBox();
            this.textBox32 = new Telerik.Reporting.TextBox();
            this.table7 = new Telerik.Reporting.Table();
            this.textBox53 = new Telerik.Reporting.TextBox();
            this.textBox34 = new Telerik.Reporting.TextBox();
            this.textBox36 = new Telerik.Reporting.TextBox();
            this.textBox38 = new Telerik.Reporting.TextBox();
            this.textBox40 = new Telerik.Reporting.TextBox();
            this.textBox42 = new Telerik.Reporting.TextBox();
            this.textBox44 = new Telerik.Reporting.TextBox();
            this.textBox46 = new Telerik.Reporting.TextBox();
            this.textBox49 = new Telerik.Reporting.TextBox();
            this.textBox50 = new Telerik.Reporting.TextBox();
            this.textBox51 = new Telerik.Reporting.TextBox();
            this.textBox52 = new Telerik.Reporting.TextBox();
            this.pnlSplitCUElectricalData = new Telerik.Reporting.Panel();
            this.textBox157 = new Telerik.Reporting.TextBox();
            this.textBox165 = new Telerik.Reporting.TextBox();
            this.textBox159 = new Telerik.Reporting.TextBox();
            this.textBox160 = new Telerik.Reporting.TextBox();
            this.textBox161 = new Telerik.Reporting.TextBox();
            this.textBox162 = new Telerik.Reporting.TextBox();
            this.textBox163 = new Telerik.Reporting.TextBox();
            this.textBox164 = new Telerik.Reporting.TextBox();
            this.textBox158 = new Telerik.Reporting.TextBox();
            this.textBox172 = new Telerik.Reporting.TextBox();
            this.textBox173 = new Telerik.Reporting.TextBox();
            this.textBox170 = new Telerik.Reporting.TextBox();
            this.textBox171 = new Telerik.Reporting.TextBox();
            this.txtSPANote1 = new Telerik.Reporting.TextBox();
            this.pnlCoolingSection = new Telerik.Reporting.Panel();
            this.textBox11 = new Telerik.Reporting.TextBox();
            this.tblMainCoolingSection = new Telerik.Reporting.Table();
            this.textBox20 = new Telerik.Reporting.TextBox();
            this.textBox15 = new Telerik.Reporting.TextBox();
            this.textBox17 = new Telerik.Reporting.TextBox();
            this.textBox14 = new Telerik.Reporting.TextBox();
            this.txtCoolingSectionGross = new Telerik.Reporting.TextBox();
            this.txtCoolingSectionNet = new Telerik.Reporting.TextBox();
            this.tblAltCoolingSection = new Telerik.Reporting.Table();
            this.textBox97 = new Telerik.Reporting.TextBox();
            this.textBox98 = new Telerik.Reporting.TextBox();
            this.tblExtendedCooling = new Telerik.Reporting.Table();
            this.textBox143 = new Telerik.Reporting.TextBox();
            this.textBox144 = new Telerik.Reporting.TextBox();
            this.table5 = new Telerik.Reporting.Table();
            this.textBox215 = new Telerik.Reporting.TextBox();
            this.textBox216 = new Telerik.Reporting.TextBox();
            this.pnlNewRatingInfo = new Telerik.Reporting.Panel();
            this.panel2 = new Telerik.Reporting.Panel();
            this.tblNewCoolingRating = new Telerik.Reporting.Table();
            this.textBox131 = new Telerik.Reporting.TextBox();
            this.textBox133 = new Telerik.Reporting.TextBox();
            this.tblNewHeatingRating = new Telerik.Reporting.Table();
            this.textBox129 = new Telerik.Reporting.TextBox();
            this.textBox135 = new Telerik.Reporting.TextBox();
            this.txtRatingTitle = new Telerik.Reporting.TextBox();
            this.txtNewRatingNote = new Telerik.Reporting.TextBox();
            this.tblHighlightLeft = new Telerik.Reporting.Table();
            this.textBox137 = new Telerik.Reporting.TextBox();
            this.textBox140 = new Telerik.Reporting.TextBox();
            this.tblHighlightRight = new Telerik.Reporting.Table();
            this.textBox141 = new Telerik.Reporting.TextBox();
            this.textBox142 = new Telerik.Reporting.TextBox();
            this.pnlReheatCoil = new Telerik.Reporting.Panel();
            this.textBox92 = new Telerik.Reporting.TextBox();
            this.tblReheatCoil = new Telerik.Reporting.Table();
            this.textBox105 = new Telerik.Reporting.TextBox();
            this.textBox145 = new Telerik.Reporting.TextBox();
            this.pnlElectricalData2 = new Telerik.Reporting.Panel();
            this.textBox16 = new Telerik.Reporting.TextBox();
            this.textBox18 = new Telerik.Reporting.TextBox();
            this.textBox176 = new Telerik.Reporting.TextBox();
            this.textBox177 = new Telerik.Reporting.TextBox();
            this.textBox178 = new Telerik.Reporting.TextBox();
            this.table3 = new Telerik.Reporting.Table();
            this.textBox179 = new Telerik.Reporting.TextBox();
            this.textBox180 = new Telerik.Reporting.TextBox();
            this.textBox181 = new Telerik.Reporting.TextBox();
            this.textBox182 = new Telerik.Reporting.TextBox();
            this.textBox183 = new Telerik.Reporting.TextBox();
            this.textBox184 = new Telerik.Reporting.TextBox();
            this.textBox185 = new Telerik.Reporting.TextBox();
            this.textBox186 = new Telerik.Reporting.TextBox();
            this.textBox195 = new Telerik.Reporting.TextBox();
            this.textBox196 = new Telerik.Reporting.TextBox();
            this.textBox197 = new Telerik.Reporting.TextBox();
            this.textBox198 = new Telerik.Reporting.TextBox();
            this.pnlSplitCUElectricalData2 = new Telerik.Reporting.Panel();
            this.textBox199 = new Telerik.Reporting.TextBox();
            this.textBox200 = new Telerik.Reporting.TextBox();
            this.textBox201 = new Telerik.Reporting.TextBox();
            this.textBox202 = new Telerik.Reporting.TextBox();
            this.textBox203 = new Telerik.Reporting.TextBox();
            this.textBox204 = new Telerik.Reporting.TextBox();
            this.textBox205 = new Telerik.Reporting.TextBox();
            this.textBox206 = new Telerik.Reporting.TextBox();
            this.textBox207 = new Telerik.Reporting.TextBox();
            this.textBox208 = new Telerik.Reporting.TextBox();
            this.textBox209 = new Telerik.Reporting.TextBox();
            this.textBox210 = new Telerik.Reporting.TextBox();
            this.textBox211 = new Telerik.Reporting.TextBox();
            this.textBox212 = new Telerik.Reporting.TextBox();
            this.pnlCabinetSound = new Telerik.Reporting.Panel();
            this.textBox48 = new Telerik.Reporting.TextBox();
            this.table8 = new Telerik.Reporting.Table();
            this.textBox72 = new Telerik.Reporting.TextBox();
            this.textBox55 = new Telerik.Reporting.TextBox();
            this.textBox57 = new Telerik.Reporting.TextBox();
            this.textBox59 = new Telerik.Reporting.TextBox();
            this.textBox61 = new Telerik.Reporting.TextBox();
            this.textBox63 = new Telerik.Reporting.TextBox();
            this.textBox65 = new Telerik.Reporting.TextBox();
            this.textBox67 = new Telerik.Reporting.TextBox();
            this.textBox69 = new Telerik.Reporting.TextBox();
            this.textBox71 = new Telerik.Reporting.TextBox();
            this.textBox37 = new Telerik.Reporting.TextBox();
            this.textBox218 = new Telerik.Reporting.TextBox();
            this.pnlConnectionSize = new Telerik.Reporting.Panel();
            this.textBox1 = new Telerik.Reporting.TextBox();
            this.tblConnectionSize = new Telerik.Reporting.Table();
            this.textBox87 = new Telerik.Reporting.TextBox();
            this.textBox80 = new Telerik.Reporting.TextBox();
            this.textBox82 = new Telerik.Reporting.TextBox();
            this.textBox219 = new Telerik.Reporting.TextBox();
            this.pnlWaterSideEconomizer = new Telerik.Reporting.Panel();
            this.textBox189 = new Telerik.Reporting.TextBox();
            this.tableWaterSideEconomizer = new Telerik.Reporting.Table();
            this.textBox213 = new Telerik.Reporting.TextBox();
            this.textBox214 = new Telerik.Reporting.TextBox();
            this.srptHeatpumpRating = new Telerik.Reporting.SubReport();
            this.srptChillerUnitRating = new Telerik.Reporting.SubReport();
            this.srptEnergyRecovery = new Telerik.Reporting.SubReport();
            this.srptLineSizing = new Telerik.Reporting.SubReport();
            this.pnlCUConnectionSizes = new Telerik.Reporting.Panel();
            this.textBox146 = new Telerik.Reporting.TextBox();
            this.tblCUConnectionSizes = new Telerik.Reporting.Table();
            this.textBox147 = new Telerik.Reporting.TextBox();
            this.textBox148 = new Telerik.Reporting.TextBox();
            this.textBox149 = new Telerik.Reporting.TextBox();
            this.textBox154 = new Telerik.Reporting.TextBox();
            this.textBox156 = new Telerik.Reporting.TextBox();
            this.textBox217 = new Telerik.Reporting.TextBox();
            this.pageHeaderSection1 = new Telerik.Reporting.PageHeaderSection();
            this.textBox90 = new Telerik.Reporting.TextBox();
            this.textBox83 = new Telerik.Reporting.TextBox();
            this.ptbQuanotoLogo = new Telerik.Reporting.PictureBox();
            this.shape1 = new Telerik.Reporting.Shape();
            this.shape2 = new Telerik.Reporting.Shape();
            this.textBox89 = new Telerik.Reporting.TextBox();
            this.textBox73 = new Telerik.Reporting.TextBox();
            this.textBox25 = new Telerik.Reporting.TextBox();
            this.pageFooterSection1 = new Telerik.Reporting.PageFooterSection();
            this.reportHeaderSection1 = new Telerik.Reporting.ReportHeaderSection();
            this.srptFeatureString = new Telerik.Reporting.SubReport();
            this.pnlRegularTag = new Telerik.Reporting.Panel();
            this.txtUnitTag = new Telerik.Reporting.TextBox();
            this.txt1 = new Telerik.Reporting.TextBox();
            this.pnlSplitHeader = new Telerik.Reporting.Panel();
            this.textBox113 = new Telerik.Reporting.TextBox();
            this.textBox115 = new Telerik.Reporting.TextBox();
            this.textBox119 = new Telerik.Reporting.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // textBox121
            // 
            this.textBox121.CanShrink = false;
            this.textBox121.KeepTogether = true;
            this.textBox121.Name = "textBox121";
            this.textBox121.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.33D), Telerik.Reporting.Drawing.Unit.Inch(0.36D));
            this.textBox121.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox121.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox121.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox121.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox121.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox121.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox121.Style.Font.Bold = true;
            this.textBox121.Style.Font.Name = "Times New Roman";
            this.textBox121.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.textBox121.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox121.StyleName = "";
            this.textBox121.Value = "Heat Pump Capacity";
            // 
            // textBox123
            // 
            this.textBox123.KeepTogether = true;
            this.textBox123.Name = "textBox123";
            this.textBox123.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.33D), Telerik.Reporting.Drawing.Unit.Inch(0.36D));
            this.textBox123.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox123.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox123.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox123.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox123.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox123.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox123.Style.Font.Bold = true;
            this.textBox123.Style.Font.Name = "Times New Roman";
            this.textBox123.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.textBox123.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox123.StyleName = "";
            this.textBox123.Value = "Heat Pump Integrated Capacity";
            // 
            // textBox125
            // 
            this.textBox125.KeepTogether = true;
            this.textBox125.Name = "textBox125";
            this.textBox125.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.33D), Telerik.Reporting.Drawing.Unit.Inch(0.36D));
            this.textBox125.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox125.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox125.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox125.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox125.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox125.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox125.Style.Font.Bold = true;
            this.textBox125.Style.Font.Name = "Times New Roman";
            this.textBox125.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.textBox125.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox125.StyleName = "";
            this.textBox125.Value = "Heating COP";
            // 
            // textBox33
            // 
            this.textBox33.Name = "textBox33";
            this.textBox33.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox33.Style.Font.Bold = true;
            this.textBox33.Style.Font.Name = "Times New Roman";
            this.textBox33.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            this.textBox33.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            // 
            // textBox35
            // 
            this.textBox35.Name = "textBox35";
            this.textBox35.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox35.Style.Font.Bold = true;
            this.textBox35.Style.Font.Name = "Times New Roman";
            this.textBox35.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox35.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox35.Value = "Qty";
            // 
            // textBoxElectricalDataTableHPheader
            // 
            this.textBoxElectricalDataTableHPheader.Name = "textBoxElectricalDataTableHPheader";
            this.textBoxElectricalDataTableHPheader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBoxElectricalDataTableHPheader.Style.Font.Bold = true;
            this.textBoxElectricalDataTableHPheader.Style.Font.Name = "Times New Roman";
            this.textBoxElectricalDataTableHPheader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBoxElectricalDataTableHPheader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxElectricalDataTableHPheader.Value = "HP";
            // 
            // textBox39
            // 
            this.textBox39.Name = "textBox39";
            this.textBox39.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox39.Style.Font.Bold = true;
            this.textBox39.Style.Font.Name = "Times New Roman";
            this.textBox39.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox39.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox39.StyleName = "";
            this.textBox39.Value = "VAC";
            // 
            // textBox41
            // 
            this.textBox41.Name = "textBox41";
            this.textBox41.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox41.Style.Font.Bold = true;
            this.textBox41.Style.Font.Name = "Times New Roman";
            this.textBox41.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox41.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox41.StyleName = "";
            this.textBox41.Value = "Phase";
            // 
            // textBox43
            // 
            this.textBox43.Name = "textBox43";
            this.textBox43.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox43.Style.Font.Bold = true;
            this.textBox43.Style.Font.Name = "Times New Roman";
            this.textBox43.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox43.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox43.StyleName = "";
            this.textBox43.Value = "RPM";
            // 
            // textBox45
            // 
            this.textBox45.Name = "textBox45";
            this.textBox45.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox45.Style.Font.Bold = true;
            this.textBox45.Style.Font.Name = "Times New Roman";
            this.textBox45.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox45.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox45.StyleName = "";
            this.textBox45.Value = "FLA";
            // 
            // textBox47
            // 
            this.textBox47.Name = "textBox47";
            this.textBox47.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox47.Style.Font.Bold = true;
            this.textBox47.Style.Font.Name = "Times New Roman";
            this.textBox47.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox47.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox47.StyleName = "";
            this.textBox47.Value = "RLA";
            // 
            // textBox187
            // 
            this.textBox187.Name = "textBox187";
            this.textBox187.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox187.Style.Font.Bold = true;
            this.textBox187.Style.Font.Name = "Times New Roman";
            this.textBox187.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            this.textBox187.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            // 
            // textBox188
            // 
            this.textBox188.Name = "textBox188";
            this.textBox188.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox188.Style.Font.Bold = true;
            this.textBox188.Style.Font.Name = "Times New Roman";
            this.textBox188.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox188.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox188.Value = "Qty";
            // 
            // textBoxElectricalDataTable2HPheader
            // 
            this.textBoxElectricalDataTable2HPheader.Name = "textBoxElectricalDataTable2HPheader";
            this.textBoxElectricalDataTable2HPheader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBoxElectricalDataTable2HPheader.Style.Font.Bold = true;
            this.textBoxElectricalDataTable2HPheader.Style.Font.Name = "Times New Roman";
            this.textBoxElectricalDataTable2HPheader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBoxElectricalDataTable2HPheader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBoxElectricalDataTable2HPheader.Value = "HP";
            // 
            // textBox190
            // 
            this.textBox190.Name = "textBox190";
            this.textBox190.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox190.Style.Font.Bold = true;
            this.textBox190.Style.Font.Name = "Times New Roman";
            this.textBox190.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox190.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox190.StyleName = "";
            this.textBox190.Value = "VAC";
            // 
            // textBox191
            // 
            this.textBox191.Name = "textBox191";
            this.textBox191.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox191.Style.Font.Bold = true;
            this.textBox191.Style.Font.Name = "Times New Roman";
            this.textBox191.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox191.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox191.StyleName = "";
            this.textBox191.Value = "Phase";
            // 
            // textBox192
            // 
            this.textBox192.Name = "textBox192";
            this.textBox192.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox192.Style.Font.Bold = true;
            this.textBox192.Style.Font.Name = "Times New Roman";
            this.textBox192.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox192.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox192.StyleName = "";
            this.textBox192.Value = "RPM";
            // 
            // textBox193
            // 
            this.textBox193.Name = "textBox193";
            this.textBox193.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox193.Style.Font.Bold = true;
            this.textBox193.Style.Font.Name = "Times New Roman";
            this.textBox193.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox193.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox193.StyleName = "";
            this.textBox193.Value = "FLA";
            // 
            // textBox194
            // 
            this.textBox194.Name = "textBox194";
            this.textBox194.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox194.Style.Font.Bold = true;
            this.textBox194.Style.Font.Name = "Times New Roman";
            this.textBox194.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox194.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox194.StyleName = "";
            this.textBox194.Value = "RLA";
            // 
            // textBox54
            // 
            this.textBox54.Name = "textBox54";
            this.textBox54.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox54.Style.Font.Bold = true;
            this.textBox54.Style.Font.Italic = false;
            this.textBox54.Style.Font.Name = "Times New Roman";
            this.textBox54.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox54.Value = "Octave Bands:";
            // 
            // textBox56
            // 
            this.textBox56.Name = "textBox56";
            this.textBox56.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox56.Style.Font.Bold = true;
            this.textBox56.Style.Font.Italic = false;
            this.textBox56.Style.Font.Name = "Times New Roman";
            this.textBox56.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox56.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox56.Value = "63";
            // 
            // textBox58
            // 
            this.textBox58.Name = "textBox58";
            this.textBox58.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox58.Style.Font.Bold = true;
            this.textBox58.Style.Font.Italic = false;
            this.textBox58.Style.Font.Name = "Times New Roman";
            this.textBox58.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox58.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox58.Value = "125";
            // 
            // textBox60
            // 
            this.textBox60.Name = "textBox60";
            this.textBox60.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox60.Style.Font.Bold = true;
            this.textBox60.Style.Font.Italic = false;
            this.textBox60.Style.Font.Name = "Times New Roman";
            this.textBox60.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox60.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox60.StyleName = "";
            this.textBox60.Value = "250";
            // 
            // textBox62
            // 
            this.textBox62.Name = "textBox62";
            this.textBox62.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox62.Style.Font.Bold = true;
            this.textBox62.Style.Font.Italic = false;
            this.textBox62.Style.Font.Name = "Times New Roman";
            this.textBox62.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox62.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox62.StyleName = "";
            this.textBox62.Value = "500";
            // 
            // textBox64
            // 
            this.textBox64.Name = "textBox64";
            this.textBox64.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox64.Style.Font.Bold = true;
            this.textBox64.Style.Font.Italic = false;
            this.textBox64.Style.Font.Name = "Times New Roman";
            this.textBox64.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox64.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox64.StyleName = "";
            this.textBox64.Value = "1000";
            // 
            // textBox66
            // 
            this.textBox66.Name = "textBox66";
            this.textBox66.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox66.Style.Font.Bold = true;
            this.textBox66.Style.Font.Italic = false;
            this.textBox66.Style.Font.Name = "Times New Roman";
            this.textBox66.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox66.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox66.StyleName = "";
            this.textBox66.Value = "2000";
            // 
            // textBox68
            // 
            this.textBox68.Name = "textBox68";
            this.textBox68.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox68.Style.Font.Bold = true;
            this.textBox68.Style.Font.Italic = false;
            this.textBox68.Style.Font.Name = "Times New Roman";
            this.textBox68.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox68.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox68.StyleName = "";
            this.textBox68.Value = "4000";
            // 
            // textBox70
            // 
            this.textBox70.Name = "textBox70";
            this.textBox70.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox70.Style.Font.Bold = true;
            this.textBox70.Style.Font.Italic = false;
            this.textBox70.Style.Font.Name = "Times New Roman";
            this.textBox70.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox70.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox70.StyleName = "";
            this.textBox70.Value = "8000";
            // 
            // textBox150
            // 
            this.textBox150.Name = "textBox150";
            this.textBox150.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.004D), Telerik.Reporting.Drawing.Unit.Inch(0.112D));
            this.textBox150.Style.Font.Bold = true;
            this.textBox150.Style.Font.Name = "Times New Roman";
            this.textBox150.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox150.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox150.Value = "System";
            // 
            // textBox151
            // 
            this.textBox151.Name = "textBox151";
            this.textBox151.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.004D), Telerik.Reporting.Drawing.Unit.Inch(0.112D));
            this.textBox151.Style.Font.Bold = true;
            this.textBox151.Style.Font.Name = "Times New Roman";
            this.textBox151.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox151.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox151.Value = "Suction Line";
            // 
            // textBox152
            // 
            this.textBox152.Name = "textBox152";
            this.textBox152.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.004D), Telerik.Reporting.Drawing.Unit.Inch(0.112D));
            this.textBox152.Style.Font.Bold = true;
            this.textBox152.Style.Font.Name = "Times New Roman";
            this.textBox152.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox152.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox152.Value = "Liquid Line";
            // 
            // textBox153
            // 
            this.textBox153.CanShrink = true;
            this.textBox153.Name = "textBox153";
            this.textBox153.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.823D), Telerik.Reporting.Drawing.Unit.Inch(0.112D));
            this.textBox153.Style.Font.Bold = true;
            this.textBox153.Style.Font.Name = "Times New Roman";
            this.textBox153.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox153.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox153.StyleName = "";
            this.textBox153.Value = "Hot Gas Bypass";
            // 
            // textBox155
            // 
            this.textBox155.Name = "textBox155";
            this.textBox155.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.823D), Telerik.Reporting.Drawing.Unit.Inch(0.112D));
            this.textBox155.Style.Font.Bold = true;
            this.textBox155.Style.Font.Name = "Times New Roman";
            this.textBox155.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox155.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox155.StyleName = "";
            this.textBox155.Value = "Hot Gas Reheat";
            // 
            // textBox77
            // 
            this.textBox77.Name = "textBox77";
            this.textBox77.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.22D), Telerik.Reporting.Drawing.Unit.Inch(0.112D));
            this.textBox77.Style.Font.Bold = true;
            this.textBox77.Style.Font.Name = "Times New Roman";
            this.textBox77.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox77.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox77.Style.Visible = false;
            this.textBox77.Value = "System";
            // 
            // textBox79
            // 
            this.textBox79.Name = "textBox79";
            this.textBox79.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.22D), Telerik.Reporting.Drawing.Unit.Inch(0.112D));
            this.textBox79.Style.Font.Bold = true;
            this.textBox79.Style.Font.Name = "Times New Roman";
            this.textBox79.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox79.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox79.Value = "Suction Line";
            // 
            // textBox81
            // 
            this.textBox81.Name = "textBox81";
            this.textBox81.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.22D), Telerik.Reporting.Drawing.Unit.Inch(0.112D));
            this.textBox81.Style.Font.Bold = true;
            this.textBox81.Style.Font.Name = "Times New Roman";
            this.textBox81.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox81.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox81.Value = "Liquid Line";
            // 
            // textBox114
            // 
            this.textBox114.KeepTogether = true;
            this.textBox114.Name = "textBox114";
            this.textBox114.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.33D), Telerik.Reporting.Drawing.Unit.Inch(0.36D));
            this.textBox114.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox114.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox114.Style.Font.Bold = true;
            this.textBox114.Style.Font.Name = "Times New Roman";
            this.textBox114.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.textBox114.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox114.Value = "Outside Air";
            // 
            // textBox117
            // 
            this.textBox117.KeepTogether = true;
            this.textBox117.Name = "textBox117";
            this.textBox117.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.33D), Telerik.Reporting.Drawing.Unit.Inch(0.36D));
            this.textBox117.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox117.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox117.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox117.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox117.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox117.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox117.Style.Font.Bold = true;
            this.textBox117.Style.Font.Name = "Times New Roman";
            this.textBox117.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.textBox117.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox117.Value = "Mixed Air ";
            // 
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Inch(12.78D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.srptBLUnitRating,
            this.pnlPerformanceDataTbl,
            this.pnlGeneralUnitRatingReport,
            this.srptHeatpumpRating,
            this.srptChillerUnitRating,
            this.srptEnergyRecovery,
            this.srptLineSizing,
            this.pnlCUConnectionSizes});
            this.detail.KeepTogether = false;
            this.detail.Name = "detail";
            this.detail.PageBreak = Telerik.Reporting.PageBreak.None;
            // 
            // srptBLUnitRating
            // 
            this.srptBLUnitRating.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(11.5D));
            this.srptBLUnitRating.Name = "srptBLUnitRating";
            typeReportSource8.Parameters.Add(new Telerik.Reporting.Parameter("paraOrderGuid", "= Fields.OrderGuid"));
            typeReportSource8.Parameters.Add(new Telerik.Reporting.Parameter("paraOrderDetailGuid", "= Fields.OrderDetailGuid"));
            typeReportSource8.TypeName = "QUANOTO.Engine.Report.Ecat.BLUnitRating, QUANOTO.Engine.Report, Version=1.0.0.0, Culture" +
    "=neutral, PublicKeyToken=null";
            this.srptBLUnitRating.ReportSource = typeReportSource8;
            this.srptBLUnitRating.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(7.993D), Telerik.Reporting.Drawing.Unit.Inch(0.12D));
            // 
            // pnlPerformanceDataTbl
            // 
            this.pnlPerformanceDataTbl.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.table4,
            this.textBox127,
            this.textBox128,
            this.tblPerformancePageJobInfo,
            this.textBox139});
            this.pnlPerformanceDataTbl.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.01D), Telerik.Reporting.Drawing.Unit.Inch(9.9D));
            this.pnlPerformanceDataTbl.Name = "pnlPerformanceDataTbl";
            this.pnlPerformanceDataTbl.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(8D), Telerik.Reporting.Drawing.Unit.Inch(1.42D));
            // 
            // table4
            // 
            this.table4.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.33D)));
            this.table4.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.33D)));
            this.table4.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.33D)));
            this.table4.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.33D)));
            this.table4.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.33D)));
            this.table4.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.33D)));
            this.table4.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.18D)));
            this.table4.Body.SetCellContent(0, 0, this.textBox116);
            this.table4.Body.SetCellContent(0, 1, this.textBox118);
            this.table4.Body.SetCellContent(0, 2, this.textBox120);
            this.table4.Body.SetCellContent(0, 3, this.textBox122);
            this.table4.Body.SetCellContent(0, 4, this.textBox124);
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
            this.InitializeComponentPart6();
            this.InitializeComponentPart7();
        }
    }
}
