// Plain stand-in of the Android host: the maker's Android log provider, which writes through Android.Util.Log.
using System;

namespace Talralor.DotNETLibrary.Log.Android
{
    /// <summary>
    /// Logs through Android.Util.Log; Fatal writes as Error, unlisted levels as Debug.
    /// </summary>
    public class LogProvider : ILogProvider
    {
        public void Write(LogLevel level, string logger, string message, Exception exception)
        {
            var text = exception == null ? message : message + " " + exception;
            switch (level)
            {
                case LogLevel.Error: case LogLevel.Fatal: global::Android.Util.Log.Error(logger, text); break;
                case LogLevel.Warn: global::Android.Util.Log.Warn(logger, text); break;
                case LogLevel.Info: global::Android.Util.Log.Info(logger, text); break;
                default: global::Android.Util.Log.Debug(logger, text); break;
            }
        }
    }
}
