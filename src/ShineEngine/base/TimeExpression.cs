/*
 * Parses a string into one of three forms: empty, one fixed Unix-millisecond instant, or cron
 * fields stored as boolean arrays indexed by value. getNextTime walks local time forward from just
 * after from, and getPrevTime walks backward from from itself. Both test year, month, day, hour,
 * minute and second in that order and jump to the next boundary of the first field that fails.
 * Each search stops after MaxStep jumps and returns -1 if nothing matched.
 */
using System;
using System.Globalization;

namespace ShineEngine
{
	/// <summary>
	/// 时间表达式(本地时区)
	/// 空串:无时间;"yyyy-MM-dd HH:mm:ss"(秒可省,分隔符可为-或/):一个固定时刻;
	/// 否则为cron:"秒 分 时 日 月 周 [年]",各段可为*,?,数字,a-b,a,b,*/n,a/n;周为1-7(1为周日)
	/// </summary>
	public class TimeExpression
	{
		/// <summary>
		/// 向前后查找的最多步数
		/// </summary>
		private const int MaxStep=200000;

		/// <summary>
		/// 原始文本
		/// </summary>
		private string _str;
		/// <summary>
		/// 是否为空
		/// </summary>
		private bool _isEmpty;
		/// <summary>
		/// 固定时刻(毫秒,-1为不是固定时刻)
		/// </summary>
		private long _fixedTime=-1L;

		/// <summary>
		/// Each array has max+1 entries so that a value indexes its own flag; index 0 is unused for
		/// days, months and weeks.
		/// </summary>
		private bool[] _seconds;
		private bool[] _minutes;
		private bool[] _hours;
		private bool[] _days;
		private bool[] _months;
		private bool[] _weeks;
		/// <summary>
		/// 年份段(null为不限)
		/// </summary>
		private string _yearStr;
		/// <summary>
		/// True only when the field is exactly * or ?; dayMatch uses these flags to decide whether
		/// the day limit, the week limit or both apply.
		/// </summary>
		private bool _dayAny;
		private bool _weekAny;

		public TimeExpression(string str)
		{
			_str=str;
			// A null string is parsed as empty; _str keeps the untrimmed text.
			parse(str!=null ? str.Trim() : "");
		}

		/// <summary>
		/// 是否为空(没有任何时刻)
		/// </summary>
		public bool isEmpty()
		{
			return _isEmpty;
		}

		/// <summary>
		/// 解析
		/// </summary>
		private void parse(string str)
		{
			if(str.Length==0)
			{
				_isEmpty=true;
				return;
			}

			// Single-letter specifiers accept one- or two-digit parts, and the date-only forms
			// mean midnight.
			string[] formats={"yyyy-M-d H:m:s","yyyy-M-d H:m","yyyy/M/d H:m:s","yyyy/M/d H:m","yyyy-M-d","yyyy/M/d"};
			DateTime date;

			if(DateTime.TryParseExact(str,formats,CultureInfo.InvariantCulture,DateTimeStyles.AssumeLocal,out date))
			{
				_fixedTime=new DateTimeOffset(date).ToUnixTimeMilliseconds();
				return;
			}

			string[] arr=str.Split(new char[]{' ','\t'},StringSplitOptions.RemoveEmptyEntries);

			if(arr.Length<6 || arr.Length>7)
			{
				Ctrl.throwError("时间表达式格式错误:",str);
				// Also marked empty in case throwError returns without throwing.
				_isEmpty=true;
				return;
			}

			_seconds=parseField(arr[0],0,59);
			_minutes=parseField(arr[1],0,59);
			_hours=parseField(arr[2],0,23);
			_days=parseField(arr[3],1,31);
			_months=parseField(arr[4],1,12);
			_weeks=parseField(arr[5],1,7);
			_dayAny=arr[3]=="*" || arr[3]=="?";
			_weekAny=arr[5]=="*" || arr[5]=="?";
			// Kept as text because the year range has no fixed upper bound; yearMatch parses it on
			// each check.
			_yearStr=arr.Length==7 && arr[6]!="*" && arr[6]!="?" ? arr[6] : null;
		}

		/// <summary>
		/// 解析一段(返回按值下标的是否匹配)
		/// </summary>
		private static bool[] parseField(string str,int min,int max)
		{
			bool[] re=new bool[max+1];

			foreach(string part in str.Split(','))
			{
				int step=1;
				string range=part;
				int slash=part.IndexOf('/');

				if(slash>=0)
				{
					step=int.Parse(part.Substring(slash+1));
					range=part.Substring(0,slash);
				}

				int from;
				int to;

				if(range=="*" || range=="?")
				{
					from=min;
					to=max;
				}
				else
				{
					int dash=range.IndexOf('-');

					if(dash>=0)
					{
						from=int.Parse(range.Substring(0,dash));
						to=int.Parse(range.Substring(dash+1));
					}
					else
					{
						from=int.Parse(range);
						// A bare start with a step runs up to max: the seconds field "5/15" marks
						// 5, 20, 35 and 50.
						to=slash>=0 ? max : from;
					}
				}

				// Starts below min are raised to min, and values past max are dropped.
				for(int i=Math.Max(from,min);i<=to && i<=max;i+=step)
				{
					re[i]=true;
				}
			}

			return re;
		}

		/// <summary>
		/// 年是否匹配
		/// </summary>
		private bool yearMatch(int year)
		{
			if(_yearStr==null)
				return true;

			// Using year as the upper bound makes the array just long enough to index year; years
			// before 1970 never match.
			return parseField(_yearStr,1970,year)[year];
		}

		/// <summary>
		/// 日是否匹配(日与周)
		/// </summary>
		private bool dayMatch(DateTime t)
		{
			bool dom=_days[t.Day];
			// DayOfWeek counts Sunday as 0, so adding 1 maps Sunday to 1 as the week field
			// expects.
			bool dow=_weeks[(int)t.DayOfWeek+1];

			if(_dayAny && _weekAny)
				return true;

			if(_dayAny)
				return dow;

			if(_weekAny)
				return dom;

			// When both day and week are limited, either one matching is enough.
			return dom || dow;
		}

		/// <summary>
		/// 当前时间之后的下一个时刻(毫秒,没有为-1)
		/// </summary>
		public long getNextTime()
		{
			return getNextTime(DateControl.getTimeMillis());
		}

		/// <summary>
		/// from之后的下一个时刻(毫秒,没有为-1;固定时刻不早于from时返回它)
		/// </summary>
		public long getNextTime(long from)
		{
			if(_isEmpty)
				return -1L;

			if(_fixedTime>=0)
				return _fixedTime>=from ? _fixedTime : -1L;

			DateTime t=toLocal(from);
			// Milliseconds are dropped and one second is added, so the result is strictly after
			// from.
			t=new DateTime(t.Year,t.Month,t.Day,t.Hour,t.Minute,t.Second,DateTimeKind.Local).AddSeconds(1);

			for(int i=0;i<MaxStep;++i)
			{
				if(!yearMatch(t.Year))
				{
					// With a year limit, the search stops once it passes 2200 instead of scanning
					// every later year.
					if(_yearStr!=null && t.Year>2200)
						return -1L;

					t=new DateTime(t.Year+1,1,1,0,0,0,DateTimeKind.Local);
					continue;
				}

				if(!_months[t.Month])
				{
					t=new DateTime(t.Year,t.Month,1,0,0,0,DateTimeKind.Local).AddMonths(1);
					continue;
				}

				if(!dayMatch(t))
				{
					// Jumps to midnight of the next day.
					t=t.Date.AddDays(1);
					continue;
				}

				if(!_hours[t.Hour])
				{
					t=new DateTime(t.Year,t.Month,t.Day,t.Hour,0,0,DateTimeKind.Local).AddHours(1);
					continue;
				}

				if(!_minutes[t.Minute])
				{
					t=new DateTime(t.Year,t.Month,t.Day,t.Hour,t.Minute,0,DateTimeKind.Local).AddMinutes(1);
					continue;
				}

				if(!_seconds[t.Second])
				{
					t=t.AddSeconds(1);
					continue;
				}

				return toMillis(t);
			}

			return -1L;
		}

		/// <summary>
		/// 当前时间及之前的上一个时刻(毫秒,没有为-1)
		/// </summary>
		public long getPrevTime()
		{
			return getPrevTime(DateControl.getTimeMillis());
		}

		/// <summary>
		/// from及之前的上一个时刻(毫秒,没有为-1)
		/// </summary>
		public long getPrevTime(long from)
		{
			if(_isEmpty)
				return -1L;

			if(_fixedTime>=0)
				return _fixedTime<=from ? _fixedTime : -1L;

			DateTime t=toLocal(from);
			// No second is added here, so from itself can be returned.
			t=new DateTime(t.Year,t.Month,t.Day,t.Hour,t.Minute,t.Second,DateTimeKind.Local);

			for(int i=0;i<MaxStep;++i)
			{
				// Stops before 1971, the lower end of the range searched backward.
				if(t.Year<1971)
					return -1L;

				if(!yearMatch(t.Year))
				{
					// Each backward jump lands on the last second before the failing period, here
					// the last second of the previous year.
					t=new DateTime(t.Year,1,1,0,0,0,DateTimeKind.Local).AddSeconds(-1);
					continue;
				}

				if(!_months[t.Month])
				{
					t=new DateTime(t.Year,t.Month,1,0,0,0,DateTimeKind.Local).AddSeconds(-1);
					continue;
				}

				if(!dayMatch(t))
				{
					t=t.Date.AddSeconds(-1);
					continue;
				}

				if(!_hours[t.Hour])
				{
					t=new DateTime(t.Year,t.Month,t.Day,t.Hour,0,0,DateTimeKind.Local).AddSeconds(-1);
					continue;
				}

				if(!_minutes[t.Minute])
				{
					t=new DateTime(t.Year,t.Month,t.Day,t.Hour,t.Minute,0,DateTimeKind.Local).AddSeconds(-1);
					continue;
				}

				if(!_seconds[t.Second])
				{
					t=t.AddSeconds(-1);
					continue;
				}

				return toMillis(t);
			}

			return -1L;
		}

		/// <summary>
		/// 毫秒转本地时间
		/// </summary>
		private static DateTime toLocal(long time)
		{
			// Converts through the machine's local time zone.
			return DateTimeOffset.FromUnixTimeMilliseconds(time).LocalDateTime;
		}

		/// <summary>
		/// 本地时间转毫秒
		/// </summary>
		private static long toMillis(DateTime t)
		{
			return new DateTimeOffset(DateTime.SpecifyKind(t,DateTimeKind.Local)).ToUnixTimeMilliseconds();
		}
	}
}
