/*
 * Event data carrying one settable string, which stays null when built with the parameterless
 * constructor.
 */
using System;

namespace QUANOTO.Ecat.WPFApp.Events;

public class StringEventArgs : EventArgs
{
    public string? StringArg { get; set; }

    public StringEventArgs() { }

    public StringEventArgs(string stringArg)
        => StringArg = stringArg;
}
