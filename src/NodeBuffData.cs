/*
 * Holds one node's buff state: IDs, activation, effect object, animation track, round counters and
 * lists of instance IDs.
 */
using ShineEngine;
using UnityEngine;
using Spine;


/// <summary>
/// 节点buff数据
/// </summary>
public class NodeBuffData
{
	public int buffID;
	public int instanceID;
	public bool activation;
	public GameObject effGObj;
	public TrackEntry trackEntry;
	//目标
	public IntList targetInstanceList=new IntList();
	//传递
	public IntList passInstanceList=new IntList();
	public int fromInstanceID;
	public int round;
	public int allRound;
	public IntList spiderJumpList=new IntList();
	/** 魔法变身列表 */
	public IntList magicChangeList=new IntList();

	/// <summary>
	/// Zeroes only the two round counters; the lists, IDs and activation flag keep their values.
	/// </summary>
	public void reset()
	{
		round = 0;
		allRound = 0;
	}
	public bool hasTarget()
	{
		return targetInstanceList.Count > 0;
	}

	/// <summary>
	/// Duplicates are not rejected, so the same ID can be added more than once.
	/// </summary>
	public void addTarget(int cardID)
	{
		targetInstanceList.add(cardID);
	}

	public void removeTarget(int cardID)
	{
		// An ID not in the list is ignored; otherwise its index from indexOf is passed to remove.
		if(targetInstanceList.contains(cardID))
		{
			int targetIndex = targetInstanceList.indexOf(cardID);
			targetInstanceList.remove(targetIndex);
		}
	}
}
