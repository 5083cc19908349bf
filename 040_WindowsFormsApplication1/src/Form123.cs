using System;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    /// <summary>
    /// Note shown beside the schedule list (its Info button); it is opened modeless and closed by
    /// the user.
    /// </summary>
    public class Form123 : Form20
    {
        public Form123() : base("Form123", "** Edit opens a schedule's periods. Each period runs through a month and day and holds up to twelve groups of day types, each with the hours (until which a value holds) and the values. A day type may belong to one group only.")
        {
        }
    }
}
