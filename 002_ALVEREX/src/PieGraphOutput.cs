/*
 * Shows between one and six pie charts of percentage shares, each built from one row of a
 * delimited text file, and lets the user export or print them. A caller constructs the form, then
 * calls SetData with the file path, the chart count and a name list; SetData builds the charts,
 * hides the unneeded panes and lays out the rest. The first chart builder reads the whole file
 * into the shared arrays type, data and altname, and the other builders only read those arrays, so
 * the first must run before them. The Resize handler reruns the layout chosen by nplants, and Save
 * and Print handle charts 1 through nplants using the choices made for the first chart.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using ZedGraph;
using System.Drawing.Printing;
using System.Drawing.Imaging;

namespace ALVEREX
{
    public partial class PieGraphOutput : Form
    {
        #region declarations
        /// <summary>
        /// Names copied in by SetData, one per chart; the six slots match the six chart panes.
        /// </summary>
        string[] pnames = new string[6];
        /// <summary>
        /// Slice labels taken from the file's first line, one per pie slice; every chart uses the
        /// same five labels in the same order.
        /// </summary>
        string[] type = new string[5];
        /// <summary>
        /// Slice values kept as text, indexed [chart row, slice]; row k comes from the (k+1)th data
        /// line of the file and is converted to double only when its chart is built.
        /// </summary>
        string[,] data = new string[6, 5];
        /// <summary>
        /// Chart titles, each the first 40 characters of a data line, kept with any padding spaces.
        /// </summary>
        string[] altname = new string[6];
        /// <summary>
        /// Number of charts to show, set by SetData; values 1 to 6 pick a layout, and any other
        /// value, including the 0 it holds before SetData runs, makes the Resize handler do
        /// nothing.
        /// </summary>
        int nplants;
        /// <summary>
        /// Path of the data file, stored by SetData and opened by CreateGraph.
        /// </summary>
        string filename;
        #endregion

        /// <summary>
        /// Builds the empty form; no chart has data until SetData is called.
        /// </summary>
        public PieGraphOutput()
        {
            // Creates all six chart panes and the menu, even when fewer charts will be shown.
            InitializeComponent();
        }

        private void Form2_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Loads the file at pathname and fills the first innplants chart panes. innplants must be
        /// at most six and inpnames must hold at least innplants entries, or the copy loop throws
        /// IndexOutOfRangeException; a value below 1 builds no chart at all.
        /// </summary>
        public void SetData(String pathname, int innplants, string[] inpnames)
        {
            #region initialize
            // Stored before any CreateGraph call, because CreateGraph reads the file from this
            // field.
            filename = pathname;

            nplants = innplants;
            for (int i = 0; i < nplants; i++)
            {
                pnames[i] = inpnames[i];
            }
            #endregion
            // Each branch builds panes 1..n in order, CreateGraph first because it is the one that
            // reads the file, and hides the remaining panes so they do not show empty charts.
            if (nplants == 1)
            {
                CreateGraph(zedGraphControl1);
                zedGraphControl2.Hide();
                zedGraphControl3.Hide();
                zedGraphControl4.Hide();
                zedGraphControl5.Hide();
                zedGraphControl6.Hide();
                SetSize1();                
            }
            else if (nplants == 2)
            {
                CreateGraph(zedGraphControl1);
                CreateGraph2(zedGraphControl2);
                zedGraphControl3.Hide();
                zedGraphControl4.Hide();
                zedGraphControl5.Hide();
                zedGraphControl6.Hide();
                SetSize();
            }
            else if (nplants == 3)
            {
                CreateGraph(zedGraphControl1);
                CreateGraph2(zedGraphControl2);
                CreateGraph3(zedGraphControl3);
                zedGraphControl4.Hide();
                zedGraphControl5.Hide();
                zedGraphControl6.Hide();
                SetSize3();
            }
            else if (nplants == 4)
            {
                CreateGraph(zedGraphControl1);
                CreateGraph2(zedGraphControl2);
                CreateGraph3(zedGraphControl3);
                CreateGraph4(zedGraphControl4);
                // For four to six charts SetData applies no layout, so these panes keep the
                // positions set in InitializeComponent until the form's Resize event runs
                // SetSize4, SetSize5 or SetSize6.
                zedGraphControl5.Hide();
                zedGraphControl6.Hide();
            }
            else if (nplants == 5)
            {
                CreateGraph(zedGraphControl1);
                CreateGraph2(zedGraphControl2);
                CreateGraph3(zedGraphControl3);
                CreateGraph4(zedGraphControl4);
                CreateGraph5(zedGraphControl5);
                zedGraphControl6.Hide();
            }
            else if (nplants == 6)
            {
                CreateGraph(zedGraphControl1);
                CreateGraph2(zedGraphControl2);
                CreateGraph3(zedGraphControl3);
                CreateGraph4(zedGraphControl4);
                CreateGraph5(zedGraphControl5);
                CreateGraph6(zedGraphControl6);
            }
        }

        /// <summary>
        /// Expose the chart controls to other code; each returns its pane even when it is hidden or
        /// holds no slices.
        /// </summary>
        public ZedGraphControl GetData1()
        {
            return zedGraphControl1;
        }
        public ZedGraphControl GetData2()
        {
            return zedGraphControl2;
        }
        public ZedGraphControl GetData3()
        {
            return zedGraphControl3;
        }
        public ZedGraphControl GetData4()
        {
            return zedGraphControl4;
        }
        public ZedGraphControl GetData5()
        {
            return zedGraphControl5;
        }
        public ZedGraphControl GetData6()
        {
            return zedGraphControl6;
        }
        
        /// <summary>
        /// Reapplies the layout matching nplants whenever the form size changes, so the charts
        /// track the client area; before SetData, nplants is 0 and no branch matches.
        /// </summary>
        private void Form2_Resize(object sender, EventArgs e)
        {
            if (nplants == 1)
            {
                SetSize1();
            }
            else if (nplants == 2)
            {
                SetSize();
            }
            else if (nplants == 3)
            {
                SetSize3();
            }
            else if (nplants == 4)
            {
                SetSize4();
            }
            else if (nplants == 5)
            {
                SetSize5();
            }
            else if (nplants == 6)
            {
                SetSize6();
            }
        }

        /// <summary>
        /// Fills the client area with one chart, leaving 10 pixels at the sides and 30 at the top
        /// for the menu strip. With a 1016x689 client area the pane sits at (10, 30) and is
        /// 996x649.
        /// </summary>
        private void SetSize1()
        {
            zedGraphControl1.Location = new Point(10, 30);
            zedGraphControl1.Size = new Size(this.ClientRectangle.Width - 20, this.ClientRectangle.Height - 40);
        }
        /// <summary>
        /// Three equal columns in one row. With a client width of 1016, Width / 3 is 338 after
        /// integer division, so each pane is 328 wide; the columns start at 10, 348 and 687 and end
        /// at 338, 676 and 1015.
        /// </summary>
        private void SetSize3()
        {
            zedGraphControl1.Location = new Point(10, 30);
            zedGraphControl1.Size = new Size(this.ClientRectangle.Width / 3 - 10, this.ClientRectangle.Height - 40);
            zedGraphControl2.Location = new Point(this.ClientRectangle.Width / 3 + 10, 30);
            zedGraphControl2.Size = new Size(this.ClientRectangle.Width / 3 - 10, this.ClientRectangle.Height - 40);
            // Computed in double and floored rather than as 2 * (Width / 3), which would truncate
            // first; for width 1016 this gives floor(677.33 + 10) = 687 instead of 686.
            int thirdColumnX = Convert.ToInt32(Math.Floor(this.ClientRectangle.Width * 2.0/3.0 + 10.0));
            zedGraphControl3.Location = new Point(thirdColumnX, 30);
            zedGraphControl3.Size = new Size(this.ClientRectangle.Width / 3 - 10, this.ClientRectangle.Height - 40);
        }

        /// <summary>
        /// Two-by-two grid. Each pane is Width / 2 - 10 wide and Height / 2 - 25 tall; with a
        /// 1016x689 client area that is 498x319, the left column spanning x 10 to 508 and the right
        /// 518 to 1016.
        /// </summary>
        private void SetSize4()
        {
            zedGraphControl1.Location = new Point(10, 30);
            zedGraphControl1.Size = new Size(this.ClientRectangle.Width / 2 - 10, this.ClientRectangle.Height / 2 - 25);
            zedGraphControl2.Location = new Point(this.ClientRectangle.Width / 2 + 10, 30);
            zedGraphControl2.Size = new Size(this.ClientRectangle.Width / 2 - 10, this.ClientRectangle.Height / 2 - 25);
            // The bottom row starts 15 pixels below the vertical midpoint; the top row ends at
            // Height / 2 + 5, leaving a 10-pixel gap between rows.
            zedGraphControl3.Location = new Point(10, this.ClientRectangle.Height / 2 + 15);
            zedGraphControl3.Size = new Size(this.ClientRectangle.Width / 2 - 10, this.ClientRectangle.Height / 2 - 25);
            zedGraphControl4.Location = new Point(this.ClientRectangle.Width / 2 + 10, this.ClientRectangle.Height / 2 + 15);
            this.zedGraphControl4.Size = new Size(this.ClientRectangle.Width / 2 - 10, this.ClientRectangle.Height / 2 - 25);
        }

        /// <summary>
        /// Two half-width panes on top and three third-width panes below, using the row arithmetic
        /// of SetSize4 and, for the bottom row, the column arithmetic of SetSize3.
        /// </summary>
        private void SetSize5()
        {
            zedGraphControl1.Location = new Point(10, 30);
            zedGraphControl1.Size = new Size(this.ClientRectangle.Width / 2 - 10, this.ClientRectangle.Height / 2 - 25);
            zedGraphControl2.Location = new Point(this.ClientRectangle.Width / 2 + 10, 30);
            zedGraphControl2.Size = new Size(this.ClientRectangle.Width / 2 - 10, this.ClientRectangle.Height / 2 - 25);
            zedGraphControl3.Location = new Point(10, this.ClientRectangle.Height / 2 + 15);
            zedGraphControl3.Size = new Size(this.ClientRectangle.Width / 3 - 10, this.ClientRectangle.Height / 2 - 25);
            zedGraphControl4.Location = new Point(this.ClientRectangle.Width / 3 + 10, this.ClientRectangle.Height / 2 + 15);
            zedGraphControl4.Size = new Size(this.ClientRectangle.Width / 3 - 10, this.ClientRectangle.Height / 2 - 25);
            int thirdColumnX = Convert.ToInt32(Math.Floor(this.ClientRectangle.Width * 2.0 / 3.0 + 10.0));
            zedGraphControl5.Location = new Point(thirdColumnX, this.ClientRectangle.Height / 2 + 15);
            this.zedGraphControl5.Size = new Size(this.ClientRectangle.Width / 3 - 10, this.ClientRectangle.Height / 2 - 25);
        }

        /// <summary>
        /// Three columns by two rows, combining the column arithmetic of SetSize3 with the row
        /// arithmetic of SetSize4.
        /// </summary>
        private void SetSize6()
        {
            zedGraphControl1.Location = new Point(10, 30);
            zedGraphControl1.Size = new Size(this.ClientRectangle.Width / 3 - 10, this.ClientRectangle.Height / 2 - 25);
            zedGraphControl2.Location = new Point(this.ClientRectangle.Width / 3 + 10, 30);
            zedGraphControl2.Size = new Size(this.ClientRectangle.Width / 3 - 10, this.ClientRectangle.Height / 2 - 25);
            int thirdColumnX = Convert.ToInt32(Math.Floor(this.ClientRectangle.Width * 2.0 / 3.0 + 10.0));
            zedGraphControl3.Location = new Point(thirdColumnX, 30);
            zedGraphControl3.Size = new Size(this.ClientRectangle.Width / 3 - 10, this.ClientRectangle.Height / 2 - 25);
            zedGraphControl4.Location = new Point(10, this.ClientRectangle.Height / 2 + 15);
            zedGraphControl4.Size = new Size(this.ClientRectangle.Width / 3 - 10, this.ClientRectangle.Height / 2 - 25);
            zedGraphControl5.Location = new Point(this.ClientRectangle.Width / 3 + 10, this.ClientRectangle.Height / 2 + 15);
            zedGraphControl5.Size = new Size(this.ClientRectangle.Width / 3 - 10, this.ClientRectangle.Height / 2 - 25);
            // Same value as thirdColumnX, recomputed for the bottom row.
            int lowerThirdColumnX = Convert.ToInt32(Math.Floor(this.ClientRectangle.Width * 2.0 / 3.0 + 10.0));
            zedGraphControl6.Location = new Point(lowerThirdColumnX, this.ClientRectangle.Height / 2 + 15);
            zedGraphControl6.Size = new Size(this.ClientRectangle.Width / 3 - 10, this.ClientRectangle.Height / 2 - 25);
        }

        /// <summary>
        /// Two side-by-side panes, each Width / 2 - 10 wide and Height - 40 tall; with width 1016
        /// the first spans x 10 to 508 and the second 518 to 1016.
        /// </summary>
        private void SetSize()
        {
            zedGraphControl1.Location = new Point(10, 30);
            zedGraphControl1.Size = new Size(this.ClientRectangle.Width / 2 - 10, this.ClientRectangle.Height - 40);
            zedGraphControl2.Location = new Point(this.ClientRectangle.Width / 2 + 10, 30);
            zedGraphControl2.Size = new Size(this.ClientRectangle.Width / 2 - 10, this.ClientRectangle.Height - 40);
        }

        /// <summary>
        /// Builds the first chart and is the only builder that reads the data file, filling type,
        /// data and altname for all the others. Like every builder it appends five slices to the
        /// pane's curve list, which is not cleared here.
        /// </summary>
        private void CreateGraph(ZedGraphControl zg1)
        {
            // get a reference to the GraphPane
            GraphPane myPane = zg1.GraphPane;

            // Set the Titles 
            ReadInData(filename);
            // The title is the first 40 characters of the first data line, as stored by
            // ReadInData.
            myPane.Title.Text = altname[0];

            PieItem p = myPane.AddPieSlice(Convert.ToDouble(data[0, 0]), Color.Red, 0.0, type[0]);
            PieItem q = myPane.AddPieSlice(Convert.ToDouble(data[0, 1]), Color.Blue, 0.0, type[1]);
            PieItem r = myPane.AddPieSlice(Convert.ToDouble(data[0, 2]), Color.Green, 0.0, type[2]);
            PieItem s = myPane.AddPieSlice(Convert.ToDouble(data[0, 3]), Color.Yellow, 0.0, type[3]);
            PieItem t = myPane.AddPieSlice(Convert.ToDouble(data[0, 4]), Color.Magenta, 0.0, type[4]);
            // Each label shows the slice's share of the pie total rather than its raw value; for
            // values 10, 20, 30, 25 and 15 the labels read 10%, 20%, 30%, 25% and 15%.
            p.LabelType = PieLabelType.Percent;
            q.LabelType = PieLabelType.Percent;
            r.LabelType = PieLabelType.Percent;
            s.LabelType = PieLabelType.Percent;
            t.LabelType = PieLabelType.Percent;
            // A new FontSpec is assigned to each slice before its size is set, so every label
            // carries its own 18-point font settings.
            p.LabelDetail.FontSpec = new FontSpec();
            p.LabelDetail.FontSpec.Size = 18.0f;
            q.LabelDetail.FontSpec = new FontSpec();
            q.LabelDetail.FontSpec.Size = 18.0f;
            r.LabelDetail.FontSpec = new FontSpec();
            r.LabelDetail.FontSpec.Size = 18.0f;
            s.LabelDetail.FontSpec = new FontSpec();
            s.LabelDetail.FontSpec.Size = 18.0f;
            t.LabelDetail.FontSpec = new FontSpec();
            t.LabelDetail.FontSpec.Size = 18.0f;

            // Legend text at 18 points with its border hidden, matching the slice labels.
            myPane.Legend.FontSpec = new FontSpec();
            myPane.Legend.FontSpec.Size = 18.0f;
            myPane.Legend.FontSpec.Border.IsVisible = false;

            // The chart area gets a gradient from white to a pale yellow at a 90-degree angle, and
            // the surrounding pane a flat near-white fill.
            myPane.Chart.Fill = new Fill(Color.White, Color.FromArgb(255, 255, 166), 90f);
            myPane.Fill = new Fill(Color.FromArgb(250, 250, 255));
             
            // Calculate the Axis Scale Ranges
            myPane.AxisChange();
            
        }
        /// <summary>
        /// Builds the second chart from row 1 of data and altname[1]; it reads nothing from disk,
        /// so CreateGraph must already have run for the same file.
        /// </summary>
        private void CreateGraph2(ZedGraphControl zg1)
        {
            // get a reference to the GraphPane
            GraphPane myPane = zg1.GraphPane;

            // Set the Titles 
            myPane.Title.Text = altname[1];

            // Same slice order and colours as the first chart, so a given label has the same
            // colour in every pane.
            PieItem p = myPane.AddPieSlice(Convert.ToDouble(data[1, 0]), Color.Red, 0.0, type[0]);
            PieItem q = myPane.AddPieSlice(Convert.ToDouble(data[1, 1]), Color.Blue, 0.0, type[1]);
            PieItem r = myPane.AddPieSlice(Convert.ToDouble(data[1, 2]), Color.Green, 0.0, type[2]);
            PieItem s = myPane.AddPieSlice(Convert.ToDouble(data[1, 3]), Color.Yellow, 0.0, type[3]);
            PieItem t = myPane.AddPieSlice(Convert.ToDouble(data[1, 4]), Color.Magenta, 0.0, type[4]);
            p.LabelType = PieLabelType.Percent;
            q.LabelType = PieLabelType.Percent;
            r.LabelType = PieLabelType.Percent;
            s.LabelType = PieLabelType.Percent;
            t.LabelType = PieLabelType.Percent;
            p.LabelDetail.FontSpec = new FontSpec();
            p.LabelDetail.FontSpec.Size = 18.0f;
            q.LabelDetail.FontSpec = new FontSpec();
            q.LabelDetail.FontSpec.Size = 18.0f;
            r.LabelDetail.FontSpec = new FontSpec();
            r.LabelDetail.FontSpec.Size = 18.0f;
            s.LabelDetail.FontSpec = new FontSpec();
            s.LabelDetail.FontSpec.Size = 18.0f;
            t.LabelDetail.FontSpec = new FontSpec();
            t.LabelDetail.FontSpec.Size = 18.0f;

            myPane.Legend.FontSpec = new FontSpec();
            myPane.Legend.FontSpec.Size = 18.0f;
            myPane.Legend.FontSpec.Border.IsVisible = false;

            myPane.Chart.Fill = new Fill(Color.White,
                Color.FromArgb(255, 255, 166), 90f);
            myPane.Fill = new Fill(Color.FromArgb(250, 250, 255));

            // Calculate the Axis Scale Ranges
            myPane.AxisChange();

        }
        /// <summary>
        /// Third chart, from row 2 of the shared arrays; formatting is identical to CreateGraph.
        /// </summary>
        private void CreateGraph3(ZedGraphControl zg1)
        {
            // get a reference to the GraphPane
            GraphPane myPane = zg1.GraphPane;

            // Set the Titles 
            myPane.Title.Text = altname[2];

            PieItem p = myPane.AddPieSlice(Convert.ToDouble(data[2, 0]), Color.Red, 0.0, type[0]);
            PieItem q = myPane.AddPieSlice(Convert.ToDouble(data[2, 1]), Color.Blue, 0.0, type[1]);
            PieItem r = myPane.AddPieSlice(Convert.ToDouble(data[2, 2]), Color.Green, 0.0, type[2]);
            PieItem s = myPane.AddPieSlice(Convert.ToDouble(data[2, 3]), Color.Yellow, 0.0, type[3]);
            PieItem t = myPane.AddPieSlice(Convert.ToDouble(data[2, 4]), Color.Magenta, 0.0, type[4]);
            p.LabelType = PieLabelType.Percent;
            q.LabelType = PieLabelType.Percent;
            r.LabelType = PieLabelType.Percent;
            s.LabelType = PieLabelType.Percent;
            t.LabelType = PieLabelType.Percent;
            p.LabelDetail.FontSpec = new FontSpec();
            p.LabelDetail.FontSpec.Size = 18.0f;
            q.LabelDetail.FontSpec = new FontSpec();
            q.LabelDetail.FontSpec.Size = 18.0f;
            r.LabelDetail.FontSpec = new FontSpec();
            r.LabelDetail.FontSpec.Size = 18.0f;
            s.LabelDetail.FontSpec = new FontSpec();
            s.LabelDetail.FontSpec.Size = 18.0f;
            t.LabelDetail.FontSpec = new FontSpec();
            t.LabelDetail.FontSpec.Size = 18.0f;

            myPane.Legend.FontSpec = new FontSpec();
            myPane.Legend.FontSpec.Size = 18.0f;
            myPane.Legend.FontSpec.Border.IsVisible = false;

            myPane.Chart.Fill = new Fill(Color.White,
                Color.FromArgb(255, 255, 166), 90f);
            myPane.Fill = new Fill(Color.FromArgb(250, 250, 255));

            // Calculate the Axis Scale Ranges
            myPane.AxisChange();

        }
        /// <summary>
        /// Fourth chart, from row 3 of the shared arrays.
        /// </summary>
        private void CreateGraph4(ZedGraphControl zg1)
        {
            // get a reference to the GraphPane
            GraphPane myPane = zg1.GraphPane;

            // Set the Titles 
            myPane.Title.Text = altname[3];

            PieItem p = myPane.AddPieSlice(Convert.ToDouble(data[3, 0]), Color.Red, 0.0, type[0]);
            PieItem q = myPane.AddPieSlice(Convert.ToDouble(data[3, 1]), Color.Blue, 0.0, type[1]);
            PieItem r = myPane.AddPieSlice(Convert.ToDouble(data[3, 2]), Color.Green, 0.0, type[2]);
            PieItem s = myPane.AddPieSlice(Convert.ToDouble(data[3, 3]), Color.Yellow, 0.0, type[3]);
            PieItem t = myPane.AddPieSlice(Convert.ToDouble(data[3, 4]), Color.Magenta, 0.0, type[4]);
            p.LabelType = PieLabelType.Percent;
            q.LabelType = PieLabelType.Percent;
            r.LabelType = PieLabelType.Percent;
            s.LabelType = PieLabelType.Percent;
            t.LabelType = PieLabelType.Percent;
            p.LabelDetail.FontSpec = new FontSpec();
            p.LabelDetail.FontSpec.Size = 18.0f;
            q.LabelDetail.FontSpec = new FontSpec();
            q.LabelDetail.FontSpec.Size = 18.0f;
            r.LabelDetail.FontSpec = new FontSpec();
            r.LabelDetail.FontSpec.Size = 18.0f;
            s.LabelDetail.FontSpec = new FontSpec();
            s.LabelDetail.FontSpec.Size = 18.0f;
            t.LabelDetail.FontSpec = new FontSpec();
            t.LabelDetail.FontSpec.Size = 18.0f;

            myPane.Legend.FontSpec = new FontSpec();
            myPane.Legend.FontSpec.Size = 18.0f;
            myPane.Legend.FontSpec.Border.IsVisible = false;

            myPane.Chart.Fill = new Fill(Color.White,
                Color.FromArgb(255, 255, 166), 90f);
            myPane.Fill = new Fill(Color.FromArgb(250, 250, 255));

            // Calculate the Axis Scale Ranges
            myPane.AxisChange();

        }
        /// <summary>
        /// Fifth chart, from row 4 of the shared arrays.
        /// </summary>
        private void CreateGraph5(ZedGraphControl zg1)
        {
            // get a reference to the GraphPane
            GraphPane myPane = zg1.GraphPane;

            // Set the Titles 
            myPane.Title.Text = altname[4];

            PieItem p = myPane.AddPieSlice(Convert.ToDouble(data[4, 0]), Color.Red, 0.0, type[0]);
            PieItem q = myPane.AddPieSlice(Convert.ToDouble(data[4, 1]), Color.Blue, 0.0, type[1]);
            PieItem r = myPane.AddPieSlice(Convert.ToDouble(data[4, 2]), Color.Green, 0.0, type[2]);
            PieItem s = myPane.AddPieSlice(Convert.ToDouble(data[4, 3]), Color.Yellow, 0.0, type[3]);
            PieItem t = myPane.AddPieSlice(Convert.ToDouble(data[4, 4]), Color.Magenta, 0.0, type[4]);
            p.LabelType = PieLabelType.Percent;
            q.LabelType = PieLabelType.Percent;
            r.LabelType = PieLabelType.Percent;
            s.LabelType = PieLabelType.Percent;
            t.LabelType = PieLabelType.Percent;
            p.LabelDetail.FontSpec = new FontSpec();
            p.LabelDetail.FontSpec.Size = 18.0f;
            q.LabelDetail.FontSpec = new FontSpec();
            q.LabelDetail.FontSpec.Size = 18.0f;
            r.LabelDetail.FontSpec = new FontSpec();
            r.LabelDetail.FontSpec.Size = 18.0f;
            s.LabelDetail.FontSpec = new FontSpec();
            s.LabelDetail.FontSpec.Size = 18.0f;
            t.LabelDetail.FontSpec = new FontSpec();
            t.LabelDetail.FontSpec.Size = 18.0f;

            myPane.Legend.FontSpec = new FontSpec();
            myPane.Legend.FontSpec.Size = 18.0f;
            myPane.Legend.FontSpec.Border.IsVisible = false;

            myPane.Chart.Fill = new Fill(Color.White,
                Color.FromArgb(255, 255, 166), 90f);
            myPane.Fill = new Fill(Color.FromArgb(250, 250, 255));

            // Calculate the Axis Scale Ranges
            myPane.AxisChange();

        }
        /// <summary>
        /// Sixth chart, from row 5, which needs a sixth data line in the file.
        /// </summary>
        private void CreateGraph6(ZedGraphControl zg1)
        {
            // get a reference to the GraphPane
            GraphPane myPane = zg1.GraphPane;

            // Set the Titles 
            myPane.Title.Text = altname[5];

            PieItem p = myPane.AddPieSlice(Convert.ToDouble(data[5, 0]), Color.Red, 0.0, type[0]);
            PieItem q = myPane.AddPieSlice(Convert.ToDouble(data[5, 1]), Color.Blue, 0.0, type[1]);
            PieItem r = myPane.AddPieSlice(Convert.ToDouble(data[5, 2]), Color.Green, 0.0, type[2]);
            PieItem s = myPane.AddPieSlice(Convert.ToDouble(data[5, 3]), Color.Yellow, 0.0, type[3]);
            PieItem t = myPane.AddPieSlice(Convert.ToDouble(data[5, 4]), Color.Magenta, 0.0, type[4]);
            p.LabelType = PieLabelType.Percent;
            q.LabelType = PieLabelType.Percent;
            r.LabelType = PieLabelType.Percent;
            s.LabelType = PieLabelType.Percent;
            t.LabelType = PieLabelType.Percent;
            p.LabelDetail.FontSpec = new FontSpec();
            p.LabelDetail.FontSpec.Size = 18.0f;
            q.LabelDetail.FontSpec = new FontSpec();
            q.LabelDetail.FontSpec.Size = 18.0f;
            r.LabelDetail.FontSpec = new FontSpec();
            r.LabelDetail.FontSpec.Size = 18.0f;
            s.LabelDetail.FontSpec = new FontSpec();
            s.LabelDetail.FontSpec.Size = 18.0f;
            t.LabelDetail.FontSpec = new FontSpec();
            t.LabelDetail.FontSpec.Size = 18.0f;

            myPane.Legend.FontSpec = new FontSpec();
            myPane.Legend.FontSpec.Size = 18.0f;
            myPane.Legend.FontSpec.Border.IsVisible = false;

            myPane.Chart.Fill = new Fill(Color.White,
                Color.FromArgb(255, 255, 166), 90f);
            myPane.Fill = new Fill(Color.FromArgb(250, 250, 255));

            // Calculate the Axis Scale Ranges
            myPane.AxisChange();

        }

        /// <summary>
        /// Parses the data file. The first line is a header whose tokens become the slice labels in
        /// type; every later line is a data row whose first 40 characters become a chart title and
        /// whose remaining tokens are a leading value followed by up to five slice values.
        /// </summary>
        private void ReadInData(string path)
        {
            // i counts lines read and j counts tokens within the current line; both index the
            // output arrays.
            int i = 0;
            int j = 0;
            // Holds each row's first token, which is kept apart from the slice values in data.
            string[] flowrate = new string[6];
            using (StreamReader sr = new StreamReader(path))
            {
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    // Data lines must be at least 40 characters long or Substring throws
                    // ArgumentOutOfRangeException, and only six data lines fit in altname.
                    if (i > 0)
                    {
                        altname[i - 1] = line.Substring(0,40);
                        // The title is cut off before splitting so its spaces are not read as
                        // separators.
                        line = line.Remove(0, 40);
                    }
                    // Tokens are separated by tabs or runs of three spaces, and RemoveEmptyEntries
                    // drops empty pieces, but a lone space next to a tab survives as a
                    // whitespace-only token. Trace: a remainder "\t5\t10\t20\t30\t25\t15" puts 5
                    // into flowrate and 10, 20, 30, 25, 15 into data[row, 0..4].
                    foreach (string word in line.Split(new string[] { "\t", "   "}, StringSplitOptions.RemoveEmptyEntries))
                    {
                        // Whitespace-only tokens are not stored, but j still advances for them
                        // below, so each one shifts the following values one column to the right.
                        if (word.Trim() != "" && word.Trim() != " ")
                        {
                            if (i == 0)
                            {
                                // The header may hold at most five counted tokens; a sixth indexes
                                // past the end of type.
                                type[j] = word;
                            }
                            if (i > 0)
                            {
                                if (j == 0)
                                {
                                    // Column 0 of a data line; columns 1 to 5 go to data[row,
                                    // 0..4], so a seventh counted token throws
                                    // IndexOutOfRangeException.
                                    flowrate[i - 1] = word;
                                }
                                else
                                {
                                    data[i - 1, j - 1] = word;
                                }
                            }
                            // Echoes each stored token to the console.
                            Console.WriteLine(word);
                           
                        }
                         // Advanced for every token, stored or not.
                         j++;
                    }
                    i++;
                    // Column counting restarts at zero for the next line.
                    j = 0;
                }
            }
        }

        /// <summary>
        /// Exports every shown chart to its own file. The user picks a path and format once through
        /// the first chart's dialog; each chart k is then written to that path with [k] placed
        /// before the extension, in the chosen format.
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            #region Save
            // FilterIndex is 1-based, so the entries map to 1 EMF, 2 PNG, 3 GIF, 4 JPEG, 5 TIFF
            // and 6 BMP; the switch blocks below rely on this order.
            zedGraphControl1.SaveFileDialog.Filter =
                "Emf Format (*.emf)|*.emf|"
                + "PNG Format (*.png)|*.png|"
                + "Gif Format (*.gif)|*.gif|"
                + "Jpeg Format (*.jpg)|*.jpg|"
                + "Tiff Format (*.tif)|*.tif|"
                + "BMP Format (*.bmp)|*.bmp";

            // EMF is preselected; RestoreDirectory puts the process's current directory back after
            // the dialog closes.
            zedGraphControl1.SaveFileDialog.FilterIndex = 1;
            zedGraphControl1.SaveFileDialog.RestoreDirectory = true;

            // Cancelling the dialog skips every export.
            if (zedGraphControl1.SaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(zedGraphControl1.SaveFileDialog.FileName);
                // Inserts the tag four characters before the end, which places it ahead of the
                // extension when that is a dot and three letters: "C:\out\pie.png" becomes
                // "C:\out\pie[1].png".
                sb.Insert(sb.Length - 4, "[1]");
                if (nplants >= 1)
                {
                    zedGraphControl1.SaveFileDialog.FileName = sb.ToString();
                    // FileName was set to the tagged path first, so the stream is opened on that
                    // path rather than the one the user typed.
                    System.IO.Stream stream = zedGraphControl1.SaveFileDialog.OpenFile();

                    if (stream != null)
                    {
                        if (zedGraphControl1.SaveFileDialog.FilterIndex == 1)
                        {
                            // The stream is closed before the EMF is written, since SaveEmf
                            // creates the metafile by path and the open stream would still hold
                            // the file.
                            stream.Close();
                            SaveEmf(zedGraphControl1, zedGraphControl1.SaveFileDialog.FileName);
                        }
                        else
                        {
                            // PNG is the default, so FilterIndex 2 needs no case of its own.
                            ImageFormat format = ImageFormat.Png;

                            switch (zedGraphControl1.SaveFileDialog.FilterIndex)
                            {
                                case 3:
                                    format = ImageFormat.Gif;
                                    break;
                                case 4:
                                    format = ImageFormat.Jpeg;
                                    break;
                                case 5:
                                    format = ImageFormat.Tiff;
                                    break;
                                case 6:
                                    format = ImageFormat.Bmp;
                                    break;
                            }

                            // GetImage renders the whole master pane to a bitmap at its current
                            // size, which is then encoded into the open stream.
                            zedGraphControl1.MasterPane.GetImage().Save(stream, format);
                            stream.Close();
                        }
                    }
                }
                if (nplants >= 2)
                {
                    // Removes the previous tag, which sits seven characters from the end ahead of
                    // the four-character extension: "pie[1].png" becomes "pie.png" and then
                    // "pie[2].png". Tags stay one digit wide for all six charts, so these offsets
                    // hold.
                    sb.Remove(sb.Length - 7, 3);
                    sb.Insert(sb.Length - 4, "[2]");
                    zedGraphControl2.SaveFileDialog.FileName = sb.ToString();
                    // Copies the format choice from the first chart's dialog, the only one shown
                    // to the user.
                    zedGraphControl2.SaveFileDialog.FilterIndex = zedGraphControl1.SaveFileDialog.FilterIndex;
                    System.IO.Stream stream = zedGraphControl2.SaveFileDialog.OpenFile();

                    if (stream != null)
                    {
                        if (zedGraphControl2.SaveFileDialog.FilterIndex == 1)
                        {
                            stream.Close();
                            SaveEmf(zedGraphControl2, zedGraphControl2.SaveFileDialog.FileName);
                        }
                        else
                        {
                            ImageFormat format = ImageFormat.Png;

                            switch (zedGraphControl2.SaveFileDialog.FilterIndex)
                            {
                                case 3:
                                    format = ImageFormat.Gif;
                                    break;
                                case 4:
                                    format = ImageFormat.Jpeg;
                                    break;
                                case 5:
                                    format = ImageFormat.Tiff;
                                    break;
                                case 6:
                                    format = ImageFormat.Bmp;
                                    break;
                            }

                            zedGraphControl2.MasterPane.GetImage().Save(stream, format);
                            stream.Close();
                        }
                    }
                }
                // Charts 3 to 6 repeat the same rename, format copy and write steps with their own
                // tag; each condition is checked separately, so every chart up to nplants is
                // written.
                if (nplants >= 3)
                {
                    sb.Remove(sb.Length - 7, 3);
                    sb.Insert(sb.Length - 4, "[3]");
                    zedGraphControl3.SaveFileDialog.FileName = sb.ToString();
                    zedGraphControl3.SaveFileDialog.FilterIndex = zedGraphControl1.SaveFileDialog.FilterIndex;
                    System.IO.Stream stream = zedGraphControl3.SaveFileDialog.OpenFile();

                    if (stream != null)
                    {
                        if (zedGraphControl3.SaveFileDialog.FilterIndex == 1)
                        {
                            stream.Close();
                            SaveEmf(zedGraphControl3, zedGraphControl3.SaveFileDialog.FileName);
                        }
                        else
                        {
                            ImageFormat format = ImageFormat.Png;

                            switch (zedGraphControl3.SaveFileDialog.FilterIndex)
                            {
                                case 3:
                                    format = ImageFormat.Gif;
                                    break;
                                case 4:
                                    format = ImageFormat.Jpeg;
                                    break;
                                case 5:
                                    format = ImageFormat.Tiff;
                                    break;
                                case 6:
                                    format = ImageFormat.Bmp;
                                    break;
                            }

                            zedGraphControl3.MasterPane.GetImage().Save(stream, format);
                            stream.Close();
                        }
                    }
                }
                if (nplants >= 4)
                {
                    sb.Remove(sb.Length - 7, 3);
                    sb.Insert(sb.Length - 4, "[4]");
                    zedGraphControl4.SaveFileDialog.FileName = sb.ToString();
                    zedGraphControl4.SaveFileDialog.FilterIndex = zedGraphControl1.SaveFileDialog.FilterIndex;
                    System.IO.Stream stream = zedGraphControl4.SaveFileDialog.OpenFile();

                    if (stream != null)
                    {
                        if (zedGraphControl4.SaveFileDialog.FilterIndex == 1)
                        {
                            stream.Close();
                            SaveEmf(zedGraphControl4, zedGraphControl4.SaveFileDialog.FileName);
                        }
                        else
                        {
                            ImageFormat format = ImageFormat.Png;

                            switch (zedGraphControl4.SaveFileDialog.FilterIndex)
                            {
                                case 3:
                                    format = ImageFormat.Gif;
                                    break;
                                case 4:
                                    format = ImageFormat.Jpeg;
                                    break;
                                case 5:
                                    format = ImageFormat.Tiff;
                                    break;
                                case 6:
                                    format = ImageFormat.Bmp;
                                    break;
                            }

                            zedGraphControl4.MasterPane.GetImage().Save(stream, format);
                            stream.Close();
                        }
                    }
                }
                if (nplants >= 5)
                {
                    sb.Remove(sb.Length - 7, 3);
                    sb.Insert(sb.Length - 4, "[5]");
                    zedGraphControl5.SaveFileDialog.FileName = sb.ToString();
                    zedGraphControl5.SaveFileDialog.FilterIndex = zedGraphControl1.SaveFileDialog.FilterIndex;
                    System.IO.Stream stream = zedGraphControl5.SaveFileDialog.OpenFile();

                    if (stream != null)
                    {
                        if (zedGraphControl5.SaveFileDialog.FilterIndex == 1)
                        {
                            stream.Close();
                            SaveEmf(zedGraphControl5, zedGraphControl5.SaveFileDialog.FileName);
                        }
                        else
                        {
                            ImageFormat format = ImageFormat.Png;

                            switch (zedGraphControl5.SaveFileDialog.FilterIndex)
                            {
                                case 3:
                                    format = ImageFormat.Gif;
                                    break;
                                case 4:
                                    format = ImageFormat.Jpeg;
                                    break;
                                case 5:
                                    format = ImageFormat.Tiff;
                                    break;
                                case 6:
                                    format = ImageFormat.Bmp;
                                    break;
                            }

                            zedGraphControl5.MasterPane.GetImage().Save(stream, format);
                            stream.Close();
                        }
                    }
                }
                if (nplants >= 6)
                {
                    sb.Remove(sb.Length - 7, 3);
                    sb.Insert(sb.Length - 4, "[6]");
                    zedGraphControl6.SaveFileDialog.FileName = sb.ToString();
                    zedGraphControl6.SaveFileDialog.FilterIndex = zedGraphControl1.SaveFileDialog.FilterIndex;
                    System.IO.Stream stream = zedGraphControl6.SaveFileDialog.OpenFile();

                    if (stream != null)
                    {
                        if (zedGraphControl6.SaveFileDialog.FilterIndex == 1)
                        {
                            stream.Close();
                            SaveEmf(zedGraphControl6, zedGraphControl6.SaveFileDialog.FileName);
                        }
                        else
                        {
                            ImageFormat format = ImageFormat.Png;

                            switch (zedGraphControl6.SaveFileDialog.FilterIndex)
                            {
                                case 3:
                                    format = ImageFormat.Gif;
                                    break;
                                case 4:
                                    format = ImageFormat.Jpeg;
                                    break;
                                case 5:
                                    format = ImageFormat.Tiff;
                                    break;
                                case 6:
                                    format = ImageFormat.Bmp;
                                    break;
                            }

                            zedGraphControl6.MasterPane.GetImage().Save(stream, format);
                            stream.Close();
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Records the chart's master pane into an enhanced metafile written to fileName.
        /// </summary>
        private void SaveEmf(ZedGraphControl zg, string fileName)
        {
            // A Graphics for the control supplies the screen device context that the metafile uses
            // as its reference.
            using (Graphics g = zg.CreateGraphics())
            {
                // GetHdc locks g until the matching ReleaseHdc below.
                IntPtr hdc = g.GetHdc();
                try
                {
                    // The frame is the master pane's rectangle in pixels, so the metafile bounds
                    // match the on-screen chart; EmfPlusDual stores both EMF+ records and plain
                    // EMF records for readers limited to the older format.
                    using (Metafile mf = new Metafile(fileName, hdc, zg.MasterPane.Rect, MetafileFrameUnit.Pixel, EmfType.EmfPlusDual))
                    using (Graphics gMeta = Graphics.FromImage(mf))
                    {
                        // Drawing into the metafile's Graphics records drawing commands rather
                        // than pixels; disposing gMeta and mf at the end of the using blocks
                        // finishes the file.
                        zg.MasterPane.Draw(gMeta);
                    }
                }
                finally
                {
                    // Runs even when creating or drawing the metafile throws, so the device
                    // context is handed back before g is disposed.
                    g.ReleaseHdc(hdc);
                }
            }
        }

        /// <summary>
        /// Prints each shown chart as a separate job. The user chooses a printer once through the
        /// first chart's print document, and the remaining charts reuse those printer settings
        /// without showing a dialog.
        /// </summary>
        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {

            PrintDialog pd = new PrintDialog();

            // Tell the PrintDialog which PrintDocument to use.       
            pd.Document = zedGraphControl1.PrintDocument;
            // Open the PrintDialog.   
            if (pd.ShowDialog() == DialogResult.OK)
            {
                // If the user OKs the dialog, print the document.
                pd.Document.Print();
                if (nplants >= 2)
                {
                    PrintDocument PrintDoc = new PrintDocument();
                    PrintDoc = zedGraphControl2.PrintDocument;
                    // Copying the dialog's PrinterSettings sends this chart to the same printer
                    // with the same options as the first.
                    PrintDoc.PrinterSettings = pd.PrinterSettings;
                    PrintDoc.Print();
                }
                // Charts 3 to 6 follow the same pattern; each condition is checked on its own, so
                // every chart up to nplants prints in order.
                if (nplants >= 3)
                {
                    PrintDocument PrintDoc = new PrintDocument();
                    PrintDoc = zedGraphControl3.PrintDocument;
                    PrintDoc.PrinterSettings = pd.PrinterSettings;
                    PrintDoc.Print();
                }
                if (nplants >= 4)
                {
                    PrintDocument PrintDoc = new PrintDocument();
                    PrintDoc = zedGraphControl4.PrintDocument;
                    PrintDoc.PrinterSettings = pd.PrinterSettings;
                    PrintDoc.Print();
                }
                if (nplants >= 5)
                {
                    PrintDocument PrintDoc = new PrintDocument();
                    PrintDoc = zedGraphControl5.PrintDocument;
                    PrintDoc.PrinterSettings = pd.PrinterSettings;
                    PrintDoc.Print();
                }
                if (nplants >= 6)
                {
                    PrintDocument PrintDoc = new PrintDocument();
                    PrintDoc = zedGraphControl6.PrintDocument;
                    PrintDoc.PrinterSettings = pd.PrinterSettings;
                    PrintDoc.Print();
                }
            }
        }
    }
}
