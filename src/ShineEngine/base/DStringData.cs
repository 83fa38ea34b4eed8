/*
 * A pair of strings with data ID 3, each written as a variable-length byte count followed by UTF-8
 * bytes. A null key or value is written as empty, so it reads back as "". Copy and shadow copy
 * both assign the same string references.
 */
namespace ShineEngine
{
	/// <summary>
	/// 字符串键值对数据(key,value)
	/// </summary>
	public class DStringData:BaseData
	{
		/// <summary>
		/// 数据ID
		/// </summary>
		public const int dataID=3;

		/// <summary>
		/// 键
		/// </summary>
		public string key;

		/// <summary>
		/// 值
		/// </summary>
		public string value;

		public DStringData()
		{
			_dataID=dataID;
		}

		public override string getDataClassName()
		{
			return "DStringData";
		}

		/// <summary>
		/// 创建
		/// </summary>
		public static DStringData create(string key,string value)
		{
			DStringData re=new DStringData();
			re.key=key;
			re.value=value;
			return re;
		}

		protected override void toReadBytesFull(BytesReadStream stream)
		{
			int pos=stream.startReadObj();

			// Each string costs a 1 to 5 byte length plus its UTF-8 bytes, so the body length
			// depends on the content.
			key=stream.readUTF();
			value=stream.readUTF();

			stream.endReadObj(pos);
		}

		protected override void toWriteBytesFull(BytesWriteStream stream)
		{
			int pos=stream.startWriteObj();

			stream.writeUTF(key);
			stream.writeUTF(value);

			stream.endWriteObj(pos);
		}

		protected override void toReadBytesSimple(BytesReadStream stream)
		{
			key=stream.readUTF();
			value=stream.readUTF();
		}

		protected override void toWriteBytesSimple(BytesWriteStream stream)
		{
			stream.writeUTF(key);
			stream.writeUTF(value);
		}

		protected override void toCopy(BaseData data)
		{
			if(!(data is DStringData))
				return;

			DStringData mData=(DStringData)data;

			key=mData.key;
			value=mData.value;
		}

		protected override void toShadowCopy(BaseData data)
		{
			if(!(data is DStringData))
				return;

			DStringData mData=(DStringData)data;

			key=mData.key;
			value=mData.value;
		}

		protected override bool toDataEquals(BaseData data)
		{
			DStringData mData=(DStringData)data;

			// != on strings compares contents, not references, but null and "" count as different
			// here.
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
			// Appending a null string adds nothing, so a null key prints as "key:" and then a line
			// break.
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
			// Released fields are set to "" rather than null.
			key="";
			value="";
		}
	}
}
