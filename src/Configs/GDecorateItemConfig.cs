/*
 * Holds one row of the decorateItem table, covering purchase limits and cost, grid footprint and
 * default placement, click animation and audio, the attached NPC data and resource paths, with
 * rows kept by id in a static int map. Lookup, full replacement and incremental merge with key
 * removal work the same way as in the other tables here. toReadBytesFull and toWriteBytesFull walk
 * the 29 fields declared here in one fixed alphabetical order. Adding, removing or reordering a
 * field means changing both methods the same way, or every later field is read from the wrong
 * bytes.
 */
using System;
using ShineEngine;

/// <summary>
/// decorateItem表配置
/// </summary>
public class GDecorateItemConfig:BaseConfig
{
	/// <summary>
	/// anim time
	/// </summary>
	public int animTime;

	/// <summary>
	/// audio time
	/// </summary>
	public int audioTime;

	/// <summary>
	/// beautification
	/// </summary>
	public int beautification;

	/// <summary>
	/// buy count
	/// </summary>
	public int buyCount;

	/// <summary>
	/// buy limit
	/// </summary>
	public int buyLimit;

	/// <summary>
	/// can rotate
	/// </summary>
	public bool canRotate;

	/// <summary>
	/// click ani name
	/// </summary>
	public string clickAniName;

	/// <summary>
	/// click audio id
	/// </summary>
	public int clickAudioId;

	/// <summary>
	/// cost
	/// </summary>
	public DIntData cost;

	/// <summary>
	/// decorate type
	/// </summary>
	public int decorateType;

	/// <summary>
	/// default grid pos
	/// </summary>
	public int[][] defaultGridPos;

	/// <summary>
	/// default rotate
	/// </summary>
	public int[] defaultRotate;

	/// <summary>
	/// grid x
	/// </summary>
	public int gridX;

	/// <summary>
	/// grid y
	/// </summary>
	public int gridY;

	/// <summary>
	/// has effect
	/// </summary>
	public bool hasEffect;

	/// <summary>
	/// icon
	/// </summary>
	public string icon;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// item id
	/// </summary>
	public int itemId;

	/// <summary>
	/// npc dialog id
	/// </summary>
	public int npcDialogId;

	/// <summary>
	/// npc id
	/// </summary>
	public int npcId;

	/// <summary>
	/// npc pos
	/// </summary>
	public float[][] npcPos;

	/// <summary>
	/// prosperity
	/// </summary>
	public int prosperity;

	/// <summary>
	/// quality id
	/// </summary>
	public int qualityId;

	/// <summary>
	/// res path
	/// </summary>
	public string resPath;

	/// <summary>
	/// sell type
	/// </summary>
	public int sellType;

	/// <summary>
	/// skin type
	/// </summary>
	public int skinType;

	/// <summary>
	/// speak ids
	/// </summary>
	public int[] speakIds;

	/// <summary>
	/// transfer
	/// </summary>
	public DIntData transfer;

	/// <summary>
	/// tx time
	/// </summary>
	public int txTime;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GDecorateItemConfig> _dic=new IntObjectMap<GDecorateItemConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GDecorateItemConfig getG(int id)
	{
		// Before any table is set, the map is the empty one created with the class, so lookups
		// find no row.
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GDecorateItemConfig> dic)
	{
		// Replaces the map reference outright, so rows from earlier loads or incremental merges
		// are dropped.
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GDecorateItemConfig> dic)
	{
		_dic.putAll(dic);

		// Removal keys come from the config under this table's name and are applied only after the
		// merge.
		string[] keys=BaseC.config.getRemoveKeyArr("gDecorateItem");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Each key is parsed with Convert.ToInt32, which throws on a string that is not an
			// integer.
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static IntObjectMap<GDecorateItemConfig> getGDic()
	{
		return _dic;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		// The offset from startReadObj is passed to endReadObj at the end, and every read between
		// them must line up with a write in toWriteBytesFull.
		int _off=stream.startReadObj();

		animTime=stream.readInt();

		audioTime=stream.readInt();

		beautification=stream.readInt();

		buyCount=stream.readInt();

		buyLimit=stream.readInt();

		// Booleans use readBoolean to pair with writeBoolean; hasEffect further down follows the
		// same rule.
		canRotate=stream.readBoolean();

		clickAniName=stream.readUTF();

		clickAudioId=stream.readInt();

		// cost is always a new DIntData, never reused from an earlier read, and is filled from the
		// stream in place.
		cost=new DIntData();
		cost.readBytesFull(stream);

		decorateType=stream.readInt();

		{
			int len1=stream.readLen();
			// defaultGridPos is a jagged int array: the outer length, then for each row a length
			// and its values, so rows of different sizes round-trip, for example [[0,0],[1,0,2]].
			if(defaultGridPos==null || defaultGridPos.Length!=len1)
				defaultGridPos=new int[len1][];
			int[][] arr1=defaultGridPos;
			for(int i1=0;i1<len1;++i1)
			{
				int[] val1;
				int len2=stream.readLen();
				int[] arr2=new int[len2];
				for(int i2=0;i2<len2;++i2)
				{
					int val2;
					val2=stream.readInt();
					arr2[i2]=val2;
				}
				val1=arr2;
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(defaultRotate==null || defaultRotate.Length!=len1)
				defaultRotate=new int[len1];
			int[] arr1=defaultRotate;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		gridX=stream.readInt();

		gridY=stream.readInt();

		hasEffect=stream.readBoolean();

		icon=stream.readUTF();

		id=stream.readInt();

		itemId=stream.readInt();

		npcDialogId=stream.readInt();

		npcId=stream.readInt();

		{
			int len1=stream.readLen();
			// npcPos uses the same nested layout as defaultGridPos but with floats. The outer
			// array is reused on a matching length, and every inner row is new.
			if(npcPos==null || npcPos.Length!=len1)
				npcPos=new float[len1][];
			float[][] arr1=npcPos;
			for(int i1=0;i1<len1;++i1)
			{
				float[] val1;
				int len2=stream.readLen();
				float[] arr2=new float[len2];
				for(int i2=0;i2<len2;++i2)
				{
					float val2;
					val2=stream.readFloat();
					arr2[i2]=val2;
				}
				val1=arr2;
				arr1[i1]=val1;
			}
		}

		prosperity=stream.readInt();

		qualityId=stream.readInt();

		resPath=stream.readUTF();

		sellType=stream.readInt();

		skinType=stream.readInt();

		{
			int len1=stream.readLen();
			// speakIds is a flat int list: one length, then the values, with the array reused when
			// the length matches.
			if(speakIds==null || speakIds.Length!=len1)
				speakIds=new int[len1];
			int[] arr1=speakIds;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		// transfer, like cost, is a new DIntData on every read.
		transfer=new DIntData();
		transfer.readBytesFull(stream);

		txTime=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(animTime);

		stream.writeInt(audioTime);

		stream.writeInt(beautification);

		stream.writeInt(buyCount);

		stream.writeInt(buyLimit);

		stream.writeBoolean(canRotate);

		stream.writeUTF(clickAniName);

		stream.writeInt(clickAudioId);

		// A null cost writes no bytes for itself and calls nullObjError instead.
		if(cost!=null)
		{
			cost.writeBytesFull(stream);
		}
		else
		{
			nullObjError("cost");
		}

		stream.writeInt(decorateType);

		// Null is checked at both levels: a null outer array or any null row writes nothing for
		// itself and calls nullObjError.
		if(defaultGridPos!=null)
		{
			int[][] arr1=defaultGridPos;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int[] val1=arr1[i1];
				if(val1!=null)
				{
					int[] arr2=val1;
					stream.writeLen(arr2.Length);
					for(int i2=0,len2=arr2.Length;i2<len2;++i2)
					{
						int val2=arr2[i2];
						stream.writeInt(val2);
					}
				}
				else
				{
					nullObjError("defaultGridPos");
				}
			}
		}
		else
		{
			nullObjError("defaultGridPos");
		}

		if(defaultRotate!=null)
		{
			int[] arr1=defaultRotate;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("defaultRotate");
		}

		stream.writeInt(gridX);

		stream.writeInt(gridY);

		stream.writeBoolean(hasEffect);

		stream.writeUTF(icon);

		stream.writeInt(id);

		stream.writeInt(itemId);

		stream.writeInt(npcDialogId);

		stream.writeInt(npcId);

		// npcPos is written like defaultGridPos, but with writeFloat for each value.
		if(npcPos!=null)
		{
			float[][] arr1=npcPos;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float[] val1=arr1[i1];
				if(val1!=null)
				{
					float[] arr2=val1;
					stream.writeLen(arr2.Length);
					for(int i2=0,len2=arr2.Length;i2<len2;++i2)
					{
						float val2=arr2[i2];
						stream.writeFloat(val2);
					}
				}
				else
				{
					nullObjError("npcPos");
				}
			}
		}
		else
		{
			nullObjError("npcPos");
		}

		stream.writeInt(prosperity);

		stream.writeInt(qualityId);

		stream.writeUTF(resPath);

		stream.writeInt(sellType);

		stream.writeInt(skinType);

		if(speakIds!=null)
		{
			int[] arr1=speakIds;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("speakIds");
		}

		// transfer is handled like cost: it is written through writeBytesFull when present, and
		// otherwise nullObjError is called.
		if(transfer!=null)
		{
			transfer.writeBytesFull(stream);
		}
		else
		{
			nullObjError("transfer");
		}

		// txTime is the last field, matching the final read before endReadObj.
		stream.writeInt(txTime);

		stream.endWriteObj(_off);
	}
}
