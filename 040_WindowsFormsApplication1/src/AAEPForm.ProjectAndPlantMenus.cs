/*
 * Menu handlers for the main form: deleting a chosen .idf file after a confirmation form,
 * switching between simple and detailed modes, toggling autosize, and opening result files. Result
 * paths all follow one recipe: the part of currentsavefile before its first dot, an underscore, a
 * suffix, joined to readwritepath. A result file is opened only if it already exists, and nothing
 * is shown when it does not. The numbered menu handlers pass a fixed number from 1 to 6 to one of
 * three helpers that differ only in the file extension. The file also holds a people-count sum for
 * one zone and a step that copies a scaled zone 0 area into bld.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Text;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Word;
using ZoneLoadsLib;
using System.IO;

namespace WindowsFormsApplication1
{
    public partial class AAEPForm : Form
    {
        /// <summary>
        /// The chosen file is deleted only if the user picks a file, Form98's OKtoggle is true
        /// after it closes, and the path still exists at that moment.
        /// </summary>
        private void deleteProjectFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string filename = null;
            OpenFileDialog fileDialog1 = new OpenFileDialog();
            fileDialog1.Title = "Delete Project Files";
            fileDialog1.Filter = "idf files (*.idf)|*.idf";
            fileDialog1.FilterIndex = 1;
            // RestoreDirectory puts the process working directory back after the dialog closes, so
            // relative paths used elsewhere are not moved by browsing.
            fileDialog1.RestoreDirectory = true;
            if (fileDialog1.ShowDialog() == DialogResult.OK)
            {
                StringBuilder pathBuilder = new StringBuilder();
                pathBuilder.Append(fileDialog1.FileName);
                // Keeps the last piece of the path split on backslashes. For "C:\proj\bldg.idf"
                // this is "bldg.idf", which is only shown to the user. The full path in pathBuilder
                // is what gets deleted.
                foreach (string pathPart in pathBuilder.ToString().Split(new string[] { "\\" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    filename = pathPart;
                }
                Form98 form98 = new Form98();
                form98.SetData(filename);
                form98.Activate();
                form98.Focus();
                // ShowDialog blocks until Form98 closes, which is why OKtoggle can be read on the
                // next line as the user's answer.
                form98.ShowDialog();
                if (form98.OKtoggle == true && File.Exists(pathBuilder.ToString()))
                {
                    File.Delete(pathBuilder.ToString());
                }
            }

        }

        private void simpleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The mode routine runs before bld.simplemode is set, so anything it reads from bld
            // still sees the previous mode.
            simplemodeactivate();
            bld.simplemode = true;
            if (bld.simplemode == true)
            {
                simpleToolStripMenuItem.Enabled = true;
            }
        }

        private void detailedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opposite of the simple handler: bld.simplemode ends false and the simple menu item
            // ends disabled.
            detailmodeactivate();
            bld.simplemode = false;
            if (bld.simplemode == false)
            {
                simpleToolStripMenuItem.Enabled = false;
            }

        }

        private void autosizeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Flips the autosize flag and keeps the menu check mark matching it, so the check mark
            // always shows the current flag.
            if (autosize == true)
            {
                autosizeToolStripMenuItem.Checked = false;
                autosize = false;
            }
            else
            {
                autosizeToolStripMenuItem.Checked = true;
                autosize = true;
            }

        }

        private void resultsSummaryXLSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StringBuilder fileNameBuilder = new StringBuilder();
            string filePath, filename;
            // Only the text before the first dot is kept, so "bldg.aep" and "bldg.v2.aep" both
            // give "bldg_Summary.xlsx". A name with no dot is used whole: "bldg" also gives
            // "bldg_Summary.xlsx".
            if (currentsavefile.Contains("."))
            {
                string[] ss = currentsavefile.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                string baseName = ss[0].Trim();
                string secondPart = ss[1].Trim();
                fileNameBuilder.Append(baseName);
                fileNameBuilder.Append("_");
                fileNameBuilder.Append("Summary");
                fileNameBuilder.Append(".xlsx");
            }
            else
            {
                fileNameBuilder.Append(currentsavefile);
                fileNameBuilder.Append("_");
                fileNameBuilder.Append("Summary");
                fileNameBuilder.Append(".xlsx");
            }
            filename = fileNameBuilder.ToString();
            // The file is looked up in readwritepath, not in the folder of the save file itself.
            filePath = Path.Combine(readwritepath, filename);
            if (File.Exists(filePath))
            {
                // Process.Start with a document path hands it to the shell, which opens it in
                // whatever program is associated with .xlsx.
                Process.Start(filePath);
            }
        }

        /// <summary>
        /// Each plant item in this group passes its fixed number to startuphtml. The numbers only
        /// change the file name that is looked for.
        /// </summary>
        private void plant1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            startuphtml(1);
        }

        private void plant2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            startuphtml(2);
        }

        /// <summary>
        /// Builds the same name as the summary handler, with the number and "Table" in place of
        /// "Summary". For example, x = 3 and currentsavefile "bldg.aep" open
        /// readwritepath\bldg_3Table.html if it exists.
        /// </summary>
        private void startuphtml(int x)
        {
            StringBuilder fileNameBuilder = new StringBuilder();
            string filePath, filename;
            if (currentsavefile.Contains("."))
            {
                string[] ss = currentsavefile.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                string baseName = ss[0].Trim();
                string secondPart = ss[1].Trim();
                fileNameBuilder.Append(baseName);
                fileNameBuilder.Append("_");
                fileNameBuilder.Append(x.ToString());
                fileNameBuilder.Append("Table");
                fileNameBuilder.Append(".html");
            }
            else
            {
                fileNameBuilder.Append(currentsavefile);
                fileNameBuilder.Append("_");
                fileNameBuilder.Append(x.ToString());
                fileNameBuilder.Append("Table");
                fileNameBuilder.Append(".html");
            }
            filename = fileNameBuilder.ToString();
            filePath = Path.Combine(readwritepath, filename);
            if (File.Exists(filePath))
            {
                Process.Start(filePath);
            }
        }
        /// <summary>
        /// Same naming as startuphtml, but with a .csv extension. For example, x = 2 and "bldg.aep"
        /// look for bldg_2Table.csv.
        /// </summary>
        private void startupcsv(int x)
        {
            StringBuilder fileNameBuilder = new StringBuilder();
            string filePath, filename;
            if (currentsavefile.Contains("."))
            {
                string[] ss = currentsavefile.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                string baseName = ss[0].Trim();
                string secondPart = ss[1].Trim();
                fileNameBuilder.Append(baseName);
                fileNameBuilder.Append("_");
                fileNameBuilder.Append(x.ToString());
                fileNameBuilder.Append("Table");
                fileNameBuilder.Append(".csv");
            }
            else
            {
                fileNameBuilder.Append(currentsavefile);
                fileNameBuilder.Append("_");
                fileNameBuilder.Append(x.ToString());
                fileNameBuilder.Append("Table");
                fileNameBuilder.Append(".csv");
            }
            filename = fileNameBuilder.ToString();
            filePath = Path.Combine(readwritepath, filename);
            if (File.Exists(filePath))
            {
                Process.Start(filePath);
            }
        }
        /// <summary>
        /// Same naming again, with a .txt extension. For example, x = 6 and "bldg" look for
        /// bldg_6Table.txt.
        /// </summary>
        private void startuptxt(int x)
        {
            StringBuilder fileNameBuilder = new StringBuilder();
            string filePath, filename;
            if (currentsavefile.Contains("."))
            {
                string[] ss = currentsavefile.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                string baseName = ss[0].Trim();
                string secondPart = ss[1].Trim();
                fileNameBuilder.Append(baseName);
                fileNameBuilder.Append("_");
                fileNameBuilder.Append(x.ToString());
                fileNameBuilder.Append("Table");
                fileNameBuilder.Append(".txt");
            }
            else
            {
                fileNameBuilder.Append(currentsavefile);
                fileNameBuilder.Append("_");
                fileNameBuilder.Append(x.ToString());
                fileNameBuilder.Append("Table");
                fileNameBuilder.Append(".txt");
            }
            filename = fileNameBuilder.ToString();
            filePath = Path.Combine(readwritepath, filename);
            if (File.Exists(filePath))
            {
                Process.Start(filePath);
            }
        }


        private void plant3ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            startuphtml(3);
        }

        private void plant4ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            startuphtml(4);
        }

        private void plant5ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            startuphtml(5);
        }

        private void plant6ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            startuphtml(6);
        }

        /// <summary>
        /// Handlers whose names end in 1 open the .csv table for plants 1 to 6.
        /// </summary>
        private void plant1ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            startupcsv(1);
        }

        private void plant2ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            startupcsv(2);
        }

        private void plant3ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            startupcsv(3);
        }

        private void plant4ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            startupcsv(4);
        }

        private void plant5ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            startupcsv(5);
        }

        private void plant6ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            startupcsv(6);
        }

        /// <summary>
        /// Handlers whose names end in 2 open the .txt table for plants 1 to 6.
        /// </summary>
        private void plant1ToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            startuptxt(1);
        }

        private void plant2ToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            startuptxt(2);
        }

        private void plant3ToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            startuptxt(3);
        }

        private void plant4ToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            startuptxt(4);
        }

        private void plant5ToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            startuptxt(5);
        }

        private void plant6ToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            startuptxt(6);
        }

        private void hourlyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            hourlyloadswithsimplesystems();
        }

        private void hourlyloadswithsimplesystems()
        {
            // whichprog is set before the two calls so they can see it. Creation runs before
            // initialization, and swapping the two calls would initialize objects that are
            // replaced right after.
            whichprog = 1;
            newsimplesystemandplants();
            initializesimplesystemandplants();
        }
        /// <summary>
        /// Sums the number of people in one zone over its first npeopleloads[whichzone] entries.
        /// Each entry adds to the total according to its peoplecalc mode.
        /// </summary>
        private double cfmperpersoncalc(int whichzone)
        {
            double totalnpeople = 0;

            // Entries beyond the zone's count are never read. A count of zero returns 0.
            for (int i = 0; i < sbc.sbc.loads.npeopleloads[whichzone]; i++)
            {
                // Mode 0 adds the fixed count. Mode 1 adds density times zone area. Mode 2 adds
                // zone area divided by area per person. Any other mode adds nothing.
                if (sbc.sbc.loads.Peopleloads[whichzone, i].peoplecalc == 0)
                {
                    totalnpeople += sbc.sbc.loads.Peopleloads[whichzone, i].npeople;
                }
                else if (sbc.sbc.loads.Peopleloads[whichzone, i].peoplecalc == 1)
                {
                    totalnpeople += sbc.sbc.loads.Peopleloads[whichzone, i].npeopleperarea * sbc.sbc.zoneareas[whichzone];
                }
                else if (sbc.sbc.loads.Peopleloads[whichzone, i].peoplecalc == 2)
                {
                    // A zero or negative area per person is skipped rather than divided by. Worked
                    // example for a 100-unit zone with three entries: a fixed count of 5, a
                    // density of 0.1 giving 10, and an area per person of 20 giving 5. The total
                    // is 20.
                    if (sbc.sbc.loads.Peopleloads[whichzone, i].areaperperson > 0)
                    {
                        totalnpeople += sbc.sbc.zoneareas[whichzone] / sbc.sbc.loads.Peopleloads[whichzone, i].areaperperson;
                    }
                }
            }
            return totalnpeople;
        }
        private void convert1zpto1zpblast()
        {
            // Creates zone 0 on first use so the assignment below cannot hit a null entry. An
            // existing entry is kept, and only its Value[0] is overwritten.
            if (bld.zones[0] == null) { bld.zones[0] = new ZoneDatas(); }
            // Only zone 0 is handled. For example, an area of 100 stores 1076.4.
            double floorarea = (sbc.sbc.zoneareas[0] * 10.764);
            bld.zones[0].Value[0] = floorarea;
        }
    }

}
