namespace QUANOTO.Engine.Report.Ecat
{
    partial class OrderForm
    {
        #region Component Designer generated code
        /// <summary>
        /// Required method for telerik Reporting designer support - 
        /// do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponentPart2()
        {
            this.textBox105.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox105.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBox105.Style.BorderWidth.Left = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox105.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox105.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox105.Style.Font.Bold = true;
            this.textBox105.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox105.StyleName = "";
            this.textBox105.Value = "= Fields.OrderHeaderDomain.ShipName";
            // 
            // textBox137
            // 
            this.textBox137.Name = "textBox137";
            this.textBox137.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.194D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.textBox137.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(196)))));
            this.textBox137.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox137.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox137.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBox137.Style.BorderWidth.Left = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox137.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox137.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox137.Style.Font.Bold = true;
            this.textBox137.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox137.StyleName = "";
            this.textBox137.Value = "= Fields.OrderHeaderDomain.ShipAddress1";
            // 
            // textBox138
            // 
            this.textBox138.Name = "textBox138";
            this.textBox138.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.194D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.textBox138.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(196)))));
            this.textBox138.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox138.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox138.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBox138.Style.BorderWidth.Left = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox138.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox138.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox138.Style.Font.Bold = true;
            this.textBox138.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox138.StyleName = "";
            this.textBox138.Value = "= Fields.OrderHeaderDomain.ShipAddress2";
            // 
            // textBox143
            // 
            this.textBox143.Name = "textBox143";
            this.textBox143.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.194D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.textBox143.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(196)))));
            this.textBox143.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox143.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox143.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBox143.Style.BorderWidth.Left = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox143.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox143.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox143.Style.Font.Bold = true;
            this.textBox143.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox143.StyleName = "";
            this.textBox143.Value = "= Fields.OrderHeaderDomain.ShipCity";
            // 
            // textBox150
            // 
            this.textBox150.Name = "textBox150";
            this.textBox150.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.194D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.textBox150.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox150.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox150.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBox150.Style.BorderWidth.Left = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox150.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox150.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox150.Style.Font.Bold = true;
            this.textBox150.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox150.StyleName = "";
            this.textBox150.Value = "= Fields.OrderHeaderDomain.CustomerName";
            // 
            // textBox99
            // 
            this.textBox99.Name = "textBox99";
            this.textBox99.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.194D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.textBox99.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox99.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox99.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBox99.Style.BorderWidth.Left = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox99.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox99.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox99.Style.Font.Bold = true;
            this.textBox99.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox99.StyleName = "";
            this.textBox99.Value = "= Fields.OrderHeaderDomain.CustomerAddress1";
            // 
            // textBox102
            // 
            this.textBox102.Name = "textBox102";
            this.textBox102.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.194D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.textBox102.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox102.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox102.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBox102.Style.BorderWidth.Left = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox102.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox102.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox102.Style.Font.Bold = true;
            this.textBox102.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox102.StyleName = "";
            this.textBox102.Value = "= Fields.OrderHeaderDomain.CustomerAddress2";
            // 
            // textBox100
            // 
            this.textBox100.Name = "textBox100";
            this.textBox100.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.194D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.textBox100.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox100.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox100.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBox100.Style.BorderWidth.Left = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox100.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox100.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox100.Style.Font.Bold = true;
            this.textBox100.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox100.StyleName = "";
            this.textBox100.Value = "= Fields.OrderHeaderDomain.CustomerCity";
            // 
            // textBox156
            // 
            this.textBox156.Name = "textBox156";
            this.textBox156.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.194D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.textBox156.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox156.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox156.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBox156.Style.BorderWidth.Left = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox156.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox156.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox156.Style.Font.Bold = true;
            this.textBox156.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox156.StyleName = "";
            this.textBox156.Value = "= Fields.OrderHeaderDomain.CustomerState + \", \" + Fields.OrderHeaderDomain.Custom" +
    "erZip";
            // 
            // textBox131
            // 
            this.textBox131.Name = "textBox131";
            this.textBox131.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.337D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.textBox131.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox131.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox131.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox131.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox131.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBox131.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox131.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox131.Style.Font.Name = "Century Schoolbook";
            this.textBox131.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.textBox131.StyleName = "";
            this.textBox131.Value = "Job No:";
            // 
            // textBox199
            // 
            this.textBox199.Name = "textBox199";
            this.textBox199.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(5.049D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.textBox199.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox199.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox199.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBox199.Style.BorderWidth.Left = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox199.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox199.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox199.Style.Font.Bold = true;
            this.textBox199.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox199.StyleName = "";
            this.textBox199.Value = "= Fields.Action";
            // 
            // textBox135
            // 
            this.textBox135.Name = "textBox135";
            this.textBox135.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(5.049D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.textBox135.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox135.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox135.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBox135.Style.BorderWidth.Left = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox135.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox135.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox135.Style.Font.Bold = true;
            this.textBox135.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox135.StyleName = "";
            this.textBox135.Value = "=Fields.Notify";
            // 
            // textBox130
            // 
            this.textBox130.Name = "textBox130";
            this.textBox130.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.539D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.textBox130.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox130.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox130.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox130.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox130.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBox130.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox130.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox130.Style.Font.Name = "Century Schoolbook";
            this.textBox130.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.textBox130.StyleName = "";
            this.textBox130.Value = "Notify:";
            // 
            // textBox153
            // 
            this.textBox153.Name = "textBox153";
            this.textBox153.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.539D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.textBox153.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox153.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox153.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox153.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox153.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBox153.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox153.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox153.Style.Font.Name = "Century Schoolbook";
            this.textBox153.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.textBox153.StyleName = "";
            this.textBox153.Value = "Ship:";
            // 
            // textBox186
            // 
            this.textBox186.Name = "textBox186";
            this.textBox186.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.539D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.textBox186.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox186.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox186.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox186.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox186.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBox186.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox186.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox186.Style.Font.Name = "Century Schoolbook";
            this.textBox186.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.textBox186.StyleName = "";
            this.textBox186.Value = "Action:";
            // 
            // textBox185
            // 
            this.textBox185.Name = "textBox185";
            this.textBox185.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.539D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.textBox185.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox185.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox185.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox185.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox185.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBox185.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox185.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox185.Style.Font.Name = "Century Schoolbook";
            this.textBox185.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.textBox185.StyleName = "";
            this.textBox185.Value = "Rep3 #:";
            // 
            // textBox179
            // 
            this.textBox179.Name = "textBox179";
            this.textBox179.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.539D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.textBox179.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox179.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox179.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox179.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox179.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBox179.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox179.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox179.Style.Font.Name = "Century Schoolbook";
            this.textBox179.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.textBox179.StyleName = "";
            this.textBox179.Value = "Rep2 #:";
            // 
            // textBox174
            // 
            this.textBox174.Name = "textBox174";
            this.textBox174.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.539D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.textBox174.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox174.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox174.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox174.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox174.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBox174.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox174.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox174.Style.Font.Name = "Century Schoolbook";
            this.textBox174.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.textBox174.StyleName = "";
            this.textBox174.Value = "Rep1 #:";
            // 
            // textBox173
            // 
            this.textBox173.Name = "textBox173";
            this.textBox173.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.539D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.textBox173.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox173.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox173.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox173.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox173.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBox173.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox173.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox173.Style.Font.Name = "Century Schoolbook";
            this.textBox173.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.textBox173.StyleName = "";
            this.textBox173.Value = "Shop Order #:";
            // 
            // textBox168
            // 
            this.textBox168.Name = "textBox168";
            this.textBox168.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.539D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.textBox168.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox168.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox168.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox168.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox168.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBox168.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox168.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox168.Style.Font.Name = "Century Schoolbook";
            this.textBox168.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.textBox168.StyleName = "";
            this.textBox168.Value = "Customer #:";
            // 
            // textBox167
            // 
            this.textBox167.Name = "textBox167";
            this.textBox167.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.539D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.textBox167.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox167.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox167.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox167.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox167.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBox167.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox167.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox167.Style.Font.Name = "Century Schoolbook";
            this.textBox167.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.textBox167.StyleName = "";
            this.textBox167.Value = "Customer P.O #:";
            // 
            // textBox162
            // 
            this.textBox162.Name = "textBox162";
            this.textBox162.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.539D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.textBox162.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox162.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox162.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox162.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox162.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBox162.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox162.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox162.Style.Font.Name = "Century Schoolbook";
            this.textBox162.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.textBox162.Value = "Job Name:";
            // 
            // textBox97
            // 
            this.textBox97.Name = "textBox97";
            this.textBox97.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.539D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.textBox97.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox97.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox97.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox97.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox97.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBox97.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox97.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox97.Style.Font.Name = "Century Schoolbook";
            this.textBox97.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.textBox97.StyleName = "";
            this.textBox97.Value = "Date:";
            // 
            // textBox92
            // 
            this.textBox92.Name = "textBox92";
            this.textBox92.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(5.049D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.textBox92.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox92.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox92.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBox92.Style.BorderWidth.Left = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox92.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox92.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox92.Style.Font.Bold = true;
            this.textBox92.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox92.StyleName = "";
            this.textBox92.Value = "= Fields.OrderHeaderDomain.JobName";
            // 
            // textBox114
            // 
            this.textBox114.Format = "{0:d}";
            this.textBox114.Name = "textBox114";
            this.textBox114.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.616D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.textBox114.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox114.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox114.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBox114.Style.BorderWidth.Left = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox114.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox114.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox114.Style.Font.Bold = true;
            this.textBox114.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox114.StyleName = "";
            this.textBox114.Value = "= Today()";
            // 
            // textBox81
            // 
            this.textBox81.Name = "textBox81";
            this.textBox81.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.337D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.textBox81.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox81.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox81.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox81.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox81.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBox81.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox81.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox81.Style.Font.Name = "Century Schoolbook";
            this.textBox81.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.textBox81.StyleName = "";
            this.textBox81.Value = "Req. Ship Date:";
            // 
            // textBox98
            // 
            this.textBox98.Format = "{0:d}";
            this.textBox98.Name = "textBox98";
            this.textBox98.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.096D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.textBox98.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox98.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox98.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBox98.Style.BorderWidth.Left = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox98.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox98.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox98.Style.Font.Bold = true;
            this.textBox98.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox98.StyleName = "";
            this.textBox98.Value = "= AddSeconds(#1970-01-01#, Fields.OrderHeaderDomain.ReqShipDate)";
            // 
            // textBox101
            // 
            this.textBox101.Name = "textBox101";
            this.textBox101.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.616D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.textBox101.Style.BackgroundColor = System.Drawing.Color.Yellow;
            this.textBox101.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox101.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox101.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBox101.Style.BorderWidth.Left = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox101.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox101.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox101.Style.Font.Bold = true;
            this.textBox101.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox101.StyleName = "";
            this.textBox101.Value = "= Fields.OrderHeaderDomain.ShopOrderNo";
            // 
            // textBox140
            // 
            this.textBox140.Name = "textBox140";
            this.textBox140.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.616D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.textBox140.Style.BackgroundColor = System.Drawing.Color.Yellow;
            this.textBox140.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox140.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox140.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBox140.Style.BorderWidth.Left = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox140.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox140.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox140.Style.Font.Bold = true;
            this.textBox140.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox140.StyleName = "";
            this.textBox140.Value = "= Fields.OrderHeaderDomain.CustomerID";
            // 
            // textBox132
            // 
            this.textBox132.Name = "textBox132";
            this.textBox132.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.337D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.textBox132.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox132.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox132.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox132.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox132.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBox132.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox132.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox132.Style.Font.Name = "Century Schoolbook";
            this.textBox132.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.textBox132.StyleName = "";
            this.textBox132.Value = "Rep3 Com %:";
            // 
            // textBox187
            // 
            this.textBox187.Name = "textBox187";
            this.textBox187.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.337D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.textBox187.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox187.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox187.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox187.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox187.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBox187.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox187.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox187.Style.Font.Name = "Century Schoolbook";
            this.textBox187.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.textBox187.StyleName = "";
            this.textBox187.Value = "Rep2 Com %:";
            // 
            // textBox145
            // 
            this.textBox145.Name = "textBox145";
            this.textBox145.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.337D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.textBox145.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox145.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox145.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox145.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox145.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBox145.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox145.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox145.Style.Font.Name = "Century Schoolbook";
            this.textBox145.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.textBox145.StyleName = "";
            this.textBox145.Value = "Rep1 Com %:";
            // 
            // textBox142
            // 
            this.textBox142.Name = "textBox142";
            this.textBox142.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.337D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.textBox142.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox142.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox142.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox142.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox142.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBox142.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox142.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox142.Style.Font.Name = "Century Schoolbook";
            this.textBox142.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.textBox142.StyleName = "";
            this.textBox142.Value = "Primary Sales Rep:";
            // 
            // textBox141
            // 
            this.textBox141.Name = "textBox141";
            this.textBox141.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.337D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.textBox141.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox141.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox141.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox141.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox141.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBox141.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox141.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox141.Style.Font.Name = "Century Schoolbook";
            this.textBox141.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.textBox141.StyleName = "";
            this.textBox141.Value = "Ordered By:";
            // 
            // textBox139
            // 
            this.textBox139.Name = "textBox139";
            this.textBox139.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.096D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.textBox139.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox139.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox139.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBox139.Style.BorderWidth.Left = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox139.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox139.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox139.Style.Font.Bold = true;
            this.textBox139.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox139.StyleName = "";
            this.textBox139.Value = "= Fields.Rep3.Commission";
            // 
            // textBox188
            // 
            this.textBox188.Name = "textBox188";
            this.textBox188.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.096D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.textBox188.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox188.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox188.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBox188.Style.BorderWidth.Left = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox188.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox188.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox188.Style.Font.Bold = true;
            this.textBox188.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox188.StyleName = "";
            this.textBox188.Value = "= Fields.Rep2.Commission";
            // 
            // textBox160
            // 
            this.textBox160.Name = "textBox160";
            this.textBox160.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.096D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.textBox160.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox160.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox160.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBox160.Style.BorderWidth.Left = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox160.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox160.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox160.Style.Font.Bold = true;
            this.textBox160.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox160.StyleName = "";
            this.textBox160.Value = "= Fields.Rep1.Commission";
            // 
            // textBox159
            // 
            this.textBox159.Name = "textBox159";
            this.textBox159.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.096D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.textBox159.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox159.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox159.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBox159.Style.BorderWidth.Left = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox159.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox159.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox159.Style.Font.Bold = true;
            this.textBox159.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox159.StyleName = "";
            this.textBox159.Value = "= Fields.OrderHeaderDomain.RepContact";
            // 
            // textBox158
            // 
            this.textBox158.Name = "textBox158";
            this.textBox158.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.096D), Telerik.Reporting.Drawing.Unit.Inch(0.2D));
            this.textBox158.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox158.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox158.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Pixel(0.1D);
            this.textBox158.Style.BorderWidth.Left = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox158.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(0.25D);
            this.textBox158.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(0.25D);
        }
        #endregion
    }
}
