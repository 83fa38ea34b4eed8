/*
 * Holds one row of the npcBranchOption table, keyed by id in a static map that getG and getGDic
 * expose. setGDic swaps in a whole new map, while addGDic merges rows into the current one and
 * then deletes any keys the config service lists as removed. toReadBytesFull and toWriteBytesFull
 * move every field through the stream in the same fixed order, with each array written as a length
 * followed by its items. The derived class in namespace hotfix extends both methods by calling
 * them first and then appending its own block.
 */
using System;
using ShineEngine;

/// <summary>
/// npcBranchOption表配置
/// </summary>
public class GNPCBranchOptionConfig:BaseConfig
{
	/// <summary>
	/// cost
	/// </summary>
	public DIntData[] cost;

	/// <summary>
	/// emoji
	/// </summary>
	public string[] emoji;

	/// <summary>
	/// emoji txt
	/// </summary>
	public string[] emojiTxt;

	/// <summary>
	/// favorate
	/// </summary>
	public int[] favorate;

	/// <summary>
	/// gift pack npc id
	/// </summary>
	public int giftPackNpcId;

	/// <summary>
	/// gift pack spine anim name
	/// </summary>
	public string giftPackSpineAnimName;

	/// <summary>
	/// gift packstatic spine anim
	/// </summary>
	public string giftPackstaticSpineAnim;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// npc id
	/// </summary>
	public int npcId;

	/// <summary>
	/// option txt
	/// </summary>
	public string[] optionTxt;

	/// <summary>
	/// pivot
	/// </summary>
	public int pivot;

	/// <summary>
	/// prosperity
	/// </summary>
	public int[] prosperity;

	/// <summary>
	/// transfor dialog id
	/// </summary>
	public int[] transforDialogId;

	/// <summary>
	/// wardrobe ids
	/// </summary>
	public int[] wardrobeIds;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GNPCBranchOptionConfig> _dic=new IntObjectMap<GNPCBranchOptionConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GNPCBranchOptionConfig getG(int id)
	{
		// Reads from whichever map setGDic or addGDic last left in place.
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GNPCBranchOptionConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GNPCBranchOptionConfig> dic)
	{
		// Incoming rows overwrite existing ones with the same id. The removal pass that follows
		// runs on the merged map, so it also drops rows that were just added.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gnpcBranchOption");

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
	public static IntObjectMap<GNPCBranchOptionConfig> getGDic()
	{
		// Returns the live map, not a copy, so a caller that changes it also changes what getG
		// sees.
		return _dic;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		// Field order here must mirror toWriteBytesFull exactly. The stream has no field names, so
		// one swapped or skipped field misreads every field after it. The offset from startReadObj
		// is passed back to endReadObj.
		int _off=stream.startReadObj();

		{
			int len1=stream.readLen();
			// The array itself is reused when its length matches, but each element is a new
			// DIntData read from the stream, so old element objects are not refilled.
			if(cost==null || cost.Length!=len1)
				cost=new DIntData[len1];
			DIntData[] arr1=cost;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				val1=new DIntData();
				val1.readBytesFull(stream);
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(emoji==null || emoji.Length!=len1)
				emoji=new string[len1];
			string[] arr1=emoji;
			for(int i1=0;i1<len1;++i1)
			{
				string val1;
				val1=stream.readUTF();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(emojiTxt==null || emojiTxt.Length!=len1)
				emojiTxt=new string[len1];
			string[] arr1=emojiTxt;
			for(int i1=0;i1<len1;++i1)
			{
				string val1;
				val1=stream.readUTF();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(favorate==null || favorate.Length!=len1)
				favorate=new int[len1];
			int[] arr1=favorate;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		giftPackNpcId=stream.readInt();

		giftPackSpineAnimName=stream.readUTF();

		giftPackstaticSpineAnim=stream.readUTF();

		id=stream.readInt();

		npcId=stream.readInt();

		{
			int len1=stream.readLen();
			if(optionTxt==null || optionTxt.Length!=len1)
				optionTxt=new string[len1];
			string[] arr1=optionTxt;
			for(int i1=0;i1<len1;++i1)
			{
				string val1;
				val1=stream.readUTF();
				arr1[i1]=val1;
			}
		}

		pivot=stream.readInt();

		{
			int len1=stream.readLen();
			if(prosperity==null || prosperity.Length!=len1)
				prosperity=new int[len1];
			int[] arr1=prosperity;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(transforDialogId==null || transforDialogId.Length!=len1)
				transforDialogId=new int[len1];
			int[] arr1=transforDialogId;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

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

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		// A null cost array writes no length. A null element writes nothing in its slot. Both
		// cases are reported through nullObjError with the field name.
		if(cost!=null)
		{
			DIntData[] arr1=cost;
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
					nullObjError("cost");
				}
			}
		}
		else
		{
			nullObjError("cost");
		}

		if(emoji!=null)
		{
			string[] arr1=emoji;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				string val1=arr1[i1];
				stream.writeUTF(val1);
			}
		}
		else
		{
			nullObjError("emoji");
		}

		if(emojiTxt!=null)
		{
			string[] arr1=emojiTxt;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				string val1=arr1[i1];
				stream.writeUTF(val1);
			}
		}
		else
		{
			nullObjError("emojiTxt");
		}

		if(favorate!=null)
		{
			int[] arr1=favorate;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("favorate");
		}

		// Plain int and string fields sit between the arrays with no length prefix, in the same
		// positions toReadBytesFull reads them.
		stream.writeInt(giftPackNpcId);

		stream.writeUTF(giftPackSpineAnimName);

		stream.writeUTF(giftPackstaticSpineAnim);

		stream.writeInt(id);

		stream.writeInt(npcId);

		if(optionTxt!=null)
		{
			string[] arr1=optionTxt;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				string val1=arr1[i1];
				stream.writeUTF(val1);
			}
		}
		else
		{
			nullObjError("optionTxt");
		}

		stream.writeInt(pivot);

		if(prosperity!=null)
		{
			int[] arr1=prosperity;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("prosperity");
		}

		if(transforDialogId!=null)
		{
			int[] arr1=transforDialogId;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("transforDialogId");
		}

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

		// Closes the block opened by startWriteObj, using the position it returned.
		stream.endWriteObj(_off);
	}
}
