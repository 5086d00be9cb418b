// Stand-in for UnityEngine.Debug: writes to stderr; exceptions are also kept in Engine.Exceptions.
using System;

namespace UnityEngine
{
    public enum LogType
    {
        Error,
        Assert,
        Warning,
        Log,
        Exception
    }

    public class Logger
    {
        public LogType filterLogType = LogType.Log;
    }

    public static class Debug
    {
        public static readonly Logger logger = new Logger();

        static void Write(LogType type, object message)
        {
            if (type <= logger.filterLogType || type == LogType.Exception)
                Console.Error.WriteLine("[" + type + "] " + message);
        }

        public static void Log(object message)
        {
            Write(LogType.Log, message);
        }

        public static void LogError(object message)
        {
            Write(LogType.Error, message);
        }

        public static void LogException(Exception exception)
        {
            Engine.Fail(exception);
            Write(LogType.Exception, exception);
        }
    }
}
