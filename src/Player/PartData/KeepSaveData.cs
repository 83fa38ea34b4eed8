/*
 * Holds three keyed stores, int to int, string to string and string to long, and carries them
 * through binary read and write in a full and a simple format, shallow and deep copy, equality,
 * text dump, default init and pool release. Every method handles the maps in the fixed order
 * intDic, stringDic, stringLongDic, and each read consumes pairs in the order its matching write
 * produced them. Read and deep copy clear and reuse existing maps and create them when null, so an
 * instance released to the pool can be refilled. Empty slots are recognised by the int map's free
 * value and by null keys in the string maps.
 */
using ShineEngine;

/// <summary>
/// 系统保存的键值数据(int键与string键)
/// </summary>
public class KeepSaveData:BaseData
{
	/// <summary>
	/// int键int值
	/// </summary>
	public IntIntMap intDic;

	/// <summary>
	/// string键string值
	/// </summary>
	public SMap<string,string> stringDic;

	/// <summary>
	/// string键long值
	/// </summary>
	public SMap<string,long> stringLongDic;

	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=2003;

	/// <summary>
	/// Only sets the type ID; the three maps stay null until initDefault, a read or a copy creates
	/// them.
	/// </summary>
	public KeepSaveData()
	{
		_dataID=dataID;
	}

	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "KeepSaveData";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The full format wraps the three maps between startReadObj and endReadObj with the
		// returned offset, matching the bracketing in toWriteBytesFull; the simple format has
		// none.
		int _off=stream.startReadObj();

		{
			// Length first; a reused map is cleared so entries from an earlier fill do not remain
			// and grown to the incoming count, while a null map is created at that size.
			int intDicLen=stream.readLen();
			if(intDic!=null)
			{
				intDic.clear();
				intDic.ensureCapacity(intDicLen);
			}
			else
			{
				intDic=new IntIntMap(intDicLen);
			}
			IntIntMap intDicT=intDic;
			for(int intDicI=intDicLen - 1;intDicI >= 0;--intDicI)
			{
				int intDicK;
				int intDicV;
				// Key then value, the order toWriteBytesFull writes each pair in.
				intDicK=stream.readInt();
				intDicV=stream.readInt();
				intDicT.put(intDicK,intDicV);
			}
		}
		{
			int stringDicLen=stream.readLen();
			if(stringDic!=null)
			{
				stringDic.clear();
				stringDic.ensureCapacity(stringDicLen);
			}
			else
			{
				stringDic=new SMap<string,string>(stringDicLen);
			}
			SMap<string,string> stringDicT=stringDic;
			for(int stringDicI=stringDicLen - 1;stringDicI >= 0;--stringDicI)
			{
				string stringDicK;
				string stringDicV;
				// Key and value are both read as UTF strings, as writeUTF wrote them.
				stringDicK=stream.readUTF();
				stringDicV=stream.readUTF();
				stringDicT.put(stringDicK,stringDicV);
			}
		}
		{
			int stringLongDicLen=stream.readLen();
			if(stringLongDic!=null)
			{
				stringLongDic.clear();
				stringLongDic.ensureCapacity(stringLongDicLen);
			}
			else
			{
				stringLongDic=new SMap<string,long>(stringLongDicLen);
			}
			SMap<string,long> stringLongDicT=stringLongDic;
			for(int stringLongDicI=stringLongDicLen - 1;stringLongDicI >= 0;--stringLongDicI)
			{
				string stringLongDicK;
				long stringLongDicV;
				stringLongDicK=stream.readUTF();
				// String key then long value, matching the writeUTF and writeLong pair on the
				// write side.
				stringLongDicV=stream.readLong();
				stringLongDicT.put(stringLongDicK,stringLongDicV);
			}
		}

		// Closes the block opened with the offset taken at the start of this method.
		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off=stream.startWriteObj();

		if(intDic!=null)
		{
			// The length written here is what the reader loops on, so the loop below must write
			// one pair per stored key.
			stream.writeLen(intDic.size());
			if(!intDic.isEmpty())
			{
				// Empty int slots hold getFreeValue(); keys and values are parallel arrays indexed
				// by slot. Example: keys [F,3,7] and values [x,10,20], with F the free value,
				// write length 2, then 7,20, then 3,10.
				int intDicFree=intDic.getFreeValue();
				int[] intDicKeys=intDic.getKeys();
				int[] intDicValues=intDic.getValues();
				for(int intDicI=intDicKeys.Length - 1;intDicI >= 0;--intDicI)
				{
					int intDicK=intDicKeys[intDicI];
					if(intDicK!=intDicFree)
					{
						int intDicV=intDicValues[intDicI];
						stream.writeInt(intDicK);
						stream.writeInt(intDicV);
					}
				}
			}
		}
		else
		{
			// For a null map no length is written for the field; nullObjError reports the field
			// name.
			nullObjError("intDic");
		}
		if(stringDic!=null)
		{
			stream.writeLen(stringDic.size());
			if(!stringDic.isEmpty())
			{
				// The string maps use no free value; an empty slot has a null key, so the null
				// check takes the place of the free-value comparison.
				string[] stringDicKeys=stringDic.getKeys();
				string[] stringDicValues=stringDic.getValues();
				for(int stringDicI=stringDicKeys.Length - 1;stringDicI >= 0;--stringDicI)
				{
					string stringDicK=stringDicKeys[stringDicI];
					if(stringDicK!=null)
					{
						string stringDicV=stringDicValues[stringDicI];
						stream.writeUTF(stringDicK);
						stream.writeUTF(stringDicV);
					}
				}
			}
		}
		else
		{
			nullObjError("stringDic");
		}
		if(stringLongDic!=null)
		{
			stream.writeLen(stringLongDic.size());
			if(!stringLongDic.isEmpty())
			{
				string[] stringLongDicKeys=stringLongDic.getKeys();
				long[] stringLongDicValues=stringLongDic.getValues();
				for(int stringLongDicI=stringLongDicKeys.Length - 1;stringLongDicI >= 0;--stringLongDicI)
				{
					string stringLongDicK=stringLongDicKeys[stringLongDicI];
					if(stringLongDicK!=null)
					{
						long stringLongDicV=stringLongDicValues[stringLongDicI];
						stream.writeUTF(stringLongDicK);
						stream.writeLong(stringLongDicV);
					}
				}
			}
		}
		else
		{
			nullObjError("stringLongDic");
		}

		// Closes the block opened with startWriteObj at the start of this method.
		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		{
			// Same layout as the full read, without the object bracketing.
			int intDicLen=stream.readLen();
			if(intDic!=null)
			{
				intDic.clear();
				intDic.ensureCapacity(intDicLen);
			}
			else
			{
				intDic=new IntIntMap(intDicLen);
			}
			IntIntMap intDicT=intDic;
			for(int intDicI=intDicLen - 1;intDicI >= 0;--intDicI)
			{
				int intDicK;
				int intDicV;
				intDicK=stream.readInt();
				intDicV=stream.readInt();
				intDicT.put(intDicK,intDicV);
			}
		}
		{
			int stringDicLen=stream.readLen();
			if(stringDic!=null)
			{
				stringDic.clear();
				stringDic.ensureCapacity(stringDicLen);
			}
			else
			{
				stringDic=new SMap<string,string>(stringDicLen);
			}
			SMap<string,string> stringDicT=stringDic;
			for(int stringDicI=stringDicLen - 1;stringDicI >= 0;--stringDicI)
			{
				string stringDicK;
				string stringDicV;
				stringDicK=stream.readUTF();
				stringDicV=stream.readUTF();
				stringDicT.put(stringDicK,stringDicV);
			}
		}
		{
			int stringLongDicLen=stream.readLen();
			if(stringLongDic!=null)
			{
				stringLongDic.clear();
				stringLongDic.ensureCapacity(stringLongDicLen);
			}
			else
			{
				stringLongDic=new SMap<string,long>(stringLongDicLen);
			}
			SMap<string,long> stringLongDicT=stringLongDic;
			for(int stringLongDicI=stringLongDicLen - 1;stringLongDicI >= 0;--stringLongDicI)
			{
				string stringLongDicK;
				long stringLongDicV;
				stringLongDicK=stream.readUTF();
				stringLongDicV=stream.readLong();
				stringLongDicT.put(stringLongDicK,stringLongDicV);
			}
		}
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Same field and pair order as toWriteBytesFull without bracketing, which
		// toReadBytesSimple depends on.
		if(intDic!=null)
		{
			stream.writeLen(intDic.size());
			if(!intDic.isEmpty())
			{
				int intDicFree=intDic.getFreeValue();
				int[] intDicKeys=intDic.getKeys();
				int[] intDicValues=intDic.getValues();
				for(int intDicI=intDicKeys.Length - 1;intDicI >= 0;--intDicI)
				{
					int intDicK=intDicKeys[intDicI];
					if(intDicK!=intDicFree)
					{
						int intDicV=intDicValues[intDicI];
						stream.writeInt(intDicK);
						stream.writeInt(intDicV);
					}
				}
			}
		}
		else
		{
			nullObjError("intDic");
		}
		if(stringDic!=null)
		{
			stream.writeLen(stringDic.size());
			if(!stringDic.isEmpty())
			{
				string[] stringDicKeys=stringDic.getKeys();
				string[] stringDicValues=stringDic.getValues();
				for(int stringDicI=stringDicKeys.Length - 1;stringDicI >= 0;--stringDicI)
				{
					string stringDicK=stringDicKeys[stringDicI];
					if(stringDicK!=null)
					{
						string stringDicV=stringDicValues[stringDicI];
						stream.writeUTF(stringDicK);
						stream.writeUTF(stringDicV);
					}
				}
			}
		}
		else
		{
			nullObjError("stringDic");
		}
		if(stringLongDic!=null)
		{
			stream.writeLen(stringLongDic.size());
			if(!stringLongDic.isEmpty())
			{
				string[] stringLongDicKeys=stringLongDic.getKeys();
				long[] stringLongDicValues=stringLongDic.getValues();
				for(int stringLongDicI=stringLongDicKeys.Length - 1;stringLongDicI >= 0;--stringLongDicI)
				{
					string stringLongDicK=stringLongDicKeys[stringLongDicI];
					if(stringLongDicK!=null)
					{
						long stringLongDicV=stringLongDicValues[stringLongDicI];
						stream.writeUTF(stringLongDicK);
						stream.writeLong(stringLongDicV);
					}
				}
			}
		}
		else
		{
			nullObjError("stringLongDic");
		}
	}

	/// <summary>
	/// 复制(潜拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		// A source of another type leaves this instance unchanged.
		if(!(data is KeepSaveData))
			return;

		KeepSaveData mData=(KeepSaveData)data;

		// Shares all three maps with the source, so edits through either instance affect both.
		intDic=mData.intDic;
		stringDic=mData.stringDic;
		stringLongDic=mData.stringLongDic;
	}

	/// <summary>
	/// 复制(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is KeepSaveData))
			return;

		KeepSaveData mData=(KeepSaveData)data;

		// Values are int, string and long, so copying them as they are gives an independent copy;
		// strings are immutable and need no clone.
		if(mData.intDic!=null)
		{
			if(intDic!=null)
			{
				intDic.clear();
				intDic.ensureCapacity(mData.intDic.size());
			}
			else
			{
				// A new map is sized to the source's entry count.
				intDic=new IntIntMap(mData.intDic.size());
			}
			IntIntMap intDicT=intDic;
			if(!mData.intDic.isEmpty())
			{
				int intDicFree=mData.intDic.getFreeValue();
				int[] intDicKeys=mData.intDic.getKeys();
				int[] intDicValues=mData.intDic.getValues();
				for(int intDicI=intDicKeys.Length - 1;intDicI >= 0;--intDicI)
				{
					int intDicK=intDicKeys[intDicI];
					if(intDicK!=intDicFree)
					{
						int intDicV=intDicValues[intDicI];
						intDicT.put(intDicK,intDicV);
					}
				}
			}
		}
		else
		{
			// A null source map makes this map null as well before reporting it.
			intDic=null;
			nullObjError("intDic");
		}
		if(mData.stringDic!=null)
		{
			if(stringDic!=null)
			{
				stringDic.clear();
				stringDic.ensureCapacity(mData.stringDic.size());
			}
			else
			{
				stringDic=new SMap<string,string>(mData.stringDic.size());
			}
			// Pairs go straight into stringDic, which the branch above has cleared or created.
			if(!mData.stringDic.isEmpty())
			{
				string[] stringDicKeys=mData.stringDic.getKeys();
				string[] stringDicValues=mData.stringDic.getValues();
				for(int stringDicI=stringDicKeys.Length - 1;stringDicI >= 0;--stringDicI)
				{
					string stringDicK=stringDicKeys[stringDicI];
					if(stringDicK!=null)
					{
						string stringDicV=stringDicValues[stringDicI];
						stringDic.put(stringDicK,stringDicV);
					}
				}
			}
		}
		else
		{
			stringDic=null;
			nullObjError("stringDic");
		}
		if(mData.stringLongDic!=null)
		{
			if(stringLongDic!=null)
			{
				stringLongDic.clear();
				stringLongDic.ensureCapacity(mData.stringLongDic.size());
			}
			else
			{
				stringLongDic=new SMap<string,long>(mData.stringLongDic.size());
			}
			if(!mData.stringLongDic.isEmpty())
			{
				string[] stringLongDicKeys=mData.stringLongDic.getKeys();
				long[] stringLongDicValues=mData.stringLongDic.getValues();
				for(int stringLongDicI=stringLongDicKeys.Length - 1;stringLongDicI >= 0;--stringLongDicI)
				{
					string stringLongDicK=stringLongDicKeys[stringLongDicI];
					if(stringLongDicK!=null)
					{
						long stringLongDicV=stringLongDicValues[stringLongDicI];
						stringLongDic.put(stringLongDicK,stringLongDicV);
					}
				}
			}
		}
		else
		{
			stringLongDic=null;
			nullObjError("stringLongDic");
		}
	}

	/// <summary>
	/// 是否数据一致
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		// The cast assumes data is a KeepSaveData; any other type throws InvalidCastException.
		KeepSaveData mData=(KeepSaveData)data;

		if(mData.intDic!=null)
		{
			if(intDic==null)
				return false;
			// Equal sizes plus every key of this map being found in the other with the same value
			// prove the maps equal without a reverse pass.
			if(intDic.size()!=mData.intDic.size())
				return false;
			if(!intDic.isEmpty())
			{
				int intDicFree=intDic.getFreeValue();
				int[] intDicKeys=intDic.getKeys();
				int[] intDicValues=intDic.getValues();
				for(int intDicI=intDicKeys.Length - 1;intDicI >= 0;--intDicI)
				{
					int intDicK=intDicKeys[intDicI];
					if(intDicK==intDicFree)
						continue;
					// contains is checked before get so a missing key fails instead of being
					// compared against get's result for an absent key.
					if(!mData.intDic.contains(intDicK))
						return false;
					if(intDicValues[intDicI]!=mData.intDic.get(intDicK))
						return false;
				}
			}
		}
		else if(intDic!=null)
			return false;
		if(mData.stringDic!=null)
		{
			if(stringDic==null)
				return false;
			if(stringDic.size()!=mData.stringDic.size())
				return false;
			if(!stringDic.isEmpty())
			{
				string[] stringDicKeys=stringDic.getKeys();
				string[] stringDicValues=stringDic.getValues();
				for(int stringDicI=stringDicKeys.Length - 1;stringDicI >= 0;--stringDicI)
				{
					string stringDicK=stringDicKeys[stringDicI];
					if(stringDicK==null)
						continue;
					if(!mData.stringDic.contains(stringDicK))
						return false;
					// The string != operator compares contents, so equal strings held in different
					// objects still match.
					if(stringDicValues[stringDicI]!=mData.stringDic.get(stringDicK))
						return false;
				}
			}
		}
		else if(stringDic!=null)
			return false;
		if(mData.stringLongDic!=null)
		{
			if(stringLongDic==null)
				return false;
			if(stringLongDic.size()!=mData.stringLongDic.size())
				return false;
			if(!stringLongDic.isEmpty())
			{
				string[] stringLongDicKeys=stringLongDic.getKeys();
				long[] stringLongDicValues=stringLongDic.getValues();
				for(int stringLongDicI=stringLongDicKeys.Length - 1;stringLongDicI >= 0;--stringLongDicI)
				{
					string stringLongDicK=stringLongDicKeys[stringLongDicI];
					if(stringLongDicK==null)
						continue;
					if(!mData.stringLongDic.contains(stringLongDicK))
						return false;
					// Compares the long value stored in this slot against the other map's value
					// for the same key.
					if(stringLongDicValues[stringLongDicI]!=mData.stringLongDic.get(stringLongDicK))
						return false;
				}
			}
		}
		else if(stringLongDic!=null)
			return false;

		return true;
	}

	/// <summary>
	/// 转文本输出
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		// Prints e.g. intDic:Map<int,int>(2), a newline, then a braced block of tabbed key:value
		// lines; a null map prints intDic:Map<int,int>=null instead.
		writer.writeTabs();
		writer.sb.Append("intDic");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,int>");
		if(intDic!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(intDic.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!intDic.isEmpty())
			{
				int intDicFree=intDic.getFreeValue();
				int[] intDicKeys=intDic.getKeys();
				int[] intDicValues=intDic.getValues();
				for(int intDicI=intDicKeys.Length - 1;intDicI >= 0;--intDicI)
				{
					int intDicK=intDicKeys[intDicI];
					// Free-value slots are empty and print nothing.
					if(intDicK==intDicFree)
						continue;
					int intDicV=intDicValues[intDicI];
					writer.writeTabs();
					writer.sb.Append(intDicK);
					writer.sb.Append(':');
					writer.sb.Append(intDicV);
					writer.writeEnter();
				}
			}
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("stringDic");
		writer.sb.Append(':');
		writer.sb.Append("Map<string,string>");
		if(stringDic!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(stringDic.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!stringDic.isEmpty())
			{
				string[] stringDicKeys=stringDic.getKeys();
				string[] stringDicValues=stringDic.getValues();
				for(int stringDicI=stringDicKeys.Length - 1;stringDicI >= 0;--stringDicI)
				{
					string stringDicK=stringDicKeys[stringDicI];
					if(stringDicK==null)
						continue;
					writer.writeTabs();
					writer.sb.Append(stringDicK);
					writer.sb.Append(':');
					// StringBuilder.Append of a null string adds nothing, so a null value shows as
					// the key followed by a bare colon.
					writer.sb.Append(stringDicValues[stringDicI]);
					writer.writeEnter();
				}
			}
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("stringLongDic");
		writer.sb.Append(':');
		writer.sb.Append("Map<string,long>");
		if(stringLongDic!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(stringLongDic.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!stringLongDic.isEmpty())
			{
				string[] stringLongDicKeys=stringLongDic.getKeys();
				long[] stringLongDicValues=stringLongDic.getValues();
				for(int stringLongDicI=stringLongDicKeys.Length - 1;stringLongDicI >= 0;--stringLongDicI)
				{
					string stringLongDicK=stringLongDicKeys[stringLongDicI];
					if(stringLongDicK==null)
						continue;
					writer.writeTabs();
					writer.sb.Append(stringLongDicK);
					writer.sb.Append(':');
					writer.sb.Append(stringLongDicValues[stringLongDicI]);
					writer.writeEnter();
				}
			}
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		// Ends the last field's line, as the newline before each following field does for the ones
		// above.
		writer.writeEnter();
	}

	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		// Gives every map an empty instance, which write and deep copy need to avoid nullObjError
		// reports.
		intDic=new IntIntMap();
		stringDic=new SMap<string,string>();
		stringLongDic=new SMap<string,long>();
	}

	/// <summary>
	/// 回池
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		// Drops the maps instead of clearing them, so a pooled instance needs initDefault or a
		// read before it is written.
		intDic=null;
		stringDic=null;
		stringLongDic=null;
	}
}
