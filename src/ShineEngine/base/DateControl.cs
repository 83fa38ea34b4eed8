using System;

namespace ShineEngine
{
	/// <summary>
	/// 日期控制(本机时间加上与服务器的偏差)
	/// </summary>
	public class DateControl
	{
		/// <summary>
		/// 服务器时间减本机时间(毫秒)
		/// </summary>
		private static long _offTime=0L;

		/// <summary>
		/// 用服务器当前时间校准(记下与本机时间的偏差)
		/// </summary>
		public static void setCurrentTime(long serverTimeMillis)
		{
			_offTime=serverTimeMillis-getNativeTimeMillis();
		}

		/// <summary>
		/// 与服务器的时间偏差(毫秒)
		/// </summary>
		public static long getOffTime()
		{
			return _offTime;
		}

		/// <summary>
		/// 本机时间(毫秒时间戳)
		/// </summary>
		public static long getNativeTimeMillis()
		{
			return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
		}

		/// <summary>
		/// 当前时间(校准后,毫秒时间戳)
		/// </summary>
		public static long getTimeMillis()
		{
			return getNativeTimeMillis()+_offTime;
		}

		/// <summary>
		/// 当前时间(校准后,毫秒时间戳)
		/// </summary>
		public static long getCurrentTimeMillis()
		{
			return getTimeMillis();
		}

		/// <summary>
		/// 当前时间(校准后,秒时间戳)
		/// </summary>
		public static long getTimeSeconds()
		{
			return getTimeMillis()/1000L;
		}

		/// <summary>
		/// 今天的零点
		/// </summary>
		public static long getTodayDailyTime()
		{
			return TimeUtils.getDailyTime(getTimeMillis());
		}

		/// <summary>
		/// 下一个零点
		/// </summary>
		public static long getNextDailyTime()
		{
			return TimeUtils.getNextDailyTime(getTimeMillis());
		}
	}
}
