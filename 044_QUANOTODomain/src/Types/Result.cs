/*
 * Carries an operation's outcome: an optional exception, a title, a message, named codes, feature
 * strings and any data. Codes and FeatureStrings exist from construction and can only be filled,
 * not replaced.
 */
using System;
using System.Collections.Generic;

namespace QUANOTO.Domain.Types
{
    public class Result
    {
        private Exception _error;

        public Exception Error
        {
            get { return _error; }
            // IsError follows whether Error is non-null, so assigning null clears an IsError that
            // the constructor set to true.
            set { _error = value; 
                IsError = value == null ? false : true;
            }
        }


        public string Title { get; set; }

        public string Message { get; set; }

        public Dictionary<string, long> Codes { get; } = new Dictionary<string, long>();

        public List<string> FeatureStrings { get; } = new List<string>();

        public object Data { get; set; }

        public bool IsError { get; set; }

        public string DebugMsg { get; set; }



        public Result()
        {
            IsError = false;
        }

        public Result(bool isError, string title, string msg = null)
        {
            IsError = isError;
            Title = title;
            Message = msg;
        }
    }

    
}
