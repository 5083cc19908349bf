/*
 * Exception for reporting failures, created either with a message alone or with a wrapped inner
 * exception.
 */
using System;

namespace QUANOTO.Ecat.Reporting;

public class ReportException : Exception
{
    public ReportException(string message) : base(message) {}
    public ReportException(string message, Exception inner) : base(message, inner) {}
}
