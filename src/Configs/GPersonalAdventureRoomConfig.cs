using System;
using ShineEngine;

/// <summary>
/// personalAdventureRoom表配置
/// </summary>
public class GPersonalAdventureRoomConfig:BaseConfig
{
	/// <summary>
	/// base cd
	/// </summary>
	public int baseCD;

	/// <summary>
	/// base currency
	/// </summary>
	public int baseCurrency;

	/// <summary>
	/// big icon
	/// </summary>
	public string bigIcon;

	/// <summary>
	/// blur bg
	/// </summary>
	public string blurBg;

	/// <summary>
	/// build id
	/// </summary>
	public int[] buildId;

	/// <summary>
	/// bundle hotfix info id
	/// </summary>
	public int bundleHotfixInfoID;

	/// <summary>
	/// camera position
	/// </summary>
	public float[] cameraPosition;

	/// <summary>
	/// currency type
	/// </summary>
	public int currencyType;

	/// <summary>
	/// dinner party act id
	/// </summary>
	public int dinnerPartyActId;

	/// <summary>
	/// dinner party start time
	/// </summary>
	public string dinnerPartyStartTime;

	/// <summary>
	/// dinner party start time t
	/// </summary>
	public TimeExpression dinnerPartyStartTimeT;

	/// <summary>
	/// furniture ids
	/// </summary>
	public int[] furnitureIds;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// level coin
	/// </summary>
	public int[] levelCoin;

	/// <summary>
	/// name
	/// </summary>
	public string name;

	/// <summary>
	/// open
	/// </summary>
	public bool open;

	/// <summary>
	/// room id
	/// </summary>
	public int roomId;

	/// <summary>
	/// unlock level
	/// </summary>
	public int unlockLevel;

	/// <summary>
	/// unlock room id
	/// </summary>
	public int unlockRoomId;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GPersonalAdventureRoomConfig> _dic=new IntObjectMap<GPersonalAdventureRoomConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GPersonalAdventureRoomConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GPersonalAdventureRoomConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GPersonalAdventureRoomConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gPersonalAdventureRoom");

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
	public static IntObjectMap<GPersonalAdventureRoomConfig> getGDic()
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

		baseCD=stream.readInt();

		baseCurrency=stream.readInt();

		bigIcon=stream.readUTF();

		blurBg=stream.readUTF();

		{
			int len1=stream.readLen();
			if(buildId==null || buildId.Length!=len1)
				buildId=new int[len1];
			int[] arr1=buildId;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		bundleHotfixInfoID=stream.readInt();

		{
			int len1=stream.readLen();
			if(cameraPosition==null || cameraPosition.Length!=len1)
				cameraPosition=new float[len1];
			float[] arr1=cameraPosition;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		currencyType=stream.readInt();

		dinnerPartyActId=stream.readInt();

		dinnerPartyStartTime=stream.readUTF();

		{
			int len1=stream.readLen();
			if(furnitureIds==null || furnitureIds.Length!=len1)
				furnitureIds=new int[len1];
			int[] arr1=furnitureIds;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		id=stream.readInt();

		{
			int len1=stream.readLen();
			if(levelCoin==null || levelCoin.Length!=len1)
				levelCoin=new int[len1];
			int[] arr1=levelCoin;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		name=stream.readUTF();

		open=stream.readBoolean();

		roomId=stream.readInt();

		unlockLevel=stream.readInt();

		unlockRoomId=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(baseCD);

		stream.writeInt(baseCurrency);

		stream.writeUTF(bigIcon);

		stream.writeUTF(blurBg);

		if(buildId!=null)
		{
			int[] arr1=buildId;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("buildId");
		}

		stream.writeInt(bundleHotfixInfoID);

		if(cameraPosition!=null)
		{
			float[] arr1=cameraPosition;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("cameraPosition");
		}

		stream.writeInt(currencyType);

		stream.writeInt(dinnerPartyActId);

		stream.writeUTF(dinnerPartyStartTime);

		if(furnitureIds!=null)
		{
			int[] arr1=furnitureIds;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("furnitureIds");
		}

		stream.writeInt(id);

		if(levelCoin!=null)
		{
			int[] arr1=levelCoin;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("levelCoin");
		}

		stream.writeUTF(name);

		stream.writeBoolean(open);

		stream.writeInt(roomId);

		stream.writeInt(unlockLevel);

		stream.writeInt(unlockRoomId);

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读完后构造派生字段
	/// </summary>
	protected override void afterRead()
	{
		base.afterRead();

		dinnerPartyStartTimeT=new TimeExpression(dinnerPartyStartTime);
	}
}
