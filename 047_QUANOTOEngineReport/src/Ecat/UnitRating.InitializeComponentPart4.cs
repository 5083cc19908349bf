/*
 * Configures report layout: tables fed by odsNewUnitRatings or nested fields, plus electrical,
 * cooling and rating panels.
 */
namespace QUANOTO.Engine.Report.Ecat
{
    using System.Collections.Generic;
    using System.Drawing;
    using Telerik.Reporting;
    using Telerik.Reporting.Drawing;

    public partial class UnitRating : Telerik.Reporting.Report
    {
        #region Methods

        /// <summary>
        /// The fields configured here must already be constructed, because each statement
        /// dereferences them directly.
        /// </summary>
        private void InitializeComponentPart4()
        {
            // table7
            //
            ((System.Collections.ObjectModel.Collection<Telerik.Reporting.TableBodyColumn>)this.table7.Body.Columns).Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(0.8)));
            ((System.Collections.ObjectModel.Collection<Telerik.Reporting.TableBodyColumn>)this.table7.Body.Columns).Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(0.8)));
            ((System.Collections.ObjectModel.Collection<Telerik.Reporting.TableBodyColumn>)this.table7.Body.Columns).Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(0.8)));
            ((System.Collections.ObjectModel.Collection<Telerik.Reporting.TableBodyRow>)this.table7.Body.Rows).Add(new Telerik.Reporting.TableBodyRow(Unit.Inch(0.104)));
            this.table7.Body.SetCellContent(0, 0, this.textBox53);
            this.table7.Body.SetCellContent(0, 1, this.textBox34);
            this.table7.Body.SetCellContent(0, 2, this.textBox36);
            this.table7.Body.SetCellContent(0, 3, this.textBox38);
            this.table7.Body.SetCellContent(0, 4, this.textBox40);
            this.table7.Body.SetCellContent(0, 5, this.textBox42);
            this.table7.Body.SetCellContent(0, 6, this.textBox44);
            this.table7.Body.SetCellContent(0, 7, this.textBox46);
            var tableGroup9 = new TableGroup();
            var tableGroup10 = new TableGroup();
            var tableGroup11 = new TableGroup();
            var group3 = new TableGroup();
            var group4 = new TableGroup();
            var group5 = new TableGroup();
            var group6 = new TableGroup();
            var group7 = new TableGroup();
            tableGroup9.Name = "tableGroup9";
            tableGroup9.ReportItem = this.textBox33;
            tableGroup10.Name = "tableGroup10";
            tableGroup10.ReportItem = this.textBox35;
            tableGroup11.Name = "tableGroup11";
            tableGroup11.ReportItem = this.textBoxElectricalDataTableHPheader;
            group3.Name = "group3";
            group3.ReportItem = this.textBox39;
            group4.Name = "group4";
            group4.ReportItem = this.textBox41;
            group5.Name = "group5";
            group5.ReportItem = this.textBox43;
            group6.Name = "group6";
            group6.ReportItem = this.textBox45;
            group7.Name = "group7";
            group7.ReportItem = this.textBox47;
            this.table7.ColumnGroups.Add(tableGroup9);
            this.table7.ColumnGroups.Add(tableGroup10);
            this.table7.ColumnGroups.Add(tableGroup11);
            this.table7.ColumnGroups.Add(group3);
            this.table7.ColumnGroups.Add(group4);
            this.table7.ColumnGroups.Add(group5);
            this.table7.ColumnGroups.Add(group6);
            this.table7.ColumnGroups.Add(group7);
            this.table7.DataSource = this.odsNewUnitRatings;
            this.table7.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox53,
            this.textBox34,
            this.textBox36,
            this.textBox38,
            this.textBox40,
            this.textBox42,
            this.textBox44,
            this.textBox46,
            this.textBox33,
            this.textBox35,
            this.textBoxElectricalDataTableHPheader,
            this.textBox39,
            this.textBox41,
            this.textBox43,
            this.textBox45,
            this.textBox47});
            this.table7.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.054), Telerik.Reporting.Drawing.Unit.Inch(0.945));
            this.table7.Name = "table7";
            var tableGroup24 = new TableGroup();
            tableGroup24.Groupings.Add(new Grouping(null));
            tableGroup24.Name = "detailTableGroup5";
            this.table7.RowGroups.Add(tableGroup24);
            this.table7.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(7), Telerik.Reporting.Drawing.Unit.Inch(0.208));
            // 
            // textBox53
            // 
            this.textBox53.Name = "textBox53";
            this.textBox53.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4), Telerik.Reporting.Drawing.Unit.Inch(0.104));
            this.textBox53.Style.Font.Italic = false;
            this.textBox53.Style.Font.Name = "Times New Roman";
            this.textBox53.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8);
            this.textBox53.StyleName = "";
            this.textBox53.Value = "= Fields.Categories";
            // 
            // textBox34
            // 
            this.textBox34.Name = "textBox34";
            this.textBox34.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8), Telerik.Reporting.Drawing.Unit.Inch(0.104));
            this.textBox34.Style.Font.Name = "Times New Roman";
            this.textBox34.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8);
            this.textBox34.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox34.StyleName = "";
            this.textBox34.Value = "= Fields.Qty";
            // 
            // textBox36
            // 
            this.textBox36.Name = "textBox36";
            this.textBox36.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8), Telerik.Reporting.Drawing.Unit.Inch(0.104));
            this.textBox36.Style.Font.Name = "Times New Roman";
            this.textBox36.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8);
            this.textBox36.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox36.StyleName = "";
            this.textBox36.Value = "= Fields.HP";
            // 
            // textBox38
            // 
            this.textBox38.Name = "textBox38";
            this.textBox38.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8), Telerik.Reporting.Drawing.Unit.Inch(0.104));
            this.textBox38.Style.Font.Name = "Times New Roman";
            this.textBox38.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8);
            this.textBox38.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox38.StyleName = "";
            this.textBox38.Value = "= Fields.Vac";
            // 
            // textBox40
            // 
            this.textBox40.Name = "textBox40";
            this.textBox40.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8), Telerik.Reporting.Drawing.Unit.Inch(0.104));
            this.textBox40.Style.Font.Name = "Times New Roman";
            this.textBox40.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8);
            this.textBox40.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox40.StyleName = "";
            this.textBox40.Value = "= Fields.Phase";
            // 
            // textBox42
            // 
            this.textBox42.Name = "textBox42";
            this.textBox42.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8), Telerik.Reporting.Drawing.Unit.Inch(0.104));
            this.textBox42.Style.Font.Name = "Times New Roman";
            this.textBox42.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8);
            this.textBox42.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox42.StyleName = "";
            this.textBox42.Value = "= Fields.RPM";
            // 
            // textBox44
            // 
            this.textBox44.Name = "textBox44";
            this.textBox44.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8), Telerik.Reporting.Drawing.Unit.Inch(0.104));
            this.textBox44.Style.Font.Name = "Times New Roman";
            this.textBox44.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8);
            this.textBox44.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox44.StyleName = "";
            this.textBox44.Value = "= Fields.FLA";
            // 
            // textBox46
            // 
            this.textBox46.Name = "textBox46";
            this.textBox46.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8), Telerik.Reporting.Drawing.Unit.Inch(0.104));
            this.textBox46.Style.Font.Name = "Times New Roman";
            this.textBox46.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8);
            this.textBox46.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox46.StyleName = "";
            this.textBox46.Value = "= Fields.RLA";
            // 
            // textBox49
            // 
            this.textBox49.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.664), Telerik.Reporting.Drawing.Unit.Inch(0.14));
            this.textBox49.Name = "textBox49";
            this.textBox49.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.311), Telerik.Reporting.Drawing.Unit.Inch(0.104));
            this.textBox49.Style.Font.Italic = true;
            this.textBox49.Style.Font.Name = "Times New Roman";
            this.textBox49.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8);
            this.textBox49.Value = "= Fields.ElectricalData.Rating";
            // 
            // textBox50
            // 
            this.textBox50.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.664), Telerik.Reporting.Drawing.Unit.Inch(0.244));
            this.textBox50.Name = "textBox50";
            this.textBox50.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.311), Telerik.Reporting.Drawing.Unit.Inch(0.104));
            this.textBox50.Style.Font.Italic = true;
            this.textBox50.Style.Font.Name = "Times New Roman";
            this.textBox50.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8);
            this.textBox50.Value = "= Fields.ElectricalData.UnitFLA";
            // 
            // textBox51
            // 
            this.textBox51.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(6), Telerik.Reporting.Drawing.Unit.Inch(0.14));
            this.textBox51.Name = "textBox51";
            this.textBox51.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2), Telerik.Reporting.Drawing.Unit.Inch(0.104));
            this.textBox51.Style.Font.Italic = true;
            this.textBox51.Style.Font.Name = "Times New Roman";
            this.textBox51.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8);
            this.textBox51.Value = "= Fields.ElectricalData.MinimumCircuitAmp";
            // 
            // textBox52
            // 
            this.textBox52.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(6), Telerik.Reporting.Drawing.Unit.Inch(0.244));
            this.textBox52.Name = "textBox52";
            this.textBox52.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2), Telerik.Reporting.Drawing.Unit.Inch(0.104));
            this.textBox52.Style.Font.Italic = true;
            this.textBox52.Style.Font.Name = "Times New Roman";
            this.textBox52.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8);
            this.textBox52.Value = "= Fields.ElectricalData.MaximumOvercurrent";
            // 
            // pnlSplitCUElectricalData
            // 
            this.pnlSplitCUElectricalData.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox157,
            this.textBox165,
            this.textBox159,
            this.textBox160,
            this.textBox161,
            this.textBox162,
            this.textBox163,
            this.textBox164,
            this.textBox158,
            this.textBox172,
            this.textBox173});
            this.pnlSplitCUElectricalData.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.06), Telerik.Reporting.Drawing.Unit.Inch(0.452));
            this.pnlSplitCUElectricalData.Name = "pnlSplitCUElectricalData";
            this.pnlSplitCUElectricalData.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(7.939), Telerik.Reporting.Drawing.Unit.Inch(0.452));
            // 
            // textBox157
            // 
            this.textBox157.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0), Telerik.Reporting.Drawing.Unit.Inch(0));
            this.textBox157.Name = "textBox157";
            this.textBox157.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4), Telerik.Reporting.Drawing.Unit.Inch(0.14));
            this.textBox157.Style.Font.Bold = true;
            this.textBox157.Style.Font.Italic = true;
            this.textBox157.Style.Font.Name = "Times New Roman";
            this.textBox157.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10);
            this.textBox157.Value = "CU Electrical Data";
            // 
            // textBox165
            // 
            this.textBox165.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.003), Telerik.Reporting.Drawing.Unit.Inch(0.14));
            this.textBox165.Name = "textBox165";
            this.textBox165.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.597), Telerik.Reporting.Drawing.Unit.Inch(0.104));
            this.textBox165.Style.Font.Name = "Times New Roman";
            this.textBox165.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8);
            this.textBox165.Value = "Rating:";
            // 
            // textBox159
            // 
            this.textBox159.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(5.939), Telerik.Reporting.Drawing.Unit.Inch(0.14));
            this.textBox159.Name = "textBox159";
            this.textBox159.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2), Telerik.Reporting.Drawing.Unit.Inch(0.104));
            this.textBox159.Style.Font.Italic = true;
            this.textBox159.Style.Font.Name = "Times New Roman";
            this.textBox159.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8);
            this.textBox159.Value = "= Fields.CUElectricalData.MinimumCircuitAmp";
            // 
            // textBox160
            // 
            this.textBox160.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.603), Telerik.Reporting.Drawing.Unit.Inch(0.244));
            this.textBox160.Name = "textBox160";
            this.textBox160.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.311), Telerik.Reporting.Drawing.Unit.Inch(0.104));
            this.textBox160.Style.Font.Italic = true;
            this.textBox160.Style.Font.Name = "Times New Roman";
            this.textBox160.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8);
            this.textBox160.Value = "= Fields.CUElectricalData.UnitFLA";
            // 
            // textBox161
            // 
            this.textBox161.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.603), Telerik.Reporting.Drawing.Unit.Inch(0.14));
            this.textBox161.Name = "textBox161";
            this.textBox161.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.311), Telerik.Reporting.Drawing.Unit.Inch(0.104));
            this.textBox161.Style.Font.Italic = true;
            this.textBox161.Style.Font.Name = "Times New Roman";
            this.textBox161.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8);
            this.textBox161.Value = "= Fields.CUElectricalData.Rating";
            // 
            // textBox162
            // 
            this.textBox162.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.018), Telerik.Reporting.Drawing.Unit.Inch(0.244));
            this.textBox162.Name = "textBox162";
            this.textBox162.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.921), Telerik.Reporting.Drawing.Unit.Inch(0.104));
            this.textBox162.Style.Font.Name = "Times New Roman";
            this.textBox162.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8);
            this.textBox162.Value = "Maximum Overcurrent:";
            // 
            // textBox163
            // 
            this.textBox163.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.018), Telerik.Reporting.Drawing.Unit.Inch(0.14));
            this.textBox163.Name = "textBox163";
            this.textBox163.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.921), Telerik.Reporting.Drawing.Unit.Inch(0.104));
            this.textBox163.Style.Font.Name = "Times New Roman";
            this.textBox163.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8);
            this.textBox163.Value = "Minimum Circuit Amp:";
            // 
            // textBox164
            // 
            this.textBox164.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.003), Telerik.Reporting.Drawing.Unit.Inch(0.244));
            this.textBox164.Name = "textBox164";
            this.textBox164.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.597), Telerik.Reporting.Drawing.Unit.Inch(0.104));
            this.textBox164.Style.Font.Name = "Times New Roman";
            this.textBox164.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8);
            this.textBox164.Value = "Unit FLA:";
            // 
            // textBox158
            // 
            this.textBox158.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(5.939), Telerik.Reporting.Drawing.Unit.Inch(0.244));
            this.textBox158.Name = "textBox158";
            this.textBox158.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2), Telerik.Reporting.Drawing.Unit.Inch(0.104));
            this.textBox158.Style.Font.Italic = true;
            this.textBox158.Style.Font.Name = "Times New Roman";
            this.textBox158.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8);
            this.textBox158.Value = "= Fields.CUElectricalData.MaximumOvercurrent";
            // 
            // textBox172
            // 
            this.textBox172.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.003), Telerik.Reporting.Drawing.Unit.Inch(0.348));
            this.textBox172.Name = "textBox172";
            this.textBox172.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.597), Telerik.Reporting.Drawing.Unit.Inch(0.104));
            this.textBox172.Style.Font.Name = "Times New Roman";
            this.textBox172.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8);
            this.textBox172.Value = "SCCR: ";
            // 
            // textBox173
            // 
            this.textBox173.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.603), Telerik.Reporting.Drawing.Unit.Inch(0.348));
            this.textBox173.Name = "textBox173";
            this.textBox173.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.311), Telerik.Reporting.Drawing.Unit.Inch(0.104));
            this.textBox173.Style.Font.Italic = true;
            this.textBox173.Style.Font.Name = "Times New Roman";
            this.textBox173.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8);
            this.textBox173.Value = "= Fields.CUElectricalData.SCCR";
            // 
            // textBox170
            // 
            this.textBox170.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.064), Telerik.Reporting.Drawing.Unit.Inch(0.348));
            this.textBox170.Name = "textBox170";
            this.textBox170.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.597), Telerik.Reporting.Drawing.Unit.Inch(0.104));
            this.textBox170.Style.Font.Name = "Times New Roman";
            this.textBox170.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8);
            this.textBox170.Value = "SCCR: ";
            // 
            // textBox171
            // 
            this.textBox171.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.664), Telerik.Reporting.Drawing.Unit.Inch(0.348));
            this.textBox171.Name = "textBox171";
            this.textBox171.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.311), Telerik.Reporting.Drawing.Unit.Inch(0.104));
            this.textBox171.Style.Font.Italic = true;
            this.textBox171.Style.Font.Name = "Times New Roman";
            this.textBox171.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8);
            this.textBox171.Value = "= Fields.ElectricalData.SCCR";
            // 
            // txtSPANote1
            // 
            this.txtSPANote1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.005), Telerik.Reporting.Drawing.Unit.Inch(0));
            this.txtSPANote1.Name = "txtSPANote1";
            this.txtSPANote1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.995), Telerik.Reporting.Drawing.Unit.Inch(0.13));
            this.txtSPANote1.Style.Font.Bold = true;
            this.txtSPANote1.Value = "(Values do not account for changes described in SPA)";
            // 
            // pnlCoolingSection
            // 
            this.pnlCoolingSection.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox11,
            this.tblMainCoolingSection,
            this.tblAltCoolingSection,
            this.tblExtendedCooling,
            this.table5});
            this.pnlCoolingSection.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.006), Telerik.Reporting.Drawing.Unit.Inch(0.993));
            this.pnlCoolingSection.Name = "pnlCoolingSection";
            this.pnlCoolingSection.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(4.018), Telerik.Reporting.Drawing.Unit.Inch(0.897));
            // 
            // textBox11
            // 
            this.textBox11.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0), Telerik.Reporting.Drawing.Unit.Inch(0));
            this.textBox11.Name = "textBox11";
            this.textBox11.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4), Telerik.Reporting.Drawing.Unit.Inch(0.14));
            this.textBox11.Style.Font.Bold = true;
            this.textBox11.Style.Font.Italic = true;
            this.textBox11.Style.Font.Name = "Times New Roman";
            this.textBox11.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10);
            this.textBox11.Value = "Cooling Section";
            // 
            // tblMainCoolingSection
            // 
            this.tblMainCoolingSection.Bindings.Add(new Telerik.Reporting.Binding("DataSource", "= Fields.CoolingSection"));
            ((System.Collections.ObjectModel.Collection<Telerik.Reporting.TableBodyColumn>)(this.tblMainCoolingSection.Body.Columns)).Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(1.6)));
            ((System.Collections.ObjectModel.Collection<Telerik.Reporting.TableBodyColumn>)(this.tblMainCoolingSection.Body.Columns)).Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(1.16)));
            ((System.Collections.ObjectModel.Collection<Telerik.Reporting.TableBodyColumn>)(this.tblMainCoolingSection.Body.Columns)).Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(1.18)));
            ((System.Collections.ObjectModel.Collection<Telerik.Reporting.TableBodyRow>)(this.tblMainCoolingSection.Body.Rows)).Add(new Telerik.Reporting.TableBodyRow(Unit.Inch(0.104)));
            ((System.Collections.ObjectModel.Collection<Telerik.Reporting.TableBodyRow>)(this.tblMainCoolingSection.Body.Rows)).Add(new Telerik.Reporting.TableBodyRow(Unit.Inch(0.104)));
            this.tblMainCoolingSection.Body.SetCellContent(1, 0, this.textBox20);
            this.tblMainCoolingSection.Body.SetCellContent(1, 1, this.textBox15);
            this.tblMainCoolingSection.Body.SetCellContent(1, 2, this.textBox17);
            this.tblMainCoolingSection.Body.SetCellContent(0, 0, this.textBox14);
            this.tblMainCoolingSection.Body.SetCellContent(0, 1, this.txtCoolingSectionGross);
            this.tblMainCoolingSection.Body.SetCellContent(0, 2, this.txtCoolingSectionNet);
            var tableGroup4 = new TableGroup();
            var tableGroup5 = new TableGroup();
            var tableGroup6 = new TableGroup();
            tableGroup4.Name = "tableGroup4";
            tableGroup5.Name = "tableGroup5";
            tableGroup6.Name = "tableGroup6";
            this.tblMainCoolingSection.ColumnGroups.Add(tableGroup4);
            this.tblMainCoolingSection.ColumnGroups.Add(tableGroup5);
            this.tblMainCoolingSection.ColumnGroups.Add(tableGroup6);
            this.tblMainCoolingSection.DataSource = this.odsNewUnitRatings;
            this.tblMainCoolingSection.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox14,
            this.txtCoolingSectionGross,
            this.txtCoolingSectionNet,
            this.textBox20,
            this.textBox15,
            this.textBox17});
            this.tblMainCoolingSection.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.064), Telerik.Reporting.Drawing.Unit.Inch(0.14));
            this.tblMainCoolingSection.Name = "tblMainCoolingSection";
            var group2 = new TableGroup();
            group2.Name = "group2";
            var group1 = new TableGroup();
            group1.ChildGroups.Add(group2);
            group1.Name = "group1";
            var group = new TableGroup();
            group.Name = "group";
            var tableGroup3 = new TableGroup();
            tableGroup3.ChildGroups.Add(group);
            tableGroup3.Groupings.Add(new Grouping(null));
            tableGroup3.Name = "detailTableGroup3";
            this.tblMainCoolingSection.RowGroups.Add(group1);
            this.tblMainCoolingSection.RowGroups.Add(tableGroup3);
            this.tblMainCoolingSection.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.94), Telerik.Reporting.Drawing.Unit.Inch(0.208));
            // 
            // textBox20
            // 
            this.textBox20.Multiline = false;
            this.textBox20.Name = "textBox20";
            this.textBox20.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.6), Telerik.Reporting.Drawing.Unit.Inch(0.104));
            this.textBox20.Style.Font.Italic = false;
            this.textBox20.Style.Font.Name = "Times New Roman";
            this.textBox20.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8);
            this.textBox20.StyleName = "";
            this.textBox20.Value = "= Fields.CoolingSectionCategories";
            // 
            // textBox15
            // 
            this.textBox15.Multiline = true;
            this.textBox15.Name = "textBox15";
            this.textBox15.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.16), Telerik.Reporting.Drawing.Unit.Inch(0.104));
            this.textBox15.Style.Font.Italic = true;
            this.textBox15.Style.Font.Name = "Times New Roman";
            this.textBox15.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8);
            this.textBox15.StyleName = "";
            this.textBox15.TextWrap = true;
            this.textBox15.Value = "= Fields.CoolingSectionGrossValue";
            // 
            // textBox17
            // 
            this.textBox17.Multiline = false;
            this.textBox17.Name = "textBox17";
            this.textBox17.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.18), Telerik.Reporting.Drawing.Unit.Inch(0.104));
            this.textBox17.Style.Font.Italic = true;
            this.textBox17.Style.Font.Name = "Times New Roman";
            this.textBox17.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8);
            this.textBox17.StyleName = "";
            this.textBox17.Value = "= Fields.CoolingSectionNetValue";
            // 
            // textBox14
            // 
            this.textBox14.Name = "textBox14";
            this.textBox14.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.6), Telerik.Reporting.Drawing.Unit.Inch(0.104));
            this.textBox14.Style.Font.Name = "Century Schoolbook";
            this.textBox14.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8);
            this.textBox14.StyleName = "";
            // 
            // txtCoolingSectionGross
            // 
            this.txtCoolingSectionGross.Name = "txtCoolingSectionGross";
            this.txtCoolingSectionGross.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.16), Telerik.Reporting.Drawing.Unit.Inch(0.104));
            this.txtCoolingSectionGross.Style.Font.Italic = false;
            this.txtCoolingSectionGross.Style.Font.Name = "Century Schoolbook";
            this.txtCoolingSectionGross.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8);
            this.txtCoolingSectionGross.Style.Visible = true;
            this.txtCoolingSectionGross.StyleName = "";
            this.txtCoolingSectionGross.Value = "Gross";
            // 
            // txtCoolingSectionNet
            // 
            this.txtCoolingSectionNet.Name = "txtCoolingSectionNet";
            this.txtCoolingSectionNet.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.18), Telerik.Reporting.Drawing.Unit.Inch(0.104));
            this.txtCoolingSectionNet.Style.Font.Italic = false;
            this.txtCoolingSectionNet.Style.Font.Name = "Century Schoolbook";
            this.txtCoolingSectionNet.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8);
            this.txtCoolingSectionNet.StyleName = "";
            this.txtCoolingSectionNet.Value = "Net";
            // 
            // tblAltCoolingSection
            // 
            this.tblAltCoolingSection.Bindings.Add(new Telerik.Reporting.Binding("DataSource", "= Fields.AltCoolingSectionTable"));
            ((System.Collections.ObjectModel.Collection<Telerik.Reporting.TableBodyColumn>)(this.tblAltCoolingSection.Body.Columns)).Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(1.6)));
            ((System.Collections.ObjectModel.Collection<Telerik.Reporting.TableBodyColumn>)(this.tblAltCoolingSection.Body.Columns)).Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(2.321)));
            ((System.Collections.ObjectModel.Collection<Telerik.Reporting.TableBodyRow>)(this.tblAltCoolingSection.Body.Rows)).Add(new Telerik.Reporting.TableBodyRow(Unit.Inch(0.104)));
            this.tblAltCoolingSection.Body.SetCellContent(0, 0, this.textBox97);
            this.tblAltCoolingSection.Body.SetCellContent(0, 1, this.textBox98);
            var tableGroup27 = new TableGroup();
            var tableGroup28 = new TableGroup();
            tableGroup27.Name = "tableGroup27";
            tableGroup28.Name = "tableGroup28";
            this.tblAltCoolingSection.ColumnGroups.Add(tableGroup27);
            this.tblAltCoolingSection.ColumnGroups.Add(tableGroup28);
            this.tblAltCoolingSection.DataSource = this.odsNewUnitRatings;
            this.tblAltCoolingSection.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox97,
            this.textBox98});
            this.tblAltCoolingSection.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.064), Telerik.Reporting.Drawing.Unit.Inch(0.559));
            this.tblAltCoolingSection.Name = "tblAltCoolingSection";
            var altDetailGroup = new TableGroup();
            altDetailGroup.Groupings.Add(new Grouping(null));
            altDetailGroup.Name = "detailTableGroup11";
            this.tblAltCoolingSection.RowGroups.Add(altDetailGroup);
            this.tblAltCoolingSection.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.921), Telerik.Reporting.Drawing.Unit.Inch(0.104));
            // 
            // textBox97
            // 
            this.textBox97.Name = "textBox97";
            this.textBox97.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.6), Telerik.Reporting.Drawing.Unit.Inch(0.104));
            this.textBox97.Style.Font.Italic = false;
            this.textBox97.Style.Font.Name = "Times New Roman";
            this.textBox97.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8);
            this.textBox97.StyleName = "";
            this.textBox97.Value = "= Fields.Categories";
            // 
            // textBox98
            // 
            this.textBox98.Name = "textBox98";
            this.textBox98.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.321), Telerik.Reporting.Drawing.Unit.Inch(0.104));
            this.textBox98.Style.Font.Italic = true;
            this.textBox98.Style.Font.Name = "Times New Roman";
            this.textBox98.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8);
            this.textBox98.StyleName = "";
            this.textBox98.TextWrap = true;
            this.textBox98.Value = "= Fields.Values";
            // 
            // tblExtendedCooling
            // 
            this.tblExtendedCooling.Bindings.Add(new Telerik.Reporting.Binding("DataSource", "= Fields.CoolingSectionExtended"));
            ((System.Collections.ObjectModel.Collection<Telerik.Reporting.TableBodyColumn>)(this.tblExtendedCooling.Body.Columns)).Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(1.6)));
            ((System.Collections.ObjectModel.Collection<Telerik.Reporting.TableBodyColumn>)(this.tblExtendedCooling.Body.Columns)).Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(2.321)));
            ((System.Collections.ObjectModel.Collection<Telerik.Reporting.TableBodyRow>)(this.tblExtendedCooling.Body.Rows)).Add(new Telerik.Reporting.TableBodyRow(Unit.Inch(0.104)));
            this.tblExtendedCooling.Body.SetCellContent(0, 0, this.textBox143);
            this.tblExtendedCooling.Body.SetCellContent(0, 1, this.textBox144);
            var extendedCategoriesGroup = new TableGroup();
            var extendedValuesGroup = new TableGroup();
            extendedCategoriesGroup.Name = "tableGroup27";
            extendedValuesGroup.Name = "tableGroup28";
            this.tblExtendedCooling.ColumnGroups.Add(extendedCategoriesGroup);
            this.tblExtendedCooling.ColumnGroups.Add(extendedValuesGroup);
            this.tblExtendedCooling.DataSource = this.odsNewUnitRatings;
            this.tblExtendedCooling.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox143,
            this.textBox144});
            this.tblExtendedCooling.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.064), Telerik.Reporting.Drawing.Unit.Inch(0.455));
            this.tblExtendedCooling.Name = "tblExtendedCooling";
            var extendedDetailGroup = new TableGroup();
            extendedDetailGroup.Groupings.Add(new Grouping(null));
            extendedDetailGroup.Name = "detailTableGroup11";
            this.tblExtendedCooling.RowGroups.Add(extendedDetailGroup);
            this.tblExtendedCooling.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.921), Telerik.Reporting.Drawing.Unit.Inch(0.104));
            // 
            // textBox143
            // 
            this.textBox143.Name = "textBox143";
            this.textBox143.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.6), Telerik.Reporting.Drawing.Unit.Inch(0.104));
            this.textBox143.Style.Font.Italic = false;
            this.textBox143.Style.Font.Name = "Times New Roman";
            this.textBox143.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8);
            this.textBox143.StyleName = "";
            this.textBox143.Value = "= Fields.Categories";
            // 
            // textBox144
            // 
            this.textBox144.Name = "textBox144";
            this.textBox144.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.321), Telerik.Reporting.Drawing.Unit.Inch(0.104));
            this.textBox144.Style.Font.Italic = true;
            this.textBox144.Style.Font.Name = "Times New Roman";
            this.textBox144.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8);
            this.textBox144.StyleName = "";
            this.textBox144.TextWrap = false;
            this.textBox144.Value = "= Fields.Values";
            // 
            // table5
            // 
            this.table5.Bindings.Add(new Telerik.Reporting.Binding("DataSource", "= Fields.CoolingTempsCircuitCapacities"));
            ((System.Collections.ObjectModel.Collection<Telerik.Reporting.TableBodyColumn>)(this.table5.Body.Columns)).Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(1.6)));
            ((System.Collections.ObjectModel.Collection<Telerik.Reporting.TableBodyColumn>)(this.table5.Body.Columns)).Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(2.321)));
            ((System.Collections.ObjectModel.Collection<Telerik.Reporting.TableBodyRow>)(this.table5.Body.Rows)).Add(new Telerik.Reporting.TableBodyRow(Unit.Inch(0.104)));
            this.table5.Body.SetCellContent(0, 0, this.textBox215);
            this.table5.Body.SetCellContent(0, 1, this.textBox216);
            var tempsCategoriesGroup = new TableGroup();
            var tempsValuesGroup = new TableGroup();
            tempsCategoriesGroup.Name = "tableGroup27";
            tempsValuesGroup.Name = "tableGroup28";
            this.table5.ColumnGroups.Add(tempsCategoriesGroup);
            this.table5.ColumnGroups.Add(tempsValuesGroup);
            this.table5.DataSource = this.odsNewUnitRatings;
            this.table5.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox215,
            this.textBox216});
            this.table5.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.048), Telerik.Reporting.Drawing.Unit.Inch(0.351));
            this.table5.Name = "table5";
            var tempsDetailGroup = new TableGroup();
            tempsDetailGroup.Groupings.Add(new Grouping(null));
            tempsDetailGroup.Name = "detailTableGroup11";
            this.table5.RowGroups.Add(tempsDetailGroup);
            this.table5.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.921), Telerik.Reporting.Drawing.Unit.Inch(0.104));
            // 
            // textBox215
            // 
            this.textBox215.Name = "textBox215";
            this.textBox215.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.6), Telerik.Reporting.Drawing.Unit.Inch(0.104));
            this.textBox215.Style.Font.Italic = false;
            this.textBox215.Style.Font.Name = "Times New Roman";
            this.textBox215.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8);
            this.textBox215.StyleName = "";
            this.textBox215.Value = "= Fields.Categories";
            // 
            // textBox216
            // 
            this.textBox216.Name = "textBox216";
            this.textBox216.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.321), Telerik.Reporting.Drawing.Unit.Inch(0.104));
            this.textBox216.Style.Font.Italic = true;
            this.textBox216.Style.Font.Name = "Times New Roman";
            this.textBox216.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8);
            this.textBox216.StyleName = "";
            this.textBox216.TextWrap = true;
            this.textBox216.Value = "= Fields.Values";
            // 
            // pnlNewRatingInfo
            // 
            this.pnlNewRatingInfo.CanShrink = true;
            this.pnlNewRatingInfo.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.panel2,
            this.txtRatingTitle,
            this.txtNewRatingNote,
            this.tblHighlightLeft,
            this.tblHighlightRight});
            this.pnlNewRatingInfo.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.006), Telerik.Reporting.Drawing.Unit.Inch(4.093));
            this.pnlNewRatingInfo.Name = "pnlNewRatingInfo";
            this.pnlNewRatingInfo.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(8.008), Telerik.Reporting.Drawing.Unit.Inch(0.762));
            this.pnlNewRatingInfo.Style.Visible = true;
            // 
            // panel2
            // 
            this.panel2.CanShrink = true;
            this.panel2.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.tblNewCoolingRating,
            this.tblNewHeatingRating});
            this.panel2.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.06), Telerik.Reporting.Drawing.Unit.Inch(0.14));
            this.panel2.Name = "panel2";
            this.panel2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(7.912), Telerik.Reporting.Drawing.Unit.Inch(0.218));
            // 
            // tblNewCoolingRating
            // 
            this.tblNewCoolingRating.Bindings.Add(new Telerik.Reporting.Binding("DataSource", "= Fields.NewRatingPanel.CoolingRating"));
            ((System.Collections.ObjectModel.Collection<Telerik.Reporting.TableBodyColumn>)(this.tblNewCoolingRating.Body.Columns)).Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(2.3)));
            ((System.Collections.ObjectModel.Collection<Telerik.Reporting.TableBodyColumn>)(this.tblNewCoolingRating.Body.Columns)).Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(1.6)));
            ((System.Collections.ObjectModel.Collection<Telerik.Reporting.TableBodyRow>)(this.tblNewCoolingRating.Body.Rows)).Add(new Telerik.Reporting.TableBodyRow(Unit.Inch(0.114)));
            this.tblNewCoolingRating.Body.SetCellContent(0, 0, this.textBox131);
            this.tblNewCoolingRating.Body.SetCellContent(0, 1, this.textBox133);
            var tableGroup20 = new TableGroup();
            var tableGroup21 = new TableGroup();
            tableGroup20.Name = "tableGroup20";
            tableGroup21.Name = "tableGroup21";
            this.tblNewCoolingRating.ColumnGroups.Add(tableGroup20);
            this.tblNewCoolingRating.ColumnGroups.Add(tableGroup21);
            this.tblNewCoolingRating.DataSource = this.odsNewUnitRatings;
            this.tblNewCoolingRating.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox131,
            this.textBox133});
            this.tblNewCoolingRating.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.004), Telerik.Reporting.Drawing.Unit.Inch(0.104));
            this.tblNewCoolingRating.Name = "tblNewCoolingRating";
            var tableGroup18 = new TableGroup();
            tableGroup18.Groupings.Add(new Grouping(null));
            tableGroup18.Name = "detailTableGroup9";
            this.tblNewCoolingRating.RowGroups.Add(tableGroup18);
            this.tblNewCoolingRating.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.9), Telerik.Reporting.Drawing.Unit.Inch(0.114));
            // 
            // textBox131
            // 
            this.textBox131.Name = "textBox131";
            this.textBox131.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.3), Telerik.Reporting.Drawing.Unit.Inch(0.114));
            this.textBox131.Style.Font.Name = "Times New Roman";
            this.textBox131.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8);
            this.textBox131.StyleName = "";
            this.textBox131.Value = "= Fields.Name";
            // 
            // textBox133
            // 
            this.textBox133.Name = "textBox133";
            this.textBox133.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.6), Telerik.Reporting.Drawing.Unit.Inch(0.114));
            this.textBox133.Style.Font.Italic = true;
            this.textBox133.Style.Font.Name = "Times New Roman";
            this.textBox133.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8);
            this.textBox133.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox133.StyleName = "";
            this.textBox133.Value = "= Fields.Value";
            // 
            // tblNewHeatingRating
            // 
            this.tblNewHeatingRating.Bindings.Add(new Telerik.Reporting.Binding("DataSource", "= Fields.NewRatingPanel.HeatingRating"));
            ((System.Collections.ObjectModel.Collection<Telerik.Reporting.TableBodyColumn>)(this.tblNewHeatingRating.Body.Columns)).Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(2.3)));
            ((System.Collections.ObjectModel.Collection<Telerik.Reporting.TableBodyColumn>)(this.tblNewHeatingRating.Body.Columns)).Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(1.6)));
            ((System.Collections.ObjectModel.Collection<Telerik.Reporting.TableBodyRow>)(this.tblNewHeatingRating.Body.Rows)).Add(new Telerik.Reporting.TableBodyRow(Unit.Inch(0.114)));
            this.tblNewHeatingRating.Body.SetCellContent(0, 0, this.textBox129);
            this.tblNewHeatingRating.Body.SetCellContent(0, 1, this.textBox135);
            var heatingNameGroup = new TableGroup();
            var heatingValueGroup = new TableGroup();
            heatingNameGroup.Name = "tableGroup20";
            heatingValueGroup.Name = "tableGroup21";
            this.tblNewHeatingRating.ColumnGroups.Add(heatingNameGroup);
            this.tblNewHeatingRating.ColumnGroups.Add(heatingValueGroup);
            this.tblNewHeatingRating.DataSource = this.odsNewUnitRatings;
            this.tblNewHeatingRating.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox129,
            this.textBox135});
            this.tblNewHeatingRating.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.007), Telerik.Reporting.Drawing.Unit.Inch(0.104));
            this.tblNewHeatingRating.Name = "tblNewHeatingRating";
        }

        #endregion Methods
    }
}
