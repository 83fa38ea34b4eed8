// Stand-in for the Unity engine: UnityEngine.Debug and the logger, writing to the console and raising Application.logMessageReceived.
using System;

namespace UnityEngine
{
	public enum LogType
	{
		Error = 0,
		Assert = 1,
		Warning = 2,
		Log = 3,
		Exception = 4
	}

	public interface ILogHandler
	{
		void LogFormat(LogType logType, Object context, string format, params object[] args);
		void LogException(Exception exception, Object context);
	}

	public interface ILogger : ILogHandler
	{
		bool logEnabled { get; set; }
	}

	/// <summary>Writes log lines to the console (errors to stderr) and raises Application.logMessageReceived.</summary>
	public class Logger : ILogger
	{
		public Logger(ILogHandler logHandler)
		{
			this.logHandler = logHandler;
		}

		public ILogHandler logHandler { get; set; }
		public bool logEnabled { get; set; } = true;
		public LogType filterLogType { get; set; } = LogType.Log;

		public bool IsLogTypeAllowed(LogType logType)
		{
			if (!logEnabled) return false;
			if (logType == LogType.Exception) return true;
			if (filterLogType != LogType.Exception) return logType <= filterLogType;
			return false;
		}

		public void LogFormat(LogType logType, Object context, string format, params object[] args)
		{
			if (IsLogTypeAllowed(logType)) logHandler.LogFormat(logType, context, format, args);
		}

		public void LogException(Exception exception, Object context)
		{
			if (logEnabled) logHandler.LogException(exception, context);
		}
	}

	internal sealed class ConsoleLogHandler : ILogHandler
	{
		public void LogFormat(LogType logType, Object context, string format, params object[] args)
		{
			// With no arguments the format is written as it stands; Unity passes it through
			// string.Format even then, which throws on a placeholder that has no argument.
			string message = args == null || args.Length == 0 ? format : string.Format(format, args);
			write(logType, message, Environment.StackTrace);
		}

		public void LogException(Exception exception, Object context)
		{
			write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "");
		}

		private static void write(LogType type, string message, string stackTrace)
		{
			// Unity writes to its own log; this stub writes Log lines to standard output and every
			// other type to standard error.
			if (type == LogType.Log) Console.Out.WriteLine(message);
			else if (type == LogType.Exception) Console.Error.WriteLine("[" + type + "] " + message + "\n" + stackTrace);
			else Console.Error.WriteLine("[" + type + "] " + message);
			Application.raiseLog(message, stackTrace, type);
		}
	}

	public static class Debug
	{
		private static readonly ILogger s_Logger = new Logger(new ConsoleLogHandler());

		public static ILogger unityLogger { get { return s_Logger; } }

		public static void Log(object message) { s_Logger.LogFormat(LogType.Log, null, "{0}", str(message)); }
		public static void LogWarning(object message) { s_Logger.LogFormat(LogType.Warning, null, "{0}", str(message)); }
		public static void LogError(object message) { s_Logger.LogFormat(LogType.Error, null, "{0}", str(message)); }
		public static void LogException(Exception exception) { s_Logger.LogException(exception, null); }

		private static string str(object message)
		{
			return message == null ? "Null" : message.ToString();
		}
	}
}
