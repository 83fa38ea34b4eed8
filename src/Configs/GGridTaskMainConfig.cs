/*
 * Holds one row of the gGridTaskMain table and a static, id-keyed map of loaded rows. setGDic
 * replaces the map, addGDic merges into it, getG reads it per id and getGDic exposes it whole.
 * toReadBytesFull and toWriteBytesFull share one fixed field order: gift rewards, id, item id,
 * score reward entries, then title.
 */
using System;
using ShineEngine;

/// <summary>
/// gridTaskMain表配置
/// </summary>
public class GGridTaskMainConfig:BaseConfig
{
	/// <summary>
	/// gift rewards
	/// </summary>
	public int[] giftRewards;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// item id
	/// </summary>
	public int itemID;

	/// <summary>
	/// score rewards
	/// </summary>
	public DIntData[] scoreRewards;

	/// <summary>
	/// title
	/// </summary>
	public string title;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GGridTaskMainConfig> _dic=new IntObjectMap<GGridTaskMainConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GGridTaskMainConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GGridTaskMainConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GGridTaskMainConfig> dic)
	{
		// The merge happens before removal, so an id both supplied here and listed under
		// gGridTaskMain for removal ends up absent; a non-numeric removal key makes
		// Convert.ToInt32 throw after the merge.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gGridTaskMain");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static IntObjectMap<GGridTaskMainConfig> getGDic()
	{
		// Returns the live map itself rather than a copy, so changes made through it affect getG
		// and later addGDic calls.
		return _dic;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		{
			int len1=stream.readLen();
			if(giftRewards==null || giftRewards.Length!=len1)
				giftRewards=new int[len1];
			int[] arr1=giftRewards;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		id=stream.readInt();

		itemID=stream.readInt();

		{
			int len1=stream.readLen();
			if(scoreRewards==null || scoreRewards.Length!=len1)
				scoreRewards=new DIntData[len1];
			DIntData[] arr1=scoreRewards;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				// Each entry is a new DIntData read through its own readBytesFull, so a reused
				// array never keeps entry objects from an earlier read.
				val1=new DIntData();
				val1.readBytesFull(stream);
				arr1[i1]=val1;
			}
		}

		title=stream.readUTF();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		// The write order here must mirror toReadBytesFull; changing one side without the other
		// misreads every later field.
		if(giftRewards!=null)
		{
			int[] arr1=giftRewards;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("giftRewards");
		}

		stream.writeInt(id);

		stream.writeInt(itemID);

		if(scoreRewards!=null)
		{
			DIntData[] arr1=scoreRewards;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				DIntData val1=arr1[i1];
				if(val1!=null)
				{
					val1.writeBytesFull(stream);
				}
				else
				{
					nullObjError("scoreRewards");
				}
			}
		}
		else
		{
			nullObjError("scoreRewards");
		}

		stream.writeUTF(title);

		stream.endWriteObj(_off);
	}
}
