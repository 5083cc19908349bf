/*
 * Base for report models. It builds the shared header and footer when a model is constructed, from
 * the title, the logo resource and the static SettingHelper.EcatVersion.
 */
using System;

namespace QUANOTO.Engine.Report.DataService.Model
{
    public abstract class QuanotoBaseReportModel
    {
        public ReportHeader Header { get; set; }
        public ReportFooter Footer { get; set; }

        protected QuanotoBaseReportModel(string reportName, string footer = null)
        {
            Init(reportName, footer);
        }

        /// <summary>
        /// Rebuilds the header and footer from scratch, so a title given at construction, such as a
        /// null static report name, can be replaced later.
        /// </summary>
        public virtual void InitiateBase(string reportName, string footer = null)
        {
            Init(reportName, footer);
        }

        private void Init(string reportName, string footer = null)
        {
            Header = new ReportHeader()
            {
                QuanotoLogo = Properties.Resources.QuanotoLogo,
                Title = reportName,
                Address = "100 Sample Street • Springfield, ST 00000 • Ph: (555) 010-0100 ",
                EcatVersion = "\n Ecat Price Version:  " + SettingHelper.EcatVersion
            };
            // A null footer falls back to the current local time, formatted with the invariant
            // culture.
            Footer = new ReportFooter() { Footer = footer ?? DateTime.Now.ToString(System.Globalization.CultureInfo.InvariantCulture) };
        }
    }
}
