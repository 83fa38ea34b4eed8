using System;
using ShineEngine;

/// <summary>
/// pvpMultipleRank表配置
/// </summary>
public class GPvpMultipleRankConfig:BaseConfig
{
	/// <summary>
	/// child func id
	/// </summary>
	public int childFuncID;

	/// <summary>
	/// constellation ids
	/// </summary>
	public int[] constellationIds;

	/// <summary>
	/// describe
	/// </summary>
	public string describe;

	/// <summary>
	/// icon
	/// </summary>
	public string icon;

	/// <summary>
	/// main func id
	/// </summary>
	public int mainFuncID;

	/// <summary>
	/// name
	/// </summary>
	public string name;

	/// <summary>
	/// organization standard score
	/// </summary>
	public int organizationStandardScore;

	/// <summary>
	/// score item id
	/// </summary>
	public int scoreItemId;

	/// <summary>
	/// select bg
	/// </summary>
	public string select_bg;

	/// <summary>
	/// 主功能id->子功能id(从小到大)
	/// </summary>
	public static IntObjectMap<SList<int>> FunctionMap=new IntObjectMap<SList<int>>();

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GPvpMultipleRankConfig> _dic=new LongObjectMap<GPvpMultipleRankConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GPvpMultipleRankConfig getG(int mainFuncID,int childFuncID)
	{
		return _dic.get((long)mainFuncID<<32 | (uint)childFuncID);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GPvpMultipleRankConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GPvpMultipleRankConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gPvpMultipleRank");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt64(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static LongObjectMap<GPvpMultipleRankConfig> getGDic()
	{
		return _dic;
	}

	/// <summary>
	/// 读完全部配置后(构造查询用的索引)
	/// </summary>
	public static void afterReadConfigAll()
	{
		FunctionMap=new IntObjectMap<SList<int>>();

		_dic.forEachValue(v=>
		{
			FunctionMap.computeIfAbsent(v.mainFuncID,k=>new SList<int>()).add(v.childFuncID);
		});

		FunctionMap.forEachValue(v=>v.sort());
	}

	/// <summary>
	/// 是否为多段排行的主功能
	/// </summary>
	public static bool isFunctionById(int functionID)
	{
		return FunctionMap.contains(functionID);
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		childFuncID=stream.readInt();

		{
			int len1=stream.readLen();
			if(constellationIds==null || constellationIds.Length!=len1)
				constellationIds=new int[len1];
			int[] arr1=constellationIds;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		describe=stream.readUTF();

		icon=stream.readUTF();

		mainFuncID=stream.readInt();

		name=stream.readUTF();

		organizationStandardScore=stream.readInt();

		scoreItemId=stream.readInt();

		select_bg=stream.readUTF();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(childFuncID);

		if(constellationIds!=null)
		{
			int[] arr1=constellationIds;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("constellationIds");
		}

		stream.writeUTF(describe);

		stream.writeUTF(icon);

		stream.writeInt(mainFuncID);

		stream.writeUTF(name);

		stream.writeInt(organizationStandardScore);

		stream.writeInt(scoreItemId);

		stream.writeUTF(select_bg);

		stream.endWriteObj(_off);
	}
}
