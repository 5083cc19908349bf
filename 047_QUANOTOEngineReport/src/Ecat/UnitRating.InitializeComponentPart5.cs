/*
 * Sets the size, position, font and data binding of report items: the rating highlight tables, the
 * reheat coil panel, the circuit-2 electrical data and the cabinet sound table.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace QUANOTO.Engine.Report.Ecat
{
    using Unit = Telerik.Reporting.Drawing.Unit;
    public partial class UnitRating
    {
        #region Component Designer generated code

        /// <summary>
        /// Each table takes the records of a nested collection through a DataSource binding, and
        /// its single body row repeats once per record.
        /// </summary>
        private void InitializeComponentPart5()
        {
            TableGroup tableGroup39 = new TableGroup();
            TableGroup tableGroup40 = new TableGroup();
            TableGroup tableGroup41 = new TableGroup();
            TableGroup tableGroup42 = new TableGroup();
            TableGroup tableGroup43 = new TableGroup();
            TableGroup tableGroup44 = new TableGroup();
            TableGroup tableGroup45 = new TableGroup();
            TableGroup tableGroup46 = new TableGroup();
            TableGroup tableGroup47 = new TableGroup();
            TableGroup tableGroup48 = new TableGroup();
            TableGroup tableGroup49 = new TableGroup();
            TableGroup tableGroup50 = new TableGroup();
            TableGroup tableGroup51 = new TableGroup();
            TableGroup tableGroup52 = new TableGroup();
            TableGroup tableGroup53 = new TableGroup();
            TableGroup tableGroup54 = new TableGroup();
            TableGroup tableGroup55 = new TableGroup();
            TableGroup tableGroup56 = new TableGroup();
            TableGroup tableGroup57 = new TableGroup();
            // 
            // tableGroup39
            // 
            tableGroup39.Groupings.Add(new Grouping());
            tableGroup39.Name = "detailTableGroup9";
            this.tblNewHeatingRating.RowGroups.Add(tableGroup39);
            this.tblNewHeatingRating.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(3.9), Unit.Inch(0.114));
            // 
            // textBox129
            // 
            this.textBox129.Name = "textBox129";
            this.textBox129.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(2.3), Unit.Inch(0.114));
            this.textBox129.Style.Font.Name = "Times New Roman";
            this.textBox129.Style.Font.Size = Unit.Point(8D);
            this.textBox129.StyleName = "";
            this.textBox129.Value = "= Fields.Name";
            // 
            // textBox135
            // 
            this.textBox135.Name = "textBox135";
            this.textBox135.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(1.6), Unit.Inch(0.114));
            this.textBox135.Style.Font.Italic = true;
            this.textBox135.Style.Font.Name = "Times New Roman";
            this.textBox135.Style.Font.Size = Unit.Point(8D);
            this.textBox135.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox135.StyleName = "";
            this.textBox135.Value = "= Fields.Value";
            // 
            // txtRatingTitle
            // 
            this.txtRatingTitle.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(0D), Unit.Inch(0D));
            this.txtRatingTitle.Name = "txtRatingTitle";
            this.txtRatingTitle.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(1.739), Unit.Inch(0.14));
            this.txtRatingTitle.Style.Font.Bold = true;
            this.txtRatingTitle.Style.Font.Italic = true;
            this.txtRatingTitle.Style.Font.Name = "Times New Roman";
            this.txtRatingTitle.Style.Font.Size = Unit.Point(10D);
            this.txtRatingTitle.TextWrap = false;
            this.txtRatingTitle.Value = "Rating Information";
            // 
            // txtNewRatingNote
            // 
            this.txtNewRatingNote.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(0.054), Unit.Inch(0.368));
            this.txtNewRatingNote.Name = "txtNewRatingNote";
            this.txtNewRatingNote.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(7.539), Unit.Inch(0.14));
            this.txtNewRatingNote.Style.Font.Bold = false;
            this.txtNewRatingNote.Style.Font.Italic = true;
            this.txtNewRatingNote.Style.Font.Name = "Times New Roman";
            this.txtNewRatingNote.Style.Font.Size = Unit.Point(8D);
            this.txtNewRatingNote.TextWrap = false;
            this.txtNewRatingNote.Value = "= Fields.NewRatingPanel.NewRatingNote";
            // 
            // tblHighlightLeft
            // 
            this.tblHighlightLeft.Bindings.Add(new Binding("DataSource", "= Fields.NewRatingPanel.HighlightLeft"));
            this.tblHighlightLeft.Body.Columns.Add(new TableBodyColumn(Unit.Inch(2.3)));
            this.tblHighlightLeft.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6)));
            this.tblHighlightLeft.Body.Rows.Add(new TableBodyRow(Unit.Inch(0.114)));
            this.tblHighlightLeft.Body.SetCellContent(0, 0, this.textBox137);
            this.tblHighlightLeft.Body.SetCellContent(0, 1, this.textBox140);
            tableGroup40.Name = "tableGroup20";
            tableGroup41.Name = "tableGroup21";
            this.tblHighlightLeft.ColumnGroups.Add(tableGroup40);
            this.tblHighlightLeft.ColumnGroups.Add(tableGroup41);
            this.tblHighlightLeft.DataSource = this.odsNewUnitRatings;
            this.tblHighlightLeft.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox137,
            this.textBox140});
            this.tblHighlightLeft.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(0.06), Unit.Inch(0.6));
            this.tblHighlightLeft.Name = "tblHighlightLeft";
            tableGroup42.Groupings.Add(new Grouping());
            tableGroup42.Name = "detailTableGroup9";
            this.tblHighlightLeft.RowGroups.Add(tableGroup42);
            this.tblHighlightLeft.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(3.9), Unit.Inch(0.114));
            // 
            // textBox137
            // 
            this.textBox137.Name = "textBox137";
            this.textBox137.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(2.3), Unit.Inch(0.114));
            this.textBox137.Style.Font.Bold = true;
            this.textBox137.Style.Font.Name = "Times New Roman";
            this.textBox137.Style.Font.Size = Unit.Point(8D);
            this.textBox137.StyleName = "";
            this.textBox137.Value = "= Fields.Name";
            // 
            // textBox140
            // 
            this.textBox140.Name = "textBox140";
            this.textBox140.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(1.6), Unit.Inch(0.114));
            this.textBox140.Style.Font.Bold = true;
            this.textBox140.Style.Font.Italic = true;
            this.textBox140.Style.Font.Name = "Times New Roman";
            this.textBox140.Style.Font.Size = Unit.Point(8D);
            this.textBox140.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox140.StyleName = "";
            this.textBox140.Value = "= Fields.Value";
            // 
            // tblHighlightRight
            // 
            this.tblHighlightRight.Bindings.Add(new Binding("DataSource", "= Fields.NewRatingPanel.HighlightRight"));
            this.tblHighlightRight.Body.Columns.Add(new TableBodyColumn(Unit.Inch(2.3)));
            this.tblHighlightRight.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.6)));
            this.tblHighlightRight.Body.Rows.Add(new TableBodyRow(Unit.Inch(0.114)));
            this.tblHighlightRight.Body.SetCellContent(0, 0, this.textBox141);
            this.tblHighlightRight.Body.SetCellContent(0, 1, this.textBox142);
            tableGroup43.Name = "tableGroup20";
            tableGroup44.Name = "tableGroup21";
            this.tblHighlightRight.ColumnGroups.Add(tableGroup43);
            this.tblHighlightRight.ColumnGroups.Add(tableGroup44);
            this.tblHighlightRight.DataSource = this.odsNewUnitRatings;
            this.tblHighlightRight.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox141,
            this.textBox142});
            this.tblHighlightRight.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(4.074), Unit.Inch(0.6));
            this.tblHighlightRight.Name = "tblHighlightRight";
            tableGroup45.Groupings.Add(new Grouping());
            tableGroup45.Name = "detailTableGroup9";
            this.tblHighlightRight.RowGroups.Add(tableGroup45);
            this.tblHighlightRight.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(3.9), Unit.Inch(0.114));
            // 
            // textBox141
            // 
            this.textBox141.Name = "textBox141";
            this.textBox141.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(2.3), Unit.Inch(0.114));
            this.textBox141.Style.Font.Bold = true;
            this.textBox141.Style.Font.Name = "Times New Roman";
            this.textBox141.Style.Font.Size = Unit.Point(8D);
            this.textBox141.StyleName = "";
            this.textBox141.Value = "= Fields.Name";
            // 
            // textBox142
            // 
            this.textBox142.Name = "textBox142";
            this.textBox142.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(1.6), Unit.Inch(0.114));
            this.textBox142.Style.Font.Bold = true;
            this.textBox142.Style.Font.Italic = true;
            this.textBox142.Style.Font.Name = "Times New Roman";
            this.textBox142.Style.Font.Size = Unit.Point(8D);
            this.textBox142.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox142.StyleName = "";
            this.textBox142.Value = "= Fields.Value";
            // 
            // pnlReheatCoil
            // 
            this.pnlReheatCoil.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox92,
            this.tblReheatCoil});
            this.pnlReheatCoil.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(4.024), Unit.Inch(2.26));
            this.pnlReheatCoil.Name = "pnlReheatCoil";
            this.pnlReheatCoil.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(3.985), Unit.Inch(0.278));
            // 
            // textBox92
            // 
            this.textBox92.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(0.009), Unit.Inch(0D));
            this.textBox92.Name = "textBox92";
            this.textBox92.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(1.7), Unit.Inch(0.14));
            this.textBox92.Style.Font.Bold = true;
            this.textBox92.Style.Font.Italic = true;
            this.textBox92.Style.Font.Name = "Times New Roman";
            this.textBox92.Style.Font.Size = Unit.Point(10D);
            this.textBox92.Value = "Re-heat Coil: ";
            // 
            // tblReheatCoil
            // 
            this.tblReheatCoil.Bindings.Add(new Binding("DataSource", "= Fields.ReheatCoil"));
            this.tblReheatCoil.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.9)));
            this.tblReheatCoil.Body.Columns.Add(new TableBodyColumn(Unit.Inch(2)));
            this.tblReheatCoil.Body.Rows.Add(new TableBodyRow(Unit.Inch(0.138)));
            this.tblReheatCoil.Body.SetCellContent(0, 0, this.textBox105);
            this.tblReheatCoil.Body.SetCellContent(0, 1, this.textBox145);
            tableGroup46.Name = "tableGroup18";
            tableGroup47.Name = "tableGroup19";
            this.tblReheatCoil.ColumnGroups.Add(tableGroup46);
            this.tblReheatCoil.ColumnGroups.Add(tableGroup47);
            this.tblReheatCoil.DataSource = this.odsNewUnitRatings;
            this.tblReheatCoil.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox105,
            this.textBox145});
            this.tblReheatCoil.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(0D), Unit.Inch(0.14));
            this.tblReheatCoil.Name = "tblReheatCoil";
            tableGroup48.Groupings.Add(new Grouping());
            tableGroup48.Name = "detailTableGroup8";
            this.tblReheatCoil.RowGroups.Add(tableGroup48);
            this.tblReheatCoil.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(3.9), Unit.Inch(0.138));
            // 
            // textBox105
            // 
            this.textBox105.Name = "textBox105";
            this.textBox105.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(1.9), Unit.Inch(0.138));
            this.textBox105.Style.Font.Italic = false;
            this.textBox105.Style.Font.Name = "Times New Roman";
            this.textBox105.Style.Font.Size = Unit.Point(8D);
            this.textBox105.StyleName = "";
            this.textBox105.Value = "= Fields.Name";
            // 
            // textBox145
            // 
            this.textBox145.Name = "textBox145";
            this.textBox145.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(2D), Unit.Inch(0.138));
            this.textBox145.Style.Font.Italic = true;
            this.textBox145.Style.Font.Name = "Times New Roman";
            this.textBox145.Style.Font.Size = Unit.Point(8D);
            this.textBox145.StyleName = "";
            this.textBox145.Value = "= Fields.Value";
            // 
            // pnlElectricalData2
            // 
            this.pnlElectricalData2.CanShrink = true;
            this.pnlElectricalData2.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox16,
            this.textBox18,
            this.textBox176,
            this.textBox177,
            this.textBox178,
            this.table3,
            this.textBox195,
            this.textBox196,
            this.textBox197,
            this.textBox198,
            this.pnlSplitCUElectricalData2,
            this.textBox210,
            this.textBox211});
            this.pnlElectricalData2.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(0D), Unit.Inch(6.4));
            this.pnlElectricalData2.Name = "pnlElectricalData2";
            this.pnlElectricalData2.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(8.008), Unit.Inch(1.153));
            this.pnlElectricalData2.Style.Visible = true;
            // 
            // textBox16
            // 
            this.textBox16.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(0D), Unit.Inch(0D));
            this.textBox16.Name = "textBox16";
            this.textBox16.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(1.4), Unit.Inch(0.14));
            this.textBox16.Style.Font.Bold = true;
            this.textBox16.Style.Font.Italic = true;
            this.textBox16.Style.Font.Name = "Times New Roman";
            this.textBox16.Style.Font.Size = Unit.Point(10D);
            this.textBox16.Value = "Circuit 2";
            // 
            // textBox18
            // 
            this.textBox18.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(0.064), Unit.Inch(0.14));
            this.textBox18.Name = "textBox18";
            this.textBox18.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(1.597), Unit.Inch(0.104));
            this.textBox18.Style.Font.Name = "Times New Roman";
            this.textBox18.Style.Font.Size = Unit.Point(8D);
            this.textBox18.Value = "Rating:";
            // 
            // textBox176
            // 
            this.textBox176.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(0.064), Unit.Inch(0.244));
            this.textBox176.Name = "textBox176";
            this.textBox176.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(1.597), Unit.Inch(0.104));
            this.textBox176.Style.Font.Name = "Times New Roman";
            this.textBox176.Style.Font.Size = Unit.Point(8D);
            this.textBox176.Value = "Unit FLA:";
            // 
            // textBox177
            // 
            this.textBox177.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(4.079), Unit.Inch(0.14));
            this.textBox177.Name = "textBox177";
            this.textBox177.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(1.921), Unit.Inch(0.104));
            this.textBox177.Style.Font.Name = "Times New Roman";
            this.textBox177.Style.Font.Size = Unit.Point(8D);
            this.textBox177.Value = "Minimum Circuit Amp:";
            // 
            // textBox178
            // 
            this.textBox178.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(4.079), Unit.Inch(0.244));
            this.textBox178.Name = "textBox178";
            this.textBox178.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(1.921), Unit.Inch(0.104));
            this.textBox178.Style.Font.Name = "Times New Roman";
            this.textBox178.Style.Font.Size = Unit.Point(8D);
            this.textBox178.Value = "Maximum Overcurrent:";
            // 
            // table3
            // 
            this.table3.Bindings.Add(new Binding("DataSource", "= Fields.ElectricalDataTable2"));
            this.table3.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.4)));
            this.table3.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.8)));
            this.table3.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.8)));
            this.table3.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.8)));
            this.table3.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.8)));
            this.table3.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.8)));
            this.table3.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.8)));
            this.table3.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.8)));
            this.table3.Body.Rows.Add(new TableBodyRow(Unit.Inch(0.104)));
            this.table3.Body.SetCellContent(0, 0, this.textBox179);
            this.table3.Body.SetCellContent(0, 1, this.textBox180);
            this.table3.Body.SetCellContent(0, 2, this.textBox181);
            this.table3.Body.SetCellContent(0, 3, this.textBox182);
            this.table3.Body.SetCellContent(0, 4, this.textBox183);
            this.table3.Body.SetCellContent(0, 5, this.textBox184);
            this.table3.Body.SetCellContent(0, 6, this.textBox185);
            this.table3.Body.SetCellContent(0, 7, this.textBox186);
            tableGroup49.Name = "tableGroup9";
            tableGroup49.ReportItem = this.textBox187;
            tableGroup50.Name = "tableGroup10";
            tableGroup50.ReportItem = this.textBox188;
            tableGroup51.Name = "tableGroup11";
            tableGroup51.ReportItem = this.textBoxElectricalDataTable2HPheader;
            tableGroup52.Name = "group3";
            tableGroup52.ReportItem = this.textBox190;
            tableGroup53.Name = "group4";
            tableGroup53.ReportItem = this.textBox191;
            tableGroup54.Name = "group5";
            tableGroup54.ReportItem = this.textBox192;
            tableGroup55.Name = "group6";
            tableGroup55.ReportItem = this.textBox193;
            tableGroup56.Name = "group7";
            tableGroup56.ReportItem = this.textBox194;
            this.table3.ColumnGroups.Add(tableGroup49);
            this.table3.ColumnGroups.Add(tableGroup50);
            this.table3.ColumnGroups.Add(tableGroup51);
            this.table3.ColumnGroups.Add(tableGroup52);
            this.table3.ColumnGroups.Add(tableGroup53);
            this.table3.ColumnGroups.Add(tableGroup54);
            this.table3.ColumnGroups.Add(tableGroup55);
            this.table3.ColumnGroups.Add(tableGroup56);
            this.table3.DataSource = this.odsNewUnitRatings;
            this.table3.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox179,
            this.textBox180,
            this.textBox181,
            this.textBox182,
            this.textBox183,
            this.textBox184,
            this.textBox185,
            this.textBox186,
            this.textBox187,
            this.textBox188,
            this.textBoxElectricalDataTable2HPheader,
            this.textBox190,
            this.textBox191,
            this.textBox192,
            this.textBox193,
            this.textBox194});
            this.table3.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(0.054), Unit.Inch(0.945));
            this.table3.Name = "table3";
            tableGroup57.Groupings.Add(new Grouping());
            tableGroup57.Name = "detailTableGroup5";
            this.table3.RowGroups.Add(tableGroup57);
            this.table3.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(7D), Unit.Inch(0.208));
            // 
            // textBox179
            // 
            this.textBox179.Name = "textBox179";
            this.textBox179.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(1.4), Unit.Inch(0.104));
            this.textBox179.Style.Font.Italic = false;
            this.textBox179.Style.Font.Name = "Times New Roman";
            this.textBox179.Style.Font.Size = Unit.Point(8D);
            this.textBox179.StyleName = "";
            this.textBox179.Value = "= Fields.Categories";
            // 
            // textBox180
            // 
            this.textBox180.Name = "textBox180";
            this.textBox180.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.8), Unit.Inch(0.104));
            this.textBox180.Style.Font.Name = "Times New Roman";
            this.textBox180.Style.Font.Size = Unit.Point(8D);
            this.textBox180.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox180.StyleName = "";
            this.textBox180.Value = "= Fields.Qty";
            // 
            // textBox181
            // 
            this.textBox181.Name = "textBox181";
            this.textBox181.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.8), Unit.Inch(0.104));
            this.textBox181.Style.Font.Name = "Times New Roman";
            this.textBox181.Style.Font.Size = Unit.Point(8D);
            this.textBox181.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox181.StyleName = "";
            this.textBox181.Value = "= Fields.HP";
            // 
            // textBox182
            // 
            this.textBox182.Name = "textBox182";
            this.textBox182.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.8), Unit.Inch(0.104));
            this.textBox182.Style.Font.Name = "Times New Roman";
            this.textBox182.Style.Font.Size = Unit.Point(8D);
            this.textBox182.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox182.StyleName = "";
            this.textBox182.Value = "= Fields.Vac";
            // 
            // textBox183
            // 
            this.textBox183.Name = "textBox183";
            this.textBox183.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.8), Unit.Inch(0.104));
            this.textBox183.Style.Font.Name = "Times New Roman";
            this.textBox183.Style.Font.Size = Unit.Point(8D);
            this.textBox183.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox183.StyleName = "";
            this.textBox183.Value = "= Fields.Phase";
            // 
            // textBox184
            // 
            this.textBox184.Name = "textBox184";
            this.textBox184.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.8), Unit.Inch(0.104));
            this.textBox184.Style.Font.Name = "Times New Roman";
            this.textBox184.Style.Font.Size = Unit.Point(8D);
            this.textBox184.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox184.StyleName = "";
            this.textBox184.Value = "= Fields.RPM";
            // 
            // textBox185
            // 
            this.textBox185.Name = "textBox185";
            this.textBox185.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.8), Unit.Inch(0.104));
            this.textBox185.Style.Font.Name = "Times New Roman";
            this.textBox185.Style.Font.Size = Unit.Point(8D);
            this.textBox185.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox185.StyleName = "";
            this.textBox185.Value = "= Fields.FLA";
            // 
            // textBox186
            // 
            this.textBox186.Name = "textBox186";
            this.textBox186.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.8), Unit.Inch(0.104));
            this.textBox186.Style.Font.Name = "Times New Roman";
            this.textBox186.Style.Font.Size = Unit.Point(8D);
            this.textBox186.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox186.StyleName = "";
            this.textBox186.Value = "= Fields.RLA";
            // 
            // textBox195
            // 
            this.textBox195.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(1.664), Unit.Inch(0.14));
            this.textBox195.Name = "textBox195";
            this.textBox195.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(2.311), Unit.Inch(0.104));
            this.textBox195.Style.Font.Italic = true;
            this.textBox195.Style.Font.Name = "Times New Roman";
            this.textBox195.Style.Font.Size = Unit.Point(8D);
            this.textBox195.Value = "= Fields.ElectricalData2.Rating";
            // 
            // textBox196
            // 
            this.textBox196.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(1.664), Unit.Inch(0.244));
            this.textBox196.Name = "textBox196";
            this.textBox196.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(2.311), Unit.Inch(0.104));
            this.textBox196.Style.Font.Italic = true;
            this.textBox196.Style.Font.Name = "Times New Roman";
            this.textBox196.Style.Font.Size = Unit.Point(8D);
            this.textBox196.Value = "= Fields.ElectricalData2.UnitFLA";
            // 
            // textBox197
            // 
            this.textBox197.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(6D), Unit.Inch(0.14));
            this.textBox197.Name = "textBox197";
            this.textBox197.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(2D), Unit.Inch(0.104));
            this.textBox197.Style.Font.Italic = true;
            this.textBox197.Style.Font.Name = "Times New Roman";
            this.textBox197.Style.Font.Size = Unit.Point(8D);
            this.textBox197.Value = "= Fields.ElectricalData2.MinimumCircuitAmp";
            // 
            // textBox198
            // 
            this.textBox198.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(6D), Unit.Inch(0.244));
            this.textBox198.Name = "textBox198";
            this.textBox198.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(2D), Unit.Inch(0.104));
            this.textBox198.Style.Font.Italic = true;
            this.textBox198.Style.Font.Name = "Times New Roman";
            this.textBox198.Style.Font.Size = Unit.Point(8D);
            this.textBox198.Value = "= Fields.ElectricalData2.MaximumOvercurrent";
            // 
            // pnlSplitCUElectricalData2
            // 
            this.pnlSplitCUElectricalData2.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox199,
            this.textBox200,
            this.textBox201,
            this.textBox202,
            this.textBox203,
            this.textBox204,
            this.textBox205,
            this.textBox206,
            this.textBox207,
            this.textBox208,
            this.textBox209});
            this.pnlSplitCUElectricalData2.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(0.06), Unit.Inch(0.452));
            this.pnlSplitCUElectricalData2.Name = "pnlSplitCUElectricalData2";
            this.pnlSplitCUElectricalData2.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(7.939), Unit.Inch(0.452));
            // 
            // textBox199
            // 
            this.textBox199.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(0D), Unit.Inch(0D));
            this.textBox199.Name = "textBox199";
            this.textBox199.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(1.4), Unit.Inch(0.14));
            this.textBox199.Style.Font.Bold = true;
            this.textBox199.Style.Font.Italic = true;
            this.textBox199.Style.Font.Name = "Times New Roman";
            this.textBox199.Style.Font.Size = Unit.Point(10D);
            this.textBox199.Value = "CU Electrical Data";
            // 
            // textBox200
            // 
            this.textBox200.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(0.003), Unit.Inch(0.14));
            this.textBox200.Name = "textBox200";
            this.textBox200.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(1.597), Unit.Inch(0.104));
            this.textBox200.Style.Font.Name = "Times New Roman";
            this.textBox200.Style.Font.Size = Unit.Point(8D);
            this.textBox200.Value = "Rating:";
            // 
            // textBox201
            // 
            this.textBox201.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(5.939), Unit.Inch(0.14));
            this.textBox201.Name = "textBox201";
            this.textBox201.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(2D), Unit.Inch(0.104));
            this.textBox201.Style.Font.Italic = true;
            this.textBox201.Style.Font.Name = "Times New Roman";
            this.textBox201.Style.Font.Size = Unit.Point(8D);
            this.textBox201.Value = "= Fields.CUElectricalData2.MinimumCircuitAmp";
            // 
            // textBox202
            // 
            this.textBox202.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(1.603), Unit.Inch(0.244));
            this.textBox202.Name = "textBox202";
            this.textBox202.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(2.311), Unit.Inch(0.104));
            this.textBox202.Style.Font.Italic = true;
            this.textBox202.Style.Font.Name = "Times New Roman";
            this.textBox202.Style.Font.Size = Unit.Point(8D);
            this.textBox202.Value = "= Fields.CUElectricalData2.UnitFLA";
            // 
            // textBox203
            // 
            this.textBox203.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(1.603), Unit.Inch(0.14));
            this.textBox203.Name = "textBox203";
            this.textBox203.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(2.311), Unit.Inch(0.104));
            this.textBox203.Style.Font.Italic = true;
            this.textBox203.Style.Font.Name = "Times New Roman";
            this.textBox203.Style.Font.Size = Unit.Point(8D);
            this.textBox203.Value = "= Fields.CUElectricalData2.Rating";
            // 
            // textBox204
            // 
            this.textBox204.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(4.018), Unit.Inch(0.244));
            this.textBox204.Name = "textBox204";
            this.textBox204.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(1.921), Unit.Inch(0.104));
            this.textBox204.Style.Font.Name = "Times New Roman";
            this.textBox204.Style.Font.Size = Unit.Point(8D);
            this.textBox204.Value = "Maximum Overcurrent:";
            // 
            // textBox205
            // 
            this.textBox205.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(4.018), Unit.Inch(0.14));
            this.textBox205.Name = "textBox205";
            this.textBox205.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(1.921), Unit.Inch(0.104));
            this.textBox205.Style.Font.Name = "Times New Roman";
            this.textBox205.Style.Font.Size = Unit.Point(8D);
            this.textBox205.Value = "Minimum Circuit Amp:";
            // 
            // textBox206
            // 
            this.textBox206.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(0.003), Unit.Inch(0.244));
            this.textBox206.Name = "textBox206";
            this.textBox206.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(1.597), Unit.Inch(0.104));
            this.textBox206.Style.Font.Name = "Times New Roman";
            this.textBox206.Style.Font.Size = Unit.Point(8D);
            this.textBox206.Value = "Unit FLA:";
            // 
            // textBox207
            // 
            this.textBox207.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(5.939), Unit.Inch(0.244));
            this.textBox207.Name = "textBox207";
            this.textBox207.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(2D), Unit.Inch(0.104));
            this.textBox207.Style.Font.Italic = true;
            this.textBox207.Style.Font.Name = "Times New Roman";
            this.textBox207.Style.Font.Size = Unit.Point(8D);
            this.textBox207.Value = "= Fields.CUElectricalData2.MaximumOvercurrent";
            // 
            // textBox208
            // 
            this.textBox208.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(0.003), Unit.Inch(0.348));
            this.textBox208.Name = "textBox208";
            this.textBox208.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(1.597), Unit.Inch(0.104));
            this.textBox208.Style.Font.Name = "Times New Roman";
            this.textBox208.Style.Font.Size = Unit.Point(8D);
            this.textBox208.Value = "SCCR: ";
            // 
            // textBox209
            // 
            this.textBox209.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(1.603), Unit.Inch(0.348));
            this.textBox209.Name = "textBox209";
            this.textBox209.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(2.311), Unit.Inch(0.104));
            this.textBox209.Style.Font.Italic = true;
            this.textBox209.Style.Font.Name = "Times New Roman";
            this.textBox209.Style.Font.Size = Unit.Point(8D);
            this.textBox209.Value = "= Fields.CUElectricalData2.SCCR";
            // 
            // textBox210
            // 
            this.textBox210.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(0.064), Unit.Inch(0.348));
            this.textBox210.Name = "textBox210";
            this.textBox210.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(1.597), Unit.Inch(0.104));
            this.textBox210.Style.Font.Name = "Times New Roman";
            this.textBox210.Style.Font.Size = Unit.Point(8D);
            this.textBox210.Value = "SCCR: ";
            // 
            // textBox211
            // 
            this.textBox211.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(1.664), Unit.Inch(0.348));
            this.textBox211.Name = "textBox211";
            this.textBox211.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(2.311), Unit.Inch(0.104));
            this.textBox211.Style.Font.Italic = true;
            this.textBox211.Style.Font.Name = "Times New Roman";
            this.textBox211.Style.Font.Size = Unit.Point(8D);
            this.textBox211.Value = "= Fields.ElectricalData2.SCCR";
            // 
            // textBox212
            // 
            this.textBox212.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(0.01), Unit.Inch(5D));
            this.textBox212.Name = "textBox212";
            this.textBox212.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(1.739), Unit.Inch(0.14));
            this.textBox212.Style.Font.Bold = true;
            this.textBox212.Style.Font.Italic = true;
            this.textBox212.Style.Font.Name = "Times New Roman";
            this.textBox212.Style.Font.Size = Unit.Point(10D);
            this.textBox212.TextWrap = false;
            this.textBox212.Value = "Electrical Data";
            // 
            // pnlCabinetSound
            // 
            this.pnlCabinetSound.CanShrink = true;
            this.pnlCabinetSound.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox48,
            this.table8,
            this.textBox71,
            this.textBox37,
            this.textBox218,
            this.pnlConnectionSize,
            this.textBox219});
            this.pnlCabinetSound.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(0D), Unit.Inch(7.7));
            this.pnlCabinetSound.Name = "pnlCabinetSound";
            this.pnlCabinetSound.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(8.008), Unit.Inch(1.165));
            this.pnlCabinetSound.Style.Visible = true;
            // 
            // textBox48
            // 
            this.textBox48.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(0D), Unit.Inch(0D));
            this.textBox48.Name = "textBox48";
            this.textBox48.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(1.888), Unit.Inch(0.14));
            this.textBox48.Style.Font.Bold = true;
            this.textBox48.Style.Font.Italic = true;
            this.textBox48.Style.Font.Name = "Times New Roman";
            this.textBox48.Style.Font.Size = Unit.Point(10D);
            this.textBox48.Value = "Cabinet Sound Power Levels*";
            // 
            // table8
            // 
            this.table8.Bindings.Add(new Binding("DataSource", "= Fields.CabinetSoundPowerLevels"));
            this.table8.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.4)));
            this.table8.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.8)));
            this.table8.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.8)));
            this.table8.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.8)));
            this.table8.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.8)));
            this.table8.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.8)));
            this.table8.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.8)));
            this.table8.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.8)));
            this.table8.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.8)));
            this.table8.Body.Rows.Add(new TableBodyRow(Unit.Inch(0.104)));
            this.table8.Body.SetCellContent(0, 0, this.textBox72);
            this.table8.Body.SetCellContent(0, 1, this.textBox55);
            this.table8.Body.SetCellContent(0, 2, this.textBox57);
            this.table8.Body.SetCellContent(0, 3, this.textBox59);
            this.table8.Body.SetCellContent(0, 4, this.textBox61);
            this.table8.Body.SetCellContent(0, 5, this.textBox63);
            this.table8.Body.SetCellContent(0, 6, this.textBox65);
            this.table8.Body.SetCellContent(0, 7, this.textBox67);
            this.table8.Body.SetCellContent(0, 8, this.textBox69);
        }
        #endregion
    }
}
