/*
 * Connects the order form report to its data and lays out its totals cells and second page.
 * InitializeSelectCommands points each object data source at a method on a new OrderFormAPI
 * instance and passes it report parameter values. InitializeComponentPart4 sets up the totals text
 * boxes and two second-page tables. Values that begin with "=" are report expressions evaluated
 * against the bound data source's record. For example, the bold total cell adds
 * Fields.OutsideNetItems to the header's RepCommission.
 */
using System.ComponentModel;
using System.Drawing;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace QUANOTO.Engine.Report.Ecat
{
    using Unit = Telerik.Reporting.Drawing.Unit;
    public partial class OrderForm : Telerik.Reporting.Report
    {
        /// <summary>
        /// These are created with the instance, before InitializeSelectCommands gives each one its
        /// own OrderFormAPI query.
        /// </summary>
        private ObjectDataSource odsCommission = new ObjectDataSource();
        private ObjectDataSource odsSalesTax = new ObjectDataSource();
        private ObjectDataSource odsRepCompanyInfo = new ObjectDataSource();
        private ObjectDataSource odsShipRepCompanyInfo = new ObjectDataSource();

        /// <summary>
        /// The designer constructor calls this after InitializeComponent, so these settings
        /// override any designer values for the same data sources.
        /// </summary>
        private void InitializeSelectCommands()
        {
            ReportName = "RequestElevationCorrection";
            odsAdditionalUnitInfo.IsNewItem = false;
            odsOrderFormModel.IsNewItem = false;
            odsCommission.IsNewItem = false;
            odsSalesTax.IsNewItem = false;
            odsRepCompanyInfo.IsNewItem = false;
            odsShipRepCompanyInfo.IsNewItem = false;


            // The select commands are plain strings, so renaming OrderFormAPI or its methods still
            // compiles but breaks the report when it runs.
            odsOrderFormModel.SelectCommand = "return new QUANOTO.Engine.Report.DataService.Ecat.OrderFormAPI().Execute()";
            // DataObjectName is an assembly-qualified type name in "Type, Assembly" form, so the
            // QUANOTO.Engine.Report.DataService assembly must be loadable when the report runs.
            odsOrderFormModel.DataObjectName = "QUANOTO.Engine.Report.DataService.Ecat.OrderFormAPI, QUANOTO.Engine.Report.DataService";
            odsOrderFormModel.ParameterRefresh = ParameterRefresh.OnValueChanging;

            // Needs a report parameter named JobID. The calls below also read AccountNo, ShowHrz,
            // ShowMultOption, Is2HR and OutsideNet, so each must exist.
            odsRepCompanyInfo.SelectCommand = "return new QUANOTO.Engine.Report.DataService.Ecat.OrderFormAPI().GetCompantyInformation(Parameters.JobID.Value)";
            odsRepCompanyInfo.DataObjectName = "QUANOTO.Engine.Report.DataService.Ecat.OrderFormAPI, QUANOTO.Engine.Report.DataService";
            odsRepCompanyInfo.ParameterRefresh = ParameterRefresh.OnValueChanging;


            // This query reads both JobID and AccountNo, so changing either parameter changes the
            // ship-to company record it returns.
            odsShipRepCompanyInfo.SelectCommand = "return new QUANOTO.Engine.Report.DataService.Ecat.OrderFormAPI().GetShipCompanyInformation(Parameters.JobID.Value, Parameters.AccountNo.Value)";
            odsShipRepCompanyInfo.DataObjectName = "QUANOTO.Engine.Report.DataService.Ecat.OrderFormAPI, QUANOTO.Engine.Report.DataService";
            odsShipRepCompanyInfo.ParameterRefresh = ParameterRefresh.OnValueChanging;


            // Its records feed tblSecondPageSummary, one detail row each. The ShowHrz,
            // ShowMultOption and Is2HR values go straight to GetAdditionalUnitInfo.
            odsAdditionalUnitInfo.SelectCommand = "return new QUANOTO.Engine.Report.DataService.Ecat.OrderFormAPI().GetAdditionalUnitInfo(Parameters.JobID.Value, Parameters.ShowHrz.Value, Parameters.ShowMultOption.Value, Parameters.Is2HR.Value)";
            odsAdditionalUnitInfo.DataObjectName = "QUANOTO.Engine.Report.DataService.Ecat.OrderFormAPI, QUANOTO.Engine.Report.DataService";
            odsAdditionalUnitInfo.ParameterRefresh = ParameterRefresh.OnValueChanging;


            // Apart from JobID, OutsideNet is the only parameter this call reads.
            odsCommission.SelectCommand = "return new QUANOTO.Engine.Report.DataService.Ecat.OrderFormAPI().GetCommission(Parameters.JobID.Value, Parameters.OutsideNet.Value)";
            odsCommission.DataObjectName = "QUANOTO.Engine.Report.DataService.Ecat.OrderFormAPI, QUANOTO.Engine.Report.DataService";
            odsCommission.ParameterRefresh = ParameterRefresh.OnValueChanging;

            // This query depends on JobID alone.
            odsSalesTax.SelectCommand = "return new QUANOTO.Engine.Report.DataService.Ecat.OrderFormAPI().GetSalesTax(Parameters.JobID.Value)";
            odsSalesTax.DataObjectName = "QUANOTO.Engine.Report.DataService.Ecat.OrderFormAPI, QUANOTO.Engine.Report.DataService";
            odsSalesTax.ParameterRefresh = ParameterRefresh.OnValueChanging;


        }

        /// <summary>
        /// Builds the totals cells and the second page. tblSecondPageSummary prints one detail row
        /// per odsAdditionalUnitInfo record, because its grouping has no expression.
        /// </summary>
        private void InitializeComponentPart4()
        {
            TableGroup tableGroup6 = new TableGroup();
            TableGroup tableGroup8 = new TableGroup();
            TableGroup tableGroup9 = new TableGroup();
            TableGroup group15 = new TableGroup();
            TableGroup group39 = new TableGroup();
            TableGroup detailTableGroup3 = new TableGroup();
            TableGroup group40 = new TableGroup();
            TableGroup group41 = new TableGroup();
            TableGroup tableGroup10 = new TableGroup();
            TableGroup tableGroup11 = new TableGroup();
            TableGroup tableGroup12 = new TableGroup();
            TableGroup group42 = new TableGroup();
            TableGroup group43 = new TableGroup();
            TableGroup group44 = new TableGroup();
            TableGroup detailTableGroup4 = new TableGroup();
            TableGroup group45 = new TableGroup();
            TableGroup group46 = new TableGroup();

            textBox11.Style.VerticalAlign = VerticalAlign.Middle;
            textBox11.StyleName = "";
            textBox11.Value = "Outside Net Items:";

            textBox12.Name = "textBox12";
            textBox12.Size = new SizeU(Unit.Inch(1.642), Unit.Inch(0.3));
            textBox12.Style.BorderStyle.Default = BorderType.Dashed;
            textBox12.Style.BorderWidth.Default = Unit.Point(0.1);
            textBox12.Style.TextAlign = HorizontalAlign.Right;
            textBox12.Style.VerticalAlign = VerticalAlign.Middle;
            textBox12.StyleName = "";
            textBox12.Value = "Spec. Engineering: ";

            textBox14.Name = "textBox14";
            textBox14.Size = new SizeU(Unit.Inch(1.604), Unit.Inch(0.3));
            textBox14.Style.BorderStyle.Default = BorderType.Dashed;
            textBox14.Style.BorderWidth.Default = Unit.Point(0.1);
            textBox14.Style.VerticalAlign = VerticalAlign.Middle;
            textBox14.StyleName = "";
            textBox14.Value = "Commission %:";

            textBox15.Name = "textBox15";
            textBox15.Size = new SizeU(Unit.Inch(1.642), Unit.Inch(0.287));
            textBox15.Style.BorderStyle.Default = BorderType.Dashed;
            textBox15.Style.BorderWidth.Default = Unit.Point(0.1);
            textBox15.Style.TextAlign = HorizontalAlign.Right;
            textBox15.Style.VerticalAlign = VerticalAlign.Middle;
            textBox15.StyleName = "";
            textBox15.Value = "Ordered By: ";

            txtMultiplierLabel.Name = "txtMultiplierLabel";
            txtMultiplierLabel.Size = new SizeU(Unit.Inch(1.604), Unit.Inch(0.287));
            txtMultiplierLabel.Style.BorderStyle.Default = BorderType.Dashed;
            txtMultiplierLabel.Style.BorderWidth.Default = Unit.Point(0.1);
            txtMultiplierLabel.Style.VerticalAlign = VerticalAlign.Middle;
            txtMultiplierLabel.StyleName = "";
            txtMultiplierLabel.Value = "Cumulative Multiplier:";

            textBox9.Name = "textBox9";
            textBox9.Size = new SizeU(Unit.Inch(1.642), Unit.Inch(0.744));
            textBox9.Style.BorderStyle.Default = BorderType.Dashed;
            textBox9.Style.BorderWidth.Default = Unit.Point(0.1);
            textBox9.Style.TextAlign = HorizontalAlign.Right;
            textBox9.Style.VerticalAlign = VerticalAlign.Middle;
            textBox9.StyleName = "";
            textBox9.Value = "Sales Tax: ";

            textBox30.Name = "textBox30";
            textBox30.Size = new SizeU(Unit.Inch(0.209), Unit.Inch(0.287));
            textBox30.Style.BorderStyle.Default = BorderType.Dashed;
            textBox30.Style.BorderWidth.Default = Unit.Point(0.1);
            textBox30.Style.VerticalAlign = VerticalAlign.Middle;
            textBox30.StyleName = "";

            textBox31.Name = "textBox31";
            textBox31.Size = new SizeU(Unit.Inch(0.209), Unit.Inch(0.3));
            textBox31.Style.BorderStyle.Default = BorderType.Dashed;
            textBox31.Style.BorderWidth.Default = Unit.Point(0.1);
            textBox31.Style.VerticalAlign = VerticalAlign.Middle;
            textBox31.StyleName = "";

            textBox32.Name = "textBox32";
            textBox32.Size = new SizeU(Unit.Inch(0.209), Unit.Inch(0.249));
            textBox32.Style.BorderStyle.Default = BorderType.Dashed;
            textBox32.Style.BorderWidth.Default = Unit.Point(0.1);
            textBox32.Style.TextAlign = HorizontalAlign.Center;
            textBox32.Style.VerticalAlign = VerticalAlign.Middle;
            textBox32.StyleName = "";
            textBox32.Value = "+";

            textBox36.Name = "textBox36";
            textBox36.Size = new SizeU(Unit.Inch(2.068), Unit.Inch(0.287));
            textBox36.Style.BorderStyle.Default = BorderType.Dashed;
            textBox36.Style.BorderWidth.Default = Unit.Point(0.1);
            textBox36.Style.TextAlign = HorizontalAlign.Right;
            textBox36.Style.VerticalAlign = VerticalAlign.Middle;
            textBox36.StyleName = "";
            textBox36.Value = "Total Net (Rep. Cost) $:";

            textBox37.Name = "textBox37";
            textBox37.Size = new SizeU(Unit.Inch(2.068), Unit.Inch(0.3));
            textBox37.Style.BorderStyle.Default = BorderType.Dashed;
            textBox37.Style.BorderWidth.Default = Unit.Point(0.1);
            textBox37.Style.TextAlign = HorizontalAlign.Right;
            textBox37.Style.VerticalAlign = VerticalAlign.Middle;
            textBox37.StyleName = "";
            textBox37.Value = "Freight $:";

            textBox38.Format = "{0}";
            textBox38.Name = "textBox38";
            textBox38.Size = new SizeU(Unit.Inch(2.068), Unit.Inch(0.249));
            textBox38.Style.BorderStyle.Default = BorderType.Dashed;
            textBox38.Style.BorderWidth.Default = Unit.Point(0.1);
            textBox38.Style.TextAlign = HorizontalAlign.Right;
            textBox38.Style.VerticalAlign = VerticalAlign.Middle;
            textBox38.StyleName = "";
            textBox38.Value = "= \"Commission : \" + Fields.OrderHeaderDomain.RepCommission.ToString(\"C\")";

            textBox44.Format = "{0:C2}";
            textBox44.Name = "textBox44";
            textBox44.Size = new SizeU(Unit.Inch(1.134), Unit.Inch(0.249));
            textBox44.Style.BorderStyle.Default = BorderType.Dashed;
            textBox44.Style.BorderWidth.Default = Unit.Point(0.1);
            textBox44.Style.Font.Bold = true;
            textBox44.Style.TextAlign = HorizontalAlign.Left;
            textBox44.Style.VerticalAlign = VerticalAlign.Middle;
            textBox44.StyleName = "";
            textBox44.Value = "= Fields.OutsideNetItems + Fields.OrderHeaderDomain.RepCommission";

            textBox23.Name = "textBox23";
            textBox23.Size = new SizeU(Unit.Inch(4.963), Unit.Inch(0.495));
            textBox23.Style.BackgroundColor = Color.FromArgb(220, 252, 238);
            textBox23.Style.BorderStyle.Default = BorderType.Dashed;
            textBox23.Style.BorderWidth.Default = Unit.Point(0.1);
            textBox23.Style.Font.Bold = true;
            textBox23.Style.Font.Size = Unit.Point(14D);
            textBox23.Style.TextAlign = HorizontalAlign.Right;
            textBox23.Style.VerticalAlign = VerticalAlign.Middle;
            textBox23.StyleName = "";
            textBox23.Value = "Total Billing* $:";

            textBox5.Name = "textBox5";
            textBox5.Size = new SizeU(Unit.Inch(2.662), Unit.Inch(0.287));
            textBox5.Style.BorderStyle.Default = BorderType.Dashed;
            textBox5.Style.BorderWidth.Default = Unit.Point(0.1);
            textBox5.Style.VerticalAlign = VerticalAlign.Middle;
            textBox5.StyleName = "";
            textBox5.Value = "= Fields.LastModifiedBy";

            textBox16.Name = "textBox16";
            textBox16.Size = new SizeU(Unit.Inch(2.662), Unit.Inch(0.3));
            textBox16.Style.BorderStyle.Default = BorderType.Dashed;
            textBox16.Style.BorderWidth.Default = Unit.Point(0.1);
            textBox16.Style.VerticalAlign = VerticalAlign.Middle;
            textBox16.StyleName = "";
            textBox16.Value = "= Fields.OrderHeaderDomain.EngName";

            textBox13.Name = "textBox13";
            textBox13.Size = new SizeU(Unit.Inch(2.662), Unit.Inch(0.744));
            textBox13.Style.BorderStyle.Default = BorderType.Dashed;
            textBox13.Style.BorderWidth.Default = Unit.Point(0.1);
            textBox13.Style.VerticalAlign = VerticalAlign.Middle;
            textBox13.StyleName = "";
            textBox13.Value = "= Fields.SalesTax";

            textBox10.Format = "{0:N4}";
            textBox10.Name = "textBox10";
            textBox10.Size = new SizeU(Unit.Inch(1.082), Unit.Inch(0.287));
            textBox10.Style.BorderStyle.Default = BorderType.Dashed;
            textBox10.Style.BorderWidth.Default = Unit.Point(0.1);
            textBox10.Style.VerticalAlign = VerticalAlign.Middle;
            textBox10.StyleName = "";
            textBox10.Value = "= Fields.Multiplier";

            textBox22.Name = "textBox22";
            textBox22.Size = new SizeU(Unit.Inch(1.082), Unit.Inch(0.3));
            textBox22.Style.BorderStyle.Default = BorderType.Dashed;
            textBox22.Style.BorderWidth.Default = Unit.Point(0.1);
            textBox22.Style.VerticalAlign = VerticalAlign.Middle;
            textBox22.StyleName = "";
            textBox22.Value = "= Fields.CommissionPercentage";

            textBox24.Format = "{0:C2}";
            textBox24.Name = "textBox24";
            textBox24.Size = new SizeU(Unit.Inch(1.082), Unit.Inch(0.249));
            textBox24.Style.BorderStyle.Default = BorderType.Dashed;
            textBox24.Style.BorderWidth.Default = Unit.Point(0.1);
            textBox24.Style.VerticalAlign = VerticalAlign.Middle;
            textBox24.StyleName = "";
            textBox24.Value = "= Fields.OutsideNetItems";

            textBox26.Format = "{0:C2}";
            textBox26.Name = "textBox26";
            textBox26.Size = new SizeU(Unit.Inch(1.134), Unit.Inch(0.287));
            textBox26.Style.BorderStyle.Default = BorderType.Dashed;
            textBox26.Style.BorderWidth.Default = Unit.Point(0.1);
            textBox26.Style.Font.Bold = true;
            textBox26.Style.VerticalAlign = VerticalAlign.Middle;
            textBox26.StyleName = "";
            textBox26.Value = "= Fields.TotalNetPrice";

            textBox41.Format = "{0:C2}";
            textBox41.Name = "textBox41";
            textBox41.Size = new SizeU(Unit.Inch(1.134), Unit.Inch(0.495));
            textBox41.Style.BorderStyle.Default = BorderType.Dashed;
            textBox41.Style.BorderWidth.Default = Unit.Point(0.1);
            textBox41.Style.Font.Bold = true;
            textBox41.Style.VerticalAlign = VerticalAlign.Middle;
            textBox41.StyleName = "";
            textBox41.Value = "= Fields.TotalBilling";

            textBox1.Format = "{0:C2}";
            textBox1.Name = "textBox1";
            textBox1.Size = new SizeU(Unit.Inch(1.134), Unit.Inch(0.3));
            textBox1.Style.BorderStyle.Default = BorderType.Dashed;
            textBox1.Style.BorderWidth.Default = Unit.Point(0.1);
            textBox1.Style.Font.Bold = true;
            textBox1.Style.VerticalAlign = VerticalAlign.Middle;
            textBox1.StyleName = "";
            textBox1.Value = "= Fields.ShippingCharge";

            textBox4.Name = "textBox4";
            textBox4.Size = new SizeU(Unit.Inch(10.401), Unit.Inch(0.167));
            textBox4.Style.Font.Italic = true;
            textBox4.Style.Font.Size = Unit.Point(7D);
            textBox4.Style.Visible = true;
            textBox4.Value = "*Total Billing Amount Does not Include any Applicable Local or State Taxes \r\n**Please Contact Your Regional Manager For Multiplier Adjustment Approval";

            odsOrderFormModel.DataSource = "QUANOTO.Engine.Report.DataService.Model.OrderFormModel, QUANOTO.Engine.Report.DataService";
            odsOrderFormModel.Name = "odsOrderFormModel";

            textBox8.Name = "textBox8";
            textBox8.Size = new SizeU(Unit.Inch(3.194), Unit.Inch(0.2));
            textBox8.Style.BackgroundColor = Color.FromArgb(255, 255, 196);
            textBox8.Style.BorderStyle.Default = BorderType.Dashed;
            textBox8.Style.BorderWidth.Bottom = Unit.Point(0.25);
            textBox8.Style.BorderWidth.Default = Unit.Pixel(0.1);
            textBox8.Style.BorderWidth.Left = Unit.Point(0.25);
            textBox8.Style.BorderWidth.Right = Unit.Point(0.25);
            textBox8.Style.BorderWidth.Top = Unit.Point(0.25);
            textBox8.Style.Font.Bold = true;
            textBox8.Style.VerticalAlign = VerticalAlign.Middle;
            textBox8.StyleName = "";
            textBox8.Value = "= Fields.OrderHeaderDomain.ShipCountry";

            textBox20.Name = "textBox20";
            textBox20.Size = new SizeU(Unit.Inch(3.194), Unit.Inch(0.2));
            textBox20.Style.BackgroundColor = Color.FromArgb(255, 255, 196);
            textBox20.Style.BorderStyle.Default = BorderType.Dashed;
            textBox20.Style.BorderWidth.Bottom = Unit.Point(0.25);
            textBox20.Style.BorderWidth.Default = Unit.Pixel(0.1);
            textBox20.Style.BorderWidth.Left = Unit.Point(0.25);
            textBox20.Style.BorderWidth.Right = Unit.Point(0.25);
            textBox20.Style.BorderWidth.Top = Unit.Point(0.25);
            textBox20.Style.Font.Bold = true;
            textBox20.Style.VerticalAlign = VerticalAlign.Middle;
            textBox20.StyleName = "";
            textBox20.Value = "= Fields.OrderHeaderDomain.ShipState + \", \" + Fields.OrderHeaderDomain.ShipZip";

            pnlOrderFormSecondPage.Items.AddRange(new ReportItemBase[] { table2, textBox56, tblSecondPageSummary });
            pnlOrderFormSecondPage.Location = new PointU(Unit.Inch(0D), Unit.Inch(0D));
            pnlOrderFormSecondPage.Name = "pnlOrderFormSecondPage";
            pnlOrderFormSecondPage.Size = new SizeU(Unit.Inch(10.477), Unit.Inch(1.72));

            table2.Anchoring = AnchoringStyles.Left | AnchoringStyles.Right;
            table2.Body.Columns.Add(new TableBodyColumn(Unit.Inch(2.112)));
            table2.Body.Columns.Add(new TableBodyColumn(Unit.Inch(2.112)));
            table2.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.32)));
            table2.Body.Columns.Add(new TableBodyColumn(Unit.Inch(2.112)));
            table2.Body.Columns.Add(new TableBodyColumn(Unit.Inch(2.112)));
            table2.Body.Rows.Add(new TableBodyRow(Unit.Inch(0.18)));
            table2.Body.Rows.Add(new TableBodyRow(Unit.Inch(0.2)));
            table2.Body.SetCellContent(0, 0, textBox47);
            table2.Body.SetCellContent(0, 1, textBox49);
            table2.Body.SetCellContent(0, 2, textBox51);
            table2.Body.SetCellContent(0, 3, textBox53);
            table2.Body.SetCellContent(0, 4, textBox55);
            table2.Body.SetCellContent(1, 0, textBox57);
            table2.Body.SetCellContent(1, 1, textBox60);
            table2.Body.SetCellContent(1, 2, textBox61);
            table2.Body.SetCellContent(1, 3, textBox62);
            table2.Body.SetCellContent(1, 4, textBox63);
            tableGroup6.Name = "tableGroup6";
            tableGroup6.ReportItem = textBox45;
            tableGroup8.Name = "tableGroup8";
            tableGroup8.ReportItem = textBox48;
            tableGroup9.Name = "tableGroup9";
            tableGroup9.ReportItem = textBox50;
            group15.Name = "group15";
            group15.ReportItem = textBox52;
            group39.Name = "group39";
            group39.ReportItem = textBox54;
            table2.ColumnGroups.Add(tableGroup6);
            table2.ColumnGroups.Add(tableGroup8);
            table2.ColumnGroups.Add(tableGroup9);
            table2.ColumnGroups.Add(group15);
            table2.ColumnGroups.Add(group39);
            table2.DataSource = odsOrderFormModel;
            table2.Items.AddRange(new ReportItemBase[] { textBox47, textBox49, textBox51, textBox53, textBox55, textBox57, textBox60, textBox61, textBox62, textBox63, textBox45, textBox48, textBox50, textBox52, textBox54 });
            table2.Location = new PointU(Unit.Inch(0.178), Unit.Inch(0.2));
            table2.Name = "table2";
            group40.Name = "group40";
            group41.Name = "group41";
            detailTableGroup3.ChildGroups.Add(group40);
            detailTableGroup3.ChildGroups.Add(group41);
            detailTableGroup3.Groupings.Add(new Grouping(null));
            detailTableGroup3.Name = "detailTableGroup3";
            table2.RowGroups.Add(detailTableGroup3);
            table2.Size = new SizeU(Unit.Inch(9.768), Unit.Inch(0.56));
            table2.Style.Font.Name = "Century Schoolbook";

            textBox47.Name = "textBox47";
            textBox47.Size = new SizeU(Unit.Inch(2.112), Unit.Inch(0.18));
            textBox47.Style.Font.Name = "Times New Roman";
            textBox47.Value = "Job Number:";

            textBox49.Name = "textBox49";
            textBox49.Size = new SizeU(Unit.Inch(2.112), Unit.Inch(0.18));
            textBox49.Style.Font.Italic = true;
            textBox49.Style.Font.Name = "Times New Roman";
            textBox49.Value = "= Fields.OrderHeaderDomain.JobNumber";

            textBox51.Name = "textBox51";
            textBox51.Size = new SizeU(Unit.Inch(1.32), Unit.Inch(0.18));

            textBox53.Name = "textBox53";
            textBox53.Size = new SizeU(Unit.Inch(2.112), Unit.Inch(0.18));
            textBox53.Style.Font.Name = "Times New Roman";
            textBox53.StyleName = "";

            textBox55.Name = "textBox55";
            textBox55.Size = new SizeU(Unit.Inch(2.112), Unit.Inch(0.18));
            textBox55.Style.Font.Italic = true;
            textBox55.Style.Font.Name = "Times New Roman";
            textBox55.StyleName = "";

            textBox57.Name = "textBox57";
            textBox57.Size = new SizeU(Unit.Inch(2.112), Unit.Inch(0.2));
            textBox57.Style.Font.Name = "Times New Roman";
            textBox57.StyleName = "";
            textBox57.Value = "Site Altitude:";

            textBox60.Name = "textBox60";
            textBox60.Size = new SizeU(Unit.Inch(2.112), Unit.Inch(0.2));
            textBox60.Style.Font.Italic = true;
            textBox60.Style.Font.Name = "Times New Roman";
            textBox60.StyleName = "";
            textBox60.Value = "= Fields.OrderHeaderDomain.SiteAltitude";

            textBox61.Name = "textBox61";
            textBox61.Size = new SizeU(Unit.Inch(1.32), Unit.Inch(0.2));
            textBox61.StyleName = "";

            textBox62.Name = "textBox62";
            textBox62.Size = new SizeU(Unit.Inch(2.112), Unit.Inch(0.2));
            textBox62.Style.Font.Name = "Times New Roman";
            textBox62.StyleName = "";
            textBox62.Value = "Summary Date:";

            textBox63.Format = "{0:d}";
            textBox63.Name = "textBox63";
            textBox63.Size = new SizeU(Unit.Inch(2.112), Unit.Inch(0.2));
            textBox63.Style.Font.Italic = true;
            textBox63.Style.Font.Name = "Times New Roman";
            textBox63.StyleName = "";
            textBox63.Value = "= Today()";

            textBox56.Location = new PointU(Unit.Inch(0D), Unit.Inch(0D));
            textBox56.Name = "textBox56";
            textBox56.Size = new SizeU(Unit.Inch(1.7), Unit.Inch(0.2));
            textBox56.Style.Font.Bold = true;
            textBox56.Style.Font.Italic = true;
            textBox56.Style.Font.Name = "Times New Roman";
            textBox56.Style.Font.Size = Unit.Point(11D);
            textBox56.Value = "Job Information";

            tblSecondPageSummary.Anchoring = AnchoringStyles.Left | AnchoringStyles.Right;
            tblSecondPageSummary.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.576)));
            tblSecondPageSummary.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.576)));
            tblSecondPageSummary.Body.Columns.Add(new TableBodyColumn(Unit.Inch(6.149)));
            tblSecondPageSummary.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.936)));
            tblSecondPageSummary.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.96)));
            tblSecondPageSummary.Body.Columns.Add(new TableBodyColumn(Unit.Inch(1.28)));
            tblSecondPageSummary.Body.Rows.Add(new TableBodyRow(Unit.Inch(0.2)));
            tblSecondPageSummary.Body.Rows.Add(new TableBodyRow(Unit.Inch(0.16)));
            tblSecondPageSummary.Body.SetCellContent(0, 0, textBox65);
            tblSecondPageSummary.Body.SetCellContent(0, 1, textBox67);
            tblSecondPageSummary.Body.SetCellContent(0, 2, textBox69);
            tblSecondPageSummary.Body.SetCellContent(0, 3, textBox71);
            tblSecondPageSummary.Body.SetCellContent(0, 4, textBox73);
            tblSecondPageSummary.Body.SetCellContent(0, 5, textBox85);
            tblSecondPageSummary.Body.SetCellContent(1, 0, textBox86);
            tblSecondPageSummary.Body.SetCellContent(1, 1, textBox87);
            tblSecondPageSummary.Body.SetCellContent(1, 3, textBox89);
            tblSecondPageSummary.Body.SetCellContent(1, 4, textBox94);
            tblSecondPageSummary.Body.SetCellContent(1, 5, textBox96);
            tblSecondPageSummary.Body.SetCellContent(1, 2, tblSPA);
            tableGroup10.Name = "tableGroup10";
            tableGroup10.ReportItem = textBox64;
            tableGroup11.Name = "tableGroup11";
            tableGroup11.ReportItem = textBox66;
            tableGroup12.Name = "tableGroup12";
            tableGroup12.ReportItem = textBox68;
            group42.Name = "group42";
            group42.ReportItem = textBox70;
            group43.Name = "group43";
            group43.ReportItem = textBox72;
            group44.Name = "group44";
            group44.ReportItem = textBox84;
            tblSecondPageSummary.ColumnGroups.Add(tableGroup10);
            tblSecondPageSummary.ColumnGroups.Add(tableGroup11);
            tblSecondPageSummary.ColumnGroups.Add(tableGroup12);
            tblSecondPageSummary.ColumnGroups.Add(group42);
            tblSecondPageSummary.ColumnGroups.Add(group43);
            tblSecondPageSummary.ColumnGroups.Add(group44);
            tblSecondPageSummary.DataSource = odsAdditionalUnitInfo;
            tblSecondPageSummary.Items.AddRange(new ReportItemBase[] { textBox65, textBox67, textBox69, textBox71, textBox73, textBox85, textBox86, textBox87, tblSPA, textBox89, textBox94, textBox96, textBox64, textBox66, textBox68, textBox70, textBox72, textBox84 });
            tblSecondPageSummary.Location = new PointU(Unit.Inch(0D), Unit.Inch(0.9));
            tblSecondPageSummary.Name = "tblSecondPageSummary";
            group45.Name = "group45";
            group46.Name = "group46";
            detailTableGroup4.ChildGroups.Add(group45);
            detailTableGroup4.ChildGroups.Add(group46);
            detailTableGroup4.Groupings.Add(new Grouping(null));
            detailTableGroup4.Name = "detailTableGroup4";
            tblSecondPageSummary.RowGroups.Add(detailTableGroup4);
            tblSecondPageSummary.Size = new SizeU(Unit.Inch(10.477), Unit.Inch(0.72));
            tblSecondPageSummary.Style.Font.Name = "Century Schoolbook";

            textBox65.Name = "textBox65";
            textBox65.Size = new SizeU(Unit.Inch(0.576), Unit.Inch(0.2));
            textBox65.Style.Font.Name = "Times New Roman";
            textBox65.Style.TextAlign = HorizontalAlign.Center;
            textBox65.Value = "= Fields.RowNo";

            textBox67.Name = "textBox67";
            textBox67.Size = new SizeU(Unit.Inch(0.576), Unit.Inch(0.2));
            textBox67.Style.Font.Name = "Times New Roman";
            textBox67.Style.TextAlign = HorizontalAlign.Center;
            textBox67.Value = "= Fields.Qty";

            textBox69.Name = "textBox69";
            textBox69.Size = new SizeU(Unit.Inch(6.149), Unit.Inch(0.2));
            textBox69.Style.Font.Bold = true;
            textBox69.Style.Font.Name = "Courier New";
            textBox69.Value = "= Fields.Description";

            textBox71.Name = "textBox71";
            textBox71.Size = new SizeU(Unit.Inch(0.936), Unit.Inch(0.2));
            textBox71.Style.Font.Bold = true;
            textBox71.Style.Font.Name = "Courier New";
            textBox71.Style.TextAlign = HorizontalAlign.Center;
            textBox71.StyleName = "";
            textBox71.Value = "= Fields.Tag";

            textBox73.Format = "{0:N4}";
            textBox73.Name = "textBox73";
            textBox73.Size = new SizeU(Unit.Inch(0.96), Unit.Inch(0.2));
            textBox73.Style.Font.Name = "Times New Roman";
            textBox73.Style.TextAlign = HorizontalAlign.Center;
            textBox73.StyleName = "";
            textBox73.Value = "= Fields.MultiplierForOrderForm";

            textBox85.Format = "{0:d}";
            textBox85.Name = "textBox85";
            textBox85.Size = new SizeU(Unit.Inch(1.28), Unit.Inch(0.2));
            textBox85.Style.Font.Name = "Times New Roman";
            textBox85.Style.TextAlign = HorizontalAlign.Center;
            textBox85.StyleName = "";
            textBox85.Value = "= Fields.ReqShipDate";

            textBox86.CanShrink = true;
            textBox86.Name = "textBox86";
            textBox86.Size = new SizeU(Unit.Inch(0.576), Unit.Inch(0.16));
            textBox86.Style.TextAlign = HorizontalAlign.Center;
            textBox86.StyleName = "";

            textBox87.CanShrink = true;
            textBox87.Name = "textBox87";
            textBox87.Size = new SizeU(Unit.Inch(0.576), Unit.Inch(0.16));
        }
    }
}
