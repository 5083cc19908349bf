/*
 * Finishes the report layout, page setup and shared text padding, then calls EndInit.
 */
namespace QUANOTO.Engine.Report.Ecat
{
    public partial class OrderForm : Telerik.Reporting.Report
    {
        private void InitializeComponentPart5()
        {
            Telerik.Reporting.TableGroup rowGroup31 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup detailTableGroup = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.Drawing.StyleRule styleRule0 = new Telerik.Reporting.Drawing.StyleRule();
            this.textBox87.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBox87.StyleName = "";
            this.textBox89.CanShrink = true;
            this.textBox89.Name = "textBox89";
            this.textBox89.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.936D), Telerik.Reporting.Drawing.Unit.Inch(0.16D));
            this.textBox89.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBox89.StyleName = "";
            this.textBox94.CanShrink = true;
            this.textBox94.Name = "textBox94";
            this.textBox94.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.96D), Telerik.Reporting.Drawing.Unit.Inch(0.16D));
            this.textBox94.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBox94.StyleName = "";
            this.textBox96.CanShrink = true;
            this.textBox96.Name = "textBox96";
            this.textBox96.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.28D), Telerik.Reporting.Drawing.Unit.Inch(0.16D));
            this.textBox96.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBox96.StyleName = "";
            this.tblSPA.Bindings.Add(new Telerik.Reporting.Binding("DataSource", "= Fields.SpecialPriceInfoList"));
            this.tblSPA.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(6.149D)));
            this.tblSPA.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.16D)));
            this.tblSPA.Body.SetCellContent(0, 0, this.textBox104);
            rowGroup31.Name = "tableGroup13";
            this.tblSPA.ColumnGroups.Add(rowGroup31);
            this.tblSPA.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox104});
            this.tblSPA.Name = "tblSPA";
            detailTableGroup.Groupings.Add(new Telerik.Reporting.Grouping(null));
            detailTableGroup.Name = "detailTableGroup5";
            this.tblSPA.RowGroups.Add(detailTableGroup);
            this.tblSPA.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.149D), Telerik.Reporting.Drawing.Unit.Inch(0.16D));
            this.tblSPA.StyleName = "";
            this.textBox104.CanShrink = true;
            this.textBox104.Name = "textBox104";
            this.textBox104.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.149D), Telerik.Reporting.Drawing.Unit.Inch(0.16D));
            this.textBox104.Style.Font.Italic = true;
            this.textBox104.Style.Font.Name = "Times New Roman";
            this.textBox104.Value = "=\"SPA# : \" + Fields.SPANumber + \" - \" + Fields.SPADescription \r\n";
            this.pageFooterSection1.Height = Telerik.Reporting.Drawing.Unit.Inch(0.4D);
            this.pageFooterSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox75,
            this.textBox19,
            this.textBox40,
            this.textBox28});
            this.pageFooterSection1.Name = "pageFooterSection1";
            this.textBox75.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(7.479D), Telerik.Reporting.Drawing.Unit.Inch(0.1D));
            this.textBox75.Name = "textBox75";
            this.textBox75.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.021D), Telerik.Reporting.Drawing.Unit.Inch(0.199D));
            this.textBox75.Style.Font.Name = "Times New Roman";
            this.textBox75.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox75.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox75.StyleName = "";
            this.textBox75.Value = "=\"Date Printed:\" + Now()";
            this.textBox19.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.9D), Telerik.Reporting.Drawing.Unit.Inch(0.1D));
            this.textBox19.Name = "textBox19";
            this.textBox19.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.2D), Telerik.Reporting.Drawing.Unit.Inch(0.12D));
            this.textBox19.Style.Font.Name = "Arial";
            this.textBox19.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.textBox19.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBox19.Value = "=\"Page \" + PageNumber + \" Of \" + PageCount";
            this.textBox40.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.03D), Telerik.Reporting.Drawing.Unit.Inch(0.1D));
            this.textBox40.Name = "textBox40";
            this.textBox40.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.021D), Telerik.Reporting.Drawing.Unit.Inch(0.098D));
            this.textBox40.Style.Font.Bold = true;
            this.textBox40.Style.Font.Name = "Times New Roman";
            this.textBox40.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            this.textBox40.Value = "=\"Last Modified By:\" + Fields.LastModifiedBy";
            this.textBox28.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.03D), Telerik.Reporting.Drawing.Unit.Inch(0.198D));
            this.textBox28.Name = "textBox28";
            this.textBox28.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.021D), Telerik.Reporting.Drawing.Unit.Inch(0.12D));
            this.textBox28.Style.Font.Bold = true;
            this.textBox28.Style.Font.Name = "Times New Roman";
            this.textBox28.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            this.textBox28.Value = "=\"Date Created/Modified:\" + Fields.LastModifiedDate";
            this.textBox59.Name = "textBox59";
            this.textBox59.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.177D), Telerik.Reporting.Drawing.Unit.Inch(0.24D));
            this.textBox77.Name = "textBox77";
            this.textBox77.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.177D), Telerik.Reporting.Drawing.Unit.Inch(0.24D));
            this.textBox79.Name = "textBox79";
            this.textBox79.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.177D), Telerik.Reporting.Drawing.Unit.Inch(0.24D));
            this.textBox90.Name = "textBox90";
            this.textBox90.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.177D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.textBox90.StyleName = "";
            this.textBox91.Name = "textBox91";
            this.textBox91.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.177D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.textBox91.StyleName = "";
            this.ptbQuanotoLogo.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.03D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.ptbQuanotoLogo.MimeType = "";
            this.ptbQuanotoLogo.Name = "ptbQuanotoLogo";
            this.ptbQuanotoLogo.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.242D), Telerik.Reporting.Drawing.Unit.Inch(0.7D));
            this.ptbQuanotoLogo.Value = "= Fields.Header.QuanotoLogo";
            this.textBox17.CanShrink = true;
            this.textBox17.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(6.5D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.textBox17.Name = "textBox17";
            this.textBox17.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.701D), Telerik.Reporting.Drawing.Unit.Inch(0.4D));
            this.textBox17.Style.Font.Name = "Arial Black";
            this.textBox17.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(20D);
            this.textBox17.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox17.TextWrap = true;
            this.textBox17.Value = "= Fields.Header.Title";
            this.reportFooterSection1.Height = Telerik.Reporting.Drawing.Unit.Inch(1.8D);
            this.reportFooterSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.pnlOrderFormSecondPage});
            this.reportFooterSection1.Name = "reportFooterSection1";
            this.reportFooterSection1.PageBreak = Telerik.Reporting.PageBreak.None;
            this.textBox6.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(6.5D), Telerik.Reporting.Drawing.Unit.Inch(0.4D));
            this.textBox6.Name = "textBox6";
            this.textBox6.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.71D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.textBox6.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.textBox6.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox6.Value = "= Fields.Header.Address + Fields.Header.EcatVersion";
            this.pageHeaderSection1.Height = Telerik.Reporting.Drawing.Unit.Inch(0.7D);
            this.pageHeaderSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox17,
            this.textBox6,
            this.ptbQuanotoLogo});
            this.pageHeaderSection1.Name = "pageHeaderSection1";
            this.DataSource = this.odsOrderFormModel;
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.detail,
            this.pageFooterSection1,
            this.reportFooterSection1,
            this.pageHeaderSection1});
            this.Name = "OrderForm";
            this.PageSettings.ContinuousPaper = false;
            this.PageSettings.Landscape = true;
            this.PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Inch(0.2D), Telerik.Reporting.Drawing.Unit.Inch(0.2D), Telerik.Reporting.Drawing.Unit.Inch(0.2D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.Letter;
            styleRule0.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.TextItemBase)),
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.HtmlTextBox))});
            styleRule0.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Point(2D);
            styleRule0.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Point(2D);
            this.StyleSheet.AddRange(new Telerik.Reporting.Drawing.StyleRule[] {
            styleRule0});
            this.Width = Telerik.Reporting.Drawing.Unit.Inch(10.6D);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
