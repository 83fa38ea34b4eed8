using System;
using ShineEngine;

/// <summary>
/// battlePassProMain表配置
/// </summary>
public class GBattlePassProMainConfig:BaseConfig
{
	/// <summary>
	/// diamond loop box icon
	/// </summary>
	public string diamondLoopBoxIcon;

	/// <summary>
	/// free loop box icon
	/// </summary>
	public string freeLoopBoxIcon;

	/// <summary>
	/// gold loop box icon
	/// </summary>
	public string goldLoopBoxIcon;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// recommend auto open cd
	/// </summary>
	public long recommendAutoOpenCD;

	/// <summary>
	/// recommend auto open num
	/// </summary>
	public int recommendAutoOpenNum;

	/// <summary>
	/// shop auto open cd
	/// </summary>
	public long shopAutoOpenCD;

	/// <summary>
	/// shop auto open num
	/// </summary>
	public int shopAutoOpenNum;

	/// <summary>
	/// vip1 has add card
	/// </summary>
	public bool vip1HasAddCard;

	/// <summary>
	/// vip1 pack id
	/// </summary>
	public int vip1PackId;

	/// <summary>
	/// vip1 show item
	/// </summary>
	public int vip1ShowItem;

	/// <summary>
	/// vip1to3 pack id
	/// </summary>
	public int vip1to3PackId;

	/// <summary>
	/// vip2 has add card
	/// </summary>
	public bool vip2HasAddCard;

	/// <summary>
	/// vip2 pack id
	/// </summary>
	public int vip2PackId;

	/// <summary>
	/// vip2 show item
	/// </summary>
	public int vip2ShowItem;

	/// <summary>
	/// vip2to3 pack id
	/// </summary>
	public int vip2to3PackId;

	/// <summary>
	/// vip3 has add card
	/// </summary>
	public bool vip3HasAddCard;

	/// <summary>
	/// vip3 pack id
	/// </summary>
	public int vip3PackId;

	/// <summary>
	/// vip3 show item
	/// </summary>
	public int vip3ShowItem;

	/// <summary>
	/// vip3harvest num
	/// </summary>
	public int vip3harvestNum;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GBattlePassProMainConfig> _dic=new IntObjectMap<GBattlePassProMainConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GBattlePassProMainConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GBattlePassProMainConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GBattlePassProMainConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gBattlePassProMain");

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
	public static IntObjectMap<GBattlePassProMainConfig> getGDic()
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

		diamondLoopBoxIcon=stream.readUTF();

		freeLoopBoxIcon=stream.readUTF();

		goldLoopBoxIcon=stream.readUTF();

		id=stream.readInt();

		recommendAutoOpenCD=stream.readLong();

		recommendAutoOpenNum=stream.readInt();

		shopAutoOpenCD=stream.readLong();

		shopAutoOpenNum=stream.readInt();

		vip1HasAddCard=stream.readBoolean();

		vip1PackId=stream.readInt();

		vip1ShowItem=stream.readInt();

		vip1to3PackId=stream.readInt();

		vip2HasAddCard=stream.readBoolean();

		vip2PackId=stream.readInt();

		vip2ShowItem=stream.readInt();

		vip2to3PackId=stream.readInt();

		vip3HasAddCard=stream.readBoolean();

		vip3PackId=stream.readInt();

		vip3ShowItem=stream.readInt();

		vip3harvestNum=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeUTF(diamondLoopBoxIcon);

		stream.writeUTF(freeLoopBoxIcon);

		stream.writeUTF(goldLoopBoxIcon);

		stream.writeInt(id);

		stream.writeLong(recommendAutoOpenCD);

		stream.writeInt(recommendAutoOpenNum);

		stream.writeLong(shopAutoOpenCD);

		stream.writeInt(shopAutoOpenNum);

		stream.writeBoolean(vip1HasAddCard);

		stream.writeInt(vip1PackId);

		stream.writeInt(vip1ShowItem);

		stream.writeInt(vip1to3PackId);

		stream.writeBoolean(vip2HasAddCard);

		stream.writeInt(vip2PackId);

		stream.writeInt(vip2ShowItem);

		stream.writeInt(vip2to3PackId);

		stream.writeBoolean(vip3HasAddCard);

		stream.writeInt(vip3PackId);

		stream.writeInt(vip3ShowItem);

		stream.writeInt(vip3harvestNum);

		stream.endWriteObj(_off);
	}
}
