using System;
using ShineEngine;

/// <summary>
/// multiCoreMain表配置
/// </summary>
public class GMultiCoreMainConfig:BaseConfig
{
	/// <summary>
	/// game items
	/// </summary>
	public DIntData[] gameItems;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// level failed max
	/// </summary>
	public float levelFailedMax;

	/// <summary>
	/// level failed min
	/// </summary>
	public float levelFailedMin;

	/// <summary>
	/// level level enter rate2
	/// </summary>
	public float levelLevelEnterRate2;

	/// <summary>
	/// level level enter rate3
	/// </summary>
	public float levelLevelEnterRate3;

	/// <summary>
	/// level level enter rate4
	/// </summary>
	public float levelLevelEnterRate4;

	/// <summary>
	/// level max
	/// </summary>
	public int levelMax;

	/// <summary>
	/// level success max
	/// </summary>
	public float levelSuccessMax;

	/// <summary>
	/// level success min
	/// </summary>
	public float levelSuccessMin;

	/// <summary>
	/// loop end
	/// </summary>
	public int loopEnd;

	/// <summary>
	/// loop max
	/// </summary>
	public int loopMax;

	/// <summary>
	/// loop start
	/// </summary>
	public int loopStart;

	/// <summary>
	/// questionnaire reward
	/// </summary>
	public int questionnaireReward;

	/// <summary>
	/// questionnaire url
	/// </summary>
	public string questionnaireUrl;

	/// <summary>
	/// setting icon
	/// </summary>
	public string settingIcon;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GMultiCoreMainConfig> _dic=new IntObjectMap<GMultiCoreMainConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GMultiCoreMainConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GMultiCoreMainConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GMultiCoreMainConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gMultiCoreMain");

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
	public static IntObjectMap<GMultiCoreMainConfig> getGDic()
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

		{
			int len1=stream.readLen();
			if(gameItems==null || gameItems.Length!=len1)
				gameItems=new DIntData[len1];
			DIntData[] arr1=gameItems;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				val1=new DIntData();
				val1.readBytesFull(stream);
				arr1[i1]=val1;
			}
		}

		id=stream.readInt();

		levelFailedMax=stream.readFloat();

		levelFailedMin=stream.readFloat();

		levelLevelEnterRate2=stream.readFloat();

		levelLevelEnterRate3=stream.readFloat();

		levelLevelEnterRate4=stream.readFloat();

		levelMax=stream.readInt();

		levelSuccessMax=stream.readFloat();

		levelSuccessMin=stream.readFloat();

		loopEnd=stream.readInt();

		loopMax=stream.readInt();

		loopStart=stream.readInt();

		questionnaireReward=stream.readInt();

		questionnaireUrl=stream.readUTF();

		settingIcon=stream.readUTF();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		if(gameItems!=null)
		{
			DIntData[] arr1=gameItems;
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
					nullObjError("gameItems");
				}
			}
		}
		else
		{
			nullObjError("gameItems");
		}

		stream.writeInt(id);

		stream.writeFloat(levelFailedMax);

		stream.writeFloat(levelFailedMin);

		stream.writeFloat(levelLevelEnterRate2);

		stream.writeFloat(levelLevelEnterRate3);

		stream.writeFloat(levelLevelEnterRate4);

		stream.writeInt(levelMax);

		stream.writeFloat(levelSuccessMax);

		stream.writeFloat(levelSuccessMin);

		stream.writeInt(loopEnd);

		stream.writeInt(loopMax);

		stream.writeInt(loopStart);

		stream.writeInt(questionnaireReward);

		stream.writeUTF(questionnaireUrl);

		stream.writeUTF(settingIcon);

		stream.endWriteObj(_off);
	}
}
