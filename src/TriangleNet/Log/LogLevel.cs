/*
 * Three log severities, declared as Info, Warning, then Error.
 */
namespace TriangleNet.Log
{
    public enum LogLevel
    {
        Info,
        Warning,
        Error
    }
}
