namespace QUANOTO.Engine.Report.Ecat
{
    public partial class UnitRating : Telerik.Reporting.Report
    {
        private void InitializeComponentPart7()
        {
            Telerik.Reporting.TypeReportSource typeReportSource1 = new Telerik.Reporting.TypeReportSource();
            Telerik.Reporting.Drawing.StyleRule styleRule1 = new Telerik.Reporting.Drawing.StyleRule();
            // 
            // textBox83
            // 
            this.textBox83.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(20D);
            this.textBox83.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBox83.TextWrap = true;
            this.textBox83.Value = "= Fields.Header.Title";
            // 
            // ptbQuanotoLogo
            // 
            this.ptbQuanotoLogo.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.336D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.ptbQuanotoLogo.MimeType = "";
            this.ptbQuanotoLogo.Name = "ptbQuanotoLogo";
            this.ptbQuanotoLogo.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.167D), Telerik.Reporting.Drawing.Unit.Inch(1D));
            this.ptbQuanotoLogo.Sizing = Telerik.Reporting.Drawing.ImageSizeMode.ScaleProportional;
            this.ptbQuanotoLogo.Value = ((object)("= Fields.Header.QuanotoLogo"));
            // 
            // shape1
            // 
            this.shape1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.517D), Telerik.Reporting.Drawing.Unit.Inch(0.5D));
            this.shape1.Name = "shape1";
            this.shape1.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            this.shape1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(4.491D), Telerik.Reporting.Drawing.Unit.Inch(0.052D));
            this.shape1.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(0.8D);
            // 
            // shape2
            // 
            this.shape2.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(0.5D));
            this.shape2.Name = "shape2";
            this.shape2.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            this.shape2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.336D), Telerik.Reporting.Drawing.Unit.Inch(0.052D));
            this.shape2.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(0.8D);
            // 
            // textBox89
            // 
            this.textBox89.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.4D), Telerik.Reporting.Drawing.Unit.Inch(0.02D));
            this.textBox89.Name = "textBox89";
            this.textBox89.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.2D), Telerik.Reporting.Drawing.Unit.Inch(0.12D));
            this.textBox89.Style.Font.Name = "Arial";
            this.textBox89.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.textBox89.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox89.Value = "=\"Page \" + PageNumber + \" Of \" + PageCount";
            // 
            // textBox73
            // 
            this.textBox73.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.027D), Telerik.Reporting.Drawing.Unit.Inch(0.1D));
            this.textBox73.Name = "textBox73";
            this.textBox73.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.021D), Telerik.Reporting.Drawing.Unit.Inch(0.12D));
            this.textBox73.Style.Font.Bold = true;
            this.textBox73.Style.Font.Name = "Times New Roman";
            this.textBox73.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            this.textBox73.Value = "=\"Date Created/Modified:\" + Fields.LastModifiedDate + \" Using Performance Version:\" + Fields.PerformanceVersion";
            // 
            // textBox25
            // 
            this.textBox25.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.965D), Telerik.Reporting.Drawing.Unit.Inch(0.034D));
            this.textBox25.Name = "textBox25";
            this.textBox25.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.021D), Telerik.Reporting.Drawing.Unit.Inch(0.12D));
            this.textBox25.Style.Font.Bold = true;
            this.textBox25.Style.Font.Name = "Times New Roman";
            this.textBox25.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            this.textBox25.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBox25.StyleName = "";
            this.textBox25.Value = "=\"Date Printed:\" + Now()";
            // 
            // pageFooterSection1
            // 
            this.pageFooterSection1.Height = Telerik.Reporting.Drawing.Unit.Inch(0.22D);
            this.pageFooterSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox25,
            this.textBox89,
            this.textBox73,
            this.textBox217});
            this.pageFooterSection1.Name = "pageFooterSection1";
            // 
            // reportHeaderSection1
            // 
            this.reportHeaderSection1.CanShrink = true;
            this.reportHeaderSection1.Height = Telerik.Reporting.Drawing.Unit.Inch(1.6D);
            this.reportHeaderSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.srptFeatureString,
            this.pnlRegularTag,
            this.pnlSplitHeader});
            this.reportHeaderSection1.Name = "reportHeaderSection1";
            // 
            // srptFeatureString
            // 
            this.srptFeatureString.Anchoring = Telerik.Reporting.AnchoringStyles.Left | Telerik.Reporting.AnchoringStyles.Right;
            this.srptFeatureString.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.srptFeatureString.Name = "srptFeatureString";
            typeReportSource1.Parameters.Add(new Telerik.Reporting.Parameter("fsString", "= Fields.FeatureString"));
            typeReportSource1.TypeName = "QUANOTO.Engine.Report.Ecat.FeatureString, QUANOTO.Engine.Report, Version=1.0.0.0, C" +
                    "ulture=neutral, PublicKeyToken=null";
            this.srptFeatureString.ReportSource = typeReportSource1;
            this.srptFeatureString.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(8.006D), Telerik.Reporting.Drawing.Unit.Inch(0.6D));
            this.srptFeatureString.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            // 
            // pnlRegularTag
            // 
            this.pnlRegularTag.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.txtUnitTag,
            this.txt1});
            this.pnlRegularTag.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(0.6D));
            this.pnlRegularTag.Name = "pnlRegularTag";
            this.pnlRegularTag.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(7.916D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            // 
            // txtUnitTag
            // 
            this.txtUnitTag.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.4D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.txtUnitTag.Name = "txtUnitTag";
            this.txtUnitTag.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.3D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.txtUnitTag.Style.Font.Bold = true;
            this.txtUnitTag.Style.Font.Name = "Times New Roman";
            this.txtUnitTag.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.txtUnitTag.Value = "= Fields.UnitTag";
            // 
            // txt1
            // 
            this.txt1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.txt1.Name = "txt1";
            this.txt1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.4D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.txt1.Style.Font.Bold = true;
            this.txt1.Style.Font.Name = "Times New Roman";
            this.txt1.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.txt1.Value = "Tag:";
            // 
            // pnlSplitHeader
            // 
            this.pnlSplitHeader.CanShrink = true;
            this.pnlSplitHeader.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox113,
            this.textBox115,
            this.textBox119});
            this.pnlSplitHeader.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(0.8D));
            this.pnlSplitHeader.Name = "pnlSplitHeader";
            this.pnlSplitHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(7.994D), Telerik.Reporting.Drawing.Unit.Inch(0.7D));
            // 
            // textBox113
            // 
            this.textBox113.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.122D), Telerik.Reporting.Drawing.Unit.Inch(0.1D));
            this.textBox113.Name = "textBox113";
            this.textBox113.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(7.864D), Telerik.Reporting.Drawing.Unit.Inch(0.3D));
            this.textBox113.Style.Color = System.Drawing.Color.Blue;
            this.textBox113.Style.Font.Bold = true;
            this.textBox113.Style.Font.Name = "Courier New";
            this.textBox113.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(14D);
            this.textBox113.Value = "=Fields.SplitCondensingFS";
            // 
            // textBox115
            // 
            this.textBox115.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(0.4D));
            this.textBox115.Name = "textBox115";
            this.textBox115.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.464D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.textBox115.Style.Font.Bold = true;
            this.textBox115.Style.Font.Name = "Times New Roman";
            this.textBox115.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox115.Value = "Condensing Unit Tag: ";
            // 
            // textBox119
            // 
            this.textBox119.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.47D), Telerik.Reporting.Drawing.Unit.Inch(0.4D));
            this.textBox119.Name = "textBox119";
            this.textBox119.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.3D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.textBox119.Style.Font.Bold = true;
            this.textBox119.Style.Font.Name = "Times New Roman";
            this.textBox119.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox119.Value = "= Fields.SplitCondensingTag";
            // 
            // NewUnitRating
            // 
            this.DataSource = this.odsNewUnitRatings;
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.detail,
            this.pageHeaderSection1,
            this.reportHeaderSection1,
            this.pageFooterSection1});
            this.Name = "NewUnitRating";
            this.PageSettings.ContinuousPaper = false;
            this.PageSettings.Landscape = false;
            this.PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Inch(0.2D), Telerik.Reporting.Drawing.Unit.Inch(0.2D), Telerik.Reporting.Drawing.Unit.Inch(0.2D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.Letter;
            styleRule1.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.TextItemBase)),
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.HtmlTextBox))});
            styleRule1.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Point(2D);
            styleRule1.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Point(2D);
            this.StyleSheet.AddRange(new Telerik.Reporting.Drawing.StyleRule[] {
            styleRule1});
            this.Width = Telerik.Reporting.Drawing.Unit.Inch(8.106D);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
