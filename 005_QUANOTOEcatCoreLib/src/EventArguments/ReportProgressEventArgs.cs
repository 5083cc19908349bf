/*
 * Event argument types that carry a single string, a pair of strings, or a current and total
 * report count to event handlers; each only stores its constructor values in settable properties.
 */
namespace QUANOTO.Ecat.CoreLib.EventArguments
{
    public class StringEventArgs : EventArgs
    {
        public string StringArg { get; set; }

        public StringEventArgs()
        { }

        ///<summary>
        ///Constructor, sets the genarg string
        ///</summary>
        public StringEventArgs(string stringArg)
        {
            StringArg = stringArg;
        }
    }

    public class GalmenixEventArgs : EventArgs
    {
        public string GenArg { get; set; }
        public string PackErrMsg { get; set; }
        public GalmenixEventArgs(string genarg, string packerrmsg)
        {
            GenArg = genarg;
            PackErrMsg = packerrmsg;
        }
    }

    public class ReportStatusEventArgs : EventArgs
    {
        public int CurrentReport { get; set; }
        public int TotalReport { get; set; }
        /// <summary>
        /// Both counts are stored as given; nothing keeps CurrentReport within TotalReport.
        /// </summary>
        public ReportStatusEventArgs(int currentReport, int totalReport)
        {
            CurrentReport = currentReport;
            TotalReport = totalReport;
        }
    }
}
