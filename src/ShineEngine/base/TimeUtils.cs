/*
 * Turns millisecond Unix timestamps into local-day boundaries and day counts, and formats
 * timestamps and durations as text. Day arithmetic goes through getDayIndex, which shifts a
 * timestamp by the local zone offset in effect at that instant and floors it to whole days.
 * getDailyTime and getNextDailyTime turn day indexes back into UTC milliseconds of local
 * midnights, allowing for daylight-saving changes; the overload taking an explicit offset works
 * without TimeZoneInfo. The duration formatters all end in getTimeStringBySecond or appendTwo and
 * print negative durations as zero.
 */
using System;
using System.Text;

namespace ShineEngine
{
	/// <summary>
	/// 时间工具(毫秒时间戳,按本地时区的每日零点划分天)
	/// </summary>
	public static class TimeUtils
	{
		/// <summary>
		/// 一秒的毫秒数
		/// </summary>
		public const int secondTime=1000;
		/// <summary>
		/// 一分钟的毫秒数
		/// </summary>
		public const long minuteTime=60*1000L;
		/// <summary>
		/// 一小时的毫秒数
		/// </summary>
		public const long hourTime=60*minuteTime;
		/// <summary>
		/// 一天的毫秒数
		/// </summary>
		public const long dayTime=24*hourTime;

		/// <summary>
		/// 时间戳所在时刻的本地时区偏移(毫秒)
		/// </summary>
		private static long getZoneOffset(long time)
		{
			// Asks for the offset at this instant rather than a fixed one, so timestamps on either
			// side of a daylight-saving change each get their own offset; zones west of UTC give a
			// negative value.
			return (long)TimeZoneInfo.Local.GetUtcOffset(DateTimeOffset.FromUnixTimeMilliseconds(time).UtcDateTime).TotalMilliseconds;
		}

		/// <summary>
		/// 时间戳所在天的序号(本地零点划分)
		/// </summary>
		private static long getDayIndex(long time)
		{
			long local=time+getZoneOffset(time);
			// Floors instead of truncating so times before 1970 land on the right day: with offset
			// 0, time -1 gives day -1, where integer division would give 0.
			return (long)Math.Floor((double)local/dayTime);
		}

		/// <summary>
		/// 时间戳所在天的零点
		/// </summary>
		public static long getDailyTime(long time)
		{
			// Day index back to local-clock milliseconds of that midnight; the return line turns
			// it into UTC by estimating the instant with time's offset, then using the offset at
			// that estimate. With UTC+8 and time 0: local 28,800,000 floors to day 0, the estimate
			// is -28,800,000, and the result -28,800,000 is 16:00 UTC the day before.
			long local=getDayIndex(time)*dayTime;
			//零点的时区偏移可能与time的不同(夏令时切换日),按零点处的偏移换算
			return local-getZoneOffset(local-getZoneOffset(time));
		}

		/// <summary>
		/// 时间戳之后的下一个零点
		/// </summary>
		public static long getNextDailyTime(long time)
		{
			// Adding two hours and realigning lands on the right midnight whether the day lasts 23
			// or 25 hours: a 25-hour day leaves next one hour short of midnight, and +2h puts it
			// one hour past, which getDailyTime floors to that midnight.
			long next=getDailyTime(time)+dayTime;
			//跨夏令时的天长度不是24小时,按零点重新对齐
			return getDailyTime(next+hourTime*2);
		}

		/// <summary>
		/// 时间戳之后,时区偏移为zoneOffTime毫秒(相对UTC)处的下一个零点
		/// </summary>
		public static long getNextDailyTime(long time,long zoneOffTime)
		{
			long local=time+zoneOffTime;
			// The result is always strictly after time: at exactly local midnight the floor is
			// that day, so +1 gives the following one. With offset 28,800,000 and time 0:
			// floor(28,800,000/86,400,000)=0, result 86,400,000-28,800,000=57,600,000.
			return ((long)Math.Floor((double)local/dayTime)+1)*dayTime-zoneOffTime;
		}

		/// <summary>
		/// 当前时间之后的下一个零点
		/// </summary>
		public static long getNextDailyTime()
		{
			return getNextDailyTime(DateControl.getTimeMillis());
		}

		/// <summary>
		/// 两个时间戳相隔的天数(time2所在天减time1所在天)
		/// </summary>
		public static int getDisBetweenDay(long time1,long time2)
		{
			// Compares day indexes, not elapsed time, so 23:59 and 00:01 the next day differ by 1;
			// the result is negative when time2's day comes first.
			return (int)(getDayIndex(time2)-getDayIndex(time1));
		}

		/// <summary>
		/// 两个时间戳是否在同一天
		/// </summary>
		public static bool isSameDay(long time1,long time2)
		{
			return getDayIndex(time1)==getDayIndex(time2);
		}

		/// <summary>
		/// 秒转毫秒
		/// </summary>
		public static long secondToMillisecond(this long second)
		{
			return second*secondTime;
		}

		/// <summary>
		/// 小时转毫秒
		/// </summary>
		public static long hourToMillisecond(long hour)
		{
			return hour*hourTime;
		}

		/// <summary>
		/// 天转毫秒
		/// </summary>
		public static long dayToMillisecond(long day)
		{
			return day*dayTime;
		}

		/// <summary>
		/// 时间戳转本地日期文本(yyyy-MM-dd HH:mm:ss,onlyDate时为yyyy-MM-dd)
		/// </summary>
		public static string getTimeStr(long time,bool onlyDate=false)
		{
			DateTime date=DateTimeOffset.FromUnixTimeMilliseconds(time).LocalDateTime;
			return date.ToString(onlyDate ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss");
		}

		/// <summary>
		/// 时长文本(毫秒):hh:mm:ss,不足一小时且不要求小时时为mm:ss;withDay时满一天的部分写成"Nd "
		/// </summary>
		public static string getTimeStringByMillis(long millis,bool alwaysHour=true,bool withDay=false)
		{
			return getTimeStringBySecond(millis/secondTime,alwaysHour,withDay);
		}

		/// <summary>
		/// 时长文本(秒):hh:mm:ss,不足一小时且不要求小时时为mm:ss;withDay时满一天的部分写成"Nd "
		/// </summary>
		public static string getTimeStringBySecond(long second,bool alwaysHour=true,bool withDay=false)
		{
			if(second<0)
				second=0;

			StringBuilder sb=new StringBuilder();
			long hour=second/3600;

			// With withDay, 90061 seconds (25 h 1 m 1 s) gives "1d 01:01:01"; without it the hours
			// stay whole, giving "25:01:01".
			if(withDay && hour>=24)
			{
				sb.Append(hour/24);
				sb.Append("d ");
				hour%=24;
				// After a day part the hour is always written, even when it is 0, so "1d 00:05:00"
				// keeps its shape.
				alwaysHour=true;
			}

			if(hour>0 || alwaysHour)
			{
				appendTwo(sb,hour);
				sb.Append(':');
			}

			// second/60%60 is the minute within the hour and second%60 the second within the
			// minute.
			appendTwo(sb,second/60%60);
			sb.Append(':');
			appendTwo(sb,second%60);
			return sb.ToString();
		}

		/// <summary>
		/// 满一天时为"Nd Hh",否则为时长文本(hh:mm:ss或mm:ss;withSecond为false时为hh:mm)
		/// </summary>
		public static string getDayOrTimeStringByMillis(long millis,bool alwaysHour=false,bool withSecond=true)
		{
			long second=millis>0 ? millis/secondTime : 0;
			long hour=second/3600;

			if(hour>=24)
			{
				// 90,061,000 ms gives "1d 1h"; minutes and seconds are dropped.
				return (hour/24)+"d "+(hour%24)+"h";
			}

			if(withSecond)
				return getTimeStringBySecond(second,alwaysHour,false);

			// Without seconds the hour is always written, so 3,660,000 ms gives "01:01".
			StringBuilder sb=new StringBuilder();
			appendTwo(sb,hour);
			sb.Append(':');
			appendTwo(sb,second/60%60);
			return sb.ToString();
		}

		/// <summary>
		/// 满一天时为"Nd hh:mm:ss",否则同getDayOrTimeStringByMillis
		/// </summary>
		public static string getDayOrTimeStringByMillis2(long millis,bool alwaysHour=false,bool withSecond=true)
		{
			long second=millis>0 ? millis/secondTime : 0;

			if(second>=24*3600)
			{
				// Both flags are forced so the day part is always followed by a full hh:mm:ss.
				return getTimeStringBySecond(second,true,true);
			}

			return getDayOrTimeStringByMillis(millis,alwaysHour,withSecond);
		}

		/// <summary>
		/// 带单位的时长文本(秒):满一天为"Nd Hh",满一小时为"Hh Mm",否则为"Mm Ss"
		/// </summary>
		public static string getTimeString2BySecond(long second)
		{
			if(second<0)
				second=0;

			// 3725 s gives "1h 2m" and 125 s gives "2m 5s"; only the two largest units appear.
			long hour=second/3600;

			if(hour>=24)
				return (hour/24)+"d "+(hour%24)+"h";

			if(hour>0)
				return hour+"h "+(second/60%60)+"m";

			return (second/60)+"m "+(second%60)+"s";
		}

		/// <summary>
		/// 写两位数
		/// </summary>
		private static void appendTwo(StringBuilder sb,long value)
		{
			// Pads only single digits; values of 100 or more are written in full.
			if(value<10)
				sb.Append('0');

			sb.Append(value);
		}
	}
}
