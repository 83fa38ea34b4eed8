/*
 * Holds activeTask and funcId plus two collections: taskDatas, an IntObjectMap from int keys to
 * TaskData, and rewards, an IntSet. Every serializer writes activeTask, then the map as a length
 * followed by key/value pairs, then funcId, then the set as a length followed by its values; the
 * readers consume the same order. Readers and toCopy clear and reuse existing collections,
 * allocating only when null. toShadowCopy shares the source's collections, while toCopy rebuilds
 * them and clones each TaskData. toRelease nulls both collections, so an instance must be refilled
 * by initDefault or a read before it can be written without nullObjError.
 */
using System;
using ShineEngine;

/// <summary>
/// 任务数据组
/// </summary>
public class GolfOneData:BaseData
{
	/// <summary>数据类型ID</summary>
	public const int dataID=6269;

	/// <summary>进行中轮次</summary>
	public int activeTask;

	/// <summary>任务状态数据组
	///  key:轮次
	/// </summary>
	public IntObjectMap<TaskData> taskDatas;

	/// <summary>功能开启id</summary>
	public int funcId;

	/// <summary>已领取总奖励轮次</summary>
	public IntSet rewards;

	public GolfOneData()
	{
		_dataID=dataID;
	}

	public override String getDataClassName()
	{
		return "GolfOneData";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _bytesLen=stream.startReadObj();
		activeTask=stream.readInt();
		// This count sets how many key/value pairs the loop below reads. Counting down from len-1
		// is only a loop counter and does not impose an order.
		int taskDatas_len=stream.readLen();

		// Reuses the existing map through clear and ensureCapacity, so anything else holding this
		// map sees the newly read entries. A map is allocated only when the field is null.
		if(taskDatas!=null)
		{
			taskDatas.clear();
			taskDatas.ensureCapacity(taskDatas_len);
		}
		else
		{
			taskDatas=new IntObjectMap<TaskData>(taskDatas_len);
		}

		IntObjectMap<TaskData> taskDatasT=taskDatas;
		for(int i = taskDatas_len - 1;i >= 0;--i)
		{
			int k;
			k=stream.readInt();
			TaskData v;
			// A TaskData from the stream is used directly. Any other type gets a new TaskData and
			// an IsAssignableFrom check: only a base type of TaskData avoids throwTypeReadError.
			// The object's fields are then shadow-copied into the new TaskData.
			BaseData _vv=stream.readDataFullNotNull();
			if(_vv!=null)
			{
				if(_vv is TaskData)
				{
					v=(TaskData)_vv;
				}
				else
				{
					v=new TaskData();
					if(!_vv.GetType().IsAssignableFrom(typeof(TaskData)))
					{
						stream.throwTypeReadError(typeof(TaskData),_vv.GetType());
					}
					v.shadowCopy(_vv);
				}
			}
			else
			{
				v=null;
			}


			taskDatasT.put(k,v);
		}

		funcId=stream.readInt();
		// The else branch creates the IntSet without a size hint. The reuse path, by contrast,
		// calls ensureCapacity with rewards_len.
		int rewards_len=stream.readLen();

		if(rewards!=null)
		{
			rewards.clear();
			rewards.ensureCapacity(rewards_len);
		}
		else
		{
			rewards=new IntSet();
		}

		IntSet rewardsT=rewards;

		for(int i = rewards_len - 1;i >= 0;--i)
		{
			int v;
			v=stream.readInt();
			rewardsT.add(v);
		}

		stream.endReadObj(_bytesLen);
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _bytesIndex=stream.startWriteObj();
		stream.writeInt(activeTask);
		// The reader loops exactly as many times as the length written here. The loop below must
		// therefore emit size() key/value pairs, no more and no fewer.
		if(taskDatas!=null)
		{
			stream.writeLen((taskDatas).size());
			if(!(taskDatas).isEmpty())
			{
				// getKeys and getValues are walked as parallel arrays, so keys[i] pairs with
				// values[i]. Slots whose key equals getFreeValue() are treated as empty and
				// skipped.
				int freeVal=taskDatas.getFreeValue();
				int[] keys=taskDatas.getKeys();
				TaskData[] values=taskDatas.getValues();

				for(int i = keys.Length - 1;i >= 0;--i)
				{
					int k=keys[i];

					if(k!=freeVal)
					{
						TaskData v=values[i];
						stream.writeInt(k);
						// Values must not be null. A null value goes to nullObjError instead of
						// being written after its key.
						if(v!=null)
						{
							stream.writeDataFullNotNull(v);
						}
						else
						{
							nullObjError("taskDatasV");
						}
					}
				}
			}
		}
		else
		{
			// A null map goes to nullObjError, and no length is written for it.
			nullObjError("taskDatas");
		}
		stream.writeInt(funcId);
		if(rewards!=null)
		{
			stream.writeLen((rewards).size());
			if(!(rewards).isEmpty())
			{
				int freeVal=rewards.getFreeValue();
				int[] keys=rewards.getKeys();
				for(int i = keys.Length - 1;i >= 0;--i)
				{
					int k=keys[i];
					if(k!=freeVal)
					{
						stream.writeInt(k);
					}
				}
			}
		}
		else
		{
			nullObjError("rewards");
		}
		stream.endWriteObj(_bytesIndex);
	}

	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		activeTask=stream.readInt();
		int taskDatas_len=stream.readLen();

		if(taskDatas!=null)
		{
			taskDatas.clear();
			taskDatas.ensureCapacity(taskDatas_len);
		}
		else
		{
			taskDatas=new IntObjectMap<TaskData>(taskDatas_len);
		}

		IntObjectMap<TaskData> taskDatasT=taskDatas;

		for(int i = taskDatas_len - 1;i >= 0;--i)
		{
			int k;
			k=stream.readInt();
			TaskData v;
			// The simple form casts the read object straight to TaskData with no fallback copy,
			// unlike the full form. A different type throws InvalidCastException.
			v=(TaskData)stream.readDataSimpleNotNull();


			taskDatasT.put(k,v);
		}

		funcId=stream.readInt();
		int rewards_len=stream.readLen();

		if(rewards!=null)
		{
			rewards.clear();
			rewards.ensureCapacity(rewards_len);
		}
		else
		{
			rewards=new IntSet();
		}

		IntSet rewardsT=rewards;

		for(int i = rewards_len - 1;i >= 0;--i)
		{
			int v;
			v=stream.readInt();
			rewardsT.add(v);
		}
	}

	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(activeTask);
		if(taskDatas!=null)
		{
			stream.writeLen((taskDatas).size());
			if(!(taskDatas).isEmpty())
			{
				int freeVal=taskDatas.getFreeValue();
				int[] keys=taskDatas.getKeys();
				TaskData[] values=taskDatas.getValues();

				for(int i = keys.Length - 1;i >= 0;--i)
				{
					int k=keys[i];

					if(k!=freeVal)
					{
						TaskData v=values[i];
						stream.writeInt(k);
						if(v!=null)
						{
							stream.writeDataSimpleNotNull(v);
						}
						else
						{
							nullObjError("taskDatasV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("taskDatas");
		}
		stream.writeInt(funcId);
		if(rewards!=null)
		{
			stream.writeLen((rewards).size());
			if(!(rewards).isEmpty())
			{
				int freeVal=rewards.getFreeValue();
				int[] keys=rewards.getKeys();
				for(int i = keys.Length - 1;i >= 0;--i)
				{
					int k=keys[i];
					if(k!=freeVal)
					{
						stream.writeInt(k);
					}
				}
			}
		}
		else
		{
			nullObjError("rewards");
		}
	}

	/// <summary>
	/// Shares the source's taskDatas and rewards instances instead of copying them. Later changes
	/// through either object show in both.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is GolfOneData))
			return;

		GolfOneData mData=(GolfOneData)data;
		activeTask=mData.activeTask;
		taskDatas=mData.taskDatas;
		funcId=mData.funcId;
		rewards=mData.rewards;
	}

	protected override void toCopy(BaseData data)
	{
		if(!(data is GolfOneData))
			return;

		GolfOneData mData=(GolfOneData)data;
		activeTask=mData.activeTask;
		// Rebuilds taskDatas from the source: the existing map is cleared and reused, and each
		// live entry's TaskData is cloned. A null source value is stored as null and goes to
		// nullObjError.
		if(mData.taskDatas!=null)
		{
			if(taskDatas!=null)
			{
				taskDatas.clear();
				taskDatas.ensureCapacity(mData.taskDatas.size());
			}
			else
			{
				taskDatas=new IntObjectMap<TaskData>(mData.taskDatas.size());
			}

			IntObjectMap<TaskData> taskDatasT=taskDatas;

			if(!(mData.taskDatas).isEmpty())
			{
				int freeValOfMapOftaskDatas=mData.taskDatas.getFreeValue();
				int[] keysOfMapOftaskDatas=mData.taskDatas.getKeys();
				TaskData[] valsOfMapOftaskDatas=mData.taskDatas.getValues();

				for(int i=keysOfMapOftaskDatas.Length - 1;i >= 0;--i)
				{
					int keyOfMapOftaskDatas=keysOfMapOftaskDatas[i];

					if(keyOfMapOftaskDatas!=freeValOfMapOftaskDatas)
					{
						TaskData valOfMapOftaskDatas=valsOfMapOftaskDatas[i];

						int k;
						k=keyOfMapOftaskDatas;
						TaskData v;
						if(valOfMapOftaskDatas!=null)
						{
							v=(TaskData)valOfMapOftaskDatas.clone();
						}
						else
						{
							v=null;
							nullObjError("taskDatasU");
						}

						taskDatasT.put(k,v);
					}
				}
			}
		}
		else
		{
			// A null source map makes this map null too, and then nullObjError is called.
			taskDatas=null;
			nullObjError("taskDatas");
		}
		funcId=mData.funcId;
		// rewards holds plain ints, so adding the live keys gives an independent set without any
		// cloning.
		if(mData.rewards!=null)
		{
			if(rewards!=null)
			{
				rewards.clear();
				rewards.ensureCapacity(mData.rewards.size());
			}
			else
			{
				rewards=new IntSet();
			}

			IntSet rewardsT=rewards;

			if(!(mData.rewards).isEmpty())
			{
				int freeValOfSetOfrewards=mData.rewards.getFreeValue();
				int[] keysOfSetOfrewards=mData.rewards.getKeys();

				for(int i=keysOfSetOfrewards.Length - 1;i >= 0;--i)
				{
					int keyOfSetOfrewards=keysOfSetOfrewards[i];

					if(keyOfSetOfrewards!=freeValOfSetOfrewards)
					{
						int v=keyOfSetOfrewards;
						rewardsT.add(v);
					}
				}
			}
		}
		else
		{
			rewards=null;
			nullObjError("rewards");
		}
	}

	protected override Boolean toDataEquals(BaseData data)
	{
		GolfOneData mData=(GolfOneData)data;
		if(activeTask!=mData.activeTask)
			return false;
		// If both maps are null they count as equal. If exactly one is null, the result is false.
		if(mData.taskDatas!=null)
		{
			if(taskDatas==null)
			{
				return false;
			}
			// Sizes are compared first. With equal sizes, finding every key of this map in the
			// other with an equal value means both maps hold the same entries. A null returned by
			// get is treated like a stored null value.
			if(taskDatas.size()!=mData.taskDatas.size())
				return false;

			IntObjectMap<TaskData> valueOftaskDatas=mData.taskDatas;
			if(!(taskDatas).isEmpty())
			{
				int freeValOfMapOftaskDatas=taskDatas.getFreeValue();
				int[] keysOfMapOftaskDatas=taskDatas.getKeys();
				TaskData[] valsOfMapOftaskDatas=taskDatas.getValues();

				for(int i=keysOfMapOftaskDatas.Length - 1;i >= 0;--i)
				{
					int keyOfMapOftaskDatas=keysOfMapOftaskDatas[i];

					if(keyOfMapOftaskDatas!=freeValOfMapOftaskDatas)
					{
						TaskData valOfMapOftaskDatas=valsOfMapOftaskDatas[i];
						TaskData valOfMapOftaskDatasOf=valueOftaskDatas.get(keyOfMapOftaskDatas);
						if(valOfMapOftaskDatasOf!=null)
						{
							if(valOfMapOftaskDatas==null)
								return false;
							if(!valOfMapOftaskDatas.dataEquals(valOfMapOftaskDatasOf))
								return false;
						}
						else
						{
							if(valOfMapOftaskDatas!=null)
								return false;
						}
					}
				}
			}
		}
		else
		{
			if(taskDatas!=null)
				return false;
		}
		if(funcId!=mData.funcId)
			return false;
		if(mData.rewards!=null)
		{
			if(rewards==null)
			{
				return false;
			}
			// For sets, equal size plus containment is enough. For example, {1,2} against {1,3}
			// has equal size, but 2 is missing from the other set, so the result is false.
			if(rewards.size()!=mData.rewards.size())
				return false;

			IntSet valueOfrewards=mData.rewards;

			if(!(rewards).isEmpty())
			{
				int freeValOfSetOfrewards=rewards.getFreeValue();
				int[] keysOfSetOfrewards=rewards.getKeys();

				for(int i=keysOfSetOfrewards.Length - 1;i >= 0;--i)
				{
					int keyOfSetOfrewards=keysOfSetOfrewards[i];

					if(keyOfSetOfrewards!=freeValOfSetOfrewards)
					{
						if(!valueOfrewards.contains(keyOfSetOfrewards))
							return false;
					}
				}
			}
		}
		else
		{
			if(rewards!=null)
				return false;
		}
		return true;
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("activeTask");
		writer.sb.Append(':');
		writer.sb.Append(activeTask);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("taskDatas");
		writer.sb.Append(':');
		// A non-null map prints as taskDatas:Map<int,TaskData>(2), a newline, then a brace block.
		// Inside, each entry is a tab-indented "key:" followed by that TaskData's own data string.
		// A null map prints taskDatas:Map<int,TaskData>=null.
		writer.sb.Append("Map<int,TaskData>");
		if(taskDatas!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append((taskDatas).size());
			writer.sb.Append(')');
			writer.writeEnter();

			writer.writeLeftBrace();

			if(!(taskDatas).isEmpty())
			{
				int freeValOfMapOftaskDatas=taskDatas.getFreeValue();
				int[] keysOfMapOftaskDatas=taskDatas.getKeys();
				TaskData[] valsOfMapOftaskDatas=taskDatas.getValues();

				for(int i=keysOfMapOftaskDatas.Length - 1;i >= 0;--i)
				{
					int keyOfMapOftaskDatas=keysOfMapOftaskDatas[i];

					if(keyOfMapOftaskDatas!=freeValOfMapOftaskDatas)
					{
						TaskData valOfMapOftaskDatas=valsOfMapOftaskDatas[i];
						writer.writeTabs();
						writer.sb.Append(keyOfMapOftaskDatas);
						writer.sb.Append(':');
						if(valOfMapOftaskDatas!=null)
						{
							valOfMapOftaskDatas.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("TaskData=null");
						}
						writer.writeEnter();
					}
				}
			}
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("rewards");
		writer.sb.Append(':');
		// The set uses the same layout with one value per line. For example, it prints
		// rewards:Set<int>(2), then a brace block holding 3 and 7.
		writer.sb.Append("Set<int>");
		if(rewards!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append((rewards).size());
			writer.sb.Append(')');
			writer.writeEnter();

			writer.writeLeftBrace();

			if(!(rewards).isEmpty())
			{
				int freeValOfSetOfrewards=rewards.getFreeValue();
				int[] keysOfSetOfrewards=rewards.getKeys();

				for(int i=keysOfSetOfrewards.Length - 1;i >= 0;--i)
				{
					int keyOfSetOfrewards=keysOfSetOfrewards[i];

					if(keyOfSetOfrewards!=freeValOfSetOfrewards)
					{
						writer.writeTabs();
						writer.sb.Append(keyOfSetOfrewards);
						writer.writeEnter();
					}
				}
			}
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		writer.writeEnter();
	}

	/// <summary>
	/// Gives the instance empty collections, so writing it does not reach the nullObjError branches
	/// of the serializers.
	/// </summary>
	public override void initDefault()
	{
		taskDatas=new IntObjectMap<TaskData>();
		rewards=new IntSet();
	}

	/// <summary>
	/// Drops the collection references instead of clearing them, so collections shared through
	/// toShadowCopy keep their contents.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		activeTask=0;
		taskDatas=null;
		funcId=0;
		rewards=null;
	}

}
