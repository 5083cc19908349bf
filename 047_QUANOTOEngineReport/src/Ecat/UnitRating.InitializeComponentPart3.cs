using QUANOTO.Engine.Report.DataService;
using System.Drawing;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace QUANOTO.Engine.Report.Ecat
{
    /// <summary>
    /// Unit Rating Report
    /// </summary>
    public partial class UnitRating : Telerik.Reporting.Report
    {
        /// <summary>
        /// Required method for telerik Reporting designer support
        /// </summary>
        private void InitializeComponentPart3()
        {
            Telerik.Reporting.TableGroup tableGroup18 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup19 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup detailTableGroup8 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup31 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup32 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup33 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group23 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group31 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group32 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup detailTableGroup13 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup26 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup29 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup30 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group21 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group22 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup detailTableGroup12 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup35 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup detailTableGroup14 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup20 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup21 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup25 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group16 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group17 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup detailTableGroup9 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup22 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup23 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group15 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup24 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group14 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup detailTableGroup10 = new Telerik.Reporting.TableGroup();


            this.pnlWaterSidePerformance.Items.AddRange(
            [
            this.textBox78,
            this.table10,
            this.textBox88,
            this.textBox84]);
            this.pnlWaterSidePerformance.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.03), Telerik.Reporting.Drawing.Unit.Inch(1.552));
            this.pnlWaterSidePerformance.Name = "pnlWaterSidePerformance";
            this.pnlWaterSidePerformance.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.985), Telerik.Reporting.Drawing.Unit.Inch(0.408));
            // 
            // textBox78
            // 
            this.textBox78.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.textBox78.Name = "textBox78";
            this.textBox78.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.7D), Telerik.Reporting.Drawing.Unit.Inch(0.14D));
            this.textBox78.Style.Font.Bold = true;
            this.textBox78.Style.Font.Italic = true;
            this.textBox78.Style.Font.Name = "Times New Roman";
            this.textBox78.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox78.Style.Visible = true;
            this.textBox78.Value = "Water Side Performance";
            // 
            // table10
            // 
            this.table10.Bindings.Add(new Telerik.Reporting.Binding("DataSource", "= Fields.WaterSidePerformance"));
            this.table10.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.9D)));
            this.table10.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(2D)));
            this.table10.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.138D)));
            this.table10.Body.SetCellContent(0, 0, this.textBox86);
            this.table10.Body.SetCellContent(0, 1, this.textBox85);
            tableGroup18.Name = "tableGroup18";
            tableGroup19.Name = "tableGroup19";
            this.table10.ColumnGroups.Add(tableGroup18);
            this.table10.ColumnGroups.Add(tableGroup19);
            this.table10.DataSource = this.odsNewUnitRatings;
            this.table10.Items.AddRange(
            [
            this.textBox86,
            this.textBox85]);
            this.table10.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.08D), Telerik.Reporting.Drawing.Unit.Inch(0.162D));
            this.table10.Name = "table10";
            detailTableGroup8.Groupings.Add(new Telerik.Reporting.Grouping(null));
            detailTableGroup8.Name = "detailTableGroup8";
            this.table10.RowGroups.Add(detailTableGroup8);
            this.table10.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.9D), Telerik.Reporting.Drawing.Unit.Inch(0.138D));
            this.textBox86.Name = "textBox86";
            this.textBox86.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.9D), Telerik.Reporting.Drawing.Unit.Inch(0.138D));
            this.textBox86.Style.Font.Italic = false;
            this.textBox86.Style.Font.Name = "Times New Roman";
            this.textBox86.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox86.StyleName = "";
            this.textBox86.Value = "= Fields.Categories";

            // 
            // textBox85
            // 
            this.textBox85.Name = "textBox85";
            this.textBox85.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2D), Telerik.Reporting.Drawing.Unit.Inch(0.138D));
            this.textBox85.Style.Font.Italic = true;
            this.textBox85.Style.Font.Name = "Times New Roman";
            this.textBox85.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox85.StyleName = "";
            this.textBox85.Value = "= Fields.Values";

            // 
            // textBox88
            // 
            this.textBox88.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.085D), Telerik.Reporting.Drawing.Unit.Inch(0.3D));
            this.textBox88.Name = "textBox88";
            this.textBox88.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.9D), Telerik.Reporting.Drawing.Unit.Inch(0.108D));
            this.textBox88.Style.Font.Bold = true;
            this.textBox88.Style.Font.Name = "Times New Roman";
            this.textBox88.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox88.Value = "Max Operating Pressure:";
            // 
            // textBox84
            // 
            this.textBox84.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.985D), Telerik.Reporting.Drawing.Unit.Inch(0.3D));
            this.textBox84.Name = "textBox84";
            this.textBox84.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2D), Telerik.Reporting.Drawing.Unit.Inch(0.108D));
            this.textBox84.Style.Font.Bold = true;
            this.textBox84.Style.Font.Name = "Times New Roman";
            this.textBox84.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox84.Value = "= Fields.WaterCoolMaxOpPressure";
            // 
            // pnlCoolingSectionCapacity
            // 
            this.pnlCoolingSectionCapacity.CanShrink = true;
            this.pnlCoolingSectionCapacity.Items.AddRange(
            [
            this.tblCoolingCapacity,
            this.textBox103,
            this.textBox109]);
            this.pnlCoolingSectionCapacity.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.006D), Telerik.Reporting.Drawing.Unit.Inch(2.538D));
            this.pnlCoolingSectionCapacity.Name = "pnlCoolingSectionCapacity";
            this.pnlCoolingSectionCapacity.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(8.1D), Telerik.Reporting.Drawing.Unit.Inch(0.43D));
            // 
            // tblCoolingCapacity
            // 
            this.tblCoolingCapacity.Bindings.Add(new Telerik.Reporting.Binding("DataSource", "= Fields.CoolingSectionCapacity"));
            this.tblCoolingCapacity.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.202D)));
            this.tblCoolingCapacity.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.202D)));
            this.tblCoolingCapacity.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.202D)));
            this.tblCoolingCapacity.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.202D)));
            this.tblCoolingCapacity.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.202D)));
            this.tblCoolingCapacity.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.202D)));
            this.tblCoolingCapacity.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.104D)));
            this.tblCoolingCapacity.Body.SetCellContent(0, 0, this.textBox111);
            this.tblCoolingCapacity.Body.SetCellContent(0, 1, this.textBox108);
            this.tblCoolingCapacity.Body.SetCellContent(0, 2, this.textBox110);
            this.tblCoolingCapacity.Body.SetCellContent(0, 3, this.textBox112);
            this.tblCoolingCapacity.Body.SetCellContent(0, 4, this.textBox174);
            this.tblCoolingCapacity.Body.SetCellContent(0, 5, this.textBox175);
            tableGroup31.Name = "tableGroup31";
            tableGroup32.Name = "tableGroup32";
            tableGroup33.Name = "tableGroup33";
            group23.Name = "group23";
            group31.Name = "group31";
            group32.Name = "group32";
            this.tblCoolingCapacity.ColumnGroups.Add(tableGroup31);
            this.tblCoolingCapacity.ColumnGroups.Add(tableGroup32);
            this.tblCoolingCapacity.ColumnGroups.Add(tableGroup33);
            this.tblCoolingCapacity.ColumnGroups.Add(group23);
            this.tblCoolingCapacity.ColumnGroups.Add(group31);
            this.tblCoolingCapacity.ColumnGroups.Add(group32);
            this.tblCoolingCapacity.DataSource = this.odsNewUnitRatings;
            this.tblCoolingCapacity.Items.AddRange(
            [
            this.textBox111,
            this.textBox108,
            this.textBox110,
            this.textBox112,
            this.textBox174,
            this.textBox175]);
            this.tblCoolingCapacity.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.07D), Telerik.Reporting.Drawing.Unit.Inch(0.3D));
            this.tblCoolingCapacity.Name = "tblCoolingCapacity";
            detailTableGroup13.Groupings.Add(new Telerik.Reporting.Grouping(null));
            detailTableGroup13.Name = "detailTableGroup13";
            this.tblCoolingCapacity.RowGroups.Add(detailTableGroup13);
            this.tblCoolingCapacity.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(7.212D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox111.Name = "textBox111";
            this.textBox111.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.202D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox111.Style.Font.Italic = false;
            this.textBox111.Style.Font.Name = "Times New Roman";
            this.textBox111.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox111.StyleName = "";
            this.textBox111.Value = "= Fields.FirstColumn";

            this.textBox108.KeepTogether = true;
            this.textBox108.Multiline = true;
            this.textBox108.Name = "textBox108";
            this.textBox108.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.202D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox108.Style.Font.Name = "Times New Roman";
            this.textBox108.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox108.StyleName = "";
            this.textBox108.TextWrap = true;
            this.textBox108.Value = "= Fields.SecondColumn";

            this.textBox110.Name = "textBox110";
            this.textBox110.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.202D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox110.Style.Font.Italic = false;
            this.textBox110.Style.Font.Name = "Times New Roman";
            this.textBox110.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox110.StyleName = "";
            this.textBox110.Value = "= Fields.ThirdColumn";

            this.textBox112.Name = "textBox112";
            this.textBox112.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.202D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox112.Style.Font.Name = "Times New Roman";
            this.textBox112.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox112.StyleName = "";
            this.textBox112.Value = "= Fields.FourthColumn";

            this.textBox174.Name = "textBox174";
            this.textBox174.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.202D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox174.Style.Font.Name = "Times New Roman";
            this.textBox174.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox174.StyleName = "";
            this.textBox174.Value = "= Fields.FifthColumn";
            
            this.textBox175.Name = "textBox175";
            this.textBox175.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.202D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox175.Style.Font.Name = "Times New Roman";
            this.textBox175.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox175.StyleName = "";
            this.textBox175.Value = "= Fields.SixthColumn";

            // 
            // textBox103
            // 
            this.textBox103.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.textBox103.Name = "textBox103";
            this.textBox103.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4D), Telerik.Reporting.Drawing.Unit.Inch(0.14D));
            this.textBox103.Style.Font.Bold = true;
            this.textBox103.Style.Font.Italic = true;
            this.textBox103.Style.Font.Name = "Times New Roman";
            this.textBox103.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox103.Value = "Cooling Section";
            // 
            // textBox109
            // 
            this.textBox109.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(2.379D), Telerik.Reporting.Drawing.Unit.Inch(0.152D));
            this.textBox109.Name = "textBox109";
            this.textBox109.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.2D), Telerik.Reporting.Drawing.Unit.Inch(0.108D));
            this.textBox109.Style.Font.Bold = true;
            this.textBox109.Style.Font.Name = "Times New Roman";
            this.textBox109.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox109.Value = "Capacity (MBH)";
            // 
            // pnlListingInformation
            // 
            this.pnlListingInformation.CanShrink = true;
            this.pnlListingInformation.Items.AddRange(
            [
            this.textBox99,
            this.tblListingInformation,
            this.txtListingMatched,
            this.txtWhenMatchedWith,
            this.tblListingNote]);
            this.pnlListingInformation.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.006D), Telerik.Reporting.Drawing.Unit.Inch(2.968D));
            this.pnlListingInformation.Name = "pnlListingInformation";
            this.pnlListingInformation.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(8.008D), Telerik.Reporting.Drawing.Unit.Inch(0.452D));
            // 
            // textBox99
            // 
            this.textBox99.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.textBox99.Name = "textBox99";
            this.textBox99.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.364D), Telerik.Reporting.Drawing.Unit.Inch(0.14D));
            this.textBox99.Style.Font.Bold = true;
            this.textBox99.Style.Font.Italic = true;
            this.textBox99.Style.Font.Name = "Times New Roman";
            this.textBox99.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox99.TextWrap = false;
            this.textBox99.Value = "EER-AHRI Listing Information";
            // 
            // tblListingInformation
            // 
            this.tblListingInformation.Bindings.Add(new Telerik.Reporting.Binding("DataSource", "= Fields.ListingInfoTable"));
            this.tblListingInformation.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(2.3D)));
            this.tblListingInformation.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.6D)));
            this.tblListingInformation.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.108D)));
            this.tblListingInformation.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.925D)));
            this.tblListingInformation.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.6D)));
            this.tblListingInformation.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.104D)));
            this.tblListingInformation.Body.SetCellContent(0, 2, this.textBox106);
            this.tblListingInformation.Body.SetCellContent(0, 0, this.textBox107);
            this.tblListingInformation.Body.SetCellContent(0, 1, this.textBox102);
            this.tblListingInformation.Body.SetCellContent(0, 3, this.textBox104);
            this.tblListingInformation.Body.SetCellContent(0, 4, this.textBox101);
            tableGroup26.Name = "tableGroup26";
            tableGroup29.Name = "tableGroup29";
            tableGroup30.Name = "tableGroup30";
            group21.Name = "group21";
            group22.Name = "group22";
            this.tblListingInformation.ColumnGroups.Add(tableGroup26);
            this.tblListingInformation.ColumnGroups.Add(tableGroup29);
            this.tblListingInformation.ColumnGroups.Add(tableGroup30);
            this.tblListingInformation.ColumnGroups.Add(group21);
            this.tblListingInformation.ColumnGroups.Add(group22);
            this.tblListingInformation.DataSource = this.odsNewUnitRatings;
            this.tblListingInformation.Items.AddRange(
            [
            this.textBox107,
            this.textBox102,
            this.textBox106,
            this.textBox104,
            this.textBox101]);
            this.tblListingInformation.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.064D), Telerik.Reporting.Drawing.Unit.Inch(0.244D));
            this.tblListingInformation.Name = "tblListingInformation";
            detailTableGroup12.Groupings.Add(new Telerik.Reporting.Grouping(null));
            detailTableGroup12.Name = "detailTableGroup12";
            this.tblListingInformation.RowGroups.Add(detailTableGroup12);
            this.tblListingInformation.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(7.533D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox106.Name = "textBox106";
            this.textBox106.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.108D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox107.Name = "textBox107";
            this.textBox107.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.3D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox107.Style.Font.Bold = true;
            this.textBox107.Style.Font.Name = "Times New Roman";
            this.textBox107.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox107.StyleName = "";
            this.textBox107.Value = "= Fields.LeftCategories";
            this.textBox102.Name = "textBox102";
            this.textBox102.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.6D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox102.Style.Font.Italic = true;
            this.textBox102.Style.Font.Name = "Times New Roman";
            this.textBox102.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox102.StyleName = "";
            this.textBox102.Value = "= Fields.LeftValues";
            this.textBox104.Name = "textBox104";
            this.textBox104.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.925D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox104.Style.Font.Bold = true;
            this.textBox104.Style.Font.Name = "Times New Roman";
            this.textBox104.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox104.StyleName = "";
            this.textBox104.Value = "= Fields.RightCategories";

            // 
            // textBox101
            // 
            this.textBox101.Name = "textBox101";
            this.textBox101.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.6D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox101.Style.Font.Italic = true;
            this.textBox101.Style.Font.Name = "Times New Roman";
            this.textBox101.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox101.StyleName = "";
            this.textBox101.Value = "= Fields.RightValues";

            // 
            // txtListingMatched
            // 
            this.txtListingMatched.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(2.364D), Telerik.Reporting.Drawing.Unit.Inch(0.348D));
            this.txtListingMatched.Name = "txtListingMatched";
            this.txtListingMatched.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.6D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.txtListingMatched.Style.Font.Italic = true;
            this.txtListingMatched.Style.Font.Name = "Times New Roman";
            this.txtListingMatched.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.txtListingMatched.Value = "= Fields.ListingInfoMatchTxtBox";
            // 
            // txtWhenMatchedWith
            // 
            this.txtWhenMatchedWith.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.06D), Telerik.Reporting.Drawing.Unit.Inch(0.348D));
            this.txtWhenMatchedWith.Name = "txtWhenMatchedWith";
            this.txtWhenMatchedWith.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.3D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.txtWhenMatchedWith.Style.Font.Italic = true;
            this.txtWhenMatchedWith.Style.Font.Name = "Times New Roman";
            this.txtWhenMatchedWith.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.txtWhenMatchedWith.Value = "When Match With:";

            // tblListingNote
            // 
            this.tblListingNote.Bindings.Add(new Telerik.Reporting.Binding("DataSource", "= Fields.listingNote"));
            this.tblListingNote.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(7.521D)));
            this.tblListingNote.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.104D)));
            this.tblListingNote.Body.SetCellContent(0, 0, this.txtListingNote);
            tableGroup35.Name = "tableGroup35";
            this.tblListingNote.ColumnGroups.Add(tableGroup35);
            this.tblListingNote.DataSource = this.odsNewUnitRatings;
            this.tblListingNote.Items.AddRange(
            [
            this.txtListingNote]);
            this.tblListingNote.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.072D), Telerik.Reporting.Drawing.Unit.Inch(0.14D));
            this.tblListingNote.Name = "tblListingNote";
            detailTableGroup14.Groupings.Add(new Telerik.Reporting.Grouping(null));
            detailTableGroup14.Name = "detailTableGroup14";
            this.tblListingNote.RowGroups.Add(detailTableGroup14);
            this.tblListingNote.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(7.521D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.txtListingNote.Name = "txtListingNote";
            this.txtListingNote.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(7.521D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.txtListingNote.Style.Font.Italic = true;
            this.txtListingNote.Style.Font.Name = "Times New Roman";
            this.txtListingNote.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.txtListingNote.Value = "= Fields.ListingInfoNote";
            // 
            // pnlRatingInfo
            // 
            this.pnlRatingInfo.CanShrink = true;
            this.pnlRatingInfo.Items.AddRange(
            [
            this.pnlAdditionalRatingInfo,
            this.txtRatingInformationLabel,
            this.tblMainRatingInfo]);
            this.pnlRatingInfo.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.006D), Telerik.Reporting.Drawing.Unit.Inch(3.42D));
            this.pnlRatingInfo.Name = "pnlRatingInfo";
            this.pnlRatingInfo.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(8.008D), Telerik.Reporting.Drawing.Unit.Inch(0.615D));
            this.pnlRatingInfo.Style.Visible = true;
            // 
            // pnlAdditionalRatingInfo
            // 
            this.pnlAdditionalRatingInfo.CanShrink = true;
            this.pnlAdditionalRatingInfo.Items.AddRange(
            [
            this.tblRatingAdditionalInfo]);
            this.pnlAdditionalRatingInfo.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.06D), Telerik.Reporting.Drawing.Unit.Inch(0.14D));
            this.pnlAdditionalRatingInfo.Name = "pnlAdditionalRatingInfo";
            this.pnlAdditionalRatingInfo.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(7.912D), Telerik.Reporting.Drawing.Unit.Inch(0.275D));
            // 
            // tblRatingAdditionalInfo
            // 
            this.tblRatingAdditionalInfo.Bindings.Add(new Telerik.Reporting.Binding("DataSource", "= Fields.URAdditionalInfoTable"));
            this.tblRatingAdditionalInfo.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(2.3D)));
            this.tblRatingAdditionalInfo.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.6D)));
            this.tblRatingAdditionalInfo.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.108D)));
            this.tblRatingAdditionalInfo.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.925D)));
            this.tblRatingAdditionalInfo.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.6D)));
            this.tblRatingAdditionalInfo.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.114D)));
            this.tblRatingAdditionalInfo.Body.SetCellContent(0, 2, this.textBox96);
            this.tblRatingAdditionalInfo.Body.SetCellContent(0, 0, this.textBox94);
            this.tblRatingAdditionalInfo.Body.SetCellContent(0, 1, this.textBox76);
            this.tblRatingAdditionalInfo.Body.SetCellContent(0, 3, this.textBox93);
            this.tblRatingAdditionalInfo.Body.SetCellContent(0, 4, this.textBox26);
            tableGroup20.Name = "tableGroup20";
            tableGroup21.Name = "tableGroup21";
            tableGroup25.Name = "tableGroup25";
            group16.Name = "group16";
            group17.Name = "group17";
            this.tblRatingAdditionalInfo.ColumnGroups.Add(tableGroup20);
            this.tblRatingAdditionalInfo.ColumnGroups.Add(tableGroup21);
            this.tblRatingAdditionalInfo.ColumnGroups.Add(tableGroup25);
            this.tblRatingAdditionalInfo.ColumnGroups.Add(group16);
            this.tblRatingAdditionalInfo.ColumnGroups.Add(group17);
            this.tblRatingAdditionalInfo.DataSource = this.odsNewUnitRatings;
            this.tblRatingAdditionalInfo.Items.AddRange(
            [
            this.textBox94,
            this.textBox76,
            this.textBox96,
            this.textBox93,
            this.textBox26]);
            this.tblRatingAdditionalInfo.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.004D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.tblRatingAdditionalInfo.Name = "tblRatingAdditionalInfo";
            detailTableGroup9.Groupings.Add(new Telerik.Reporting.Grouping(null));
            detailTableGroup9.Name = "detailTableGroup9";
            this.tblRatingAdditionalInfo.RowGroups.Add(detailTableGroup9);
            this.tblRatingAdditionalInfo.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(7.533D), Telerik.Reporting.Drawing.Unit.Inch(0.114D));
            this.textBox96.Name = "textBox96";
            this.textBox96.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.108D), Telerik.Reporting.Drawing.Unit.Inch(0.114D));
            this.textBox94.Name = "textBox94";
            this.textBox94.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.3D), Telerik.Reporting.Drawing.Unit.Inch(0.114D));
            this.textBox94.Style.Font.Name = "Times New Roman";
            this.textBox94.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox94.StyleName = "";
            this.textBox94.Value = "= Fields.LeftCategories";
            this.textBox76.Name = "textBox76";
            this.textBox76.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.6D), Telerik.Reporting.Drawing.Unit.Inch(0.114D));
            this.textBox76.Style.Font.Italic = true;
            this.textBox76.Style.Font.Name = "Times New Roman";
            this.textBox76.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox76.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBox76.StyleName = "";
            this.textBox76.Value = "= Fields.LeftValues";
            this.textBox93.Name = "textBox93";
            this.textBox93.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.925D), Telerik.Reporting.Drawing.Unit.Inch(0.114D));
            this.textBox93.Style.Font.Name = "Times New Roman";
            this.textBox93.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox93.StyleName = "";
            this.textBox93.Value = "= Fields.RightCategories";

            this.textBox26.Name = "textBox26";
            this.textBox26.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.6D), Telerik.Reporting.Drawing.Unit.Inch(0.114D));
            this.textBox26.Style.Font.Italic = true;
            this.textBox26.Style.Font.Name = "Times New Roman";
            this.textBox26.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox26.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBox26.StyleName = "";
            this.textBox26.Value = "= Fields.RightValues";

            // 
            // txtRatingInformationLabel
            // 
            this.txtRatingInformationLabel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.txtRatingInformationLabel.Name = "txtRatingInformationLabel";
            this.txtRatingInformationLabel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.739D), Telerik.Reporting.Drawing.Unit.Inch(0.14D));
            this.txtRatingInformationLabel.Style.Font.Bold = true;
            this.txtRatingInformationLabel.Style.Font.Italic = true;
            this.txtRatingInformationLabel.Style.Font.Name = "Times New Roman";
            this.txtRatingInformationLabel.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.txtRatingInformationLabel.TextWrap = false;
            this.txtRatingInformationLabel.Value = "Rating Information";
            // 
            // tblMainRatingInfo
            // 
            this.tblMainRatingInfo.Bindings.Add(new Telerik.Reporting.Binding("DataSource", "= Fields.RatingInformation"));
            this.tblMainRatingInfo.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(2.3D)));
            this.tblMainRatingInfo.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.6D)));
            this.tblMainRatingInfo.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.108D)));
            this.tblMainRatingInfo.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.925D)));
            this.tblMainRatingInfo.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.6D)));
            this.tblMainRatingInfo.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.114D)));
            this.tblMainRatingInfo.Body.SetCellContent(0, 2, this.textBox100);
            this.tblMainRatingInfo.Body.SetCellContent(0, 0, this.textBox23);
            this.tblMainRatingInfo.Body.SetCellContent(0, 3, this.textBox24);
            this.tblMainRatingInfo.Body.SetCellContent(0, 4, this.textBox27);
            this.tblMainRatingInfo.Body.SetCellContent(0, 1, this.textBox95);
            tableGroup22.Name = "tableGroup22";
            tableGroup23.Name = "tableGroup23";
            group15.Name = "group15";
            tableGroup24.Name = "tableGroup24";
            group14.Name = "group14";
            this.tblMainRatingInfo.ColumnGroups.Add(tableGroup22);
            this.tblMainRatingInfo.ColumnGroups.Add(tableGroup23);
            this.tblMainRatingInfo.ColumnGroups.Add(group15);
            this.tblMainRatingInfo.ColumnGroups.Add(tableGroup24);
            this.tblMainRatingInfo.ColumnGroups.Add(group14);
            this.tblMainRatingInfo.DataSource = this.odsNewUnitRatings;
            this.tblMainRatingInfo.Items.AddRange(
            [
            this.textBox23,
            this.textBox95,
            this.textBox100,
            this.textBox24,
            this.textBox27]);
            this.tblMainRatingInfo.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.06D), Telerik.Reporting.Drawing.Unit.Inch(0.501D));
            this.tblMainRatingInfo.Name = "tblMainRatingInfo";
            detailTableGroup10.Groupings.Add(new Telerik.Reporting.Grouping(null));
            detailTableGroup10.Name = "detailTableGroup10";
            this.tblMainRatingInfo.RowGroups.Add(detailTableGroup10);
            this.tblMainRatingInfo.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(7.533D), Telerik.Reporting.Drawing.Unit.Inch(0.114D));
            this.textBox100.Name = "textBox100";
            this.textBox100.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.108D), Telerik.Reporting.Drawing.Unit.Inch(0.114D));
            this.textBox100.Style.Font.Bold = true;
            this.textBox100.Style.Font.Name = "Century Schoolbook";
            this.textBox100.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox100.StyleName = "";
            this.textBox23.Name = "textBox23";
            this.textBox23.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.3D), Telerik.Reporting.Drawing.Unit.Inch(0.114D));
            this.textBox23.Style.Font.Bold = true;
            this.textBox23.Style.Font.Name = "Times New Roman";
            this.textBox23.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox23.StyleName = "";
            this.textBox23.Value = "= Fields.LeftCategories";
            this.textBox24.Name = "textBox24";
            this.textBox24.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.925D), Telerik.Reporting.Drawing.Unit.Inch(0.114D));
            this.textBox24.Style.Font.Bold = true;
            this.textBox24.Style.Font.Name = "Times New Roman";
            this.textBox24.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox24.StyleName = "";
            this.textBox24.Value = "= Fields.RightCategories";
            this.textBox27.Name = "textBox27";
            this.textBox27.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.6D), Telerik.Reporting.Drawing.Unit.Inch(0.114D));
            this.textBox27.Style.Font.Bold = false;
            this.textBox27.Style.Font.Italic = true;
            this.textBox27.Style.Font.Name = "Times New Roman";
            this.textBox27.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox27.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBox27.StyleName = "";
            this.textBox27.Value = "= Fields.RightValues";
            this.textBox95.Name = "textBox95";
            this.textBox95.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.6D), Telerik.Reporting.Drawing.Unit.Inch(0.114D));
            this.textBox95.Style.Font.Bold = false;
            this.textBox95.Style.Font.Italic = true;
            this.textBox95.Style.Font.Name = "Times New Roman";
            this.textBox95.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox95.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBox95.StyleName = "";
            this.textBox95.Value = "= Fields.LeftValues";
            // 
            // pnlElectricalData
            // 
            this.pnlElectricalData.CanShrink = true;
            this.pnlElectricalData.Items.AddRange(
            [
            this.textBox28,
            this.textBox29,
            this.textBox30,
            this.textBox31,
            this.textBox32,
            this.table7,
            this.textBox49,
            this.textBox50,
            this.textBox51,
            this.textBox52,
            this.pnlSplitCUElectricalData,
            this.textBox170,
            this.textBox171]);
            this.pnlElectricalData.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.006D), Telerik.Reporting.Drawing.Unit.Inch(5.2D));
            this.pnlElectricalData.Name = "pnlElectricalData";
            this.pnlElectricalData.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(8.008D), Telerik.Reporting.Drawing.Unit.Inch(1.153D));
            this.pnlElectricalData.Style.Visible = true;
            // 
            // textBox28
            // 
            this.textBox28.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.textBox28.Name = "textBox28";
            this.textBox28.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4D), Telerik.Reporting.Drawing.Unit.Inch(0.14D));
            this.textBox28.Style.Font.Bold = true;
            this.textBox28.Style.Font.Italic = true;
            this.textBox28.Style.Font.Name = "Times New Roman";
            this.textBox28.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox28.Value = "Circuit 1";
            // 
            // textBox29
            // 
            this.textBox29.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.064D), Telerik.Reporting.Drawing.Unit.Inch(0.14D));
            this.textBox29.Name = "textBox29";
            this.textBox29.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.597D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox29.Style.Font.Name = "Times New Roman";
            this.textBox29.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox29.Value = "Rating:";
            // 
            // textBox30
            // 
            this.textBox30.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.064D), Telerik.Reporting.Drawing.Unit.Inch(0.244D));
            this.textBox30.Name = "textBox30";
            this.textBox30.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.597D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox30.Style.Font.Name = "Times New Roman";
            this.textBox30.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox30.Value = "Unit FLA:";
            // 
            // textBox31
            // 
            this.textBox31.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.079D), Telerik.Reporting.Drawing.Unit.Inch(0.14D));
            this.textBox31.Name = "textBox31";
            this.textBox31.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.921D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox31.Style.Font.Name = "Times New Roman";
            this.textBox31.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox31.Value = "Minimum Circuit Amp:";
            // 
            // textBox32
            // 
            this.textBox32.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.079D), Telerik.Reporting.Drawing.Unit.Inch(0.244D));
            this.textBox32.Name = "textBox32";
            this.textBox32.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.921D), Telerik.Reporting.Drawing.Unit.Inch(0.104D));
            this.textBox32.Style.Font.Name = "Times New Roman";
            this.textBox32.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox32.Value = "Maximum Overcurrent:";
            // 
            // table7
            // 
            this.table7.Bindings.Add(new Telerik.Reporting.Binding("DataSource", "= Fields.ElectricalDataTable"));
            this.table7.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.4D)));
            this.table7.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.8D)));
            this.table7.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.8D)));
            this.table7.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.8D)));
            this.table7.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.8D)));
        }
    }
}
