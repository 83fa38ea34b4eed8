using System;
using ShineEngine;

/// <summary>
/// forestAdventureLevel表配置
/// </summary>
public class GForestAdventureLevelConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// card back res
	/// </summary>
	public string cardBackRes;

	/// <summary>
	/// card front res
	/// </summary>
	public string cardFrontRes;

	/// <summary>
	/// level id
	/// </summary>
	public int levelId;

	/// <summary>
	/// level res
	/// </summary>
	public string levelRes;

	/// <summary>
	/// level type
	/// </summary>
	public int levelType;

	/// <summary>
	/// resurrection num
	/// </summary>
	public int resurrectionNum;

	/// <summary>
	/// reward
	/// </summary>
	public DIntData[] reward;

	/// <summary>
	/// show monster
	/// </summary>
	public bool showMonster;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GForestAdventureLevelConfig> _dic=new IntObjectMap<GForestAdventureLevelConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GForestAdventureLevelConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GForestAdventureLevelConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GForestAdventureLevelConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gForestAdventureLevel");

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

		cardBackRes=stream.readUTF();

		cardFrontRes=stream.readUTF();

		levelId=stream.readInt();

		levelRes=stream.readUTF();

		levelType=stream.readInt();

		resurrectionNum=stream.readInt();

		{
			int len1=stream.readLen();
			if(reward==null || reward.Length!=len1)
				reward=new DIntData[len1];
			DIntData[] arr1=reward;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				val1=new DIntData();
				val1.readBytesFull(stream);
				arr1[i1]=val1;
			}
		}

		showMonster=stream.readBoolean();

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

		stream.writeUTF(cardBackRes);

		stream.writeUTF(cardFrontRes);

		stream.writeInt(levelId);

		stream.writeUTF(levelRes);

		stream.writeInt(levelType);

		stream.writeInt(resurrectionNum);

		if(reward!=null)
		{
			DIntData[] arr1=reward;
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
					nullObjError("reward");
				}
			}
		}
		else
		{
			nullObjError("reward");
		}

		stream.writeBoolean(showMonster);

		stream.endWriteObj(_off);
	}
}
