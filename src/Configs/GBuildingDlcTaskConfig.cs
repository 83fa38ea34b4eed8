/*
 * Holds one row of the buildingDlcTask table and a static store keyed by id, reached row by row
 * with getG or whole with getGDic. A row mixes scalars, strings, flat int lists, a two-level and a
 * three-level int table, and a list of DIntData objects that serialize themselves. toReadBytesFull
 * and toWriteBytesFull visit the fields in one fixed order, from buildingID2s through
 * unlockItemGroupID. Every list is prefixed by its length, so the two methods must change
 * together.
 */
using System;
using ShineEngine;

/// <summary>
/// buildingDlcTask表配置
/// </summary>
public class GBuildingDlcTaskConfig:BaseConfig
{
	/// <summary>
	/// building id2s
	/// </summary>
	public int[] buildingID2s;

	/// <summary>
	/// complete actions
	/// </summary>
	public int[][][] completeActions;

	/// <summary>
	/// cost star
	/// </summary>
	public int[] costStar;

	/// <summary>
	/// describe
	/// </summary>
	public string describe;

	/// <summary>
	/// dlc id
	/// </summary>
	public int dlcId;

	/// <summary>
	/// gift reward
	/// </summary>
	public int[] giftReward;

	/// <summary>
	/// icon
	/// </summary>
	public string icon;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// join npc ids
	/// </summary>
	public int[][] joinNpcIds;

	/// <summary>
	/// owners
	/// </summary>
	public DIntData[] owners;

	/// <summary>
	/// post task action id
	/// </summary>
	public int[] postTaskActionId;

	/// <summary>
	/// pre task ids
	/// </summary>
	public int[] preTaskIDs;

	/// <summary>
	/// room completed icon
	/// </summary>
	public string roomCompletedIcon;

	/// <summary>
	/// task action id
	/// </summary>
	public int[] taskActionId;

	/// <summary>
	/// un lock prosperity
	/// </summary>
	public int unLockProsperity;

	/// <summary>
	/// unlock item group id
	/// </summary>
	public int[] unlockItemGroupID;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GBuildingDlcTaskConfig> _dic=new IntObjectMap<GBuildingDlcTaskConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GBuildingDlcTaskConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GBuildingDlcTaskConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GBuildingDlcTaskConfig> dic)
	{
		// Rows with the same id are overwritten first, and then each removal key, parsed with
		// Convert.ToInt32, deletes its row. A key that is not an int throws and leaves the
		// remaining keys unapplied.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gBuildingDlcTask");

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
	public static IntObjectMap<GBuildingDlcTaskConfig> getGDic()
	{
		// The live store is returned, so callers that iterate it later see rows added or removed
		// by addGDic.
		return _dic;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// Base fields are read before this row's object marker, so the base and derived parts sit
		// in that order in the stream.
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		{
			int len1=stream.readLen();
			// Flat int lists keep the existing array when the count matches and replace it
			// otherwise, so none of them is null after a read.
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
			// completeActions nests three levels: a count of groups, then per group a count of
			// actions, then per action a count of ints. Example: the stream 1, 2, 1, 4, 2, 5, 6
			// reads as {{{4},{5,6}}}.
			if(completeActions==null || completeActions.Length!=len1)
				completeActions=new int[len1][][];
			int[][][] arr1=completeActions;
			for(int i1=0;i1<len1;++i1)
			{
				int[][] val1;
				int len2=stream.readLen();
				// Only the outermost array can be reused; the group and action arrays are always
				// allocated new.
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
			// costStar, giftReward, postTaskActionId, preTaskIDs, taskActionId and buildingID2s
			// share this flat layout: a count, then that many ints.
			if(costStar==null || costStar.Length!=len1)
				costStar=new int[len1];
			int[] arr1=costStar;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		// describe follows costStar and precedes dlcId in both methods.
		describe=stream.readUTF();

		dlcId=stream.readInt();

		{
			int len1=stream.readLen();
			if(giftReward==null || giftReward.Length!=len1)
				giftReward=new int[len1];
			int[] arr1=giftReward;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		icon=stream.readUTF();

		// id sits in the middle of the stream order rather than first, and moving it would
		// misalign rows that were already encoded.
		id=stream.readInt();

		{
			int len1=stream.readLen();
			// joinNpcIds is a two-level table read as a row count, then each row's length and
			// ints, and its rows are always new arrays.
			if(joinNpcIds==null || joinNpcIds.Length!=len1)
				joinNpcIds=new int[len1][];
			int[][] arr1=joinNpcIds;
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
			if(owners==null || owners.Length!=len1)
				owners=new DIntData[len1];
			DIntData[] arr1=owners;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				// Each owner is a new DIntData filled by its own readBytesFull, so the layout of
				// these entries is defined by DIntData, not by this class.
				val1=new DIntData();
				val1.readBytesFull(stream);
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(postTaskActionId==null || postTaskActionId.Length!=len1)
				postTaskActionId=new int[len1];
			int[] arr1=postTaskActionId;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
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

		roomCompletedIcon=stream.readUTF();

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

		unLockProsperity=stream.readInt();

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

		// endReadObj receives the offset captured by startReadObj, pairing the two markers around
		// this row's fields.
		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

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

		if(completeActions!=null)
		{
			int[][][] arr1=completeActions;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int[][] val1=arr1[i1];
				if(val1!=null)
				{
					// Each group writes its action count and each action writes its int count
					// before the ints, mirroring the three nested reads.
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
							// A null action, a null group and a null completeActions array are all
							// reported under the same field name.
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
			int[] arr1=costStar;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("costStar");
		}

		stream.writeUTF(describe);

		stream.writeInt(dlcId);

		if(giftReward!=null)
		{
			int[] arr1=giftReward;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("giftReward");
		}

		stream.writeUTF(icon);

		stream.writeInt(id);

		if(joinNpcIds!=null)
		{
			int[][] arr1=joinNpcIds;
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
					nullObjError("joinNpcIds");
				}
			}
		}
		else
		{
			nullObjError("joinNpcIds");
		}

		if(owners!=null)
		{
			DIntData[] arr1=owners;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				DIntData val1=arr1[i1];
				if(val1!=null)
				{
					// Owners are written through DIntData.writeBytesFull, the counterpart of the
					// readBytesFull used when reading.
					val1.writeBytesFull(stream);
				}
				else
				{
					nullObjError("owners");
				}
			}
		}
		else
		{
			nullObjError("owners");
		}

		if(postTaskActionId!=null)
		{
			int[] arr1=postTaskActionId;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("postTaskActionId");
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

		stream.writeUTF(roomCompletedIcon);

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

		// unLockProsperity is written before unlockItemGroupID, matching the read order.
		stream.writeInt(unLockProsperity);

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

		// Closes the object opened by startWriteObj, using the offset it returned.
		stream.endWriteObj(_off);
	}
}
