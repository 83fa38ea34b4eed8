/*
 * Holds one row of the dinner-party task table and keeps every loaded row in a static map keyed by
 * id. toReadBytesFull fills a row and toWriteBytesFull serializes it, and both must visit the
 * fields in the same order, so adding or moving a field means changing both together. The static
 * map is either replaced wholesale by setGDic or patched by addGDic. getG and getGDic read
 * whichever map is current at call time.
 */
using System;
using ShineEngine;

/// <summary>
/// dinnerPartyTask表配置
/// </summary>
public class GDinnerPartyTaskConfig:BaseConfig
{
	/// <summary>
	/// args
	/// </summary>
	public int[] args;

	/// <summary>
	/// building id2s
	/// </summary>
	public int[] buildingID2s;

	/// <summary>
	/// camera pos
	/// </summary>
	public float[] cameraPos;

	/// <summary>
	/// complete actions
	/// </summary>
	public int[][][] completeActions;

	/// <summary>
	/// cost star
	/// </summary>
	public long[] costStar;

	/// <summary>
	/// describe
	/// </summary>
	public string describe;

	/// <summary>
	/// finish score
	/// </summary>
	public int finishScore;

	/// <summary>
	/// icon
	/// </summary>
	public string icon;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// position
	/// </summary>
	public float[] position;

	/// <summary>
	/// pre task ids
	/// </summary>
	public int[] preTaskIDs;

	/// <summary>
	/// reward
	/// </summary>
	public int[] reward;

	/// <summary>
	/// task action id
	/// </summary>
	public int[] taskActionId;

	/// <summary>
	/// task type
	/// </summary>
	public int taskType;

	/// <summary>
	/// unlock item group id
	/// </summary>
	public int[] unlockItemGroupID;

	/// <summary>
	/// npc animation
	/// </summary>
	public int npcAnimation;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GDinnerPartyTaskConfig> _dic=new IntObjectMap<GDinnerPartyTaskConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GDinnerPartyTaskConfig getG(int id)
	{
		// Looks up the map held at call time, so a row removed by addGDic, or absent from a map
		// installed by setGDic, is no longer reachable here.
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GDinnerPartyTaskConfig> dic)
	{
		// Swaps in the caller's map by reference, so later addGDic calls mutate that same object,
		// and any map returned earlier by getGDic is no longer the live one.
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GDinnerPartyTaskConfig> dic)
	{
		// Merges the incoming rows first and only then applies removals, so an id that is both in
		// dic and in the removal list ends up absent.
		_dic.putAll(dic);

		// A null result means this table has nothing to delete.
		string[] keys=BaseC.config.getRemoveKeyArr("gDinnerPartyTask");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Removal keys arrive as strings, so "42" becomes 42. A non-numeric entry makes
			// Convert.ToInt32 throw FormatException, leaving the rows merged but the removals only
			// partly applied.
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static IntObjectMap<GDinnerPartyTaskConfig> getGDic()
	{
		// Returns the live map, not a copy, so callers see later addGDic changes and can alter the
		// table directly.
		return _dic;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The base part is read first, mirroring toWriteBytesFull, which writes the base part
		// first.
		base.toReadBytesFull(stream);

		// The offset returned here is handed back to endReadObj at the end, bracketing this
		// object's fields.
		int _off=stream.startReadObj();

		{
			int len1=stream.readLen();
			// An existing array of the same length is reused and overwritten in place; otherwise a
			// new one is allocated. A zero length therefore yields an empty array rather than
			// null.
			if(args==null || args.Length!=len1)
				args=new int[len1];
			int[] arr1=args;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(buildingID2s==null || buildingID2s.Length!=len1)
				buildingID2s=new int[len1];
			int[] arr1=buildingID2s;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(cameraPos==null || cameraPos.Length!=len1)
				cameraPos=new float[len1];
			float[] arr1=cameraPos;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		{
			// Three-level jagged array: a count of outer entries, then for each entry a count of
			// lists, then for each list a count of ints followed by the ints. Only the outer array
			// is reused; every inner array is allocated fresh. For example, the sequence 1, 2, 1,
			// 7, 2, 8, 9 reads as one entry holding [7] and [8, 9].
			int len1=stream.readLen();
			if(completeActions==null || completeActions.Length!=len1)
				completeActions=new int[len1][][];
			int[][][] arr1=completeActions;
			for(int i1=0;i1<len1;++i1)
			{
				int[][] val1;
				int len2=stream.readLen();
				int[][] arr2=new int[len2][];
				for(int i2=0;i2<len2;++i2)
				{
					int[] val2;
					int len3=stream.readLen();
					int[] arr3=new int[len3];
					for(int i3=0;i3<len3;++i3)
					{
						int val3;
						val3=stream.readInt();
						arr3[i3]=val3;
					}
					val2=arr3;
					arr2[i2]=val2;
				}
				val1=arr2;
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(costStar==null || costStar.Length!=len1)
				costStar=new long[len1];
			long[] arr1=costStar;
			for(int i1=0;i1<len1;++i1)
			{
				long val1;
				val1=stream.readLong();
				arr1[i1]=val1;
			}
		}

		// Scalar and string fields follow the writer's fixed order, and reading them out of order
		// would shift every later value.
		describe=stream.readUTF();

		finishScore=stream.readInt();

		icon=stream.readUTF();

		id=stream.readInt();

		{
			int len1=stream.readLen();
			if(position==null || position.Length!=len1)
				position=new float[len1];
			float[] arr1=position;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(preTaskIDs==null || preTaskIDs.Length!=len1)
				preTaskIDs=new int[len1];
			int[] arr1=preTaskIDs;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(reward==null || reward.Length!=len1)
				reward=new int[len1];
			int[] arr1=reward;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(taskActionId==null || taskActionId.Length!=len1)
				taskActionId=new int[len1];
			int[] arr1=taskActionId;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		taskType=stream.readInt();

		{
			int len1=stream.readLen();
			if(unlockItemGroupID==null || unlockItemGroupID.Length!=len1)
				unlockItemGroupID=new int[len1];
			int[] arr1=unlockItemGroupID;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		npcAnimation=stream.readInt();

		// Closes the bracket opened by startReadObj, using the saved offset.
		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		// Each array is written as its length followed by its elements, matching the
		// readLen-then-loop shape in toReadBytesFull. A null array goes to nullObjError instead of
		// being written.
		if(args!=null)
		{
			int[] arr1=args;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("args");
		}

		if(buildingID2s!=null)
		{
			int[] arr1=buildingID2s;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("buildingID2s");
		}

		if(cameraPos!=null)
		{
			float[] arr1=cameraPos;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("cameraPos");
		}

		// Nulls are checked at all three levels, and a null at any depth reports the same field
		// name, completeActions.
		if(completeActions!=null)
		{
			int[][][] arr1=completeActions;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int[][] val1=arr1[i1];
				if(val1!=null)
				{
					int[][] arr2=val1;
					stream.writeLen(arr2.Length);
					for(int i2=0,len2=arr2.Length;i2<len2;++i2)
					{
						int[] val2=arr2[i2];
						if(val2!=null)
						{
							int[] arr3=val2;
							stream.writeLen(arr3.Length);
							for(int i3=0,len3=arr3.Length;i3<len3;++i3)
							{
								int val3=arr3[i3];
								stream.writeInt(val3);
							}
						}
						else
						{
							nullObjError("completeActions");
						}
					}
				}
				else
				{
					nullObjError("completeActions");
				}
			}
		}
		else
		{
			nullObjError("completeActions");
		}

		if(costStar!=null)
		{
			long[] arr1=costStar;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				long val1=arr1[i1];
				stream.writeLong(val1);
			}
		}
		else
		{
			nullObjError("costStar");
		}

		stream.writeUTF(describe);

		stream.writeInt(finishScore);

		stream.writeUTF(icon);

		stream.writeInt(id);

		if(position!=null)
		{
			float[] arr1=position;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("position");
		}

		if(preTaskIDs!=null)
		{
			int[] arr1=preTaskIDs;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("preTaskIDs");
		}

		if(reward!=null)
		{
			int[] arr1=reward;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("reward");
		}

		if(taskActionId!=null)
		{
			int[] arr1=taskActionId;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("taskActionId");
		}

		stream.writeInt(taskType);

		if(unlockItemGroupID!=null)
		{
			int[] arr1=unlockItemGroupID;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("unlockItemGroupID");
		}

		stream.writeInt(npcAnimation);

		// Pairs with startWriteObj, using the offset saved at the start.
		stream.endWriteObj(_off);
	}
}
