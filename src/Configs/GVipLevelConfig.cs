/*
 * Holds vipLevel rows in a static array indexed by id, each with a description, a level range,
 * reward ids and an unlock point count stored as a long. getG bounds-checks the id and returns
 * null outside the array; inside it, a slot cleared by the removal pass in addGDic also yields
 * null. Both directions use the stream order desc, finishLv, id, rewards, startLv, unlockPoints.
 */
using System;
using ShineEngine;

/// <summary>
/// vipLevel表配置
/// </summary>
public class GVipLevelConfig:BaseConfig
{
	/// <summary>
	/// desc
	/// </summary>
	public string desc;

	/// <summary>
	/// finish lv
	/// </summary>
	public int finishLv;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// rewards
	/// </summary>
	public int[] rewards;

	/// <summary>
	/// start lv
	/// </summary>
	public int startLv;

	/// <summary>
	/// unlock points
	/// </summary>
	public long unlockPoints;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static GVipLevelConfig[] _dic=new GVipLevelConfig[0];

	/// <summary>
	/// 获取
	/// </summary>
	public static GVipLevelConfig getG(int id)
	{
		// With 5 slots, ids -1 and 5 both return null before any indexing, so no
		// IndexOutOfRangeException is raised.
		if(id<0 || id>=_dic.Length)
			return null;

		return _dic[id];
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(GVipLevelConfig[] dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(GVipLevelConfig[] dic)
	{
		_dic=ObjectUtils.arrayPutAll(_dic,dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gVipLevel");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Keys are parsed with Convert.ToInt32; a key of 3 sets slot 3 to null and leaves the
			// array length unchanged, so later ids keep their positions.
			int id=Convert.ToInt32(keys[i]);

			if(id>=0 && id<_dic.Length)
				_dic[id]=null;
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static GVipLevelConfig[] getGDic()
	{
		return _dic;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		desc=stream.readUTF();

		finishLv=stream.readInt();

		id=stream.readInt();

		{
			int len1=stream.readLen();
			if(rewards==null || rewards.Length!=len1)
				rewards=new int[len1];
			int[] arr1=rewards;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		startLv=stream.readInt();

		// unlockPoints is read with readLong, matching the writeLong call on the write side.
		unlockPoints=stream.readLong();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeUTF(desc);

		stream.writeInt(finishLv);

		stream.writeInt(id);

		if(rewards!=null)
		{
			int[] arr1=rewards;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("rewards");
		}

		stream.writeInt(startLv);

		stream.writeLong(unlockPoints);

		stream.endWriteObj(_off);
	}
}
