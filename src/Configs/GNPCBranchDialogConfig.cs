using System;
using ShineEngine;

/// <summary>
/// npcBranchDialog表配置
/// </summary>
public class GNPCBranchDialogConfig:BaseConfig
{
	/// <summary>
	/// bg texture path
	/// </summary>
	public string bgTexturePath;

	/// <summary>
	/// character voice id
	/// </summary>
	public int characterVoiceId;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// index
	/// </summary>
	public int index;

	/// <summary>
	/// is flip
	/// </summary>
	public bool isFlip;

	/// <summary>
	/// npc id
	/// </summary>
	public int npcID;

	/// <summary>
	/// option id
	/// </summary>
	public int optionId;

	/// <summary>
	/// post effect
	/// </summary>
	public DIntData[] postEffect;

	/// <summary>
	/// show favor
	/// </summary>
	public bool showFavor;

	/// <summary>
	/// slot index
	/// </summary>
	public int slotIndex;

	/// <summary>
	/// sound id
	/// </summary>
	public int soundId;

	/// <summary>
	/// spine anim name
	/// </summary>
	public string spineAnimName;

	/// <summary>
	/// static spine anim
	/// </summary>
	public string staticSpineAnim;

	/// <summary>
	/// talk
	/// </summary>
	public string talk;

	/// <summary>
	/// tips texture
	/// </summary>
	public string tipsTexture;

	/// <summary>
	/// transfor effect
	/// </summary>
	public int transforEffect;

	/// <summary>
	/// vibrate
	/// </summary>
	public bool vibrate;

	/// <summary>
	/// wardrobe ids
	/// </summary>
	public int[] wardrobeIds;

	/// <summary>
	/// wechat id
	/// </summary>
	public int wechatId;

	/// <summary>
	/// 选项id->对话id
	/// </summary>
	private static IntIntMap _optionDic=new IntIntMap();

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GNPCBranchDialogConfig> _dic=new LongObjectMap<GNPCBranchDialogConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GNPCBranchDialogConfig getG(int id,int index)
	{
		return _dic.get((long)id<<32 | (uint)index);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GNPCBranchDialogConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GNPCBranchDialogConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gnpcBranchDialog");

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
	public static LongObjectMap<GNPCBranchDialogConfig> getGDic()
	{
		return _dic;
	}

	/// <summary>
	/// 读完全部配置后(构造查询用的索引)
	/// </summary>
	public static void afterReadConfigAll()
	{
		_optionDic=new IntIntMap();

		_dic.forEachValue(v=>
		{
			if(v.optionId>0 && !_optionDic.contains(v.optionId))
				_optionDic.put(v.optionId,v.id);
		});
	}

	/// <summary>
	/// 按选项id取所在对话id(没有为0)
	/// </summary>
	public static int getDialogIdByOptionId(int optionId)
	{
		return _optionDic.getOrDefault(optionId,0);
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		bgTexturePath=stream.readUTF();

		characterVoiceId=stream.readInt();

		id=stream.readInt();

		index=stream.readInt();

		isFlip=stream.readBoolean();

		npcID=stream.readInt();

		optionId=stream.readInt();

		{
			int len1=stream.readLen();
			if(postEffect==null || postEffect.Length!=len1)
				postEffect=new DIntData[len1];
			DIntData[] arr1=postEffect;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				val1=new DIntData();
				val1.readBytesFull(stream);
				arr1[i1]=val1;
			}
		}

		showFavor=stream.readBoolean();

		slotIndex=stream.readInt();

		soundId=stream.readInt();

		spineAnimName=stream.readUTF();

		staticSpineAnim=stream.readUTF();

		talk=stream.readUTF();

		tipsTexture=stream.readUTF();

		transforEffect=stream.readInt();

		vibrate=stream.readBoolean();

		{
			int len1=stream.readLen();
			if(wardrobeIds==null || wardrobeIds.Length!=len1)
				wardrobeIds=new int[len1];
			int[] arr1=wardrobeIds;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		wechatId=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeUTF(bgTexturePath);

		stream.writeInt(characterVoiceId);

		stream.writeInt(id);

		stream.writeInt(index);

		stream.writeBoolean(isFlip);

		stream.writeInt(npcID);

		stream.writeInt(optionId);

		if(postEffect!=null)
		{
			DIntData[] arr1=postEffect;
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
					nullObjError("postEffect");
				}
			}
		}
		else
		{
			nullObjError("postEffect");
		}

		stream.writeBoolean(showFavor);

		stream.writeInt(slotIndex);

		stream.writeInt(soundId);

		stream.writeUTF(spineAnimName);

		stream.writeUTF(staticSpineAnim);

		stream.writeUTF(talk);

		stream.writeUTF(tipsTexture);

		stream.writeInt(transforEffect);

		stream.writeBoolean(vibrate);

		if(wardrobeIds!=null)
		{
			int[] arr1=wardrobeIds;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("wardrobeIds");
		}

		stream.writeInt(wechatId);

		stream.endWriteObj(_off);
	}
}
