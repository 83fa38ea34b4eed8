/*
 * Decodes a map from int keys to AchievementData records and hands it to
 * hme.community.resetCommunityTaskData. It then dispatches TargetSearchGainOver with true. Reading
 * takes a count and that many key/value pairs, reusing an existing map when one is present. Debug
 * printing walks the map's raw slot arrays, and release drops the map reference.
 */
using ShineEngine;

/// <summary>
/// 响应(重置社团任务数据)
/// </summary>
public class ResetCommunityTaskDataResponse:HGameResponse
{
	public const int dataID=15593;

	/** 运行数据 */
	public IntObjectMap<AchievementData> runningDatas;

	public ResetCommunityTaskDataResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ResetCommunityTaskDataResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		int _startPos=stream.startReadObj();
		
		// The pair count. A count of zero yields an empty map that is still passed to
		// resetCommunityTaskData.
		int _len3=stream.readLen();
		
		// An existing map is cleared and grown in place. After toRelease the field is null, so a
		// new map sized from the count is built.
		if(runningDatas!=null)
		{
			runningDatas.clear();
			runningDatas.ensureCapacity(_len3);
		}
		else
		{
			runningDatas=new IntObjectMap<AchievementData>(_len3);
		}
		
		IntObjectMap<AchievementData> _map3=this.runningDatas;
		
		for(int _i3=_len3-1;_i3>=0;--_i3)
		{
			// Each pair is an int key followed by a polymorphic AchievementData object, so the key
			// must be read first.
			int _k3=stream.readInt();
			
			AchievementData _v3;
			
			{
				BaseData _fObj=stream.readDataFullNotNull();
				
				if(_fObj!=null)
				{
					if(_fObj is AchievementData)
					{
						_v3=(AchievementData)_fObj;
					}
					else
					{
						_v3=new AchievementData();
										
						if(!_fObj.GetType().IsAssignableFrom(typeof(AchievementData)))
						{
							stream.throwTypeReadError(typeof(AchievementData),_fObj.GetType());
						}
										
						_v3.shadowCopy(_fObj);
					}
				}
				else
				{
					_v3=null;
				}
			};
			
			_map3.put(_k3,_v3);
		}
		
		stream.endReadObj(_startPos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("runningDatas");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,AchievementData>");
		if(runningDatas!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(runningDatas.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!runningDatas.isEmpty())
			{
				IntObjectMap<AchievementData> _map3=this.runningDatas;
				// Keys and values sit in parallel arrays, and empty slots hold the key returned by
				// getFreeValue. Only slots whose key differs from it are printed. For a key array
				// of length 8 holding 3 entries, the loop visits all 8 slots from the highest down
				// and writes 3 lines.
				int _freeValue3=_map3.getFreeValue();
				int[] _keys3=_map3.getKeys();
				AchievementData[] _values3=_map3.getValues();
				int _k3;
				AchievementData _v3;
				
				for(int _i3=_keys3.Length-1;_i3>=0;--_i3)
				{
					if((_k3=_keys3[_i3])!=_freeValue3)
					{
						_v3=_values3[_i3];
						
						writer.writeTabs();
						writer.sb.Append(_k3);
						writer.sb.Append(':');
						if(_v3!=null)
						{
							_v3.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("AchievementData=null");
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
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		runningDatas=null;
	}

	protected override void execute()
	{
		// The map is handed over before the event is sent.
		hme.community.resetCommunityTaskData(this.runningDatas);
		hme.dispatch(EventName.TargetSearchGainOver,true);
	}
}
