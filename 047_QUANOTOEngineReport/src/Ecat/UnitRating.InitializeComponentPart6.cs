using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace QUANOTO.Engine.Report.Ecat
{
    public partial class UnitRating : Telerik.Reporting.Report
    {
        #region Component Designer generated code
        /// <summary>
        /// Required method for telerik Reporting designer support
        /// - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponentPart6()
        {
            Telerik.Reporting.TableGroup tableGroup12 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup13 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup14 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group8 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group9 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group10 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group11 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group12 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group13 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup detailTableGroup6 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TypeReportSource typeReportSource7 = new Telerik.Reporting.TypeReportSource();
            Telerik.Reporting.TypeReportSource typeReportSource8 = new Telerik.Reporting.TypeReportSource();
            Telerik.Reporting.TypeReportSource typeReportSource9 = new Telerik.Reporting.TypeReportSource();
            Telerik.Reporting.TypeReportSource typeReportSource10 = new Telerik.Reporting.TypeReportSource();
            Telerik.Reporting.TableGroup tableGroup15 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup16 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup17 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup detailTableGroup7 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup18 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup19 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup detailTableGroup8 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup15_ = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup16_ = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup17_ = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group29 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group30 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup detailTableGroup7_ = new Telerik.Reporting.TableGroup();

            tableGroup12.Name = "tableGroup12";
            tableGroup12.ReportItem = this.textBox54;
            tableGroup13.Name = "tableGroup13";
            tableGroup13.ReportItem = this.textBox56;
            tableGroup14.Name = "tableGroup14";
            tableGroup14.ReportItem = this.textBox58;
            group8.Name = "group8";
            group8.ReportItem = this.textBox60;
            group9.Name = "group9";
            group9.ReportItem = this.textBox62;
            group10.Name = "group10";
            group10.ReportItem = this.textBox64;
            group11.Name = "group11";
            group11.ReportItem = this.textBox66;
            group12.Name = "group12";
            group12.ReportItem = this.textBox68;
            group13.Name = "group13";
            group13.ReportItem = this.textBox70;
            this.table8.ColumnGroups.Add(tableGroup12);
            this.table8.ColumnGroups.Add(tableGroup13);
            this.table8.ColumnGroups.Add(tableGroup14);
            this.table8.ColumnGroups.Add(group8);
            this.table8.ColumnGroups.Add(group9);
            this.table8.ColumnGroups.Add(group10);
            this.table8.ColumnGroups.Add(group11);
            this.table8.ColumnGroups.Add(group12);
            this.table8.ColumnGroups.Add(group13);
            this.table8.DataSource = this.odsNewUnitRatings;
            this.table8.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox72,
            this.textBox55,
            this.textBox57,
            this.textBox59,
            this.textBox61,
            this.textBox63,
            this.textBox65,
            this.textBox67,
            this.textBox69,
            this.textBox54,
            this.textBox56,
            this.textBox58,
            this.textBox60,
            this.textBox62,
            this.textBox64,
            this.textBox66,
            this.textBox68,
            this.textBox70});
            this.table8.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.064D), Telerik.Reporting.Drawing.Unit.Inch(0.192D));
            this.table8.Name = "table8";
            detailTableGroup6.Groupings.Add(new Telerik.Reporting.Grouping(null));
            detailTableGroup6.Name = "detailTableGroup6";
            this.table8.RowGroups.Add(detailTableGroup6);
            this.table8.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(7.8D), Telerik.Reporting.Drawing.Unit.Inch(0.208D));
            this.textBox72.Name = "textBox72";
            this.textBox72.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox72.Style.Font.Italic = false;
            this.textBox72.Style.Font.Name = "Times New Roman";
            this.textBox72.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox72.StyleName = "";
            this.textBox72.Value = "= Fields.Categories";
            this.textBox55.Name = "textBox55";
            this.textBox55.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox55.Style.Font.Name = "Times New Roman";
            this.textBox55.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox55.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBox55.StyleName = "";
            this.textBox55.Value = "= Fields.Value63";
            this.textBox57.Name = "textBox57";
            this.textBox57.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox57.Style.Font.Name = "Times New Roman";
            this.textBox57.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox57.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBox57.StyleName = "";
            this.textBox57.Value = "= Fields.Value125";
            this.textBox59.Name = "textBox59";
            this.textBox59.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox59.Style.Font.Name = "Times New Roman";
            this.textBox59.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox59.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBox59.StyleName = "";
            this.textBox59.Value = "= Fields.Value250";
            this.textBox61.Name = "textBox61";
            this.textBox61.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox61.Style.Font.Name = "Times New Roman";
            this.textBox61.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox61.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBox61.StyleName = "";
            this.textBox61.Value = "= Fields.Value500";
            this.textBox63.Name = "textBox63";
            this.textBox63.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox63.Style.Font.Name = "Times New Roman";
            this.textBox63.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox63.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBox63.StyleName = "";
            this.textBox63.Value = "= Fields.Value1000";
            this.textBox65.Name = "textBox65";
            this.textBox65.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox65.Style.Font.Name = "Times New Roman";
            this.textBox65.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox65.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBox65.StyleName = "";
            this.textBox65.Value = "= Fields.Value2000";
            this.textBox67.Name = "textBox67";
            this.textBox67.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox67.Style.Font.Name = "Times New Roman";
            this.textBox67.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox67.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBox67.StyleName = "";
            this.textBox67.Value = "= Fields.Value4000";
            this.textBox69.Name = "textBox69";
            this.textBox69.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox69.Style.Font.Name = "Times New Roman";
            this.textBox69.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox69.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBox69.StyleName = "";
            this.textBox69.Value = "= Fields.Value8000";

            this.textBox71.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.061D), Telerik.Reporting.Drawing.Unit.Inch(0.4D));
            this.textBox71.Name = "textBox71";
            this.textBox71.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.639D), Telerik.Reporting.Drawing.Unit.Inch(0.069D));
            this.textBox71.Style.Font.Italic = true;
            this.textBox71.Style.Font.Name = "Times New Roman";
            this.textBox71.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            this.textBox71.Value = "*Sound data is generated by a propriety acoustics model validated through unit te" +
    "sting in accordance with AHRI 260, utilizing tested fan sound data in accordance" +
    " with AMCA 300.";

            this.textBox37.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.069D), Telerik.Reporting.Drawing.Unit.Inch(0.5D));
            this.textBox37.Name = "textBox37";
            this.textBox37.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.731D), Telerik.Reporting.Drawing.Unit.Inch(0.1D));
            this.textBox37.Style.Font.Bold = true;
            this.textBox37.Style.Font.Italic = true;
            this.textBox37.Style.Font.Name = "Times New Roman";
            this.textBox37.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox37.Value = "=Fields.SafetyMessage";

            this.textBox218.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.054D), Telerik.Reporting.Drawing.Unit.Inch(0.6D));
            this.textBox218.Name = "textBox218";
            this.textBox218.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.731D), Telerik.Reporting.Drawing.Unit.Inch(0.1D));
            this.textBox218.Style.Font.Bold = true;
            this.textBox218.Style.Font.Italic = true;
            this.textBox218.Style.Font.Name = "Times New Roman";
            this.textBox218.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox218.Value = "=Fields.SafetyMessageSimultaneousHeatCool";

            this.pnlConnectionSize.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox1,
            this.tblConnectionSize});
            this.pnlConnectionSize.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(0.8D));
            this.pnlConnectionSize.Name = "pnlConnectionSize";
            this.pnlConnectionSize.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.724D), Telerik.Reporting.Drawing.Unit.Inch(0.365D));
            this.textBox1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4D), Telerik.Reporting.Drawing.Unit.Inch(0.14D));
            this.textBox1.Style.Font.Bold = true;
            this.textBox1.Style.Font.Italic = true;
            this.textBox1.Style.Font.Name = "Times New Roman";
            this.textBox1.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox1.Style.Visible = false;
            this.textBox1.Value = "Connection Sizes";
            this.tblConnectionSize.Bindings.Add(new Telerik.Reporting.Binding("DataSource", "= Fields.ConnectionSizes"));
            this.tblConnectionSize.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.22D)));
            this.tblConnectionSize.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.22D)));
            this.tblConnectionSize.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.22D)));
            this.tblConnectionSize.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.112D)));
            this.tblConnectionSize.Body.SetCellContent(0, 0, this.textBox87);
            this.tblConnectionSize.Body.SetCellContent(0, 1, this.textBox80);
            this.tblConnectionSize.Body.SetCellContent(0, 2, this.textBox82);
            tableGroup15.Name = "tableGroup15";
            tableGroup15.ReportItem = this.textBox77;
            tableGroup16.Name = "tableGroup16";
            tableGroup16.ReportItem = this.textBox79;
            tableGroup17.Name = "tableGroup17";
            tableGroup17.ReportItem = this.textBox81;
            this.tblConnectionSize.ColumnGroups.Add(tableGroup15);
            this.tblConnectionSize.ColumnGroups.Add(tableGroup16);
            this.tblConnectionSize.ColumnGroups.Add(tableGroup17);
            this.tblConnectionSize.DataSource = this.odsNewUnitRatings;
            this.tblConnectionSize.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox87,
            this.textBox80,
            this.textBox82,
            this.textBox77,
            this.textBox79,
            this.textBox81});
            this.tblConnectionSize.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.064D), Telerik.Reporting.Drawing.Unit.Inch(0.14D));
            this.tblConnectionSize.Name = "tblConnectionSize";
            detailTableGroup7.Groupings.Add(new Telerik.Reporting.Grouping(null));
            detailTableGroup7.Name = "detailTableGroup7";
            this.tblConnectionSize.RowGroups.Add(detailTableGroup7);
            this.tblConnectionSize.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.66D), Telerik.Reporting.Drawing.Unit.Inch(0.224D));
            this.tblConnectionSize.Style.Visible = false;
            this.textBox87.Name = "textBox87";
            this.textBox87.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.22D), Telerik.Reporting.Drawing.Unit.Inch(0.112D));
            this.textBox87.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            this.textBox87.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBox87.StyleName = "";
            this.textBox87.Value = "= Fields.System";
            this.textBox80.Name = "textBox80";
            this.textBox80.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.22D), Telerik.Reporting.Drawing.Unit.Inch(0.112D));
            this.textBox80.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            this.textBox80.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBox80.StyleName = "";
            this.textBox80.Value = "= Fields.SuctionLine";
            this.textBox82.Name = "textBox82";
            this.textBox82.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.22D), Telerik.Reporting.Drawing.Unit.Inch(0.112D));
            this.textBox82.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            this.textBox82.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBox82.StyleName = "";
            this.textBox82.Value = "= Fields.LiquidLine";
            this.textBox219.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.06D), Telerik.Reporting.Drawing.Unit.Inch(0.7D));
            this.textBox219.Name = "textBox219";
            this.textBox219.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.731D), Telerik.Reporting.Drawing.Unit.Inch(0.1D));
            this.textBox219.Style.Font.Bold = true;
            this.textBox219.Style.Font.Italic = true;
            this.textBox219.Style.Font.Name = "Times New Roman";
            this.textBox219.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox219.Value = "=Fields.R410AServiceExistingOnlyMessage";

            this.pnlWaterSideEconomizer.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox189,
            this.tableWaterSideEconomizer});
            this.pnlWaterSideEconomizer.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.033D), Telerik.Reporting.Drawing.Unit.Inch(1.982D));
            this.pnlWaterSideEconomizer.Name = "pnlWaterSideEconomizer";
            this.pnlWaterSideEconomizer.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.985D), Telerik.Reporting.Drawing.Unit.Inch(0.278D));
            this.textBox189.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.textBox189.Name = "textBox189";
            this.textBox189.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.7D), Telerik.Reporting.Drawing.Unit.Inch(0.14D));
            this.textBox189.Style.Font.Bold = true;
            this.textBox189.Style.Font.Italic = true;
            this.textBox189.Style.Font.Name = "Times New Roman";
            this.textBox189.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox189.Value = "Waterside Economizer: ";
            this.tableWaterSideEconomizer.Bindings.Add(new Telerik.Reporting.Binding("DataSource", "= Fields.WaterSideEconomizer"));
            this.tableWaterSideEconomizer.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.9D)));
            this.tableWaterSideEconomizer.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(2D)));
            this.tableWaterSideEconomizer.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.138D)));
            this.tableWaterSideEconomizer.Body.SetCellContent(0, 0, this.textBox213);
            this.tableWaterSideEconomizer.Body.SetCellContent(0, 1, this.textBox214);
            tableGroup18.Name = "tableGroup18";
            tableGroup19.Name = "tableGroup19";
            this.tableWaterSideEconomizer.ColumnGroups.Add(tableGroup18);
            this.tableWaterSideEconomizer.ColumnGroups.Add(tableGroup19);
            this.tableWaterSideEconomizer.DataSource = this.odsNewUnitRatings;
            this.tableWaterSideEconomizer.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox213,
            this.textBox214});
            this.tableWaterSideEconomizer.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.061D), Telerik.Reporting.Drawing.Unit.Inch(0.14D));
            this.tableWaterSideEconomizer.Name = "tableWaterSideEconomizer";
            detailTableGroup8.Groupings.Add(new Telerik.Reporting.Grouping(null));
            detailTableGroup8.Name = "detailTableGroup8";
            this.tableWaterSideEconomizer.RowGroups.Add(detailTableGroup8);
            this.tableWaterSideEconomizer.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.9D), Telerik.Reporting.Drawing.Unit.Inch(0.138D));
            this.textBox213.Name = "textBox213";
            this.textBox213.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.9D), Telerik.Reporting.Drawing.Unit.Inch(0.138D));
            this.textBox213.Style.Font.Italic = false;
            this.textBox213.Style.Font.Name = "Times New Roman";
            this.textBox213.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox213.StyleName = "";
            this.textBox213.Value = "= Fields.Name";
            this.textBox214.Name = "textBox214";
            this.textBox214.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2D), Telerik.Reporting.Drawing.Unit.Inch(0.138D));
            this.textBox214.Style.Font.Italic = true;
            this.textBox214.Style.Font.Name = "Times New Roman";
            this.textBox214.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox214.StyleName = "";
            this.textBox214.Value = "= Fields.Value";


            this.srptHeatpumpRating.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(11.7D));
            this.srptHeatpumpRating.Name = "srptHeatpumpRating";
            typeReportSource7.Parameters.Add(new Telerik.Reporting.Parameter("paraOrderGuid", "= Fields.OrderGuid"));
            typeReportSource7.Parameters.Add(new Telerik.Reporting.Parameter("paraOrderDetailGuid", "= Fields.OrderDetailGuid"));
            typeReportSource7.TypeName = "QUANOTO.Engine.Report.Ecat.HeatPumpRating, QUANOTO.Engine.Report, Version=6.0.12.0, Cult" +
    "ure=neutral, PublicKeyToken=null";
            this.srptHeatpumpRating.ReportSource = typeReportSource7;
            this.srptHeatpumpRating.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(7.993D), Telerik.Reporting.Drawing.Unit.Inch(0.12D));

            this.srptChillerUnitRating.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(11.9D));
            this.srptChillerUnitRating.Name = "srptChillerUnitRating";
            typeReportSource8.Parameters.Add(new Telerik.Reporting.Parameter("paraOrderGuid", "= Fields.OrderGuid"));
            typeReportSource8.Parameters.Add(new Telerik.Reporting.Parameter("paraOrderDetailGuid", "= Fields.OrderDetailGuid"));
            typeReportSource8.TypeName = "QUANOTO.Engine.Report.Ecat.ChillerUnitRating, QUANOTO.Engine.Report, Version=1.0.0.0, C" +
    "ulture=neutral, PublicKeyToken=null";
            this.srptChillerUnitRating.ReportSource = typeReportSource8;
            this.srptChillerUnitRating.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(7.993D), Telerik.Reporting.Drawing.Unit.Inch(0.12D));
            // 
            // srptEnergyRecovery
            // 

            this.srptEnergyRecovery.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.043D), Telerik.Reporting.Drawing.Unit.Inch(12.1D));
            this.srptEnergyRecovery.Name = "srptEnergyRecovery";
            typeReportSource9.Parameters.Add(new Telerik.Reporting.Parameter("paraOrderGuid", "= Fields.OrderGuid"));
            typeReportSource9.Parameters.Add(new Telerik.Reporting.Parameter("paraOrderDetailGuid", "= Fields.OrderDetailGuid"));
            typeReportSource9.TypeName = "QUANOTO.Engine.Report.Ecat.RecoveryRating, QUANOTO.Engine.Report, Version=6.0.8.0, Cult" +
    "ure=neutral, PublicKeyToken=null";
            this.srptEnergyRecovery.ReportSource = typeReportSource9;
            this.srptEnergyRecovery.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(7.993D), Telerik.Reporting.Drawing.Unit.Inch(0.1D));
            // 
            // srptLineSizing
            // 
            this.srptLineSizing.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.007D), Telerik.Reporting.Drawing.Unit.Inch(12.200D));
            this.srptLineSizing.Name = "srptLineSizing";
            typeReportSource10.Parameters.Add(new Telerik.Reporting.Parameter("paraOrderGuid", "=Fields.OrderGuid"));
            typeReportSource10.Parameters.Add(new Telerik.Reporting.Parameter("paraOrderDetailGuid", "=Fields.OrderDetailGuid"));
            typeReportSource10.TypeName = "QUANOTO.Engine.Report.Ecat.LineSizing, QUANOTO.Engine.Report, Version=6.0.35.0, Cultur" +
    "e=neutral, PublicKeyToken=null";
            this.srptLineSizing.ReportSource = typeReportSource10;
            this.srptLineSizing.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(7.993D), Telerik.Reporting.Drawing.Unit.Inch(0.1D));

            this.pnlCUConnectionSizes.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox146,
            this.tblCUConnectionSizes});
            this.pnlCUConnectionSizes.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(8.9D));
            this.pnlCUConnectionSizes.Name = "pnlCUConnectionSizes";
            this.pnlCUConnectionSizes.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(5.724D), Telerik.Reporting.Drawing.Unit.Inch(0.365D));
            this.textBox146.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.063D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.textBox146.Name = "textBox146";
            this.textBox146.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.01D), Telerik.Reporting.Drawing.Unit.Inch(0.14D));
            this.textBox146.Style.Font.Bold = true;
            this.textBox146.Style.Font.Italic = true;
            this.textBox146.Style.Font.Name = "Times New Roman";
            this.textBox146.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox146.Value = "Condensing Unit Connection Sizes";
            this.tblCUConnectionSizes.Bindings.Add(new Telerik.Reporting.Binding("DataSource", "= Fields.CURatingConnectionSizes"));
            this.tblCUConnectionSizes.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.004D)));
            this.tblCUConnectionSizes.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.004D)));
            this.tblCUConnectionSizes.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.004D)));
            this.tblCUConnectionSizes.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.823D)));
            this.tblCUConnectionSizes.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.823D)));
            this.tblCUConnectionSizes.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.112D)));
            this.tblCUConnectionSizes.Body.SetCellContent(0, 0, this.textBox147);
            this.tblCUConnectionSizes.Body.SetCellContent(0, 1, this.textBox148);
            this.tblCUConnectionSizes.Body.SetCellContent(0, 2, this.textBox149);
            this.tblCUConnectionSizes.Body.SetCellContent(0, 3, this.textBox154);
            this.tblCUConnectionSizes.Body.SetCellContent(0, 4, this.textBox156);
            tableGroup15_.Name = "tableGroup15";
            tableGroup15_.ReportItem = this.textBox150;
            tableGroup16_.Name = "tableGroup16";
            tableGroup16_.ReportItem = this.textBox151;
            tableGroup17_.Name = "tableGroup17";
            tableGroup17_.ReportItem = this.textBox152;
            group29.Name = "group29";
            group29.ReportItem = this.textBox153;
            group30.Name = "group30";
            group30.ReportItem = this.textBox155;
            this.tblCUConnectionSizes.ColumnGroups.Add(tableGroup15_);
            this.tblCUConnectionSizes.ColumnGroups.Add(tableGroup16_);
            this.tblCUConnectionSizes.ColumnGroups.Add(tableGroup17_);
            this.tblCUConnectionSizes.ColumnGroups.Add(group29);
            this.tblCUConnectionSizes.ColumnGroups.Add(group30);
            this.tblCUConnectionSizes.DataSource = this.odsNewUnitRatings;
            this.tblCUConnectionSizes.Items.AddRange(new Telerik.Reporting.ReportItemBase[] { this.textBox147, this.textBox148, this.textBox149, this.textBox154, this.textBox156, this.textBox150, this.textBox151, this.textBox152, this.textBox153, this.textBox155 });
            this.tblCUConnectionSizes.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.064D), Telerik.Reporting.Drawing.Unit.Inch(0.14D));
            this.tblCUConnectionSizes.Name = "tblCUConnectionSizes";
            detailTableGroup7_.Groupings.Add(new Telerik.Reporting.Grouping(null));
            detailTableGroup7_.Name = "detailTableGroup7";
            this.tblCUConnectionSizes.RowGroups.Add(detailTableGroup7_);
            this.tblCUConnectionSizes.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(4.658D), Telerik.Reporting.Drawing.Unit.Inch(0.224D));

            this.textBox147.Name = "textBox147";
            this.textBox147.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.004D), Telerik.Reporting.Drawing.Unit.Inch(0.112D));
            this.textBox147.Style.Font.Name = "Times New Roman";
            this.textBox147.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox147.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBox147.StyleName = "";
            this.textBox147.Value = "= Fields.System";
            this.textBox148.Name = "textBox148";
            this.textBox148.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.004D), Telerik.Reporting.Drawing.Unit.Inch(0.112D));
            this.textBox148.Style.Font.Name = "Times New Roman";
            this.textBox148.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox148.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBox148.StyleName = "";
            this.textBox148.Value = "= Fields.SuctionLine";
            this.textBox149.Name = "textBox149";
            this.textBox149.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.004D), Telerik.Reporting.Drawing.Unit.Inch(0.112D));
            this.textBox149.Style.Font.Name = "Times New Roman";
            this.textBox149.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox149.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBox149.StyleName = "";
            this.textBox149.Value = "= Fields.LiquidLine";
            this.textBox154.CanShrink = true;
            this.textBox154.Name = "textBox154";
            this.textBox154.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.823D), Telerik.Reporting.Drawing.Unit.Inch(0.112D));
            this.textBox154.Style.Font.Name = "Times New Roman";
            this.textBox154.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox154.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBox154.StyleName = "";
            this.textBox154.Value = "= Fields.HotGasBypass";
            this.textBox156.Name = "textBox156";
            this.textBox156.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.823D), Telerik.Reporting.Drawing.Unit.Inch(0.112D));
            this.textBox156.Style.Font.Name = "Times New Roman";
            this.textBox156.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox156.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBox156.StyleName = "";
            this.textBox156.Value = "= Fields.HotGasReheat";

            this.textBox217.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.027D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.textBox217.Name = "textBox217";
            this.textBox217.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.973D), Telerik.Reporting.Drawing.Unit.Inch(0.12D));
            this.textBox217.Style.Font.Bold = true;
            this.textBox217.Style.Font.Name = "Times New Roman";
            this.textBox217.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            this.textBox217.Value = "=\"Last Modified By:\" + Fields.LastModifiedBy";
            this.pageHeaderSection1.Height = Telerik.Reporting.Drawing.Unit.Inch(1.1D);
            this.pageHeaderSection1.Name = "pageHeaderSection1";
            this.pageHeaderSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox90,
            this.textBox83,
            this.ptbQuanotoLogo,
            this.shape1,
            this.shape2});
            // 
            // textBox90
            // 
            this.textBox90.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.299D), Telerik.Reporting.Drawing.Unit.Inch(0.6D));
            this.textBox90.Name = "textBox90";
            this.textBox90.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.701D), Telerik.Reporting.Drawing.Unit.Inch(0.4D));
            this.textBox90.Style.Font.Name = "Arial";
            this.textBox90.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.textBox90.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox90.Value = "= Fields.Header.Address + Fields.Header.EcatVersion";
            // 
            // textBox83
            // 
            this.textBox83.CanShrink = true;
            this.textBox83.Culture = new System.Globalization.CultureInfo("aa-DJ");
            this.textBox83.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.299D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.textBox83.Name = "textBox83";
            this.textBox83.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.701D), Telerik.Reporting.Drawing.Unit.Inch(0.4D));
            this.textBox83.Style.Font.Name = "Arial Black";
        }
        #endregion
    }
}
