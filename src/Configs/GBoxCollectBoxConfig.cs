/*
 * Holds one row of the boxCollectBox table, including two DIntData values and a jagged
 * levelRewards table, and indexes rows by functionId and id packed into one long. Rows enter a
 * static LongObjectMap through setGDic or addGDic and are fetched with getG. GetReward answers a
 * level lookup from the row's levelRewards once the row has been read. Reading and writing mirror
 * each other field by field, and nested DIntData values are serialized in place by their own
 * readBytesFull and writeBytesFull.
 */
using System;
using ShineEngine;

/// <summary>
/// boxCollectBox表配置
/// </summary>
public class GBoxCollectBoxConfig:BaseConfig
{
	/// <summary>
	/// function id
	/// </summary>
	public int functionId;

	/// <summary>
	/// decay factor
	/// </summary>
	public DIntData decayFactor;

	/// <summary>
	/// forbid num
	/// </summary>
	public int forbidNum;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// item id
	/// </summary>
	public int itemId;

	/// <summary>
	/// level
	/// </summary>
	public int level;

	/// <summary>
	/// open cd
	/// </summary>
	public long openCD;

	/// <summary>
	/// open cost
	/// </summary>
	public DIntData openCost;

	/// <summary>
	/// spine name
	/// </summary>
	public string spineName;

	/// <summary>
	/// weight
	/// </summary>
	public int weight;

	/// <summary>
	/// winst weight
	/// </summary>
	public int winstWeight;

	/// <summary>
	/// level rewards
	/// </summary>
	public int[][] levelRewards;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GBoxCollectBoxConfig> _dic=new LongObjectMap<GBoxCollectBoxConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GBoxCollectBoxConfig getG(int functionId,int id)
	{
		// functionId takes the high 32 bits and id the low 32. The uint cast zero-extends id, so a
		// negative id cannot set the high bits. Example: functionId 2, id 7 gives 2<<32 + 7 =
		// 8589934599, while id -1 fills the low half with 4294967295.
		return _dic.get((long)functionId<<32 | (uint)id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GBoxCollectBoxConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GBoxCollectBoxConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gBoxCollectBox");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Removal strings must be the packed long value, not the bare id, or they will not
			// match any key.
			_dic.remove(Convert.ToInt64(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static LongObjectMap<GBoxCollectBoxConfig> getGDic()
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

		functionId=stream.readInt();

		// A new DIntData is created on every read rather than refilled, so code still holding the
		// previous object keeps the old data.
		decayFactor=new DIntData();
		decayFactor.readBytesFull(stream);

		forbidNum=stream.readInt();

		id=stream.readInt();

		itemId=stream.readInt();

		level=stream.readInt();

		openCD=stream.readLong();

		openCost=new DIntData();
		openCost.readBytesFull(stream);

		spineName=stream.readUTF();

		weight=stream.readInt();

		winstWeight=stream.readInt();

		{
			int len1=stream.readLen();
			// Only the outer array is reused when the count matches. Each inner row is freshly
			// allocated with its own length from the stream, so rows may differ in length.
			if(levelRewards==null || levelRewards.Length!=len1)
				levelRewards=new int[len1][];
			int[][] arr1=levelRewards;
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

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(functionId);

		if(decayFactor!=null)
		{
			decayFactor.writeBytesFull(stream);
		}
		else
		{
			nullObjError("decayFactor");
		}

		stream.writeInt(forbidNum);

		stream.writeInt(id);

		stream.writeInt(itemId);

		stream.writeInt(level);

		stream.writeLong(openCD);

		if(openCost!=null)
		{
			openCost.writeBytesFull(stream);
		}
		else
		{
			nullObjError("openCost");
		}

		stream.writeUTF(spineName);

		stream.writeInt(weight);

		stream.writeInt(winstWeight);

		if(levelRewards!=null)
		{
			int[][] arr1=levelRewards;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int[] val1=arr1[i1];
				// A null inner row writes nothing for that slot and is reported under the outer
				// field name, so the message does not say which row was null.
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
					nullObjError("levelRewards");
				}
			}
		}
		else
		{
			nullObjError("levelRewards");
		}

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 按玩家等级取奖励id(levelRewards为[最低等级,奖励id];没有为-1)
	/// </summary>
	public int GetReward(int level)
	{
		// Uses this row's levelRewards as last filled by toReadBytesFull; LevelSectionUtils does
		// the lookup itself.
		return LevelSectionUtils.getValue(levelRewards,level);
	}
}
