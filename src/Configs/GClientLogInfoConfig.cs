/*
 * One row of a table keyed by id with an open flag, a level range, a log type and two lists of
 * player ids, stored in a static map read through getG. toReadBytesFull fills the serialized
 * fields in a fixed order that toWriteBytesFull mirrors, and afterRead then turns the two id
 * arrays into LongSets for lookups. The sets are not part of the byte stream, so they hold data
 * only once afterRead has run on the arrays just read.
 */
using System;
using ShineEngine;

/// <summary>
/// clientLogInfo表配置
/// </summary>
public class GClientLogInfoConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// black player ids
	/// </summary>
	public long[] blackPlayerIDs;

	/// <summary>
	/// black player idset
	/// </summary>
	public LongSet blackPlayerIDSet;

	/// <summary>
	/// is open
	/// </summary>
	public bool isOpen;

	/// <summary>
	/// max level
	/// </summary>
	public int maxLevel;

	/// <summary>
	/// min level
	/// </summary>
	public int minLevel;

	/// <summary>
	/// s log type
	/// </summary>
	public int sLogType;

	/// <summary>
	/// white player ids
	/// </summary>
	public long[] whitePlayerIDs;

	/// <summary>
	/// white player idset
	/// </summary>
	public LongSet whitePlayerIDSet;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GClientLogInfoConfig> _dic=new IntObjectMap<GClientLogInfoConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GClientLogInfoConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GClientLogInfoConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GClientLogInfoConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gClientLogInfo");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		id=stream.readInt();

		{
			int len1=stream.readLen();
			// When the length matches, the existing array is overwritten in place; any other
			// length allocates a new one.
			if(blackPlayerIDs==null || blackPlayerIDs.Length!=len1)
				blackPlayerIDs=new long[len1];
			long[] arr1=blackPlayerIDs;
			for(int i1=0;i1<len1;++i1)
			{
				long val1;
				val1=stream.readLong();
				arr1[i1]=val1;
			}
		}

		// The scalar fields sit between the two id lists in the byte stream, so inserting a field
		// here changes where whitePlayerIDs starts.
		isOpen=stream.readBoolean();

		maxLevel=stream.readInt();

		minLevel=stream.readInt();

		sLogType=stream.readInt();

		{
			int len1=stream.readLen();
			if(whitePlayerIDs==null || whitePlayerIDs.Length!=len1)
				whitePlayerIDs=new long[len1];
			long[] arr1=whitePlayerIDs;
			for(int i1=0;i1<len1;++i1)
			{
				long val1;
				val1=stream.readLong();
				arr1[i1]=val1;
			}
		}

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(id);

		if(blackPlayerIDs!=null)
		{
			long[] arr1=blackPlayerIDs;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				long val1=arr1[i1];
				stream.writeLong(val1);
			}
		}
		else
		{
			nullObjError("blackPlayerIDs");
		}

		stream.writeBoolean(isOpen);

		stream.writeInt(maxLevel);

		stream.writeInt(minLevel);

		stream.writeInt(sLogType);

		if(whitePlayerIDs!=null)
		{
			long[] arr1=whitePlayerIDs;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				long val1=arr1[i1];
				stream.writeLong(val1);
			}
		}
		else
		{
			nullObjError("whitePlayerIDs");
		}

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读完后构造派生字段
	/// </summary>
	protected override void afterRead()
	{
		base.afterRead();

		// A new set is built on every call, so ids dropped from the array do not linger from an
		// earlier read, and duplicates collapse; for example, the array {7,7,9} gives a set
		// holding 7 and 9.
		blackPlayerIDSet=new LongSet();
		blackPlayerIDSet.addAll(blackPlayerIDs);
		// The white set is built the same way, independently of the black one.
		whitePlayerIDSet=new LongSet();
		whitePlayerIDSet.addAll(whitePlayerIDs);
	}
}
