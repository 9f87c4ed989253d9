/*
 * A read-only log entry with its time, severity level, message and extra info text.
 */
using System;

namespace TriangleNet.Log
{
    public interface ILogItem
    {
        DateTime Time { get; }
        LogLevel Level { get; }
        string Message { get; }
        string Info { get; }
    }
}
