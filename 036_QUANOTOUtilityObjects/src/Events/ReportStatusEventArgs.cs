/*
 * Event data that reports progress through a batch of reports as a current position and a total
 * count.
 */
using System;

namespace QUANOTO.Utility.Objects.Events
{
    public class ReportStatusEventArgs: EventArgs
    {
        public ReportStatusEventArgs(int currentReport, int totalReport)
        {
            CurrentReport = currentReport;
            TotalReport = totalReport;            
        }

        public int CurrentReport { get; set; }
        public int TotalReport { get; set; }
    }
}
