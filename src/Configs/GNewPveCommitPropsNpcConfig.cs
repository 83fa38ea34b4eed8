/*
 * Keeps NPC rows of one config table in a static map whose long key packs functionId and npcId,
 * and moves each row to and from a byte stream in a fixed field order. setGDic swaps in a whole
 * table. addGDic merges a batch, then removes the keys the config source lists as removed for this
 * table. Fields are read positionally, so toReadBytesFull and toWriteBytesFull must list the same
 * fields in the same order and with the same types.
 */
using System;
using ShineEngine;

/// <summary>
/// newPveCommitPropsNpc表配置
/// </summary>
public class GNewPveCommitPropsNpcConfig:BaseConfig
{
	/// <summary>
	/// npc id
	/// </summary>
	public int npcId;

	/// <summary>
	/// function id
	/// </summary>
	public int functionId;

	/// <summary>
	/// commit props id
	/// </summary>
	public int commitPropsId;

	/// <summary>
	/// game npc id
	/// </summary>
	public int gameNpcId;

	/// <summary>
	/// npc anchore pos
	/// </summary>
	public float[] npcAnchorePos;

	/// <summary>
	/// npc idle anim
	/// </summary>
	public string npcIdleAnim;

	/// <summary>
	/// npc interactive anims
	/// </summary>
	public string[] npcInteractiveAnims;

	/// <summary>
	/// npc interactive talk
	/// </summary>
	public string[] npcInteractiveTalk;

	/// <summary>
	/// npc reward anim
	/// </summary>
	public string npcRewardAnim;

	/// <summary>
	/// npc reward talk
	/// </summary>
	public string npcRewardTalk;

	/// <summary>
	/// npc scale
	/// </summary>
	public float[] npcScale;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GNewPveCommitPropsNpcConfig> _dic=new LongObjectMap<GNewPveCommitPropsNpcConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GNewPveCommitPropsNpcConfig getG(int functionId,int npcId)
	{
		// functionId fills the upper 32 bits, and npcId fills the lower 32. npcId is cast to uint
		// so a negative value does not sign-extend over the upper bits. Example: functionId 3 and
		// npcId 5 give 3*2^32+5 = 12884901893, while npcId -1 gives low bits 0xFFFFFFFF with the
		// high part still 3.
		return _dic.get((long)functionId<<32 | (uint)npcId);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GNewPveCommitPropsNpcConfig> dic)
	{
		// Stores the caller's map object, not a copy.
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GNewPveCommitPropsNpcConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gNewPveCommitPropsNpc");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Removal keys must be the packed long, e.g. "12884901893" for functionId 3 and npcId
			// 5, not a bare npcId; Convert.ToInt64 throws on a non-numeric string.
			_dic.remove(Convert.ToInt64(keys[i]));
		}
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		// npcId is read before functionId, the reverse of getG's parameter order; this order
		// follows toWriteBytesFull, not the key layout.
		npcId=stream.readInt();

		functionId=stream.readInt();

		commitPropsId=stream.readInt();

		gameNpcId=stream.readInt();

		{
			int len1=stream.readLen();
			// An existing array is reused when the incoming length equals the stored one; every
			// slot is then overwritten, so no stale values remain.
			if(npcAnchorePos==null || npcAnchorePos.Length!=len1)
				npcAnchorePos=new float[len1];
			float[] arr1=npcAnchorePos;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		npcIdleAnim=stream.readUTF();

		{
			int len1=stream.readLen();
			// The same reuse rule applies to the string arrays; each element is replaced by a
			// freshly read string.
			if(npcInteractiveAnims==null || npcInteractiveAnims.Length!=len1)
				npcInteractiveAnims=new string[len1];
			string[] arr1=npcInteractiveAnims;
			for(int i1=0;i1<len1;++i1)
			{
				string val1;
				val1=stream.readUTF();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(npcInteractiveTalk==null || npcInteractiveTalk.Length!=len1)
				npcInteractiveTalk=new string[len1];
			string[] arr1=npcInteractiveTalk;
			for(int i1=0;i1<len1;++i1)
			{
				string val1;
				val1=stream.readUTF();
				arr1[i1]=val1;
			}
		}

		npcRewardAnim=stream.readUTF();

		npcRewardTalk=stream.readUTF();

		{
			int len1=stream.readLen();
			if(npcScale==null || npcScale.Length!=len1)
				npcScale=new float[len1];
			float[] arr1=npcScale;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		// The offset from startReadObj is handed back here after the last field.
		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(npcId);

		stream.writeInt(functionId);

		stream.writeInt(commitPropsId);

		stream.writeInt(gameNpcId);

		// Each null array goes to nullObjError with its field name in place of a length and
		// elements.
		if(npcAnchorePos!=null)
		{
			float[] arr1=npcAnchorePos;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("npcAnchorePos");
		}

		stream.writeUTF(npcIdleAnim);

		if(npcInteractiveAnims!=null)
		{
			string[] arr1=npcInteractiveAnims;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				string val1=arr1[i1];
				stream.writeUTF(val1);
			}
		}
		else
		{
			nullObjError("npcInteractiveAnims");
		}

		if(npcInteractiveTalk!=null)
		{
			string[] arr1=npcInteractiveTalk;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				string val1=arr1[i1];
				stream.writeUTF(val1);
			}
		}
		else
		{
			nullObjError("npcInteractiveTalk");
		}

		stream.writeUTF(npcRewardAnim);

		stream.writeUTF(npcRewardTalk);

		if(npcScale!=null)
		{
			float[] arr1=npcScale;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("npcScale");
		}

		// Closes the object with the offset from startWriteObj after the last field.
		stream.endWriteObj(_off);
	}
}
