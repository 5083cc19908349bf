/*
 * Shows a WinForms window with a ZedGraph bar chart of twelve monthly values for up to six plants,
 * for one chosen metric. A caller creates the form and then calls SetData, which stores the metric
 * number, file path, plant count and names, and then builds the chart, so the graph stays empty
 * until that call. CreateGraph sets the titles and calls ReadInData to parse a
 * whitespace-separated text file into the shared data array. It then picks one row per plant and
 * adds one colored bar series per plant. The Save and Print menu items and the resize handler all
 * work on that same chart control.
 */
namespace ALVEREX
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using ZedGraph;

    public class MonthlyDataGraphOutput : Form
    {
        /// <summary>
        /// Metric selector set by SetData. Values 1 to 11 pick a row within each plant's 11-row
        /// block in data, and 12 sums the first two rows; the value also chooses the titles.
        /// </summary>
        private int toggle;
        private string filenmame;
        /// <summary>
        /// Number of plants to plot. Only 1 through 6 produce bars, since each count has its own
        /// branch and pnames and totalcoolingdata hold six entries.
        /// </summary>
        private int nplants;
        private IContainer components = null;
        private ZedGraphControl zedGraphControl1;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem printToolStripMenuItem;

        /// <summary>
        /// Raw tokens from the file, laid out as 6 plants × 11 rows by 12 months. Plant p (from 0)
        /// uses rows 11p to 11p+10, so the row for a metric is 11p + toggle - 1; for example,
        /// toggle 3 for the second plant is row 13. Rows the file doesn't reach stay null.
        /// </summary>
        string[,] data=new string[66,12];
        /// <summary>
        /// Scratch pair that holds one plant's first two rows as numbers while the totals are
        /// summed.
        /// </summary>
        double[,] coolingdatadouble=new double[2,12];
        /// <summary>
        /// Per-plant monthly sum of rows 11p and 11p+1, filled only when toggle is 12.
        /// </summary>
        double[,] totalcoolingdata=new double[6,12];
        /// <summary>
        /// Legend labels, one per bar series, copied from the caller.
        /// </summary>
        string[] pnames=new string[6];

        public MonthlyDataGraphOutput()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters here: the fields are set before CreateGraph, which reads them. inpnames
        /// must have at least six entries, because all six are copied whatever innplants is.
        /// SetSize then fits the control to the form.
        /// </summary>
        public void SetData(int input,string pathname,int innplants,string[] inpnames)
        {
            toggle = input;
            filenmame = pathname;
            for (int k = 0; k < 6; k++) pnames[k] = inpnames[k];
            nplants = innplants;
            CreateGraph(zedGraphControl1);
            SetSize();

        }
        /// <summary>
        /// Returns the form's own chart control, so any change the caller makes to it shows in this
        /// window.
        /// </summary>
        public ZedGraphControl GetData()
        {
            return zedGraphControl1;
        }

        private void Form1_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Keeps the chart filling the form as the form is resized.
        /// </summary>
        private void Form1_Resize(object sender, EventArgs e)
        {
            SetSize();
        }

        /// <summary>
        /// Leaves 10 pixels on the left, right and bottom, and 30 at the top for the menu strip.
        /// For the designer's 610×548 client area, the chart becomes 590×508 at (10, 30).
        /// </summary>
        private void SetSize()
        {
            zedGraphControl1.Location = new Point(10, 30);
            zedGraphControl1.Size = new Size(ClientRectangle.Width - 20, ClientRectangle.Height - 40);
        }

        /// <summary>
        /// Builds the chart on zg1's pane in this order: titles, then data, then bars and axis
        /// setup, and last AxisChange so the scale covers the values just added.
        /// </summary>
        private void CreateGraph(ZedGraphControl zg1)
        {
            GraphPane myPane = zg1.GraphPane;     

            // Set the titles and axis labels
            if (toggle == 1)
            {
                myPane.Title.Text = "Fan Energy Consumption, kWh";
                myPane.YAxis.Title.Text = "Fan Energy Consumption, kWh";

            }
            if (toggle == 2)
            {
                myPane.Title.Text = "Cooling Energy Consumption, kWh";
                myPane.YAxis.Title.Text = "Cooling Energy Consumption, kWh";

            }
            if (toggle == 3)
            {
                myPane.Title.Text = "Electric Heat Energy Consumption, kWh";
                myPane.YAxis.Title.Text = "Electric Heat Energy Consumption, kWh";

            }
            if (toggle == 4)
            {
                myPane.Title.Text = "Gas Heat Energy Consumption, kBtu";
                myPane.YAxis.Title.Text = "Gas Heat Energy Consumption, kBtu";

            }

            if (toggle == 5)
            {
                myPane.Title.Text = "Boiler Electric Energy Consumption, kWh";
                myPane.YAxis.Title.Text = "Boiler Electric Energy Consumption, kWh";

            }

            if (toggle == 6)
            {
                myPane.Title.Text = "Total Electric Energy Consumption, kWh";
                myPane.YAxis.Title.Text = "Total Electric Energy Consumption, kWh";

            }

            if (toggle == 7)
            {
                myPane.Title.Text = "Total Gas Energy Consumption, kBtu";
                myPane.YAxis.Title.Text = "Total Gas Energy Consumption, kBtu";

            }
            if (toggle == 8)
            {
                myPane.Title.Text = "Gas Consumption, MCF";
                myPane.YAxis.Title.Text = "Gas Consumption, MCF";

            }

            if (toggle == 9)
            {
                myPane.Title.Text = "Alternative Fuel Consumption";
                myPane.YAxis.Title.Text = "Alternative Fuel Consumption";

            }

            if (toggle == 10)
            {
                myPane.Title.Text = "Total Electric Cost, $";
                myPane.YAxis.Title.Text = "Total Electric Cost, $";

            }

            if (toggle == 11)
            {
                myPane.Title.Text = "Total Energy Cost, $";
                myPane.YAxis.Title.Text = "Total Energy Cost, $";

            }

            if (toggle == 12)
            {
                myPane.Title.Text = "Total Cooling Energy, kWh";
                myPane.YAxis.Title.Text = "Total Cooling Energy, kWh";

            }
            // A toggle matching none of the branches above leaves the pane's title and Y axis
            // title as they were; only the X axis title is always set.
            myPane.XAxis.Title.Text = "Month";

            // Populate point
            ReadInData(filenmame);
	        string[] Months = {"Jan","Feb","Mar","Apr","May","Jun","Jul","Aug","Sep","Oct","Nov","Dec"};
            // Arrays for plants beyond nplants stay all zeros, and those arrays are never plotted.
            double[] plant1Values = new double[12]; //plant 1
	        double[] plant2Values = new double[12]; //plant 2
	        double[] plant3Values = new double[12]; //plant 3
            double[] plant4Values = new double[12]; //plant 4
            double[] plant5Values = new double[12]; //plant 5
            double[] plant6Values = new double[12]; //plant 6
	
	        if (toggle<=11)
	        {
	        for (int k=0;k<12;k++)
	        {
	        if (nplants==1)
	        {
	        plant1Values[k]=Convert.ToDouble(data[toggle-1,k]);
	        }

	          else if (nplants==2)
	        {
	        plant1Values[k]=Convert.ToDouble(data[toggle-1,k]);
                plant2Values[k]=Convert.ToDouble(data[toggle+10,k]);
	        }

	       else if (nplants==3)
	        {
	        plant1Values[k]=Convert.ToDouble(data[toggle-1,k]);
                plant2Values[k]=Convert.ToDouble(data[toggle+10,k]);
                plant3Values[k]=Convert.ToDouble(data[toggle+21,k]);
	        }

        	else if (nplants==4)
	        {
	        plant1Values[k]=Convert.ToDouble(data[toggle-1,k]);
                plant2Values[k]=Convert.ToDouble(data[toggle+10,k]);
                plant3Values[k]=Convert.ToDouble(data[toggle+21,k]);
                plant4Values[k]=Convert.ToDouble(data[toggle+32,k]);    
	        }

	         else if (nplants==5)
	        {
	        plant1Values[k]=Convert.ToDouble(data[toggle-1,k]);
                plant2Values[k]=Convert.ToDouble(data[toggle+10,k]);
                plant3Values[k]=Convert.ToDouble(data[toggle+21,k]);
                plant4Values[k]=Convert.ToDouble(data[toggle+32,k]);
                plant5Values[k]=Convert.ToDouble(data[toggle+43,k]); }

                else if (nplants==6)
	        {
	        plant1Values[k]=Convert.ToDouble(data[toggle-1,k]);
                plant2Values[k]=Convert.ToDouble(data[toggle+10,k]);
                plant3Values[k]=Convert.ToDouble(data[toggle+21,k]);
                plant4Values[k]=Convert.ToDouble(data[toggle+32,k]);
                plant5Values[k]=Convert.ToDouble(data[toggle+43,k]);
                plant6Values[k]=Convert.ToDouble(data[toggle+54,k]); 
            }


	        }

            }
            else
            {
                // Toggle 12, and any higher value, takes this branch and reads the per-plant sums
                // that ReadInData stored. Those sums are computed only when toggle is exactly 12.
                for (int k = 0; k < 12; k++)
                {
                    if (nplants == 1)
                    {
                        plant1Values[k] = totalcoolingdata[0, k];
                    }

                    else if (nplants == 2)
                    {
                        plant1Values[k] = totalcoolingdata[0, k];
                        plant2Values[k] = totalcoolingdata[1, k];
                    }

                    else if (nplants == 3)
                    {
                        plant1Values[k] = totalcoolingdata[0, k];
                        plant2Values[k] = totalcoolingdata[1, k];
                        plant3Values[k] = totalcoolingdata[2, k];
                    }

                    else if (nplants == 4)
                    {
                        plant1Values[k] = totalcoolingdata[0, k];
                        plant2Values[k] = totalcoolingdata[1, k];
                        plant3Values[k] = totalcoolingdata[2, k];
                        plant4Values[k] = totalcoolingdata[3, k];
                    }

                    else if (nplants == 5)
                    {
                        plant1Values[k] = totalcoolingdata[0, k];
                        plant2Values[k] = totalcoolingdata[1, k];
                        plant3Values[k] = totalcoolingdata[2, k];
                        plant4Values[k] = totalcoolingdata[3, k];
                        plant5Values[k] = totalcoolingdata[4, k];
                    }

                    else if (nplants == 6)
                    {
                        plant1Values[k] = totalcoolingdata[0, k];
                        plant2Values[k] = totalcoolingdata[1, k];
                        plant3Values[k] = totalcoolingdata[2, k];
                        plant4Values[k] = totalcoolingdata[3, k];
                        plant5Values[k] = totalcoolingdata[4, k];
                        plant6Values[k] = totalcoolingdata[5, k];
                    }
                }
            }
           
            // The checks are cumulative, so nplants = 3 adds the red, blue and green series in
            // that order, with legends pnames[0] to pnames[2]. Passing null for the X values lets
            // the text axis place each bar by its index, so bar k sits under Months[k].
            BarItem myBar;
            if (nplants >=1)    //Add bars to the graph
            {
                //Red
                myBar = myPane.AddBar(pnames[0], null, plant1Values, Color.Red);
                // A three-color Fill gives each bar a gradient that runs from its color through
                // white and back to its color.
                myBar.Bar.Fill = new Fill(System.Drawing.Color.Red, Color.White, Color.Red);    //Fill bars with white and red color

            }
            if (nplants >= 2)
            {
                //Blue
                myBar = myPane.AddBar(pnames[1], null, plant2Values, Color.Blue);
                myBar.Bar.Fill = new Fill(Color.Blue, Color.White, Color.Blue);    //Fill bars with white and blue color


            }
            if (nplants >=3)
            {
                //Green
                myBar = myPane.AddBar(pnames[2], null, plant3Values, Color.Green);
                myBar.Bar.Fill = new Fill(Color.Green, Color.White, Color.Green);    //Fill bars with white and green color

            }

        if (nplants >=4)
            {
                //Purple
                myBar = myPane.AddBar(pnames[3], null, plant4Values, Color.Purple);
                myBar.Bar.Fill = new Fill(Color.Purple, Color.White, Color.Purple);    //Fill bars with white and purple color

            }
            if (nplants >= 5)
            {
                //Aqua
                myBar = myPane.AddBar(pnames[4], null, plant5Values, Color.Cyan);
                myBar.Bar.Fill = new Fill(Color.Cyan, Color.White, Color.Cyan);    //Fill bars with white and cyan color

            }
            if (nplants >= 6)
            {
                //Lime
                myBar = myPane.AddBar(pnames[5], null, plant6Values, Color.Lime);
                myBar.Bar.Fill = new Fill(Color.Lime, Color.White, Color.Lime);    //Fill bars with white and lime color

            }
            // Draw the X tics between the labels instead of at the labels
            myPane.XAxis.MajorTic.IsBetweenLabels = true;

            // Set the XAxis labels
            myPane.XAxis.Scale.TextLabels = Months;
            // Set the XAxis to Text type
            myPane.XAxis.Type = AxisType.Text;


            // The chart area gets a white-to-light-yellow gradient at 90 degrees, and the outer
            // pane a flat near-white color.
            myPane.Chart.Fill = new Fill(Color.White, Color.FromArgb(255, 255, 166), 90F);    //Fill background with gradient design
            myPane.Fill = new Fill(Color.FromArgb(250, 250, 255));

            // Calculate the Axis Scale Ranges
            zg1.AxisChange();
        }

        private void ReadInData(string path)
        {

            // Counts every line read, including lines with no tokens, because it is advanced
            // outside the token loop; all block positions depend on that count.
            int lineIndex = 0; //lines
            int j = 0; //columns
            int plantBlock = 0;
            string[] headerTokens = new string[12];
            // Position of the current token on its line; reset to 0 after each line.
            int k = 0;
            // Number of data rows per block, so v + 4 = 15 is the block length.
            int v = 11;


            // Row labels for one block, indexed by row; each later block overwrites them.
            string[] extraindex = new string[v];
            string[] extracogen1 = new string[6];
            string[] extracogen2 = new string[6];
            StringBuilder cogenText = new StringBuilder();

               using (StreamReader sr = new StreamReader(path))
               {
                   String line;
                   // Read lines from the file until the end of 
                   // the file is reached.
                   while ((line = sr.ReadLine()) != null)
                   {
                       // Splitting on space and tab with RemoveEmptyEntries treats any run of
                       // spaces or tabs as one separator, so a line with no tokens skips the loop
                       // body entirely.
                       foreach (string token in line.Split(new string[] { " ", "\t" }, StringSplitOptions.RemoveEmptyEntries))
                       {
                            if (token.Trim() != "" && token.Trim()!=" ")
                            {

                                // The header line's tokens go to headerTokens at their own
                                // positions.
                                if (lineIndex == 0)
                                {
                                    headerTokens[k] = token;
                                }
                                else
                                {
                                    // Finds which plant block the line is in. plantBlock ends up as
                                    // the smallest m with lineIndex < m*15 + 1. For example, lineIndex =
                                    // 16 gives plantBlock = 2. Lines past the sixth block still get
                                    // plantBlock = 6.
                                    for (int m = 6; m>=1; m--)
                                    {
                                        if (lineIndex < ((m) * ((v) + 4) + 1))
                                        {
                                            plantBlock = m;
                                        }
                                    }

                                    // True only on each block's first line, which is lineIndex 1,
                                    // 16, 31 and so on.
                                    if (lineIndex == ((plantBlock-1) * ((v) + 4) + 1))
                                    {
                                        // Token 0 goes to extracogen1 and token 1 to extracogen2.
                                        // From token 2 on, tokens are joined onto extracogen2 with
                                        // a space, so a line "A B C" leaves extracogen2 as "B C".
                                        if (k == 0) extracogen1[plantBlock-1] = token;

                                        else if (k == 1)
                                        {
                                            extracogen2[plantBlock-1] = token;
                                        }
                                        else
                                        {
                                            cogenText.Append(extracogen2[plantBlock-1]);
                                            cogenText.Append(" ");
                                            cogenText.Append(token);
                                            extracogen2[plantBlock-1] = Convert.ToString(cogenText);
                                        }
                                    }
                                    else
                                    {
                                        if (k == 0)
                                        {
                                            // Stores the row label for this line of the block.
                                            // Only the 11 lines right after a block's first line
                                            // fit, since extraindex has 11 slots, so a block's
                                            // last three lines must carry no tokens.
                                            extraindex[lineIndex - 2 - ((v + 4) * (plantBlock-1))] = token;
                                        }

                                        // Tokens 1 to 12 are the monthly values and are stored in
                                        // columns 0 to 11.
                                        if (k > 0)
                                        {
                                            // Dropping the 4 non-data lines per block packs each
                                            // plant into 11 consecutive rows, with plant p
                                            // starting at row 11*p. For example, plant 3's second
                                            // line, lineIndex = 32, goes to 32 - 2 - 8 = 22.
                                            data[lineIndex - 2 - (4 * (plantBlock-1)), k - 1] = token;
                                        }
                                    }
                                }
                            }
                           k++;
                       }
                        lineIndex++;
                        k = 0;
                        // cogenText is cleared per line so that joined tokens don't carry over into the
                        // next block's extracogen2.
                        cogenText.Remove(0, cogenText.Length);
                   }

                } 

               if (toggle == 12)
               {
                   for (int plant = 0; plant < nplants; plant++)
                   {
                       for (int m = 0; m < 12; m++)
                       {
                           coolingdatadouble[0, m] = 0.0;
                           coolingdatadouble[1, m] = 0.0;
                           coolingdatadouble[0, m] = Convert.ToDouble(data[0 + 11*plant, m]);
                           coolingdatadouble[1, m] = Convert.ToDouble(data[1 + 11 * plant, m]);
                           totalcoolingdata[plant, m] = coolingdatadouble[1, m] + coolingdatadouble[0, m];
                       }
                   }
               }
        }

        /// <summary>
        /// Hands saving over to the ZedGraph control's own SaveAs.
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            zedGraphControl1.SaveAs();
        }

        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Binds the dialog to the chart's PrintDocument, so the printer chosen in the dialog
            // is the one used. Printing runs only if the user clicks OK.
            PrintDialog pDialog = new PrintDialog();
            pDialog.Document = zedGraphControl1.PrintDocument;

            if (pDialog.ShowDialog() == DialogResult.OK)
            {
                pDialog.Document.Print();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is the designer container. The chart and menu controls belong to the
            // form's Controls collection, and base.Dispose disposes them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.zedGraphControl1 = new ZedGraph.ZedGraphControl();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // zedGraphControl1
            // 
            this.zedGraphControl1.Location = new System.Drawing.Point(12, 27);
            this.zedGraphControl1.Name = "zedGraphControl1";
            this.zedGraphControl1.ScrollGrace = 0D;
            this.zedGraphControl1.ScrollMaxX = 0D;
            this.zedGraphControl1.ScrollMaxY = 0D;
            this.zedGraphControl1.ScrollMaxY2 = 0D;
            this.zedGraphControl1.ScrollMinX = 0D;
            this.zedGraphControl1.ScrollMinY = 0D;
            this.zedGraphControl1.ScrollMinY2 = 0D;
            this.zedGraphControl1.Size = new System.Drawing.Size(586, 509);
            this.zedGraphControl1.TabIndex = 0;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveToolStripMenuItem,
            this.printToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(610, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(43, 20);
            this.saveToolStripMenuItem.Text = "Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // printToolStripMenuItem
            // 
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
            this.printToolStripMenuItem.Text = "Print";
            this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
            // 
            // MonthlyDataGraphOutput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(610, 548);
            this.Controls.Add(this.zedGraphControl1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MonthlyDataGraphOutput";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Monthly Data";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Resize += new System.EventHandler(this.Form1_Resize);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
