/*
 * Sets up part of the report layout: a performance table, job-information tables, and section
 * panels whose tables bind to fields of odsNewUnitRatings.
 */
using QUANOTO.Engine.Report.DataService;
using System.Collections.Generic;
using System.Drawing;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace QUANOTO.Engine.Report.Ecat
{
    /// <summary>
    /// Summary description for UnitRating.
    /// </summary>
    public partial class UnitRating : Telerik.Reporting.Report
    {

        /// <summary>
        /// Every report item it configures must already be constructed, because it sets properties
        /// directly on fields such as textBox116.
        /// </summary>
        private void InitializeComponentPart2()
        {
            Telerik.Reporting.TableGroup tableGroup34 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup aHUnitTag = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup detailTableGroup15 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group24 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group25 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group26 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup detailTableGroup16 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup39 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup40 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup41 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group27 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group28 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup detailTableGroup17 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup jobInformationCategories = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup jobInformationValues = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup detailTableGroup = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup detailTableGroup1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup3 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group20 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group18 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group19 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup detailTableGroup2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup4 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup5 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup detailTableGroup3 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup6 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup7 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup detailTableGroup4 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup8 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup9 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup detailTableGroup5 = new Telerik.Reporting.TableGroup();
            // 
            // tableGroup34
            // 
            tableGroup34.Name = "tableGroup34";
            // 
            // aHUnitTag
            // 
            aHUnitTag.Groupings.Add(new Telerik.Reporting.Grouping("= Fields.AHUnitTag"));
            aHUnitTag.Name = "aHUnitTag";
            aHUnitTag.Sortings.Add(new Telerik.Reporting.Sorting("= Fields.AHUnitTag", Telerik.Reporting.SortDirection.Asc));
            // 
            // detailTableGroup15
            // 
            detailTableGroup15.Groupings.Add(new Telerik.Reporting.Grouping(null));
            detailTableGroup15.Name = "detailTableGroup15";
            // 
            // group24
            // 
            group24.Name = "group24";
            group24.ReportItem = this.textBox121;
            // 
            // group25
            // 
            group25.Name = "group25";
            group25.ReportItem = this.textBox123;
            // 
            // group26
            // 
            group26.Name = "group26";
            group26.ReportItem = this.textBox125;
            // 
            // table4
            // 
            this.table4.Body.SetCellContent(0, 5, this.textBox126);
            this.table4.ColumnGroups.Add(tableGroup34);
            this.table4.ColumnGroups.Add(aHUnitTag);
            this.table4.ColumnGroups.Add(detailTableGroup15);
            this.table4.ColumnGroups.Add(group24);
            this.table4.ColumnGroups.Add(group25);
            this.table4.ColumnGroups.Add(group26);
            this.table4.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox116,
            this.textBox118,
            this.textBox120,
            this.textBox122,
            this.textBox124,
            this.textBox126,
            this.textBox121,
            this.textBox123,
            this.textBox125,
            this.textBox114,
            this.textBox117});
            this.table4.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(0.7D));
            this.table4.Name = "table4";
            detailTableGroup16.Groupings.Add(new Telerik.Reporting.Grouping(null));
            detailTableGroup16.Name = "detailTableGroup16";
            this.table4.RowGroups.Add(detailTableGroup16);
            this.table4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(7.98D), Telerik.Reporting.Drawing.Unit.Inch(0.54D));
            // 
            // textBox116
            // 
            this.textBox116.CanShrink = true;
            this.textBox116.Name = "textBox116";
            this.textBox116.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.33D), Telerik.Reporting.Drawing.Unit.Inch(0.18D));
            this.textBox116.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox116.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox116.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox116.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox116.Style.BorderWidth.Left = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox116.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox116.Style.Font.Name = "Times New Roman";
            // 
            // textBox118
            // 
            this.textBox118.CanShrink = true;
            this.textBox118.Name = "textBox118";
            this.textBox118.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.33D), Telerik.Reporting.Drawing.Unit.Inch(0.18D));
            this.textBox118.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox118.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox118.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox118.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox118.Style.Font.Name = "Times New Roman";
            this.textBox118.Value = "";
            // 
            // textBox120
            // 
            this.textBox120.CanShrink = true;
            this.textBox120.Name = "textBox120";
            this.textBox120.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.33D), Telerik.Reporting.Drawing.Unit.Inch(0.18D));
            this.textBox120.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox120.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox120.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox120.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox120.Style.Font.Name = "Times New Roman";
            this.textBox120.Value = "";
            // 
            // textBox122
            // 
            this.textBox122.CanShrink = true;
            this.textBox122.Name = "textBox122";
            this.textBox122.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.33D), Telerik.Reporting.Drawing.Unit.Inch(0.18D));
            this.textBox122.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox122.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox122.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox122.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox122.Style.Font.Name = "Times New Roman";
            this.textBox122.StyleName = "";
            // 
            // textBox124
            // 
            this.textBox124.CanShrink = true;
            this.textBox124.Name = "textBox124";
            this.textBox124.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.33D), Telerik.Reporting.Drawing.Unit.Inch(0.18D));
            this.textBox124.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox124.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox124.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox124.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox124.Style.Font.Name = "Times New Roman";
            this.textBox124.StyleName = "";
            // 
            // textBox126
            // 
            this.textBox126.CanShrink = true;
            this.textBox126.Name = "textBox126";
            this.textBox126.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.33D), Telerik.Reporting.Drawing.Unit.Inch(0.18D));
            this.textBox126.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox126.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox126.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox126.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox126.Style.Font.Name = "Times New Roman";
            this.textBox126.StyleName = "";
            // 
            // textBox127
            // 
            this.textBox127.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3D), Telerik.Reporting.Drawing.Unit.Inch(0.5D));
            this.textBox127.Name = "textBox127";
            this.textBox127.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.016D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.textBox127.Style.Font.Bold = true;
            this.textBox127.Style.Font.Italic = true;
            this.textBox127.Style.Font.Name = "Times New Roman";
            this.textBox127.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox127.Value = "Performance Data Table";
            // 
            // textBox128
            // 
            this.textBox128.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(1.24D));
            this.textBox128.Name = "textBox128";
            this.textBox128.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(4.388D), Telerik.Reporting.Drawing.Unit.Inch(0.18D));
            this.textBox128.Style.Font.Name = "Times New Roman";
            this.textBox128.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.textBox128.Value = "*Invalid operating point - Compressor operating outside of operating envelope";
            // 
            // tblPerformancePageJobInfo
            // 
            this.tblPerformancePageJobInfo.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.6D)));
            this.tblPerformancePageJobInfo.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.9D)));
            this.tblPerformancePageJobInfo.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1D)));
            this.tblPerformancePageJobInfo.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.6D)));
            this.tblPerformancePageJobInfo.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.6D)));
            this.tblPerformancePageJobInfo.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.18D)));
            this.tblPerformancePageJobInfo.Body.SetCellContent(0, 0, this.textBox130);
            this.tblPerformancePageJobInfo.Body.SetCellContent(0, 1, this.textBox132);
            this.tblPerformancePageJobInfo.Body.SetCellContent(0, 2, this.textBox134);
            this.tblPerformancePageJobInfo.Body.SetCellContent(0, 3, this.textBox136);
            this.tblPerformancePageJobInfo.Body.SetCellContent(0, 4, this.textBox138);
            tableGroup39.Name = "tableGroup39";
            tableGroup40.Name = "tableGroup40";
            tableGroup41.Name = "tableGroup41";
            group27.Name = "group27";
            group28.Name = "group28";
            this.tblPerformancePageJobInfo.ColumnGroups.Add(tableGroup39);
            this.tblPerformancePageJobInfo.ColumnGroups.Add(tableGroup40);
            this.tblPerformancePageJobInfo.ColumnGroups.Add(tableGroup41);
            this.tblPerformancePageJobInfo.ColumnGroups.Add(group27);
            this.tblPerformancePageJobInfo.ColumnGroups.Add(group28);
            this.tblPerformancePageJobInfo.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox130,
            this.textBox132,
            this.textBox134,
            this.textBox136,
            this.textBox138});
            this.tblPerformancePageJobInfo.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.017D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.tblPerformancePageJobInfo.Name = "tblPerformancePageJobInfo";
            detailTableGroup17.Groupings.Add(new Telerik.Reporting.Grouping(null));
            detailTableGroup17.Name = "detailTableGroup17";
            this.tblPerformancePageJobInfo.RowGroups.Add(detailTableGroup17);
            this.tblPerformancePageJobInfo.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(7.7D), Telerik.Reporting.Drawing.Unit.Inch(0.18D));
            // 
            // textBox130
            // 
            this.textBox130.Name = "textBox130";
            this.textBox130.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.6D), Telerik.Reporting.Drawing.Unit.Inch(0.18D));
            // 
            // textBox132
            // 
            this.textBox132.Name = "textBox132";
            this.textBox132.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.9D), Telerik.Reporting.Drawing.Unit.Inch(0.18D));
            // 
            // textBox134
            // 
            this.textBox134.Name = "textBox134";
            this.textBox134.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1D), Telerik.Reporting.Drawing.Unit.Inch(0.18D));
            // 
            // textBox136
            // 
            this.textBox136.Name = "textBox136";
            this.textBox136.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.6D), Telerik.Reporting.Drawing.Unit.Inch(0.18D));
            this.textBox136.StyleName = "";
            // 
            // textBox138
            // 
            this.textBox138.Name = "textBox138";
            this.textBox138.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.6D), Telerik.Reporting.Drawing.Unit.Inch(0.18D));
            this.textBox138.StyleName = "";
            // 
            // textBox139
            // 
            this.textBox139.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.textBox139.Name = "textBox139";
            this.textBox139.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.textBox139.Style.Font.Bold = true;
            this.textBox139.Style.Font.Italic = true;
            this.textBox139.Style.Font.Name = "Times New Roman";
            this.textBox139.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox139.Value = "Job Information";
            // 
            // pnlGeneralUnitRatingReport
            // 
            this.pnlGeneralUnitRatingReport.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.pnlJobInfo,
            this.pnlUnitInfo,
            this.pnlStaticPressure,
            this.pnlHeatingSection,
            this.pnlDXCoil,
            this.pnlWaterSidePerformance,
            this.pnlCoolingSectionCapacity,
            this.pnlListingInformation,
            this.pnlRatingInfo,
            this.pnlElectricalData,
            this.txtSPANote1,
            this.pnlCoolingSection,
            this.pnlNewRatingInfo,
            this.pnlReheatCoil,
            this.pnlElectricalData2,
            this.textBox212,
            this.pnlCabinetSound,
            this.pnlWaterSideEconomizer});
            this.pnlGeneralUnitRatingReport.KeepTogether = false;
            this.pnlGeneralUnitRatingReport.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.pnlGeneralUnitRatingReport.Name = "pnlGeneralUnitRatingReport";
            this.pnlGeneralUnitRatingReport.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(8.106D), Telerik.Reporting.Drawing.Unit.Inch(8.865D));
            this.pnlGeneralUnitRatingReport.Style.Font.Italic = true;
            this.pnlGeneralUnitRatingReport.Style.Font.Name = "Times New Roman";
            this.pnlGeneralUnitRatingReport.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            // 
            // pnlJobInfo
            // 
            this.pnlJobInfo.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox2,
            this.table1});
            this.pnlJobInfo.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.005D), Telerik.Reporting.Drawing.Unit.Inch(0.13D));
            this.pnlJobInfo.Name = "pnlJobInfo";
            this.pnlJobInfo.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.311D), Telerik.Reporting.Drawing.Unit.Inch(0.244D));
            // 
            // textBox2
            // 
            this.textBox2.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4D), Telerik.Reporting.Drawing.Unit.Inch(0.14D));
            this.textBox2.Style.Font.Bold = true;
            this.textBox2.Style.Font.Italic = true;
            this.textBox2.Style.Font.Name = "Times New Roman";
            this.textBox2.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox2.Value = "Job Information ";
            // 
            // table1
            // 
            this.table1.Bindings.Add(new Telerik.Reporting.Binding("DataSource", "= Fields.JobInformation"));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.6D)));
            this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.65D)));
            this.table1.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.104D)));
            this.table1.Body.SetCellContent(0, 0, this.textBox5);
            this.table1.Body.SetCellContent(0, 1, this.textBox3);
            jobInformationCategories.Name = "jobInformationCategories";
            jobInformationValues.Name = "jobInformationValues";
            this.table1.ColumnGroups.Add(jobInformationCategories);
            this.table1.ColumnGroups.Add(jobInformationValues);
            this.table1.DataSource = this.odsNewUnitRatings;
            this.table1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox5,
            this.textBox3});
            this.table1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.061D), Telerik.Reporting.Drawing.Unit.Inch(0.14D));
            this.table1.Name = "table1";
            detailTableGroup.Groupings.Add(new Telerik.Reporting.Grouping(null));
            detailTableGroup.Name = "detailTableGroup";
            this.table1.RowGroups.Add(detailTableGroup);
            this.table1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.25D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.table1.Style.Font.Name = "Century Schoolbook";
            this.table1.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            // 
            // textBox5
            // 
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.6D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox5.Style.Font.Italic = false;
            this.textBox5.Style.Font.Name = "Times New Roman";
            this.textBox5.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox5.StyleName = "";
            this.textBox5.Value = "= Fields.JobInformationCategories";
            // 
            // textBox3
            // 
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.65D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox3.Style.Font.Italic = true;
            this.textBox3.Style.Font.Name = "Times New Roman";
            this.textBox3.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox3.StyleName = "";
            this.textBox3.Value = "= Fields.JobInformationValues";
            // 
            // odsNewUnitRatings
            // 
            this.odsNewUnitRatings.Name = "odsNewUnitRatings";
            // 
            // pnlUnitInfo
            // 
            this.pnlUnitInfo.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox4,
            this.table2,
            this.txtSPANote2});
            this.pnlUnitInfo.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.024D), Telerik.Reporting.Drawing.Unit.Inch(0.13D));
            this.pnlUnitInfo.Name = "pnlUnitInfo";
            this.pnlUnitInfo.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(4.012D), Telerik.Reporting.Drawing.Unit.Inch(0.374D));
            // 
            // textBox4
            // 
            this.textBox4.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4D), Telerik.Reporting.Drawing.Unit.Inch(0.14D));
            this.textBox4.Style.Font.Bold = true;
            this.textBox4.Style.Font.Italic = true;
            this.textBox4.Style.Font.Name = "Times New Roman";
            this.textBox4.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox4.Value = "Unit Information ";
            // 
            // table2
            // 
            this.table2.Bindings.Add(new Telerik.Reporting.Binding("DataSource", "= Fields.UnitInformation"));
            this.table2.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.9D)));
            this.table2.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(2D)));
            this.table2.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.104D)));
            this.table2.Body.SetCellContent(0, 0, this.textBox6);
            this.table2.Body.SetCellContent(0, 1, this.textBox7);
            tableGroup.Name = "tableGroup";
            tableGroup1.Name = "tableGroup1";
            this.table2.ColumnGroups.Add(tableGroup);
            this.table2.ColumnGroups.Add(tableGroup1);
            this.table2.DataSource = this.odsNewUnitRatings;
            this.table2.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox6,
            this.textBox7});
            this.table2.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.112D), Telerik.Reporting.Drawing.Unit.Inch(0.27D));
            this.table2.Name = "table2";
            detailTableGroup1.Groupings.Add(new Telerik.Reporting.Grouping(null));
            detailTableGroup1.Name = "detailTableGroup1";
            this.table2.RowGroups.Add(detailTableGroup1);
            this.table2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.9D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.table2.Style.Font.Name = "Century Schoolbook";
            this.table2.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            // 
            // textBox6
            // 
            this.textBox6.Name = "textBox6";
            this.textBox6.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.9D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox6.Style.Font.Italic = false;
            this.textBox6.Style.Font.Name = "Times New Roman";
            this.textBox6.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox6.StyleName = "";
            this.textBox6.Value = "= Fields.UnitInformationCategories";
            // 
            // textBox7
            // 
            this.textBox7.Name = "textBox7";
            this.textBox7.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox7.Style.Font.Italic = true;
            this.textBox7.Style.Font.Name = "Times New Roman";
            this.textBox7.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox7.StyleName = "";
            this.textBox7.Value = "= Fields.UnitInformationValues";
            // 
            // txtSPANote2
            // 
            this.txtSPANote2.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.112D), Telerik.Reporting.Drawing.Unit.Inch(0.14D));
            this.txtSPANote2.Name = "txtSPANote2";
            this.txtSPANote2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.018D), Telerik.Reporting.Drawing.Unit.Inch(0.13D));
            this.txtSPANote2.Style.Font.Bold = true;
            this.txtSPANote2.Value = "**WEIGHT AND PERFORMANCE DO NOT INCLUDE SPA";
            // 
            // pnlStaticPressure
            // 
            this.pnlStaticPressure.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox8,
            this.tblStaticPressure,
            this.tblSPLeft,
            this.tblSPRight});
            this.pnlStaticPressure.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(0.504D));
            this.pnlStaticPressure.Name = "pnlStaticPressure";
            this.pnlStaticPressure.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(8.018D), Telerik.Reporting.Drawing.Unit.Inch(0.396D));
            // 
            // textBox8
            // 
            this.textBox8.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.textBox8.Name = "textBox8";
            this.textBox8.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4D), Telerik.Reporting.Drawing.Unit.Inch(0.14D));
            this.textBox8.Style.Font.Bold = true;
            this.textBox8.Style.Font.Italic = true;
            this.textBox8.Style.Font.Name = "Times New Roman";
            this.textBox8.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox8.Value = "Static Pressure";
            // 
            // tblStaticPressure
            // 
            this.tblStaticPressure.Bindings.Add(new Telerik.Reporting.Binding("DataSource", "= Fields.StaticPressure"));
            this.tblStaticPressure.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.6D)));
            this.tblStaticPressure.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.837D)));
            this.tblStaticPressure.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.629D)));
            this.tblStaticPressure.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.9D)));
            this.tblStaticPressure.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.978D)));
            this.tblStaticPressure.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.104D)));
            this.tblStaticPressure.Body.SetCellContent(0, 0, this.textBox91);
            this.tblStaticPressure.Body.SetCellContent(0, 1, this.textBox10);
            this.tblStaticPressure.Body.SetCellContent(0, 3, this.textBox13);
            this.tblStaticPressure.Body.SetCellContent(0, 4, this.textBox9);
            this.tblStaticPressure.Body.SetCellContent(0, 2, this.textBox12);
            tableGroup2.Name = "tableGroup2";
            tableGroup3.Name = "tableGroup3";
            group20.Name = "group20";
            group18.Name = "group18";
            group19.Name = "group19";
            this.tblStaticPressure.ColumnGroups.Add(tableGroup2);
            this.tblStaticPressure.ColumnGroups.Add(tableGroup3);
            this.tblStaticPressure.ColumnGroups.Add(group20);
            this.tblStaticPressure.ColumnGroups.Add(group18);
            this.tblStaticPressure.ColumnGroups.Add(group19);
            this.tblStaticPressure.DataSource = this.odsNewUnitRatings;
            this.tblStaticPressure.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox91,
            this.textBox10,
            this.textBox12,
            this.textBox13,
            this.textBox9});
            this.tblStaticPressure.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.07D), Telerik.Reporting.Drawing.Unit.Inch(0.14D));
            this.tblStaticPressure.Name = "tblStaticPressure";
            detailTableGroup2.Groupings.Add(new Telerik.Reporting.Grouping(null));
            detailTableGroup2.Name = "detailTableGroup2";
            this.tblStaticPressure.RowGroups.Add(detailTableGroup2);
            this.tblStaticPressure.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(7.944D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.tblStaticPressure.Style.Visible = false;
            // 
            // textBox91
            // 
            this.textBox91.Name = "textBox91";
            this.textBox91.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.6D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox91.Style.Font.Italic = false;
            this.textBox91.Style.Font.Name = "Times New Roman";
            this.textBox91.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox91.StyleName = "";
            this.textBox91.Value = "= Fields.LeftCategories";
            // 
            // textBox10
            // 
            this.textBox10.Name = "textBox10";
            this.textBox10.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.837D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox10.Style.Font.Italic = true;
            this.textBox10.Style.Font.Name = "Times New Roman";
            this.textBox10.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox10.StyleName = "";
            this.textBox10.Value = "= Fields.LeftValues";
            // 
            // textBox13
            // 
            this.textBox13.Name = "textBox13";
            this.textBox13.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.9D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox13.Style.Font.Italic = false;
            this.textBox13.Style.Font.Name = "Times New Roman";
            this.textBox13.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox13.StyleName = "";
            this.textBox13.Value = "= Fields.RightCategories";
            // 
            // textBox9
            // 
            this.textBox9.Name = "textBox9";
            this.textBox9.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.978D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox9.Style.Font.Italic = true;
            this.textBox9.Style.Font.Name = "Times New Roman";
            this.textBox9.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox9.StyleName = "";
            this.textBox9.Value = "= Fields.RightValues";
            // 
            // textBox12
            // 
            this.textBox12.Name = "textBox12";
            this.textBox12.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.629D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox12.Style.Font.Italic = true;
            this.textBox12.Style.Font.Name = "Century Schoolbook";
            this.textBox12.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox12.StyleName = "";
            // 
            // tblSPLeft
            // 
            this.tblSPLeft.Bindings.Add(new Telerik.Reporting.Binding("DataSource", "= Fields.SPLeftTable"));
            this.tblSPLeft.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.6D)));
            this.tblSPLeft.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.837D)));
            this.tblSPLeft.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.104D)));
            this.tblSPLeft.Body.SetCellContent(0, 0, this.textBox166);
            this.tblSPLeft.Body.SetCellContent(0, 1, this.textBox167);
            tableGroup4.Name = "tableGroup2";
            tableGroup5.Name = "tableGroup3";
            this.tblSPLeft.ColumnGroups.Add(tableGroup4);
            this.tblSPLeft.ColumnGroups.Add(tableGroup5);
            this.tblSPLeft.DataSource = this.odsNewUnitRatings;
            this.tblSPLeft.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox166,
            this.textBox167});
            this.tblSPLeft.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.066D), Telerik.Reporting.Drawing.Unit.Inch(0.244D));
            this.tblSPLeft.Name = "tblSPLeft";
            detailTableGroup3.Groupings.Add(new Telerik.Reporting.Grouping(null));
            detailTableGroup3.Name = "detailTableGroup2";
            this.tblSPLeft.RowGroups.Add(detailTableGroup3);
            this.tblSPLeft.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.437D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            // 
            // textBox166
            // 
            this.textBox166.Name = "textBox166";
            this.textBox166.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.6D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox166.Style.Font.Italic = false;
            this.textBox166.Style.Font.Name = "Times New Roman";
            this.textBox166.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox166.StyleName = "";
            this.textBox166.Value = "= Fields.Name";
            // 
            // textBox167
            // 
            this.textBox167.Name = "textBox167";
            this.textBox167.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.837D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox167.Style.Font.Italic = true;
            this.textBox167.Style.Font.Name = "Times New Roman";
            this.textBox167.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox167.StyleName = "";
            this.textBox167.Value = "= Fields.Value";
            // 
            // tblSPRight
            // 
            this.tblSPRight.Bindings.Add(new Telerik.Reporting.Binding("DataSource", "= Fields.SPRightTable"));
            this.tblSPRight.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.895D)));
            this.tblSPRight.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.979D)));
            this.tblSPRight.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.104D)));
            this.tblSPRight.Body.SetCellContent(0, 0, this.textBox168);
            this.tblSPRight.Body.SetCellContent(0, 1, this.textBox169);
            tableGroup6.Name = "tableGroup2";
            tableGroup7.Name = "tableGroup3";
            this.tblSPRight.ColumnGroups.Add(tableGroup6);
            this.tblSPRight.ColumnGroups.Add(tableGroup7);
            this.tblSPRight.DataSource = this.odsNewUnitRatings;
            this.tblSPRight.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox168,
            this.textBox169});
            this.tblSPRight.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.136D), Telerik.Reporting.Drawing.Unit.Inch(0.244D));
            this.tblSPRight.Name = "tblSPRight";
            detailTableGroup4.Groupings.Add(new Telerik.Reporting.Grouping(null));
            detailTableGroup4.Name = "detailTableGroup2";
            this.tblSPRight.RowGroups.Add(detailTableGroup4);
            this.tblSPRight.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.874D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            // 
            // textBox168
            // 
            this.textBox168.Name = "textBox168";
            this.textBox168.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.895D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox168.Style.Font.Italic = false;
            this.textBox168.Style.Font.Name = "Times New Roman";
            this.textBox168.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox168.StyleName = "";
            this.textBox168.Value = "= Fields.Name";
            // 
            // textBox169
            // 
            this.textBox169.Name = "textBox169";
            this.textBox169.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.979D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox169.Style.Font.Italic = true;
            this.textBox169.Style.Font.Name = "Times New Roman";
            this.textBox169.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox169.StyleName = "";
            this.textBox169.Value = "= Fields.Value";
            // 
            // pnlHeatingSection
            // 
            this.pnlHeatingSection.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox19,
            this.table6});
            this.pnlHeatingSection.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.024D), Telerik.Reporting.Drawing.Unit.Inch(0.993D));
            this.pnlHeatingSection.Name = "pnlHeatingSection";
            this.pnlHeatingSection.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(4.0D), Telerik.Reporting.Drawing.Unit.Inch(0.244D));
            // 
            // textBox19
            // 
            this.textBox19.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.textBox19.Name = "textBox19";
            this.textBox19.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4D), Telerik.Reporting.Drawing.Unit.Inch(0.14D));
            this.textBox19.Style.Font.Bold = true;
            this.textBox19.Style.Font.Italic = true;
            this.textBox19.Style.Font.Name = "Times New Roman";
            this.textBox19.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox19.Value = "Heating Section";
            // 
            // table6
            // 
            this.table6.Bindings.Add(new Telerik.Reporting.Binding("DataSource", "= Fields.HeatingSection"));
            this.table6.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.9D)));
            this.table6.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(2D)));
            this.table6.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.104D)));
            this.table6.Body.SetCellContent(0, 0, this.textBox21);
            this.table6.Body.SetCellContent(0, 1, this.textBox22);
            tableGroup8.Name = "tableGroup7";
            tableGroup9.Name = "tableGroup8";
            this.table6.ColumnGroups.Add(tableGroup8);
            this.table6.ColumnGroups.Add(tableGroup9);
            this.table6.DataSource = this.odsNewUnitRatings;
            this.table6.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox21,
            this.textBox22});
            this.table6.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.1D), Telerik.Reporting.Drawing.Unit.Inch(0.14D));
            this.table6.Name = "table6";
            detailTableGroup5.Groupings.Add(new Telerik.Reporting.Grouping(null));
            detailTableGroup5.Name = "detailTableGroup4";
            this.table6.RowGroups.Add(detailTableGroup5);
            this.table6.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.9D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            // 
            // textBox21
            // 
            this.textBox21.Name = "textBox21";
            this.textBox21.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.9D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox21.Style.Font.Italic = false;
            this.textBox21.Style.Font.Name = "Times New Roman";
            this.textBox21.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox21.StyleName = "";
            this.textBox21.Value = "= Fields.HeatingSectionCategories";
            // 
            // textBox22
            // 
            this.textBox22.Name = "textBox22";
            this.textBox22.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox22.Style.Font.Italic = true;
            this.textBox22.Style.Font.Name = "Times New Roman";
            this.textBox22.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox22.StyleName = "";
            this.textBox22.Value = "= Fields.HeatingSectionValues";
            // 
            // pnlDXCoil
            // 
            this.pnlDXCoil.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox74,
            this.textBox75,
            this.txtSuctionTemp});
            this.pnlDXCoil.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.024D), Telerik.Reporting.Drawing.Unit.Inch(1.238D));
            this.pnlDXCoil.Name = "pnlDXCoil";
            this.pnlDXCoil.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(4.002D), Telerik.Reporting.Drawing.Unit.Inch(0.244D));
            // 
            // textBox74
            // 
            this.textBox74.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.006D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.textBox74.Name = "textBox74";
            this.textBox74.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4D), Telerik.Reporting.Drawing.Unit.Inch(0.14D));
            this.textBox74.Style.Font.Bold = true;
            this.textBox74.Style.Font.Italic = true;
            this.textBox74.Style.Font.Name = "Times New Roman";
            this.textBox74.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox74.Value = "DX Coil:";
            // 
            // textBox75
            // 
            this.textBox75.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.085D), Telerik.Reporting.Drawing.Unit.Inch(0.14D));
            this.textBox75.Name = "textBox75";
            this.textBox75.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.597D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox75.Style.Font.Italic = false;
            this.textBox75.Style.Font.Name = "Times New Roman";
            this.textBox75.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox75.Value = "Suction Temp:";
            // 
            // txtSuctionTemp
            // 
            this.txtSuctionTemp.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(2.006D), Telerik.Reporting.Drawing.Unit.Inch(0.14D));
            this.txtSuctionTemp.Name = "txtSuctionTemp";
            this.txtSuctionTemp.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.597D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.txtSuctionTemp.Style.Font.Italic = true;
            this.txtSuctionTemp.Style.Font.Name = "Times New Roman";
            this.txtSuctionTemp.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.txtSuctionTemp.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.txtSuctionTemp.Value = "= Fields.SuctionTemp";
            // 
            // pnlWaterSidePerformance
            // 
            this.pnlWaterSidePerformance.CanShrink = true;
        }
    }
}
