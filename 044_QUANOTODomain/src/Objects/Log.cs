using System;
using System.Collections.Generic;
using QUANOTO.Domain.Enums;

namespace QUANOTO.Domain.Objects
{
    /// <summary>
    /// ErrorCreated defaults to DateTime.MinValue when unset, and LogParameters stays null until
    /// assigned.
    /// </summary>
    public class Log
    {
        public long Id { get; set; }
        public string ProgramName { get; set; }
        public DateTime ErrorCreated { get; set; }
        // What user we were logged in as we raised the error
        public string UserName { get; set; }
        // The message that was logged
        public string Message { get; set; }
        // What computer we were using when we raised the error
        public string ComputerName { get; set; }

        public List<LogParameter> LogParameters { get; set; }

        // The LogType for the error
        public LogType LogType { get; set; }
        public Exception Exception { get; set; }
    }
}
