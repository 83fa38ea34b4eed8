using System;
using ShineEngine;

/// <summary>
/// miniGameMain表配置
/// </summary>
public class GMiniGameMainConfig:BaseConfig
{
	/// <summary>
	/// charge gift
	/// </summary>
	public DIntData chargeGift;

	/// <summary>
	/// energy auto max
	/// </summary>
	public int energyAutoMax;

	/// <summary>
	/// energy auto time
	/// </summary>
	public int energyAutoTime;

	/// <summary>
	/// energy item id
	/// </summary>
	public int energyItemId;

	/// <summary>
	/// energy price
	/// </summary>
	public DIntData energyPrice;

	/// <summary>
	/// game items
	/// </summary>
	public DIntData[] gameItems;

	/// <summary>
	/// grand pic
	/// </summary>
	public string grandPic;

	/// <summary>
	/// grand pic2
	/// </summary>
	public string grandPic2;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// join rank icon
	/// </summary>
	public string joinRankIcon;

	/// <summary>
	/// join show bg
	/// </summary>
	public string joinShowBg;

	/// <summary>
	/// join show bg move
	/// </summary>
	public bool joinShowBgMove;

	/// <summary>
	/// join show player
	/// </summary>
	public string joinShowPlayer;

	/// <summary>
	/// join show point diffcult
	/// </summary>
	public string joinShowPointDiffcult;

	/// <summary>
	/// join show point not pass
	/// </summary>
	public string joinShowPointNotPass;

	/// <summary>
	/// join show point pass
	/// </summary>
	public string joinShowPointPass;

	/// <summary>
	/// join show title name
	/// </summary>
	public string joinShowTitleName;

	/// <summary>
	/// join uigift use type
	/// </summary>
	public int joinUIGiftUseType;

	/// <summary>
	/// level max
	/// </summary>
	public int levelMax;

	/// <summary>
	/// loop level end
	/// </summary>
	public int loopLevelEnd;

	/// <summary>
	/// loop level start
	/// </summary>
	public int loopLevelStart;

	/// <summary>
	/// show recharge
	/// </summary>
	public bool showRecharge;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GMiniGameMainConfig> _dic=new IntObjectMap<GMiniGameMainConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GMiniGameMainConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GMiniGameMainConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GMiniGameMainConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gMiniGameMain");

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
	public static IntObjectMap<GMiniGameMainConfig> getGDic()
	{
		return _dic;
	}

	/// <summary>
	/// 玩法第几个道具(从1起,对应gameItems)的物品id(没有为0)
	/// </summary>
	public static int GetPropItemId(int functionId,int useType)
	{
		GMiniGameMainConfig config=getG(functionId);

		if(config==null || useType<1 || useType>config.gameItems.Length)
			return 0;

		return config.gameItems[useType-1].value;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		chargeGift=new DIntData();
		chargeGift.readBytesFull(stream);

		energyAutoMax=stream.readInt();

		energyAutoTime=stream.readInt();

		energyItemId=stream.readInt();

		energyPrice=new DIntData();
		energyPrice.readBytesFull(stream);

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

		grandPic=stream.readUTF();

		grandPic2=stream.readUTF();

		id=stream.readInt();

		joinRankIcon=stream.readUTF();

		joinShowBg=stream.readUTF();

		joinShowBgMove=stream.readBoolean();

		joinShowPlayer=stream.readUTF();

		joinShowPointDiffcult=stream.readUTF();

		joinShowPointNotPass=stream.readUTF();

		joinShowPointPass=stream.readUTF();

		joinShowTitleName=stream.readUTF();

		joinUIGiftUseType=stream.readInt();

		levelMax=stream.readInt();

		loopLevelEnd=stream.readInt();

		loopLevelStart=stream.readInt();

		showRecharge=stream.readBoolean();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		if(chargeGift!=null)
		{
			chargeGift.writeBytesFull(stream);
		}
		else
		{
			nullObjError("chargeGift");
		}

		stream.writeInt(energyAutoMax);

		stream.writeInt(energyAutoTime);

		stream.writeInt(energyItemId);

		if(energyPrice!=null)
		{
			energyPrice.writeBytesFull(stream);
		}
		else
		{
			nullObjError("energyPrice");
		}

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

		stream.writeUTF(grandPic);

		stream.writeUTF(grandPic2);

		stream.writeInt(id);

		stream.writeUTF(joinRankIcon);

		stream.writeUTF(joinShowBg);

		stream.writeBoolean(joinShowBgMove);

		stream.writeUTF(joinShowPlayer);

		stream.writeUTF(joinShowPointDiffcult);

		stream.writeUTF(joinShowPointNotPass);

		stream.writeUTF(joinShowPointPass);

		stream.writeUTF(joinShowTitleName);

		stream.writeInt(joinUIGiftUseType);

		stream.writeInt(levelMax);

		stream.writeInt(loopLevelEnd);

		stream.writeInt(loopLevelStart);

		stream.writeBoolean(showRecharge);

		stream.endWriteObj(_off);
	}
}
