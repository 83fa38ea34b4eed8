using System;
using ShineEngine;

/// <summary>
/// adCampaignKeyword表配置
/// </summary>
public class GAdCampaignKeywordConfig:BaseConfig
{
	/// <summary>
	/// active create date
	/// </summary>
	public string activeCreateDate;

	/// <summary>
	/// active create date t
	/// </summary>
	public TimeExpression activeCreateDateT;

	/// <summary>
	/// after trigger levels
	/// </summary>
	public int[] afterTriggerLevels;

	/// <summary>
	/// continuous levels
	/// </summary>
	public int continuousLevels;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// is start game
	/// </summary>
	public int isStartGame;

	/// <summary>
	/// keyword
	/// </summary>
	public string keyword;

	/// <summary>
	/// nightmare type
	/// </summary>
	public int nightmareType;

	/// <summary>
	/// param
	/// </summary>
	public int param;

	/// <summary>
	/// sub game func id
	/// </summary>
	public int subGameFuncId;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static GAdCampaignKeywordConfig[] _dic=new GAdCampaignKeywordConfig[0];

	/// <summary>
	/// 获取
	/// </summary>
	public static GAdCampaignKeywordConfig getG(int id)
	{
		if(id<0 || id>=_dic.Length)
			return null;

		return _dic[id];
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(GAdCampaignKeywordConfig[] dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(GAdCampaignKeywordConfig[] dic)
	{
		_dic=ObjectUtils.arrayPutAll(_dic,dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gAdCampaignKeyword");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			int id=Convert.ToInt32(keys[i]);

			if(id>=0 && id<_dic.Length)
				_dic[id]=null;
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static GAdCampaignKeywordConfig[] getGDic()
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

		activeCreateDate=stream.readUTF();

		{
			int len1=stream.readLen();
			if(afterTriggerLevels==null || afterTriggerLevels.Length!=len1)
				afterTriggerLevels=new int[len1];
			int[] arr1=afterTriggerLevels;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		continuousLevels=stream.readInt();

		id=stream.readInt();

		isStartGame=stream.readInt();

		keyword=stream.readUTF();

		nightmareType=stream.readInt();

		param=stream.readInt();

		subGameFuncId=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeUTF(activeCreateDate);

		if(afterTriggerLevels!=null)
		{
			int[] arr1=afterTriggerLevels;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("afterTriggerLevels");
		}

		stream.writeInt(continuousLevels);

		stream.writeInt(id);

		stream.writeInt(isStartGame);

		stream.writeUTF(keyword);

		stream.writeInt(nightmareType);

		stream.writeInt(param);

		stream.writeInt(subGameFuncId);

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读完后构造派生字段
	/// </summary>
	protected override void afterRead()
	{
		base.afterRead();

		activeCreateDateT=new TimeExpression(activeCreateDate);
	}
}
