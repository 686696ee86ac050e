// Stand-in for the maker's Talralor.DotNETLibrary: logging (loggers forward to the current provider) and BufferAccess.
using System;
using System.Buffers.Binary;

namespace Talralor.DotNETLibrary.Log
{
    public enum LogLevel { All, Debug, Info, Warn, Error, Fatal, Off }

    /// <summary>
    /// Where log lines go. LogManager.LogProvider holds the current one.
    /// </summary>
    public interface ILogProvider
    {
        void Write(LogLevel level, string logger, string message, Exception exception);
    }

    public interface ILog
    {
        /// <summary>
        /// Lines below this level are dropped.
        /// </summary>
        LogLevel Level { get; set; }
        void Debug(string message);
        void DebugFormat(string format, params object[] args);
        void Info(string message);
        void InfoFormat(string format, params object[] args);
        void Warn(string message, Exception exception);
        void WarnFormat(string format, params object[] args);
        void Error(string message);
        void Error(string message, Exception exception);
        void Fatal(string message, Exception exception);
    }

    public static class LogManager
    {
        /// <summary>
        /// Loggers look this up at every call, so loggers created before it is set follow it.
        /// </summary>
        public static ILogProvider LogProvider { get; set; } = new ConsoleLogProvider();

        public static ILog GetLogger(Type type) => new Logger(type.FullName);

        public static ILog GetLogger(string name) => new Logger(name);

        private class ConsoleLogProvider : ILogProvider
        {
            public void Write(LogLevel level, string logger, string message, Exception exception) =>
                Console.WriteLine("{0} {1}: {2}{3}", level, logger, message, exception == null ? "" : " " + exception);
        }

        private class Logger : ILog
        {
            private readonly string name;

            public Logger(string name) { this.name = name; }

            public LogLevel Level { get; set; } = LogLevel.Info;

            private void Write(LogLevel level, string message, Exception exception = null)
            {
                if (level >= Level)
                    LogProvider?.Write(level, name, message, exception);
            }

            public void Debug(string message) => Write(LogLevel.Debug, message);
            public void DebugFormat(string format, params object[] args) => Write(LogLevel.Debug, string.Format(format, args));
            public void Info(string message) => Write(LogLevel.Info, message);
            public void InfoFormat(string format, params object[] args) => Write(LogLevel.Info, string.Format(format, args));
            public void Warn(string message, Exception exception) => Write(LogLevel.Warn, message, exception);
            public void WarnFormat(string format, params object[] args) => Write(LogLevel.Warn, string.Format(format, args));
            public void Error(string message) => Write(LogLevel.Error, message);
            public void Error(string message, Exception exception) => Write(LogLevel.Error, message, exception);
            public void Fatal(string message, Exception exception) => Write(LogLevel.Fatal, message, exception);
        }
    }
}

namespace Talralor.DotNETLibrary
{
    /// <summary>
    /// Writes values into byte buffers; the arguments are value, buffer, offset.
    /// </summary>
    public static class BufferAccess
    {
        public static void WriteUInt16LittleEndian(ushort value, byte[] buffer, int offset) =>
            BinaryPrimitives.WriteUInt16LittleEndian(buffer.AsSpan(offset), value);

        public static void WriteUInt32LittleEndian(uint value, byte[] buffer, int offset) =>
            BinaryPrimitives.WriteUInt32LittleEndian(buffer.AsSpan(offset), value);
    }
}
