/*
 * Holds one line of the dialog table, where one dialog id can have several lines that are told
 * apart by index. All lines sit in a static map keyed by id and index packed into one long. After
 * setGDic or addGDic fills that map, afterReadConfigAll builds a second map from each id to its
 * line with the smallest index. getG(id,index) reads the first map and getG(id) reads the second,
 * so getG(id) only reflects new data after afterReadConfigAll runs again. The read and write
 * methods move the fields in one shared fixed order.
 */
using System;
using ShineEngine;

/// <summary>
/// dialog表配置
/// </summary>
public class GDialogConfig:BaseConfig
{
	/// <summary>
	/// action
	/// </summary>
	public string action;

	/// <summary>
	/// action1
	/// </summary>
	public string action1;

	/// <summary>
	/// bg sprite bg
	/// </summary>
	public string[] bgSpriteBg;

	/// <summary>
	/// character voice id
	/// </summary>
	public int characterVoiceId;

	/// <summary>
	/// icon
	/// </summary>
	public string[] icon;

	/// <summary>
	/// icon name
	/// </summary>
	public string[] iconName;

	/// <summary>
	/// icon pre task ids
	/// </summary>
	public int[] iconPreTaskIDs;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// index
	/// </summary>
	public int index;

	/// <summary>
	/// is another out
	/// </summary>
	public bool isAnotherOut;

	/// <summary>
	/// is bg sprite bg continue
	/// </summary>
	public bool isBgSpriteBgContinue;

	/// <summary>
	/// is clear screen
	/// </summary>
	public int isClearScreen;

	/// <summary>
	/// is close stop
	/// </summary>
	public bool isCloseStop;

	/// <summary>
	/// is left
	/// </summary>
	public bool isLeft;

	/// <summary>
	/// is trans
	/// </summary>
	public bool isTrans;

	/// <summary>
	/// mail path
	/// </summary>
	public string mailPath;

	/// <summary>
	/// mail text
	/// </summary>
	public string mailText;

	/// <summary>
	/// man pos
	/// </summary>
	public float[] manPos;

	/// <summary>
	/// npc id
	/// </summary>
	public int npcID;

	/// <summary>
	/// path
	/// </summary>
	public string path;

	/// <summary>
	/// rotate npc id
	/// </summary>
	public int rotateNpcId;

	/// <summary>
	/// rotation
	/// </summary>
	public int rotation;

	/// <summary>
	/// talk
	/// </summary>
	public string talk;

	/// <summary>
	/// talk img scale
	/// </summary>
	public float[] talkImgScale;

	/// <summary>
	/// talk txt alignment
	/// </summary>
	public int talkTxtAlignment;

	/// <summary>
	/// talk txt font size
	/// </summary>
	public int talkTxtFontSize;

	/// <summary>
	/// talk txt width and height
	/// </summary>
	public float[] talkTxtWidthAndHeight;

	/// <summary>
	/// talkpos
	/// </summary>
	public float[] talkpos;

	/// <summary>
	/// task action id
	/// </summary>
	public int taskActionId;

	/// <summary>
	/// time
	/// </summary>
	public int time;

	/// <summary>
	/// tips type
	/// </summary>
	public int[] tipsType;

	/// <summary>
	/// id->index最小的一条
	/// </summary>
	private static IntObjectMap<GDialogConfig> _firstDic=new IntObjectMap<GDialogConfig>();

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GDialogConfig> _dic=new LongObjectMap<GDialogConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GDialogConfig getG(int id,int index)
	{
		// The id fills the high 32 bits and the index fills the low 32 bits. For example, id 5 and
		// index 2 give 5·2^32+2 = 21474836482. Casting index to uint keeps a negative index such
		// as -1 (0xFFFFFFFF) inside the low half instead of sign-extending over the id bits.
		return _dic.get((long)id<<32 | (uint)index);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GDialogConfig> dic)
	{
		// Adopts the caller's map itself as storage, so later addGDic calls mutate that same map.
		// _firstDic is left unchanged until afterReadConfigAll runs.
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GDialogConfig> dic)
	{
		// Incoming lines overwrite lines with the same packed key first. Removals are applied
		// after the merge, so a key in both ends up removed.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gDialog");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Removal keys must be the packed long written in decimal, not a bare dialog id. For
			// example, the line with id 5 and index 2 is removed by "21474836482".
			_dic.remove(Convert.ToInt64(keys[i]));
		}
	}

	/// <summary>
	/// 读完全部配置后(构造查询用的索引)
	/// </summary>
	public static void afterReadConfigAll()
	{
		// A fresh map is built on each call, so ids that have since left _dic do not linger from
		// an earlier run.
		_firstDic=new IntObjectMap<GDialogConfig>();

		_dic.forEachValue(v=>
		{
			GDialogConfig first=_firstDic.get(v.id);

			// Keeps the lowest index per id whatever order forEachValue visits the values in. For
			// id 7 with lines at index 3, 1 and 2, the line with index 1 wins. Two lines cannot
			// share both id and index, since they would share one packed key.
			if(first==null || v.index<first.index)
				_firstDic.put(v.id,v);
		});
	}

	/// <summary>
	/// 获取id的第一条(index最小)
	/// </summary>
	public static GDialogConfig getG(int id)
	{
		// This overload reads _firstDic, which stays empty until afterReadConfigAll has run at
		// least once.
		return _firstDic.get(id);
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// Base-class fields come first in the stream, ahead of every field of this class.
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		action=stream.readUTF();

		action1=stream.readUTF();

		{
			// A same-length array is refilled in place; any other length gets a new array. This
			// holds for every array field below.
			int len1=stream.readLen();
			if(bgSpriteBg==null || bgSpriteBg.Length!=len1)
				bgSpriteBg=new string[len1];
			string[] arr1=bgSpriteBg;
			for(int i1=0;i1<len1;++i1)
			{
				string val1;
				val1=stream.readUTF();
				arr1[i1]=val1;
			}
		}

		characterVoiceId=stream.readInt();

		{
			int len1=stream.readLen();
			if(icon==null || icon.Length!=len1)
				icon=new string[len1];
			string[] arr1=icon;
			for(int i1=0;i1<len1;++i1)
			{
				string val1;
				val1=stream.readUTF();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(iconName==null || iconName.Length!=len1)
				iconName=new string[len1];
			string[] arr1=iconName;
			for(int i1=0;i1<len1;++i1)
			{
				string val1;
				val1=stream.readUTF();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(iconPreTaskIDs==null || iconPreTaskIDs.Length!=len1)
				iconPreTaskIDs=new int[len1];
			int[] arr1=iconPreTaskIDs;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		id=stream.readInt();

		// index is read right after id. Together they form the key used by getG(id,index),
		// although this method places the row into no map.
		index=stream.readInt();

		isAnotherOut=stream.readBoolean();

		isBgSpriteBgContinue=stream.readBoolean();

		// isClearScreen travels as an int through readInt and writeInt, not as a boolean. Changing
		// its type would shift every later field in the stream.
		isClearScreen=stream.readInt();

		isCloseStop=stream.readBoolean();

		isLeft=stream.readBoolean();

		isTrans=stream.readBoolean();

		mailPath=stream.readUTF();

		mailText=stream.readUTF();

		{
			int len1=stream.readLen();
			if(manPos==null || manPos.Length!=len1)
				manPos=new float[len1];
			float[] arr1=manPos;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		npcID=stream.readInt();

		path=stream.readUTF();

		rotateNpcId=stream.readInt();

		rotation=stream.readInt();

		talk=stream.readUTF();

		{
			int len1=stream.readLen();
			if(talkImgScale==null || talkImgScale.Length!=len1)
				talkImgScale=new float[len1];
			float[] arr1=talkImgScale;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		talkTxtAlignment=stream.readInt();

		talkTxtFontSize=stream.readInt();

		{
			int len1=stream.readLen();
			if(talkTxtWidthAndHeight==null || talkTxtWidthAndHeight.Length!=len1)
				talkTxtWidthAndHeight=new float[len1];
			float[] arr1=talkTxtWidthAndHeight;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(talkpos==null || talkpos.Length!=len1)
				talkpos=new float[len1];
			float[] arr1=talkpos;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		taskActionId=stream.readInt();

		time=stream.readInt();

		{
			int len1=stream.readLen();
			if(tipsType==null || tipsType.Length!=len1)
				tipsType=new int[len1];
			int[] arr1=tipsType;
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

		stream.writeUTF(action);

		stream.writeUTF(action1);

		// A null array writes no length and no elements for this field; the outcome is left to
		// nullObjError. Every array field below follows the same pattern.
		if(bgSpriteBg!=null)
		{
			string[] arr1=bgSpriteBg;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				string val1=arr1[i1];
				stream.writeUTF(val1);
			}
		}
		else
		{
			nullObjError("bgSpriteBg");
		}

		stream.writeInt(characterVoiceId);

		if(icon!=null)
		{
			string[] arr1=icon;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				string val1=arr1[i1];
				stream.writeUTF(val1);
			}
		}
		else
		{
			nullObjError("icon");
		}

		if(iconName!=null)
		{
			string[] arr1=iconName;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				string val1=arr1[i1];
				stream.writeUTF(val1);
			}
		}
		else
		{
			nullObjError("iconName");
		}

		if(iconPreTaskIDs!=null)
		{
			int[] arr1=iconPreTaskIDs;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("iconPreTaskIDs");
		}

		// id and index are written in the same relative position where toReadBytesFull reads them;
		// any reordering must be made in both methods.
		stream.writeInt(id);

		stream.writeInt(index);

		stream.writeBoolean(isAnotherOut);

		stream.writeBoolean(isBgSpriteBgContinue);

		stream.writeInt(isClearScreen);

		stream.writeBoolean(isCloseStop);

		stream.writeBoolean(isLeft);

		stream.writeBoolean(isTrans);

		stream.writeUTF(mailPath);

		stream.writeUTF(mailText);

		if(manPos!=null)
		{
			float[] arr1=manPos;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("manPos");
		}

		stream.writeInt(npcID);

		stream.writeUTF(path);

		stream.writeInt(rotateNpcId);

		stream.writeInt(rotation);

		stream.writeUTF(talk);

		if(talkImgScale!=null)
		{
			float[] arr1=talkImgScale;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("talkImgScale");
		}

		stream.writeInt(talkTxtAlignment);

		stream.writeInt(talkTxtFontSize);

		if(talkTxtWidthAndHeight!=null)
		{
			float[] arr1=talkTxtWidthAndHeight;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("talkTxtWidthAndHeight");
		}

		if(talkpos!=null)
		{
			float[] arr1=talkpos;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("talkpos");
		}

		stream.writeInt(taskActionId);

		stream.writeInt(time);

		if(tipsType!=null)
		{
			int[] arr1=tipsType;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("tipsType");
		}

		// Closes the object opened by startWriteObj, handing back the value it returned.
		stream.endWriteObj(_off);
	}
}
