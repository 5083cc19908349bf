/*
 * Event data carrying a single settable integer.
 */
using System;

namespace QUANOTO.Ecat.WPFApp.Events;

public class IntEventArgs : EventArgs
{
    public int IntArg { get; set; }

    public IntEventArgs(int intArg)
        => IntArg = intArg;
}
