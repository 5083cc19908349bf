/*
 * Sets styles, bound values and nested table layouts for part of the order form report.
 */
using QUANOTO.Engine.Report.DataService.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace QUANOTO.Engine.Report.Ecat;

public partial class OrderForm : Telerik.Reporting.Report
{
    /// <summary>
    /// Table groups are created first so the table setups below can attach them.
    /// </summary>
    private void InitializeComponentPart3()
    {
        Telerik.Reporting.TableGroup tableGroup1 = new Telerik.Reporting.TableGroup();
        Telerik.Reporting.TableGroup tableGroup2 = new Telerik.Reporting.TableGroup();
        Telerik.Reporting.TableGroup tableGroup3 = new Telerik.Reporting.TableGroup();
        Telerik.Reporting.TableGroup tableGroup4 = new Telerik.Reporting.TableGroup();
        Telerik.Reporting.TableGroup tableGroup5 = new Telerik.Reporting.TableGroup();
        Telerik.Reporting.TableGroup tableGroup6 = new Telerik.Reporting.TableGroup();
        Telerik.Reporting.TableGroup tableGroup7 = new Telerik.Reporting.TableGroup();
        Telerik.Reporting.TableGroup tableGroup8 = new Telerik.Reporting.TableGroup();
        Telerik.Reporting.TableGroup tableGroup9 = new Telerik.Reporting.TableGroup();
        Telerik.Reporting.TableGroup tableGroup10 = new Telerik.Reporting.TableGroup();
        Telerik.Reporting.TableGroup tableGroup11 = new Telerik.Reporting.TableGroup();
        Telerik.Reporting.TableGroup tableGroup12 = new Telerik.Reporting.TableGroup();
        Telerik.Reporting.TableGroup tableGroup13 = new Telerik.Reporting.TableGroup();
        Telerik.Reporting.TableGroup tableGroup14 = new Telerik.Reporting.TableGroup();
        Telerik.Reporting.TableGroup tableGroup15 = new Telerik.Reporting.TableGroup();
        Telerik.Reporting.TableGroup tableGroup16 = new Telerik.Reporting.TableGroup();
        Telerik.Reporting.TableGroup tableGroup17 = new Telerik.Reporting.TableGroup();
        Telerik.Reporting.TableGroup tableGroup18 = new Telerik.Reporting.TableGroup();
        Telerik.Reporting.TableGroup tableGroup19 = new Telerik.Reporting.TableGroup();
        Telerik.Reporting.TableGroup tableGroup20 = new Telerik.Reporting.TableGroup();
        Telerik.Reporting.TableGroup tableGroup21 = new Telerik.Reporting.TableGroup();
        Telerik.Reporting.TableGroup tableGroup22 = new Telerik.Reporting.TableGroup();
        Telerik.Reporting.TypeReportSource subReportSource1 = new Telerik.Reporting.TypeReportSource();
        Telerik.Reporting.TableGroup tableGroup23 = new Telerik.Reporting.TableGroup();
        Telerik.Reporting.TableGroup tableGroup24 = new Telerik.Reporting.TableGroup();
        Telerik.Reporting.TableGroup tableGroup25 = new Telerik.Reporting.TableGroup();
        Telerik.Reporting.TableGroup tableGroup26 = new Telerik.Reporting.TableGroup();
        Telerik.Reporting.TableGroup tableGroup27 = new Telerik.Reporting.TableGroup();
        Telerik.Reporting.TableGroup tableGroup28 = new Telerik.Reporting.TableGroup();
        Telerik.Reporting.TableGroup tableGroup29 = new Telerik.Reporting.TableGroup();
        Telerik.Reporting.TableGroup tableGroup30 = new Telerik.Reporting.TableGroup();
        Telerik.Reporting.TableGroup tableGroup31 = new Telerik.Reporting.TableGroup();
        Telerik.Reporting.TableGroup tableGroup32 = new Telerik.Reporting.TableGroup();
        Telerik.Reporting.TableGroup tableGroup33 = new Telerik.Reporting.TableGroup();
        Telerik.Reporting.TableGroup tableGroup34 = new Telerik.Reporting.TableGroup();
        Telerik.Reporting.TableGroup tableGroup35 = new Telerik.Reporting.TableGroup();
        Telerik.Reporting.TableGroup tableGroup36 = new Telerik.Reporting.TableGroup();
        Telerik.Reporting.TableGroup tableGroup37 = new Telerik.Reporting.TableGroup();
        // 
        // textBox158
        // 
        this.textBox158.Style.Font.Bold = true;
        this.textBox158.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
        this.textBox158.StyleName = "";
        this.textBox158.Value = "= Fields.OrderHeaderDomain.OrderedBy";
        // 
        // textBox151
        // 
        this.textBox151.Name = "textBox151";
        this.textBox151.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.096), Telerik.Reporting.Drawing.Unit.Inch(0.2));
        this.textBox151.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
        this.textBox151.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
        this.textBox151.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
        this.textBox151.Style.BorderWidth.Left = Telerik.Reporting.Drawing.Unit.Point(0.25D);
        this.textBox151.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
        this.textBox151.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
        this.textBox151.Style.Font.Bold = true;
        this.textBox151.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
        this.textBox151.StyleName = "";
        this.textBox151.Value = "= Fields.OrderHeaderDomain.JobNumber";
        // 
        // textBox148
        // 
        this.textBox148.Name = "textBox148";
        this.textBox148.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.616), Telerik.Reporting.Drawing.Unit.Inch(0.2));
        this.textBox148.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
        this.textBox148.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
        this.textBox148.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
        this.textBox148.Style.BorderWidth.Left = Telerik.Reporting.Drawing.Unit.Point(0.25D);
        this.textBox148.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
        this.textBox148.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
        this.textBox148.Style.Font.Bold = true;
        this.textBox148.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
        this.textBox148.StyleName = "";
        this.textBox148.Value = "= Fields.OrderHeaderDomain.CustomerPo";
        // 
        // textBox128
        // 
        this.textBox128.Name = "textBox128";
        this.textBox128.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.616), Telerik.Reporting.Drawing.Unit.Inch(0.2));
        this.textBox128.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
        this.textBox128.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
        this.textBox128.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
        this.textBox128.Style.BorderWidth.Left = Telerik.Reporting.Drawing.Unit.Point(0.25D);
        this.textBox128.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
        this.textBox128.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
        this.textBox128.Style.Font.Bold = true;
        this.textBox128.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
        this.textBox128.StyleName = "";
        this.textBox128.Value = "= Fields.Rep1.Number";
        // 
        // textBox146
        // 
        this.textBox146.Name = "textBox146";
        this.textBox146.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.616), Telerik.Reporting.Drawing.Unit.Inch(0.2));
        this.textBox146.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
        this.textBox146.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
        this.textBox146.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
        this.textBox146.Style.BorderWidth.Left = Telerik.Reporting.Drawing.Unit.Point(0.25D);
        this.textBox146.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
        this.textBox146.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
        this.textBox146.Style.Font.Bold = true;
        this.textBox146.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
        this.textBox146.StyleName = "";
        this.textBox146.Value = "= Fields.Rep2.Name";
        // 
        // textBox152
        // 
        this.textBox152.Name = "textBox152";
        this.textBox152.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.616), Telerik.Reporting.Drawing.Unit.Inch(0.2));
        this.textBox152.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
        this.textBox152.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
        this.textBox152.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
        this.textBox152.Style.BorderWidth.Left = Telerik.Reporting.Drawing.Unit.Point(0.25D);
        this.textBox152.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
        this.textBox152.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
        this.textBox152.Style.Font.Bold = true;
        this.textBox152.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
        this.textBox152.StyleName = "";
        this.textBox152.Value = "= Fields.Rep3.Name";
        // 
        // textBox82
        // 
        this.textBox82.Name = "textBox82";
        this.textBox82.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(5.049), Telerik.Reporting.Drawing.Unit.Inch(0.2));
        this.textBox82.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
        this.textBox82.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
        this.textBox82.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
        this.textBox82.Style.BorderWidth.Left = Telerik.Reporting.Drawing.Unit.Point(0.25D);
        this.textBox82.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
        this.textBox82.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
        this.textBox82.Style.Font.Bold = true;
        this.textBox82.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
        this.textBox82.StyleName = "";
        this.textBox82.Value = "= Fields.ShippingMethod";
        // 
        // textBox200
        // 
        this.textBox200.Name = "textBox200";
        this.textBox200.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.337), Telerik.Reporting.Drawing.Unit.Inch(0.2));
        this.textBox200.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
        this.textBox200.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.None;
        this.textBox200.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.None;
        this.textBox200.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
        this.textBox200.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
        this.textBox200.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
        this.textBox200.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
        this.textBox200.Style.Font.Name = "Century Schoolbook";
        this.textBox200.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
        this.textBox200.StyleName = "";
        this.textBox200.Value = "Construction Type:";
        // 
        // textBox202
        // 
        this.textBox202.Name = "textBox202";
        this.textBox202.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.539), Telerik.Reporting.Drawing.Unit.Inch(0.2));
        this.textBox202.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
        this.textBox202.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.None;
        this.textBox202.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.None;
        this.textBox202.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
        this.textBox202.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
        this.textBox202.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
        this.textBox202.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
        this.textBox202.Style.Font.Name = "Century Schoolbook";
        this.textBox202.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
        this.textBox202.StyleName = "";
        this.textBox202.Value = "Marketing Code:";
        // 
        // textBox27
        // 
        this.textBox27.Name = "textBox27";
        this.textBox27.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.616), Telerik.Reporting.Drawing.Unit.Inch(0.2));
        this.textBox27.Style.BackgroundColor = System.Drawing.Color.Yellow;
        this.textBox27.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
        this.textBox27.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
        this.textBox27.Style.Font.Bold = true;
        this.textBox27.StyleName = "";
        this.textBox27.Value = "= Fields.OrderHeaderDomain.MarketingCode";
        // 
        // textBox33
        // 
        this.textBox33.Name = "textBox33";
        this.textBox33.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.096), Telerik.Reporting.Drawing.Unit.Inch(0.2));
        this.textBox33.Style.BackgroundColor = System.Drawing.Color.Yellow;
        this.textBox33.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
        this.textBox33.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
        this.textBox33.Style.Font.Bold = true;
        this.textBox33.StyleName = "";
        this.textBox33.Value = "= Fields.ConstructionType";
        // 
        // textBox95
        // 
        this.textBox95.Angle = -90D;
        this.textBox95.Name = "textBox95";
        this.textBox95.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.618), Telerik.Reporting.Drawing.Unit.Inch(1.2));
        this.textBox95.Style.BackgroundColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(196)))));
        this.textBox95.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
        this.textBox95.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.None;
        this.textBox95.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.None;
        this.textBox95.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
        this.textBox95.Style.Font.Bold = true;
        this.textBox95.Style.Font.Name = "Century Schoolbook";
        this.textBox95.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
        this.textBox95.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
        this.textBox95.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
        this.textBox95.StyleName = "";
        this.textBox95.Value = "Ship To";
        // 
        // textBox18
        // 
        this.textBox18.Name = "textBox18";
        this.textBox18.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.618), Telerik.Reporting.Drawing.Unit.Inch(0.2));
        this.textBox18.Style.BackgroundColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(196)))));
        this.textBox18.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
        this.textBox18.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.None;
        this.textBox18.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.None;
        this.textBox18.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
        this.textBox18.Style.Font.Bold = true;
        this.textBox18.Style.Font.Name = "Century Schoolbook";
        this.textBox18.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
        this.textBox18.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
        this.textBox18.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
        this.textBox18.StyleName = "";
        // 
        // textBox103
        // 
        this.textBox103.Name = "textBox103";
        this.textBox103.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.194), Telerik.Reporting.Drawing.Unit.Inch(0.2));
        this.textBox103.Style.BackgroundColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(196)))));
        this.textBox103.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
        this.textBox103.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
        this.textBox103.StyleName = "";
        // 
        // textBox110
        // 
        this.textBox110.Name = "textBox110";
        this.textBox110.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.539), Telerik.Reporting.Drawing.Unit.Inch(0.2));
        this.textBox110.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
        this.textBox110.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.None;
        this.textBox110.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.None;
        this.textBox110.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
        this.textBox110.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
        this.textBox110.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
        this.textBox110.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
        this.textBox110.Style.Font.Name = "Century Schoolbook";
        this.textBox110.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
        this.textBox110.StyleName = "";
        // 
        // textBox111
        // 
        this.textBox111.Name = "textBox111";
        this.textBox111.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.616), Telerik.Reporting.Drawing.Unit.Inch(0.2));
        this.textBox111.Style.BackgroundColor = System.Drawing.Color.Yellow;
        this.textBox111.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
        this.textBox111.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
        this.textBox111.Style.Font.Bold = true;
        this.textBox111.StyleName = "";
        // 
        // textBox112
        // 
        this.textBox112.Name = "textBox112";
        this.textBox112.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.337), Telerik.Reporting.Drawing.Unit.Inch(0.2));
        this.textBox112.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
        this.textBox112.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
        this.textBox112.StyleName = "";
        // 
        // textBox113
        // 
        this.textBox113.Name = "textBox113";
        this.textBox113.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.096), Telerik.Reporting.Drawing.Unit.Inch(0.2));
        this.textBox113.Style.BackgroundColor = System.Drawing.Color.Yellow;
        this.textBox113.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
        this.textBox113.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
        this.textBox113.StyleName = "";
        // 
        // tblDetailWrapper
        // 
        this.tblDetailWrapper.Bindings.AddRange(new Telerik.Reporting.Binding[] {
            new Telerik.Reporting.Binding("DataSource", "= ReportItem.DataObject")});
        this.tblDetailWrapper.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.571D)));
        this.tblDetailWrapper.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.613D)));
        this.tblDetailWrapper.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(5.477D)));
        this.tblDetailWrapper.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.427D)));
        this.tblDetailWrapper.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.312D)));
        this.tblDetailWrapper.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(1.537D)));
        this.tblDetailWrapper.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(1.849D)));
        this.tblDetailWrapper.Body.SetCellContent(0, 0, this.lstOrderDetail, 1, 5);
        this.tblDetailWrapper.Body.SetCellContent(1, 0, this.table1, 1, 5);
        tableGroup2.Name = "group34";
        tableGroup3.Name = "group35";
        tableGroup4.Name = "group36";
        tableGroup5.Name = "group37";
        tableGroup6.Name = "group38";
        tableGroup1.ChildGroups.Add(tableGroup2);
        tableGroup1.ChildGroups.Add(tableGroup3);
        tableGroup1.ChildGroups.Add(tableGroup4);
        tableGroup1.ChildGroups.Add(tableGroup5);
        tableGroup1.ChildGroups.Add(tableGroup6);
        tableGroup1.Name = "tableGroup2";
        tableGroup1.ReportItem = this.textBox43;
        this.tblDetailWrapper.ColumnGroups.Add(tableGroup1);
        this.tblDetailWrapper.DataSource = this.odsAdditionalUnitInfo;
        this.tblDetailWrapper.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.lstOrderDetail,
            this.table1,
            this.textBox43});
        this.tblDetailWrapper.KeepTogether = false;
        this.tblDetailWrapper.Name = "tblDetailWrapper";
        tableGroup8.Name = "group32";
        tableGroup9.Name = "group33";
        tableGroup7.ChildGroups.Add(tableGroup8);
        tableGroup7.ChildGroups.Add(tableGroup9);
        tableGroup7.Groupings.Add(new Telerik.Reporting.Grouping(null));
        tableGroup7.Name = "detailTableGroup1";
        this.tblDetailWrapper.RowGroups.Add(tableGroup7);
        this.tblDetailWrapper.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(10.4D), Telerik.Reporting.Drawing.Unit.Inch(3.5D));
        this.tblDetailWrapper.StyleName = "";
        // 
        // lstOrderDetail
        // 
        this.lstOrderDetail.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Pixel(998.4D)));
        this.lstOrderDetail.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Pixel(147.55D)));
        this.lstOrderDetail.Body.SetCellContent(0, 0, this.tblDetailItem);
        tableGroup10.Name = "ColumnGroup";
        this.lstOrderDetail.ColumnGroups.Add(tableGroup10);
        this.lstOrderDetail.DataSource = this.odsAdditionalUnitInfo;
        this.lstOrderDetail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.tblDetailItem});
        this.lstOrderDetail.KeepTogether = false;
        this.lstOrderDetail.Name = "lstOrderDetail";
        tableGroup11.Groupings.Add(new Telerik.Reporting.Grouping(null));
        tableGroup11.Name = "DetailGroup";
        this.lstOrderDetail.RowGroups.Add(tableGroup11);
        this.lstOrderDetail.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(10.4D), Telerik.Reporting.Drawing.Unit.Inch(1.537D));
        this.lstOrderDetail.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
        this.lstOrderDetail.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.1D);
        // 
        // tblDetailItem
        // 
        this.tblDetailItem.Bindings.AddRange(new Telerik.Reporting.Binding[] {
            new Telerik.Reporting.Binding("DataSource", "= ReportItem.DataObject")});
        this.tblDetailItem.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.577D)));
        this.tblDetailItem.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.35D)));
        this.tblDetailItem.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(5.873D)));
        this.tblDetailItem.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.3D)));
        this.tblDetailItem.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.3D)));
        this.tblDetailItem.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.433D)));
        this.tblDetailItem.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.54D)));
        this.tblDetailItem.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.118D)));
        this.tblDetailItem.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.119D)));
        this.tblDetailItem.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Pixel(11.53D)));
        this.tblDetailItem.Body.SetCellContent(0, 0, this.textBox164);
        this.tblDetailItem.Body.SetCellContent(0, 1, this.textBox80);
        this.tblDetailItem.Body.SetCellContent(4, 0, this.textBox2, 1, 5);
        this.tblDetailItem.Body.SetCellContent(0, 2, this.rptFeatureString, 2, 1);
        this.tblDetailItem.Body.SetCellContent(2, 2, this.textBox106);
        this.tblDetailItem.Body.SetCellContent(1, 0, this.textBox42, 3, 2);
        this.tblDetailItem.Body.SetCellContent(0, 3, this.textBox116, 4, 1);
        this.tblDetailItem.Body.SetCellContent(0, 4, this.textBox157, 4, 1);
        this.tblDetailItem.Body.SetCellContent(3, 2, this.tblMainFormSPA);
        tableGroup12.Name = "tableGroup2";
        tableGroup12.ReportItem = this.textBox119;
        tableGroup13.Name = "tableGroup3";
        tableGroup13.ReportItem = this.textBox121;
        tableGroup14.Name = "tableGroup4";
        tableGroup14.ReportItem = this.textBox124;
        tableGroup15.Name = "group6";
        tableGroup15.ReportItem = this.textBox134;
        tableGroup16.Name = "group21";
        tableGroup16.ReportItem = this.textBox136;
        this.tblDetailItem.ColumnGroups.Add(tableGroup12);
        this.tblDetailItem.ColumnGroups.Add(tableGroup13);
        this.tblDetailItem.ColumnGroups.Add(tableGroup14);
        this.tblDetailItem.ColumnGroups.Add(tableGroup15);
        this.tblDetailItem.ColumnGroups.Add(tableGroup16);
        this.tblDetailItem.DataSource = this.odsOrderDetail;
        this.tblDetailItem.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox164,
            this.textBox80,
            this.rptFeatureString,
            this.textBox116,
            this.textBox157,
            this.textBox42,
            this.textBox106,
            this.tblMainFormSPA,
            this.textBox2,
            this.textBox119,
            this.textBox121,
            this.textBox124,
            this.textBox134,
            this.textBox136});
        this.tblDetailItem.KeepTogether = false;
        this.tblDetailItem.Name = "tblDetailItem";
        tableGroup18.Name = "group24";
        tableGroup19.Name = "group29";
        tableGroup20.Name = "group47";
        tableGroup21.Name = "group48";
        tableGroup22.Name = "group30";
        tableGroup17.ChildGroups.Add(tableGroup18);
        tableGroup17.ChildGroups.Add(tableGroup19);
        tableGroup17.ChildGroups.Add(tableGroup20);
        tableGroup17.ChildGroups.Add(tableGroup21);
        tableGroup17.ChildGroups.Add(tableGroup22);
        tableGroup17.Groupings.Add(new Telerik.Reporting.Grouping(null));
        tableGroup17.Name = "detailTableGroup1";
        this.tblDetailItem.RowGroups.Add(tableGroup17);
        this.tblDetailItem.RowHeadersPrintOnEveryPage = true;
        this.tblDetailItem.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Pixel(998.4D), Telerik.Reporting.Drawing.Unit.Pixel(147.55D));
        // 
        // textBox164
        // 
        this.textBox164.CanGrow = false;
        this.textBox164.Name = "textBox164";
        this.textBox164.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.577D), Telerik.Reporting.Drawing.Unit.Inch(0.433D));
        this.textBox164.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
        this.textBox164.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.1D);
        this.textBox164.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
        this.textBox164.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
        this.textBox164.StyleName = "";
        this.textBox164.Value = "= Fields.Qty";
        // 
        // textBox80
        // 
        this.textBox80.CanGrow = false;
        this.textBox80.Name = "textBox80";
        this.textBox80.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.35D), Telerik.Reporting.Drawing.Unit.Inch(0.433D));
        this.textBox80.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
        this.textBox80.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.1D);
        this.textBox80.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
        this.textBox80.StyleName = "";
        this.textBox80.Value = "= Fields.PartNo";
        // 
        // textBox2
        // 
        this.textBox2.Name = "textBox2";
        this.textBox2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(10.4D), Telerik.Reporting.Drawing.Unit.Pixel(11.53D));
        this.textBox2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
        this.textBox2.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.1D);
        this.textBox2.Style.Visible = false;
        this.textBox2.StyleName = "";
        // 
        // rptFeatureString
        // 
        this.rptFeatureString.KeepTogether = true;
        this.rptFeatureString.Name = "rptFeatureString";
        subReportSource1.Parameters.Add(new Telerik.Reporting.Parameter("fsString", "= Fields.Description"));
        subReportSource1.TypeName = "QUANOTO.Engine.Report.Ecat.FeatureString, QUANOTO.Engine.Report, Version=1.0.0.0, Cult" +
            "ure=neutral, PublicKeyToken=null";
        this.rptFeatureString.ReportSource = subReportSource1;
        this.rptFeatureString.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(5.873D), Telerik.Reporting.Drawing.Unit.Inch(0.973D));
        this.rptFeatureString.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
        this.rptFeatureString.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.1D);
        this.rptFeatureString.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
        this.rptFeatureString.StyleName = "";
        // 
        // textBox106
        // 
        this.textBox106.Name = "textBox106";
        this.textBox106.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(5.873D), Telerik.Reporting.Drawing.Unit.Inch(0.118D));
        this.textBox106.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
        this.textBox106.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.1D);
        this.textBox106.Style.Font.Bold = true;
        this.textBox106.Style.Font.Name = "Times New Roman";
        this.textBox106.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
        this.textBox106.StyleName = "";
        this.textBox106.Value = "=Fields.AdditionalUnitInf";
        // 
        // textBox42
        // 
        this.textBox42.CanGrow = true;
        this.textBox42.CanShrink = true;
        this.textBox42.Name = "textBox42";
        this.textBox42.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.927D), Telerik.Reporting.Drawing.Unit.Inch(0.777D));
        this.textBox42.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
        this.textBox42.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.1D);
        this.textBox42.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
        this.textBox42.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
        this.textBox42.StyleName = "";
        this.textBox42.Value = "= Fields.Tag";
        // 
        // textBox116
        // 
        this.textBox116.CanShrink = true;
        this.textBox116.Format = "{0:C2}";
        this.textBox116.Name = "textBox116";
        this.textBox116.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.3D), Telerik.Reporting.Drawing.Unit.Inch(1.21D));
        this.textBox116.Style.BackgroundColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(174)))));
        this.textBox116.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
        this.textBox116.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.1D);
        this.textBox116.Style.Font.Bold = true;
        this.textBox116.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
        this.textBox116.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
        this.textBox116.StyleName = "";
        this.textBox116.Value = "= Fields.NetPrice";
        // 
        // textBox157
        // 
        this.textBox157.CanShrink = true;
        this.textBox157.Format = "{0:C2}";
        this.textBox157.Name = "textBox157";
        this.textBox157.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.3D), Telerik.Reporting.Drawing.Unit.Inch(1.21D));
        this.textBox157.Style.BackgroundColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(174)))));
        this.textBox157.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
        this.textBox157.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.1D);
        this.textBox157.Style.Font.Bold = true;
        this.textBox157.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
        this.textBox157.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
        this.textBox157.StyleName = "";
        this.textBox157.Value = "= Fields.ExtPrice";
        // 
        // tblMainFormSPA
        // 
        this.tblMainFormSPA.Bindings.AddRange(new Telerik.Reporting.Binding[] {
            new Telerik.Reporting.Binding("DataSource", "= Fields.SpecialPriceInfoList")});
        this.tblMainFormSPA.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(5.873D)));
        this.tblMainFormSPA.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.119D)));
        this.tblMainFormSPA.Body.SetCellContent(0, 0, this.textBox88);
        tableGroup23.Name = "tableGroup13";
        this.tblMainFormSPA.ColumnGroups.Add(tableGroup23);
        this.tblMainFormSPA.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox88});
        this.tblMainFormSPA.Name = "tblMainFormSPA";
        tableGroup24.Groupings.Add(new Telerik.Reporting.Grouping(null));
        tableGroup24.Name = "detailTableGroup5";
        this.tblMainFormSPA.RowGroups.Add(tableGroup24);
        this.tblMainFormSPA.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(5.873D), Telerik.Reporting.Drawing.Unit.Inch(0.119D));
        this.tblMainFormSPA.StyleName = "";
        // 
        // textBox88
        // 
        this.textBox88.CanShrink = true;
        this.textBox88.Name = "textBox88";
        this.textBox88.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(5.873D), Telerik.Reporting.Drawing.Unit.Inch(0.119D));
        this.textBox88.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
        this.textBox88.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.1D);
        this.textBox88.Style.Font.Italic = true;
        this.textBox88.Style.Font.Name = "Century Schoolbook";
        this.textBox88.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
        this.textBox88.Value = "=\"SPA# : \" + Fields.SPANumber  \r\n";
        // 
        // odsOrderDetail
        // 
        this.odsOrderDetail.DataMember = "OrderDetails";
        this.odsOrderDetail.DataSource = "QUANOTO.Engine.Report.DataService.Model.OrderFormModel, QUANOTO.Engine.Report.DataServi" +
            "ce";
        this.odsOrderDetail.Name = "odsOrderDetail";
        // 
        // odsAdditionalUnitInfo
        // 
        this.odsAdditionalUnitInfo.DataMember = "AdditionalUnitInfos";
        this.odsAdditionalUnitInfo.DataSource = "QUANOTO.Engine.Report.DataService.Model.OrderFormModel, QUANOTO.Engine.Report.DataServi" +
            "ce";
        this.odsAdditionalUnitInfo.Name = "odsAdditionalUnitInfo";
        // 
        // table1
        // 
        this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.642D)));
        this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(2.662D)));
        this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.604D)));
        this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.082D)));
        this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.209D)));
        this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(2.068D)));
        this.table1.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.134D)));
        this.table1.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.287D)));
        this.table1.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.3D)));
        this.table1.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.249D)));
        this.table1.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.495D)));
        this.table1.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.167D)));
        this.table1.Body.SetCellContent(2, 2, this.textBox11);
        this.table1.Body.SetCellContent(1, 0, this.textBox12);
        this.table1.Body.SetCellContent(1, 2, this.textBox14);
        this.table1.Body.SetCellContent(0, 0, this.textBox15);
        this.table1.Body.SetCellContent(0, 2, this.txtMultiplierLabel);
        this.table1.Body.SetCellContent(2, 0, this.textBox9, 2, 1);
        this.table1.Body.SetCellContent(0, 4, this.textBox30);
        this.table1.Body.SetCellContent(1, 4, this.textBox31);
        this.table1.Body.SetCellContent(2, 4, this.textBox32);
        this.table1.Body.SetCellContent(0, 5, this.textBox36);
        this.table1.Body.SetCellContent(1, 5, this.textBox37);
        this.table1.Body.SetCellContent(2, 5, this.textBox38);
        this.table1.Body.SetCellContent(2, 6, this.textBox44);
        this.table1.Body.SetCellContent(3, 2, this.textBox23, 1, 4);
        this.table1.Body.SetCellContent(0, 1, this.textBox5);
        this.table1.Body.SetCellContent(1, 1, this.textBox16);
        this.table1.Body.SetCellContent(2, 1, this.textBox13, 2, 1);
        this.table1.Body.SetCellContent(0, 3, this.textBox10);
        this.table1.Body.SetCellContent(1, 3, this.textBox22);
        this.table1.Body.SetCellContent(2, 3, this.textBox24);
        this.table1.Body.SetCellContent(0, 6, this.textBox26);
        this.table1.Body.SetCellContent(3, 6, this.textBox41);
        this.table1.Body.SetCellContent(1, 6, this.textBox1);
        this.table1.Body.SetCellContent(4, 0, this.textBox4, 1, 7);
        tableGroup25.Name = "tableGroup5";
        tableGroup25.ReportItem = this.textBox3;
        tableGroup26.Name = "orderHeaderRepContact";
        tableGroup26.ReportItem = this.textBox39;
        tableGroup27.Name = "tableGroup7";
        tableGroup27.ReportItem = this.textBox7;
        tableGroup28.Name = "group27";
        tableGroup28.ReportItem = this.textBox21;
        tableGroup29.Name = "group28";
        tableGroup29.ReportItem = this.textBox29;
        tableGroup30.Name = "group31";
        tableGroup30.ReportItem = this.textBox35;
        tableGroup31.Name = "orderHeaderTotalListPrice";
        tableGroup31.ReportItem = this.textBox25;
        this.table1.ColumnGroups.Add(tableGroup25);
        this.table1.ColumnGroups.Add(tableGroup26);
        this.table1.ColumnGroups.Add(tableGroup27);
        this.table1.ColumnGroups.Add(tableGroup28);
        this.table1.ColumnGroups.Add(tableGroup29);
        this.table1.ColumnGroups.Add(tableGroup30);
        this.table1.ColumnGroups.Add(tableGroup31);
        this.table1.DataSource = this.odsOrderFormModel;
        this.table1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox15,
            this.textBox5,
            this.txtMultiplierLabel,
            this.textBox10,
            this.textBox30,
            this.textBox36,
            this.textBox26,
            this.textBox12,
            this.textBox16,
            this.textBox14,
            this.textBox22,
            this.textBox31,
            this.textBox37,
            this.textBox1,
            this.textBox9,
            this.textBox13,
            this.textBox11,
            this.textBox24,
            this.textBox32,
            this.textBox38,
            this.textBox44,
            this.textBox23,
            this.textBox41,
            this.textBox4,
            this.textBox3,
            this.textBox39,
            this.textBox7,
            this.textBox21,
            this.textBox29,
            this.textBox35,
            this.textBox25});
        this.table1.KeepTogether = true;
        this.table1.Name = "table1";
        tableGroup33.Name = "group25";
        tableGroup34.Name = "group23";
        tableGroup35.Name = "group22";
        tableGroup36.Name = "group26";
        tableGroup37.Name = "group";
        tableGroup32.ChildGroups.Add(tableGroup33);
        tableGroup32.ChildGroups.Add(tableGroup34);
        tableGroup32.ChildGroups.Add(tableGroup35);
        tableGroup32.ChildGroups.Add(tableGroup36);
        tableGroup32.ChildGroups.Add(tableGroup37);
        tableGroup32.Name = "detailTableGroup2";
        this.table1.RowGroups.Add(tableGroup32);
        this.table1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(10.401D), Telerik.Reporting.Drawing.Unit.Inch(1.849D));
        this.table1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
        this.table1.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.1D);
        this.table1.StyleName = "";
        // 
        // textBox11
        // 
        this.textBox11.Name = "textBox11";
        this.textBox11.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.604D), Telerik.Reporting.Drawing.Unit.Inch(0.249D));
        this.textBox11.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
        this.textBox11.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.1D);
    }
}
