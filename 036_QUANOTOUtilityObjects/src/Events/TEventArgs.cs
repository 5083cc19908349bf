/*
 * Event data that carries any number of untyped arguments in one array.
 */
using System;

namespace QUANOTO.Utility.Objects.Events {
    public class TEventArgs : EventArgs {

        public object[] Args { get; set; }

        public TEventArgs(params object[] args) {
            Args = args;
        }
    }
}
