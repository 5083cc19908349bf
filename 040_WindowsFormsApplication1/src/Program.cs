/*
 * Launches the main form only when the first command-line argument matches a fixed key; otherwise
 * it shows a rejection message. On a match, it first rewrites the line after the "[program]"
 * section header in the local ini file so it points at the executable's folder. If no weather
 * defaults file exists yet, it creates one from the data returned by a form. Only then does it set
 * up and show the main form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ALVEREX;

namespace WindowsFormsApplication1
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            string[] message = args;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Relative names such as "Energy+.ini" and "weatherdefault.txt" resolve against the
            // current directory, so it is set to the executable's folder whatever directory the
            // program was started from.
            System.Environment.CurrentDirectory = System.IO.Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);

            // The key must be the first argument; with no arguments the length check stops the
            // comparison from reading past the array.
            if (message.Length > 0 && message[0] == @"<security-key>") //update with cipher each new installation !!!
            {
                double m_version = 7.00;
                string filename;
                filename = "Energy+.ini";
                // Both buffers have a fixed size of 100, so the ini file must have at most 100
                // lines.
                string[] textarray = new string[100];
                Int32 count = 0;
                //for reading
                using (System.IO.StreamReader sr = new System.IO.StreamReader(filename))
                {
                    string textinfo = "";
                    string[] information = new string[100];
                    while ((textinfo = sr.ReadLine()) != null)
                    {
                        information[count] = textinfo;
                        count++;
                    }
                    // Overwriting information[i + 1] before that line is copied makes the new
                    // "dir=" line land in textarray on the next iteration, replacing the old line
                    // after the header.
                    for (int i = 0; i < count; i++)
                    {
                        if (information[i].Contains("[program]"))
                        {
                            string DIR = System.IO.Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
                            information[i + 1] = "dir=" + DIR;
                        }
                        textarray[i] = information[i];
                    }
                }
                //for writing
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(filename))
                {
                    for (int i = 0; i < count; i++)
                    {
                        sw.WriteLine(textarray[i]);
                    }
                }
                //for performing this at the first instance when the file does not exist
                //mostly for gui overnight inputting
                if (!System.IO.File.Exists("weatherdefault.txt"))
                {
                    EnergyPlusLibrary.EPWeatherDatas Default = new EnergyPlusLibrary.EPWeatherDatas();
                    deletewarningform dw = new deletewarningform();
                    dw.SetData();
                    dw.forceshutdown();
                    Default = dw.GetData();
                    using (System.IO.StreamWriter sw = System.IO.File.CreateText("weatherdefault.txt"))
                    {
                        sw.WriteLine(Default.FullName);
                        sw.WriteLine(Default.type);
                        string name = "";
                        // For type 0 the weather path is rebuilt as the executable folder plus
                        // "WeatherFiles/", and that many leading characters are cut from
                        // WeatherName to keep the bare file name. For example, with a folder
                        // "C:\App", "C:\App\WeatherFiles/x.epw" becomes "x.epw".
                        if (Default.type == 0)
                        {
                            string EPdirectory = System.IO.Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
                            Default.FullWeatherPath = System.IO.Path.Combine(EPdirectory, "WeatherFiles/");
                            int length = Default.FullWeatherPath.Length;
                            name = Default.WeatherName.Remove(0, length);
                        }
                        else if (Default.type == 1)
                        {
                            name = Default.WeatherName;
                        }
                        sw.WriteLine(name);
                        sw.WriteLine(Default.FullWeatherPath);
                        sw.WriteLine(Default.city);
                        sw.WriteLine(Default.oabarometricpressure);
                        // When climatezone equals -999, the fixed value 10 is written in its
                        // place.
                        if (Default.climatezone != -999)
                        {
                            sw.WriteLine(Default.climatezone);
                        }
                        else { sw.WriteLine("10"); }
                        sw.WriteLine(Default.maxdb);
                        sw.WriteLine(Default.mindb);
                        sw.WriteLine(Default.maxmcwb);
                    }
                }

                // The main form is created only after the ini and weather files are written.
                AAEPForm eplus = new AAEPForm(); //moved here due to logical checks within
                eplus.setupweather();
                eplus.setversion(m_version);
                // ShowDialog runs the form's own modal message loop, so Application.Run is not
                // needed here.
                eplus.ShowDialog();
                
            }
            else
            {
                RenameWarning rw = new RenameWarning();
                rw.SetData("The security key was not authenticated!");
                Application.Run(rw);
            }
        }
    }
}
