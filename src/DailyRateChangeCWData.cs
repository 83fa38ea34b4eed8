/*
 * Extends ClientOfflineWorkData with one int, the day's count of random activations per its field
 * comment, and handles it after the base fields in every serialize, copy, compare and print step.
 * Each override calls the base first, so the int follows the base payload in the stream. The Full
 * pair also wraps the int in its own object frame, placed after the base's.
 */
using ShineEngine;

	/** 每日概率变更CW数据 */
	public class DailyRateChangeCWData : ClientOfflineWorkData
	{
		public const int dataID = 6241;

		/** 今日激活随机次数 */
		public int dailyRateActiveCount;

		public DailyRateChangeCWData()
		{
			_dataID = dataID;
		}

		public override string getDataClassName()
		{
			return "DailyRateChangeCWData";
		}

		/// <summary>
		/// The frame for this int opens after the base payload, so the writer must call the base at
		/// the same point for the offsets to line up.
		/// </summary>
		protected override void toReadBytesFull(BytesReadStream stream)
		{
			base.toReadBytesFull(stream);
			int _off1_ = stream.startReadObj();
			dailyRateActiveCount = stream.readInt();
			stream.endReadObj(_off1_);
		}

		protected override void toWriteBytesFull(BytesWriteStream stream)
		{
			base.toWriteBytesFull(stream);
			int _off1_ = stream.startWriteObj();
			stream.writeInt(dailyRateActiveCount);
			stream.endWriteObj(_off1_);
		}

		protected override void toReadBytesSimple(BytesReadStream stream)
		{
			base.toReadBytesSimple(stream);
			dailyRateActiveCount = stream.readInt();
		}

		protected override void toWriteBytesSimple(BytesWriteStream stream)
		{
			base.toWriteBytesSimple(stream);
			stream.writeInt(dailyRateActiveCount);
		}

		protected override void toShadowCopy(BaseData data)
		{
			base.toShadowCopy(data);

			if(!(data is DailyRateChangeCWData))
				return;

			DailyRateChangeCWData mData = (DailyRateChangeCWData)data;
			dailyRateActiveCount = mData.dailyRateActiveCount;
		}

		/// <summary>
		/// Shadow and deep copy do the same thing here since the only own field is an int.
		/// </summary>
		protected override void toCopy(BaseData data)
		{
			base.toCopy(data);

			if(!(data is DailyRateChangeCWData))
				return;

			DailyRateChangeCWData mData = (DailyRateChangeCWData)data;
			dailyRateActiveCount = mData.dailyRateActiveCount;
		}

		protected override bool toDataEquals(BaseData data)
		{
			if(!(base.toDataEquals(data)))
			{
				return false;
			}

			DailyRateChangeCWData mData = (DailyRateChangeCWData)(data);

			if(dailyRateActiveCount != mData.dailyRateActiveCount)
			{
				return false;
			}

			return true;
		}

		protected override void toWriteDataString(DataWriter writer)
		{
			base.toWriteDataString(writer);
			writer.writeTabs();
			writer.sb.Append("dailyRateActiveCount");
			writer.sb.Append(':');
			writer.sb.Append(dailyRateActiveCount);
			writer.writeEnter();
		}

		public override void initDefault()
		{
			base.initDefault();
		}

		/// <summary>
		/// Resets the counter to 0 after the base release.
		/// </summary>
		protected override void toRelease(DataPool pool)
		{
			base.toRelease(pool);
			dailyRateActiveCount = 0;
		}
	}
