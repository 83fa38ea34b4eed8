/*
 * Holds rows of the excavateMazeMain table keyed by abnType and functionId packed into one long,
 * and derives from them a ScoreSectionTool index for each abnType. Once the rows map is final (via
 * setGDic or addGDic), afterReadConfigAll must run to rebuild that index from every row's
 * scoreSectionRewards. GetScoreSectionTool then serves lookups from the rebuilt index.
 * Serialization writes and reads the fields in one fixed order, including nested arrays and a
 * DIntData.
 */
using System;
using ShineEngine;

/// <summary>
/// excavateMazeMain表配置
/// </summary>
public class GExcavateMazeMainConfig:BaseConfig
{
	/// <summary>
	/// function id
	/// </summary>
	public int functionId;

	/// <summary>
	/// abn type
	/// </summary>
	public int abnType;

	/// <summary>
	/// actvity open dialog
	/// </summary>
	public int actvityOpenDialog;

	/// <summary>
	/// add phy enter level
	/// </summary>
	public bool addPhyEnterLevel;

	/// <summary>
	/// box spine
	/// </summary>
	public string boxSpine;

	/// <summary>
	/// box spine open
	/// </summary>
	public string boxSpineOpen;

	/// <summary>
	/// cell count
	/// </summary>
	public int cellCount;

	/// <summary>
	/// cell path
	/// </summary>
	public string cellPath;

	/// <summary>
	/// energy cost
	/// </summary>
	public int[] energyCost;

	/// <summary>
	/// energy currency
	/// </summary>
	public int energyCurrency;

	/// <summary>
	/// energy progress reward
	/// </summary>
	public int[][] energyProgressReward;

	/// <summary>
	/// map size
	/// </summary>
	public DIntData mapSize;

	/// <summary>
	/// props
	/// </summary>
	public int[] props;

	/// <summary>
	/// score section rewards
	/// </summary>
	public int[][] scoreSectionRewards;

	/// <summary>
	/// ab测试类型->分数段工具
	/// </summary>
	private static IntObjectMap<ScoreSectionTool> _abnToolDic=new IntObjectMap<ScoreSectionTool>();

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GExcavateMazeMainConfig> _dic=new LongObjectMap<GExcavateMazeMainConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GExcavateMazeMainConfig getG(int abnType,int functionId)
	{
		// abnType fills the high 32 bits and functionId the low 32; for example, abnType 2 and
		// functionId 5 give 2<<32|5 = 8589934597. The uint cast stops a negative functionId from
		// sign-extending: -1 would otherwise become all ones and erase abnType.
		return _dic.get((long)abnType<<32 | (uint)functionId);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GExcavateMazeMainConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GExcavateMazeMainConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gExcavateMazeMain");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Removal keys here must be the packed long written in decimal, not a bare functionId.
			_dic.remove(Convert.ToInt64(keys[i]));
		}
	}

	/// <summary>
	/// 读完全部配置后(构造查询用的索引)
	/// </summary>
	public static void afterReadConfigAll()
	{
		// A fresh map is built on each call, so groups from rows removed since the last call do
		// not linger.
		_abnToolDic=new IntObjectMap<ScoreSectionTool>();

		_dic.forEachValue(v=>
		{
			// Rows sharing an abnType feed one tool, and each row is registered under its
			// functionId with its scoreSectionRewards.
			_abnToolDic.computeIfAbsent(v.abnType,k=>new ScoreSectionTool()).InitOneConfig(v.functionId,v.scoreSectionRewards);
		});

		// Each tool is finalized only after all rows have been added to it.
		_abnToolDic.forEachValue(v=>v.MakeSectionTool());
	}

	/// <summary>
	/// 获取ab测试类型的分数段工具(没有该类型时为空工具)
	/// </summary>
	public static ScoreSectionTool GetScoreSectionTool(int abnType)
	{
		ScoreSectionTool re=_abnToolDic.get(abnType);

		// An unknown abnType yields a new empty tool rather than null, so callers need no null
		// check; the returned tool is not stored.
		if(re==null)
			return new ScoreSectionTool();

		return re;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		functionId=stream.readInt();

		abnType=stream.readInt();

		actvityOpenDialog=stream.readInt();

		addPhyEnterLevel=stream.readBoolean();

		boxSpine=stream.readUTF();

		boxSpineOpen=stream.readUTF();

		cellCount=stream.readInt();

		cellPath=stream.readUTF();

		{
			int len1=stream.readLen();
			if(energyCost==null || energyCost.Length!=len1)
				energyCost=new int[len1];
			int[] arr1=energyCost;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		energyCurrency=stream.readInt();

		{
			int len1=stream.readLen();
			// The outer array is reused when its length matches, but each inner row is always
			// freshly allocated, so inner arrays held elsewhere are never overwritten.
			if(energyProgressReward==null || energyProgressReward.Length!=len1)
				energyProgressReward=new int[len1][];
			int[][] arr1=energyProgressReward;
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

		// mapSize is always replaced with a new object rather than read into the existing one.
		mapSize=new DIntData();
		mapSize.readBytesFull(stream);

		{
			int len1=stream.readLen();
			if(props==null || props.Length!=len1)
				props=new int[len1];
			int[] arr1=props;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			// scoreSectionRewards is read last, and each of its rows is what afterReadConfigAll
			// later hands to InitOneConfig.
			if(scoreSectionRewards==null || scoreSectionRewards.Length!=len1)
				scoreSectionRewards=new int[len1][];
			int[][] arr1=scoreSectionRewards;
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

		// The write order mirrors toReadBytesFull field for field; changing one side alone
		// misreads every row.
		stream.writeInt(functionId);

		stream.writeInt(abnType);

		stream.writeInt(actvityOpenDialog);

		stream.writeBoolean(addPhyEnterLevel);

		stream.writeUTF(boxSpine);

		stream.writeUTF(boxSpineOpen);

		stream.writeInt(cellCount);

		stream.writeUTF(cellPath);

		if(energyCost!=null)
		{
			int[] arr1=energyCost;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("energyCost");
		}

		stream.writeInt(energyCurrency);

		if(energyProgressReward!=null)
		{
			int[][] arr1=energyProgressReward;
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
					nullObjError("energyProgressReward");
				}
			}
		}
		else
		{
			nullObjError("energyProgressReward");
		}

		if(mapSize!=null)
		{
			mapSize.writeBytesFull(stream);
		}
		else
		{
			nullObjError("mapSize");
		}

		if(props!=null)
		{
			int[] arr1=props;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("props");
		}

		// Each inner row is written as its own length followed by its ints, matching the nested
		// read loop.
		if(scoreSectionRewards!=null)
		{
			int[][] arr1=scoreSectionRewards;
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
					nullObjError("scoreSectionRewards");
				}
			}
		}
		else
		{
			nullObjError("scoreSectionRewards");
		}

		stream.endWriteObj(_off);
	}
}
