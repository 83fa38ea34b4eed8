/*
 * Holds one row of the npcBranchPlot table and a static map from id to row. toReadBytesFull fills
 * a row and toWriteBytesFull writes it back, and both visit the same fields in the same order, so
 * a change to one must be made in the other. setGDic replaces the map outright. addGDic merges new
 * rows into it and then deletes the keys listed for "gnpcBranchPlot". getG and getGDic read from
 * whichever map is current.
 */
using System;
using ShineEngine;

/// <summary>
/// npcBranchPlot表配置
/// </summary>
public class GNPCBranchPlotConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// anims
	/// </summary>
	public string[] anims;

	/// <summary>
	/// chapters
	/// </summary>
	public int[] chapters;

	/// <summary>
	/// character voice id
	/// </summary>
	public int characterVoiceId;

	/// <summary>
	/// favor exp
	/// </summary>
	public DIntData[] favorExp;

	/// <summary>
	/// favor reward
	/// </summary>
	public int[] favorReward;

	/// <summary>
	/// init anim
	/// </summary>
	public string initAnim;

	/// <summary>
	/// init favor
	/// </summary>
	public int initFavor;

	/// <summary>
	/// npc desc
	/// </summary>
	public string npcDesc;

	/// <summary>
	/// npc id
	/// </summary>
	public int npcId;

	/// <summary>
	/// npc name
	/// </summary>
	public string npcName;

	/// <summary>
	/// npc pic path
	/// </summary>
	public string npcPicPath;

	/// <summary>
	/// open conditions
	/// </summary>
	public int[] openConditions;

	/// <summary>
	/// priority
	/// </summary>
	public int priority;

	/// <summary>
	/// sound id
	/// </summary>
	public int[] soundId;

	/// <summary>
	/// spine path
	/// </summary>
	public string spinePath;

	/// <summary>
	/// summay id
	/// </summary>
	public int summayId;

	/// <summary>
	/// urge next season cost
	/// </summary>
	public DIntData urgeNextSeasonCost;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GNPCBranchPlotConfig> _dic=new IntObjectMap<GNPCBranchPlotConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GNPCBranchPlotConfig getG(int id)
	{
		// Looks up the id in the current map. Until setGDic or addGDic runs, this is the empty map
		// created with the field.
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GNPCBranchPlotConfig> dic)
	{
		// Swaps the reference rather than copying it, so the caller's map becomes the live one and
		// later addGDic calls change it in place.
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GNPCBranchPlotConfig> dic)
	{
		// The merge runs before the removals, so removal wins: a key that is both in dic and on
		// the removal list ends up absent.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gnpcBranchPlot");

		// A null array means this table has nothing to delete, and the merged rows stay as they
		// are.
		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Removal keys arrive as strings, and Convert.ToInt32 turns "42" into 42. A
			// non-numeric key throws FormatException, and any keys after it are not removed.
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static IntObjectMap<GNPCBranchPlotConfig> getGDic()
	{
		// Returns the live map itself, not a copy, so edits made through it change what getG sees.
		return _dic;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		// The value from startReadObj is handed back to endReadObj after the last field. Every
		// read in between must stay in the order that toWriteBytesFull writes the fields.
		int _off=stream.startReadObj();

		id=stream.readInt();

		{
			int len1=stream.readLen();
			// An existing array is reused when its length equals the incoming count and is
			// reallocated otherwise. A count of 0 gives an empty array, not null.
			if(anims==null || anims.Length!=len1)
				anims=new string[len1];
			string[] arr1=anims;
			for(int i1=0;i1<len1;++i1)
			{
				string val1;
				val1=stream.readUTF();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(chapters==null || chapters.Length!=len1)
				chapters=new int[len1];
			int[] arr1=chapters;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		characterVoiceId=stream.readInt();

		{
			int len1=stream.readLen();
			if(favorExp==null || favorExp.Length!=len1)
				favorExp=new DIntData[len1];
			DIntData[] arr1=favorExp;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				// Each element is a new DIntData even when the array itself is reused, so no
				// element keeps values from an earlier read.
				val1=new DIntData();
				val1.readBytesFull(stream);
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(favorReward==null || favorReward.Length!=len1)
				favorReward=new int[len1];
			int[] arr1=favorReward;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		initAnim=stream.readUTF();

		initFavor=stream.readInt();

		npcDesc=stream.readUTF();

		npcId=stream.readInt();

		npcName=stream.readUTF();

		npcPicPath=stream.readUTF();

		{
			int len1=stream.readLen();
			if(openConditions==null || openConditions.Length!=len1)
				openConditions=new int[len1];
			int[] arr1=openConditions;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		priority=stream.readInt();

		{
			int len1=stream.readLen();
			if(soundId==null || soundId.Length!=len1)
				soundId=new int[len1];
			int[] arr1=soundId;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		spinePath=stream.readUTF();

		summayId=stream.readInt();

		// This field always gets a new instance, whereas the arrays above may be reused.
		urgeNextSeasonCost=new DIntData();
		urgeNextSeasonCost.readBytesFull(stream);

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(id);

		// A null array is passed to nullObjError and nothing, not even a length, is written for
		// it. An empty array writes a length of 0.
		if(anims!=null)
		{
			string[] arr1=anims;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				string val1=arr1[i1];
				stream.writeUTF(val1);
			}
		}
		else
		{
			nullObjError("anims");
		}

		if(chapters!=null)
		{
			int[] arr1=chapters;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("chapters");
		}

		stream.writeInt(characterVoiceId);

		if(favorExp!=null)
		{
			DIntData[] arr1=favorExp;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				DIntData val1=arr1[i1];
				// Every entry is expected to be non-null. A null entry goes to nullObjError
				// instead of being written.
				if(val1!=null)
				{
					val1.writeBytesFull(stream);
				}
				else
				{
					nullObjError("favorExp");
				}
			}
		}
		else
		{
			nullObjError("favorExp");
		}

		if(favorReward!=null)
		{
			int[] arr1=favorReward;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("favorReward");
		}

		// The scalar fields follow in the same order in which toReadBytesFull reads them.
		stream.writeUTF(initAnim);

		stream.writeInt(initFavor);

		stream.writeUTF(npcDesc);

		stream.writeInt(npcId);

		stream.writeUTF(npcName);

		stream.writeUTF(npcPicPath);

		if(openConditions!=null)
		{
			int[] arr1=openConditions;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("openConditions");
		}

		stream.writeInt(priority);

		if(soundId!=null)
		{
			int[] arr1=soundId;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("soundId");
		}

		stream.writeUTF(spinePath);

		stream.writeInt(summayId);

		if(urgeNextSeasonCost!=null)
		{
			urgeNextSeasonCost.writeBytesFull(stream);
		}
		else
		{
			nullObjError("urgeNextSeasonCost");
		}

		// Closes the object opened by startWriteObj, using the value that call returned.
		stream.endWriteObj(_off);
	}
}
