/*
 * Carries a string-to-string dictionary as event data; the constructor stores the given reference
 * as it is, without copying it.
 */
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Domain.Events;
    public class DictionaryEventArgs : EventArgs
    {
        public Dictionary<string, string> DictionaryArg { get; set; }

        public DictionaryEventArgs(Dictionary<string, string> arg)
        {
            DictionaryArg = arg;
        }
    }
