using System;
using ShineEngine;

/// <summary>
/// function表配置
/// </summary>
public class GFunctionConfig:FunctionConfig
{
	/// <summary>
	/// back ground tex
	/// </summary>
	public string backGroundTex;

	/// <summary>
	/// bundle hotfix info id
	/// </summary>
	public int bundleHotfixInfoID;

	/// <summary>
	/// desc
	/// </summary>
	public string desc;

	/// <summary>
	/// draw icon
	/// </summary>
	public string drawIcon;

	/// <summary>
	/// fun event group ids
	/// </summary>
	public int[] funEventGroupIDs;

	/// <summary>
	/// fun event group idset
	/// </summary>
	public IntList funEventGroupIDSet;

	/// <summary>
	/// need login open
	/// </summary>
	public bool needLoginOpen;

	/// <summary>
	/// relation ids
	/// </summary>
	public int[] relationIDs;

	/// <summary>
	/// relation ids set
	/// </summary>
	public IntSet relationIDsSet;

	/// <summary>
	/// shop back ground tex
	/// </summary>
	public string shopBackGroundTex;

	/// <summary>
	/// show in lobby
	/// </summary>
	public bool showInLobby;

	/// <summary>
	/// show in right
	/// </summary>
	public bool showInRight;

	/// <summary>
	/// show title
	/// </summary>
	public string showTitle;

	/// <summary>
	/// sort index
	/// </summary>
	public int sortIndex;

	/// <summary>
	/// start icon
	/// </summary>
	public string startIcon;

	/// <summary>
	/// main id
	/// </summary>
	public int mainID;

	/// <summary>
	/// show wind
	/// </summary>
	public bool showWind;

	/// <summary>
	/// 解锁时弹窗的功能id(按id排)
	/// </summary>
	private static IntList _showWindList=new IntList();

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GFunctionConfig> _dic=new IntObjectMap<GFunctionConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GFunctionConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GFunctionConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GFunctionConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gFunction");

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
	public static IntObjectMap<GFunctionConfig> getGDic()
	{
		return _dic;
	}

	/// <summary>
	/// 读完全部配置后(构造查询用的索引)
	/// </summary>
	public static void afterReadConfigAll()
	{
		_showWindList=new IntList();

		IntList keys=_dic.getSortedKeyList();

		for(int i=0,len=keys.size();i<len;++i)
		{
			if(_dic.get(keys.get(i)).showWind)
				_showWindList.add(keys.get(i));
		}
	}

	/// <summary>
	/// 功能还原为主功能id(mainID大于0时为主功能,否则本身)
	/// </summary>
	public static int getFunRevertMainID(int functionID)
	{
		GFunctionConfig config=getG(functionID);

		if(config==null || config.mainID<=0)
			return functionID;

		return config.mainID;
	}

	/// <summary>
	/// 获取主功能配置
	/// </summary>
	public static GFunctionConfig getMaster(int functionID)
	{
		return getG(getFunRevertMainID(functionID));
	}

	/// <summary>
	/// 获取解锁时弹窗的功能id
	/// </summary>
	public static IntList getShowWindList()
	{
		return _showWindList;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		backGroundTex=stream.readUTF();

		bundleHotfixInfoID=stream.readInt();

		desc=stream.readUTF();

		drawIcon=stream.readUTF();

		{
			int len1=stream.readLen();
			if(funEventGroupIDs==null || funEventGroupIDs.Length!=len1)
				funEventGroupIDs=new int[len1];
			int[] arr1=funEventGroupIDs;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		needLoginOpen=stream.readBoolean();

		{
			int len1=stream.readLen();
			if(relationIDs==null || relationIDs.Length!=len1)
				relationIDs=new int[len1];
			int[] arr1=relationIDs;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		shopBackGroundTex=stream.readUTF();

		showInLobby=stream.readBoolean();

		showInRight=stream.readBoolean();

		showTitle=stream.readUTF();

		sortIndex=stream.readInt();

		startIcon=stream.readUTF();

		mainID=stream.readInt();

		showWind=stream.readBoolean();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeUTF(backGroundTex);

		stream.writeInt(bundleHotfixInfoID);

		stream.writeUTF(desc);

		stream.writeUTF(drawIcon);

		if(funEventGroupIDs!=null)
		{
			int[] arr1=funEventGroupIDs;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("funEventGroupIDs");
		}

		stream.writeBoolean(needLoginOpen);

		if(relationIDs!=null)
		{
			int[] arr1=relationIDs;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("relationIDs");
		}

		stream.writeUTF(shopBackGroundTex);

		stream.writeBoolean(showInLobby);

		stream.writeBoolean(showInRight);

		stream.writeUTF(showTitle);

		stream.writeInt(sortIndex);

		stream.writeUTF(startIcon);

		stream.writeInt(mainID);

		stream.writeBoolean(showWind);

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读完后构造派生字段
	/// </summary>
	protected override void afterRead()
	{
		base.afterRead();

		funEventGroupIDSet=new IntList();
		funEventGroupIDSet.addArr(funEventGroupIDs);
		relationIDsSet=new IntSet();
		relationIDsSet.addAll(relationIDs);
	}
}
