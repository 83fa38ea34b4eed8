/*
 * A date and time to the second with data ID 2, read in the machine's local time zone.
 * initByTimeMillis and getTimeMillis convert through DateTimeOffset and drop the milliseconds. The
 * simple format is six 4-byte ints, 24 bytes; the full format reuses it inside a 4-byte length
 * header.
 */
using System;

namespace ShineEngine
{
	/// <summary>
	/// 日期数据(年月日时分秒,本地时区)
	/// </summary>
	public class DateData:BaseData
	{
		/// <summary>
		/// 数据ID
		/// </summary>
		public const int dataID=2;

		/// <summary>
		/// 年
		/// </summary>
		public int year;

		/// <summary>
		/// 月(1-12)
		/// </summary>
		public int month;

		/// <summary>
		/// 日(1-31)
		/// </summary>
		public int day;

		/// <summary>
		/// 时(0-23)
		/// </summary>
		public int hour;

		/// <summary>
		/// 分(0-59)
		/// </summary>
		public int minute;

		/// <summary>
		/// 秒(0-59)
		/// </summary>
		public int second;

		public DateData()
		{
			_dataID=dataID;
		}

		public override string getDataClassName()
		{
			return "DateData";
		}

		/// <summary>
		/// 通过毫秒时间戳初始化
		/// </summary>
		public void initByTimeMillis(long time)
		{
			// Milliseconds are dropped, so 1,234 ms past a second becomes a whole second, and
			// getTimeMillis returns a multiple of 1000.
			DateTime date=DateTimeOffset.FromUnixTimeMilliseconds(time).LocalDateTime;

			year=date.Year;
			month=date.Month;
			day=date.Day;
			hour=date.Hour;
			minute=date.Minute;
			second=date.Second;
		}

		/// <summary>
		/// 转毫秒时间戳(本地时区)
		/// </summary>
		public long getTimeMillis()
		{
			// The DateTime constructor throws ArgumentOutOfRangeException for out-of-range fields,
			// including the all-zero state that toRelease leaves.
			DateTime date=new DateTime(year,month,day,hour,minute,second,DateTimeKind.Local);
			return new DateTimeOffset(date).ToUnixTimeMilliseconds();
		}

		/// <summary>
		/// 年
		/// </summary>
		public int getYear()
		{
			return year;
		}

		/// <summary>
		/// 月(1-12)
		/// </summary>
		public int getMonth()
		{
			return month;
		}

		/// <summary>
		/// 日(1-31)
		/// </summary>
		public int getDay()
		{
			return day;
		}

		protected override void toReadBytesFull(BytesReadStream stream)
		{
			int pos=stream.startReadObj();

			// Reusing the simple reader keeps the field order the same in both formats.
			toReadBytesSimple(stream);

			stream.endReadObj(pos);
		}

		protected override void toWriteBytesFull(BytesWriteStream stream)
		{
			int pos=stream.startWriteObj();

			toWriteBytesSimple(stream);

			stream.endWriteObj(pos);
		}

		protected override void toReadBytesSimple(BytesReadStream stream)
		{
			year=stream.readInt();
			month=stream.readInt();
			day=stream.readInt();
			hour=stream.readInt();
			minute=stream.readInt();
			second=stream.readInt();
		}

		protected override void toWriteBytesSimple(BytesWriteStream stream)
		{
			stream.writeInt(year);
			stream.writeInt(month);
			stream.writeInt(day);
			stream.writeInt(hour);
			stream.writeInt(minute);
			stream.writeInt(second);
		}

		protected override void toCopy(BaseData data)
		{
			if(!(data is DateData))
				return;

			DateData mData=(DateData)data;

			year=mData.year;
			month=mData.month;
			day=mData.day;
			hour=mData.hour;
			minute=mData.minute;
			second=mData.second;
		}

		protected override void toShadowCopy(BaseData data)
		{
			// Every field is an int, so a shallow copy is the same as a deep one.
			toCopy(data);
		}

		protected override bool toDataEquals(BaseData data)
		{
			DateData mData=(DateData)data;

			// All six fields must match; no field is compared by time zone or by converting to a
			// timestamp.
			return year==mData.year && month==mData.month && day==mData.day && hour==mData.hour && minute==mData.minute && second==mData.second;
		}

		protected override void toWriteDataString(DataWriter writer)
		{
			writer.writeTabs();
			// No zero padding is added, so minute 7 prints as 7, not 07.
			writer.sb.Append(year);
			writer.sb.Append('-');
			writer.sb.Append(month);
			writer.sb.Append('-');
			writer.sb.Append(day);
			writer.sb.Append(' ');
			writer.sb.Append(hour);
			writer.sb.Append(':');
			writer.sb.Append(minute);
			writer.sb.Append(':');
			writer.sb.Append(second);
			writer.writeEnter();
		}

		protected override void toRelease(DataPool pool)
		{
			// After release the fields are all zero, and getTimeMillis throws until they are set
			// again.
			year=0;
			month=0;
			day=0;
			hour=0;
			minute=0;
			second=0;
		}
	}
}
