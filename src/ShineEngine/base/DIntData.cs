/*
 * A pair of ints with data ID 1. The full format wraps key and value in a 4-byte length header, 12
 * bytes in all, while the simple format is just the two 4-byte big-endian ints. Copy and shadow
 * copy are the same because both fields are values.
 */
namespace ShineEngine
{
	/// <summary>
	/// int键值对数据(key,value)
	/// </summary>
	public class DIntData:BaseData
	{
		/// <summary>
		/// 数据ID
		/// </summary>
		public const int dataID=1;

		/// <summary>
		/// 键
		/// </summary>
		public int key;

		/// <summary>
		/// 值
		/// </summary>
		public int value;

		public DIntData()
		{
			// The ID set here is what writeDataFullNotNull writes, and it lets DataPool.back
			// accept the object, since that method requires an ID above 0.
			_dataID=dataID;
		}

		public override string getDataClassName()
		{
			return "DIntData";
		}

		/// <summary>
		/// 创建
		/// </summary>
		public static DIntData create(int key,int value)
		{
			DIntData re=new DIntData();
			re.key=key;
			re.value=value;
			return re;
		}

		protected override void toReadBytesFull(BytesReadStream stream)
		{
			// The full layout is a length of 8 followed by key and value.
			int pos=stream.startReadObj();

			key=stream.readInt();
			value=stream.readInt();

			stream.endReadObj(pos);
		}

		protected override void toWriteBytesFull(BytesWriteStream stream)
		{
			int pos=stream.startWriteObj();

			stream.writeInt(key);
			stream.writeInt(value);

			stream.endWriteObj(pos);
		}

		protected override void toReadBytesSimple(BytesReadStream stream)
		{
			key=stream.readInt();
			value=stream.readInt();
		}

		protected override void toWriteBytesSimple(BytesWriteStream stream)
		{
			stream.writeInt(key);
			stream.writeInt(value);
		}

		protected override void toCopy(BaseData data)
		{
			// A source of another type is ignored, and the fields keep their values.
			if(!(data is DIntData))
				return;

			DIntData mData=(DIntData)data;

			key=mData.key;
			value=mData.value;
		}

		protected override void toShadowCopy(BaseData data)
		{
			if(!(data is DIntData))
				return;

			DIntData mData=(DIntData)data;

			key=mData.key;
			value=mData.value;
		}

		protected override bool toDataEquals(BaseData data)
		{
			// When reached through dataEquals the exact types already match, so this cast cannot
			// fail.
			DIntData mData=(DIntData)data;

			if(key!=mData.key)
				return false;

			if(value!=mData.value)
				return false;

			return true;
		}

		protected override void toWriteDataString(DataWriter writer)
		{
			writer.writeTabs();
			writer.sb.Append("key");
			writer.sb.Append(':');
			// Append(int) writes the value in decimal.
			writer.sb.Append(key);
			writer.writeEnter();
			writer.writeTabs();
			writer.sb.Append("value");
			writer.sb.Append(':');
			writer.sb.Append(value);
			writer.writeEnter();
		}

		protected override void toRelease(DataPool pool)
		{
			// Zeroed so that a pooled instance does not carry old values when it is used again.
			key=0;
			value=0;
		}
	}
}
