using System;
using System.Globalization;
using System.Text;
using ShineEngine;

namespace Tripeaks.Framework.Utility
{
	/// <summary>
	/// Times of the device clock and their display. "Tms" is milliseconds, "Tsl" seconds as a long,
	/// "Tss" seconds as text, all counted from 1970; only GetLocalTms2 adds the device's time zone.
	/// </summary>
	public static class TimeUtil
	{
		private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		/// <summary>Milliseconds since 1970 (UTC).</summary>
		public static long GetLocalTms()
		{
			return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
		}

		/// <summary>Milliseconds since 1970 on the device's local clock (the time zone offset added).</summary>
		public static long GetLocalTms2()
		{
			DateTimeOffset now = DateTimeOffset.Now;
			return now.ToUnixTimeMilliseconds() + (long)now.Offset.TotalMilliseconds;
		}

		/// <summary>Seconds since 1970 (UTC).</summary>
		public static long GetLocalTsl()
		{
			return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		}

		/// <summary>Seconds since 1970 (UTC), as text.</summary>
		public static string GetLocalTss()
		{
			return GetLocalTsl().ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>Seconds since 1970 in UTC.</summary>
		public static long GetUtcTsl()
		{
			return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		}

		/// <summary>Seconds since 1970 in UTC, as text.</summary>
		public static string GetUtcTss()
		{
			return GetUtcTsl().ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>The local date and time of a count of seconds since 1970.</summary>
		public static DateTime GetLocalDt(long seconds)
		{
			return Epoch.AddSeconds(seconds).ToLocalTime();
		}

		/// <summary>A duration of seconds as a time of day (for display as hh:mm:ss).</summary>
		public static DateTime ConvertLongToDateTime(long seconds)
		{
			if (seconds < 0)
			{
				seconds = 0;
			}
			return new DateTime(TimeSpan.FromSeconds(seconds).Ticks % TimeSpan.TicksPerDay);
		}

		/// <summary>
		/// A duration of seconds split as {days, whole hours, minutes of the hour, seconds of the minute}.
		/// </summary>
		public static int[] GetCoolTime(long seconds)
		{
			if (seconds < 0)
			{
				seconds = 0;
			}
			return new[] { (int)(seconds / 86400), (int)(seconds / 3600), (int)(seconds % 3600 / 60), (int)(seconds % 60) };
		}

		/// <summary>A duration of seconds as "hh:mm:ss", the hours not wrapped at a day.</summary>
		public static string GetCoolTimeStr(long seconds)
		{
			if (seconds < 0)
			{
				seconds = 0;
			}
			StringBuilder sb = new StringBuilder();
			long hours = seconds / 3600;
			sb.Append(hours < 10 ? "0" : "").Append(hours).Append(':');
			sb.Append((seconds % 3600 / 60).ToString("00")).Append(':');
			sb.Append((seconds % 60).ToString("00"));
			return sb.ToString();
		}

		/// <summary>A duration of milliseconds as "Nd" when it is a day or more, else as "hh:mm:ss".</summary>
		public static string formateDay(long millis)
		{
			long seconds = millis > 0 ? millis / 1000 : 0;
			if (seconds >= 86400)
			{
				return (seconds / 86400) + "d";
			}
			return GetCoolTimeStr(seconds);
		}

		/// <summary>
		/// A duration of milliseconds as "Nd hh:mm:ss" when it is a day or more, else as the time
		/// (alwaysHour: hours even when zero; withSecond: with seconds).
		/// </summary>
		public static string getDayOrTimeStringByMillis3(long millis, bool alwaysHour, bool withSecond)
		{
			return TimeUtils.getDayOrTimeStringByMillis2(millis, alwaysHour, withSecond);
		}

		/// <summary>A duration of milliseconds as "Nd" when it is a day or more, else as "hh:mm:ss".</summary>
		public static string getDayOrTimeStringByMillis4(long millis)
		{
			return formateDay(millis);
		}

		/// <summary>
		/// A date-time text ("yyyy-MM-dd HH:mm:ss" or a date alone) as month and day ("MM/dd");
		/// a text that is no date is returned as it is.
		/// </summary>
		public static string GetTimeStrByFormat(string timeStr)
		{
			DateTime time;
			if (DateTime.TryParse(timeStr, CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
			{
				return time.ToString("MM/dd", CultureInfo.InvariantCulture);
			}
			return timeStr;
		}
	}
}
