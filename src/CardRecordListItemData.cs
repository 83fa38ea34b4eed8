/*
 * Carries the summary of one card record, made of a string key, a level, an end state and a long
 * timestamp, and serializes, copies, compares and prints them in that same fixed order. The Full
 * pair adds an object frame around the four values, the Simple pair writes them bare.
 * CardRecordItemData extends this class and places these fields ahead of its own in every step.
 */
using ShineEngine;

	public class CardRecordListItemData : BaseData
	{
		public const int dataID = 6339;

		/** 关卡key */
		public string saveKey;

		/** 关卡等级 */
		public int level;

		/** 关卡结束状态 */
		public int endState;

		/** 记录时间 */
		public long timeStamp;

		public CardRecordListItemData()
		{
			_dataID = dataID;
		}

		public override string getDataClassName()
		{
			return "CardRecordListItemData";
		}

		/// <summary>
		/// Field order here must match toWriteBytesFull exactly, since values carry no names in the
		/// stream.
		/// </summary>
		protected override void toReadBytesFull(BytesReadStream stream)
		{
			int _off1_ = stream.startReadObj();
			saveKey = stream.readUTF();
			level = stream.readInt();
			endState = stream.readInt();
			timeStamp = stream.readLong();
			stream.endReadObj(_off1_);
		}

		protected override void toWriteBytesFull(BytesWriteStream stream)
		{
			int _off1_ = stream.startWriteObj();
			stream.writeUTF(saveKey);
			stream.writeInt(level);
			stream.writeInt(endState);
			stream.writeLong(timeStamp);
			stream.endWriteObj(_off1_);
		}

		protected override void toReadBytesSimple(BytesReadStream stream)
		{
			saveKey = stream.readUTF();
			level = stream.readInt();
			endState = stream.readInt();
			timeStamp = stream.readLong();
		}

		protected override void toWriteBytesSimple(BytesWriteStream stream)
		{
			stream.writeUTF(saveKey);
			stream.writeInt(level);
			stream.writeInt(endState);
			stream.writeLong(timeStamp);
		}

		protected override void toShadowCopy(BaseData data)
		{
			if(!(data is CardRecordListItemData))
				return;

			CardRecordListItemData mData = (CardRecordListItemData)data;
			saveKey = mData.saveKey;
			level = mData.level;
			endState = mData.endState;
			timeStamp = mData.timeStamp;
		}

		/// <summary>
		/// Identical to toShadowCopy because every field is a value type or an immutable string, so
		/// nothing needs cloning.
		/// </summary>
		protected override void toCopy(BaseData data)
		{
			if(!(data is CardRecordListItemData))
				return;

			CardRecordListItemData mData = (CardRecordListItemData)data;
			saveKey = mData.saveKey;
			level = mData.level;
			endState = mData.endState;
			timeStamp = mData.timeStamp;
		}

		/// <summary>
		/// The cast is unchecked, so data must be a CardRecordListItemData or an
		/// InvalidCastException is thrown; the string != here compares contents, not references.
		/// </summary>
		protected override bool toDataEquals(BaseData data)
		{
			CardRecordListItemData mData = (CardRecordListItemData)(data);

			if(saveKey != mData.saveKey)
			{
				return false;
			}

			if(level != mData.level)
			{
				return false;
			}

			if(endState != mData.endState)
			{
				return false;
			}

			if(timeStamp != mData.timeStamp)
			{
				return false;
			}

			return true;
		}

		protected override void toWriteDataString(DataWriter writer)
		{
			writer.writeTabs();
			writer.sb.Append("saveKey");
			writer.sb.Append(':');
			writer.sb.Append(saveKey);
			writer.writeEnter();
			writer.writeTabs();
			writer.sb.Append("level");
			writer.sb.Append(':');
			writer.sb.Append(level);
			writer.writeEnter();
			writer.writeTabs();
			writer.sb.Append("endState");
			writer.sb.Append(':');
			writer.sb.Append(endState);
			writer.writeEnter();
			writer.writeTabs();
			writer.sb.Append("timeStamp");
			writer.sb.Append(':');
			writer.sb.Append(timeStamp);
			writer.writeEnter();
		}

		public override void initDefault()
		{
		}

		/// <summary>
		/// Resets every field, leaving saveKey as an empty string rather than null.
		/// </summary>
		protected override void toRelease(DataPool pool)
		{
			saveKey = "";
			level = 0;
			endState = 0;
			timeStamp = 0L;
		}
	}
