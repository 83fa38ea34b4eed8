/*
 * Olympic server responses are decoded here from a byte stream into public fields, written out as
 * indented text for logging, and reset when the object goes back to a pool. Each class reads its
 * fields between startReadObj and endReadObj in a fixed wire order. Nested data objects are
 * accepted as BaseData and then narrowed to the expected type. execute then hands the decoded
 * values to the olympic handler. Collections are set to null on release, so the next read
 * allocates them again.
 */
using System.Collections.Generic;
using ShineEngine;

public class OlympicBeUpBetResultResponse:HGameResponse
{
	public const int dataID=15711;
	
	public int funcId;
	
	/// <summary>
	/// 比赛id
	/// </summary>
	public int competitionId;
	
	public IntIntMap guessMap;
	
	public int nationId;
	
	/// <summary>
	/// 押注量
	/// </summary>
	public int num;
	
	public OlympicBeUpBetResultResponse()
	{
		_dataID=15711;
	}
	
	public override string getDataClassName()
	{
		return "OlympicBeUpBetResultResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _objLen=stream.startReadObj();
		
		this.funcId=stream.readInt();
		
		this.competitionId=stream.readInt();
		
		{
			// guessMap is sent as a length followed by that many key/value int pairs. A map still
			// held from an earlier message is cleared and resized, so no old entries survive.
			int _mapLen=stream.readLen();
			if(this.guessMap!=null)
			{
				this.guessMap.clear();
				this.guessMap.ensureCapacity(_mapLen);
			}
			else
			{
				// A newly created map is sized to the count just read, so filling it needs no
				// growth.
				this.guessMap=new IntIntMap(_mapLen);
			}
			IntIntMap _map=this.guessMap;
			for(int _i=_mapLen-1;_i>=0;--_i)
			{
				int _key;
				int _value;
				_key=stream.readInt();
				_value=stream.readInt();
				_map.put(_key,_value);
			}
		}
		
		this.nationId=stream.readInt();
		
		this.num=stream.readInt();
		
		stream.endReadObj(_objLen);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(this.funcId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("competitionId");
		writer.sb.Append(':');
		writer.sb.Append(this.competitionId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("guessMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,int>");
		// A null map prints as Map<int,int>=null. A present map prints its size in parentheses,
		// then one key:value line per entry between braces; for two entries that is
		// Map<int,int>(2) followed by two lines.
		if(this.guessMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(this.guessMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!this.guessMap.isEmpty())
			{
				// getKeys and getValues return arrays in which unused slots hold the free value as
				// their key. Those slots are skipped, so a map of size 2 in a larger array writes
				// only two lines, in reverse slot order rather than insertion order.
				int _freeValue=this.guessMap.getFreeValue();
				int[] _keys=this.guessMap.getKeys();
				int[] _values=this.guessMap.getValues();
				for(int _i=_keys.Length-1;_i>=0;--_i)
				{
					int _key=_keys[_i];
					if(_key!=_freeValue)
					{
						int _value=_values[_i];
						writer.writeTabs();
						
						writer.sb.Append(_key);
						writer.sb.Append(':');
						writer.sb.Append(_value);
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
		writer.sb.Append("nationId");
		writer.sb.Append(':');
		writer.sb.Append(this.nationId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("num");
		writer.sb.Append(':');
		writer.sb.Append(this.num);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		this.funcId=0;
		
		this.competitionId=0;
		
		// Collections are dropped rather than cleared on release, so the next toReadBytesFull
		// takes the allocation branch.
		this.guessMap=null;
		
		this.nationId=0;
		
		this.num=0;
	}
	
	protected override void execute()
	{
		// The handler takes nationId before guessMap, unlike the read order; the values themselves
		// pass through unchanged.
		hme.olympic.BackGuessBetData(funcId,competitionId,nationId,guessMap,num);
	}
}

public class OlympicGetGuessInfoResultResponse:HGameResponse
{
	public const int dataID=15712;
	
	public int funcId;
	
	public IntObjectMap<OlympicCompetitionData> competitionDic;
	
	public OlympicGetGuessInfoResultResponse()
	{
		_dataID=15712;
	}
	
	public override string getDataClassName()
	{
		return "OlympicGetGuessInfoResultResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _objLen=stream.startReadObj();
		
		this.funcId=stream.readInt();
		
		{
			// Each value is read as a full data object. A value that is already an
			// OlympicCompetitionData is stored as it is; any other type is copied field by field
			// into a new OlympicCompetitionData.
			int _mapLen=stream.readLen();
			if(this.competitionDic!=null)
			{
				this.competitionDic.clear();
				this.competitionDic.ensureCapacity(_mapLen);
			}
			else
			{
				this.competitionDic=new IntObjectMap<OlympicCompetitionData>(_mapLen);
			}
			IntObjectMap<OlympicCompetitionData> _map=this.competitionDic;
			for(int _i=_mapLen-1;_i>=0;--_i)
			{
				int _key;
				OlympicCompetitionData _value;
				_key=stream.readInt();
				// readDataFullNotNull returns the value as BaseData, so its type has to be checked
				// before it can go into the typed map.
				BaseData _valueT=stream.readDataFullNotNull();
				if(_valueT!=null)
				{
					if(_valueT is OlympicCompetitionData)
					{
						_value=(OlympicCompetitionData)_valueT;
					}
					else
					{
						_value=new OlympicCompetitionData();
						// IsAssignableFrom is true when the runtime type is OlympicCompetitionData
						// or one of its base types; any other type is passed to throwTypeReadError
						// before the shadow copy.
						if(!(_valueT.GetType().IsAssignableFrom(typeof(OlympicCompetitionData))))
						{
							stream.throwTypeReadError(typeof(OlympicCompetitionData),_valueT.GetType());
						}
						_value.shadowCopy(_valueT);
					}
				}
				else
				{
					// A null read stores null under the key, which toWriteDataString prints as
					// OlympicCompetitionData=null.
					_value=null;
				}
				_map.put(_key,_value);
			}
		}
		
		stream.endReadObj(_objLen);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(this.funcId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("competitionDic");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,OlympicCompetitionData>");
		if(this.competitionDic!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(this.competitionDic.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!this.competitionDic.isEmpty())
			{
				int _freeValue=this.competitionDic.getFreeValue();
				int[] _keys=this.competitionDic.getKeys();
				OlympicCompetitionData[] _values=this.competitionDic.getValues();
				for(int _i=_keys.Length-1;_i>=0;--_i)
				{
					int _key=_keys[_i];
					if(_key!=_freeValue)
					{
						OlympicCompetitionData _value=_values[_i];
						writer.writeTabs();
						
						writer.sb.Append(_key);
						writer.sb.Append(':');
						if(_value!=null)
						{
							_value.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("OlympicCompetitionData=null");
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
		
		this.funcId=0;
		
		this.competitionDic=null;
	}
	
	protected override void execute()
	{
		// This handler is reached through HGameC.player.olympic and receives only the map, so
		// funcId is not passed on.
		HGameC.player.olympic.BackGuessData(competitionDic);
	}
}

public class OlympicGotGuessRewardResultResponse:HGameResponse
{
	public const int dataID=15713;
	
	public int funcId;
	
	/// <summary>
	/// 比赛id
	/// </summary>
	public int competitionId;
	
	/// <summary>
	/// 响应码/奖励货币量
	/// </summary>
	public int code;
	
	/// <summary>
	/// 奖励货币量
	/// </summary>
	public int rewardCount;
	
	public OlympicGotGuessRewardResultResponse()
	{
		_dataID=15713;
	}
	
	public override string getDataClassName()
	{
		return "OlympicGotGuessRewardResultResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _objLen=stream.startReadObj();
		
		this.funcId=stream.readInt();
		
		this.competitionId=stream.readInt();
		
		this.code=stream.readInt();
		
		this.rewardCount=stream.readInt();
		
		stream.endReadObj(_objLen);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(this.funcId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("competitionId");
		writer.sb.Append(':');
		writer.sb.Append(this.competitionId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("code");
		writer.sb.Append(':');
		writer.sb.Append(this.code);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("rewardCount");
		writer.sb.Append(':');
		writer.sb.Append(this.rewardCount);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		this.funcId=0;
		
		this.competitionId=0;
		
		this.code=0;
		
		this.rewardCount=0;
	}
	
	protected override void execute()
	{
		// All four ints are forwarded unchanged; nothing in this class interprets code or
		// rewardCount.
		hme.olympic.GuessRewardBack(funcId,competitionId,code,rewardCount);
	}
}

public class OlympicGotStageRewardResultResponse:HGameResponse
{
	public const int dataID=15710;
	
	public int funcId;
	
	/// <summary>
	/// 领取到的阶段id
	/// </summary>
	public IntList stageList;
	
	/// <summary>
	/// 奖励列表
	/// </summary>
	public SList<ItemData> itemList;
	
	/// <summary>
	/// 循环领取需要刷新的周期值
	/// </summary>
	public int loopNum;
	
	public OlympicGotStageRewardResultResponse()
	{
		_dataID=15710;
	}
	
	public override string getDataClassName()
	{
		return "OlympicGotStageRewardResultResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _objLen=stream.startReadObj();
		
		this.funcId=stream.readInt();
		
		{
			// stageList is read as a length, then that many ints appended in stream order. A new
			// IntList is created without a capacity, while the maps are sized at creation.
			int _arrLen=stream.readLen();
			if(this.stageList!=null)
			{
				this.stageList.clear();
				this.stageList.ensureCapacity(_arrLen);
			}
			else
			{
				this.stageList=new IntList();
			}
			IntList _objs=this.stageList;
			for(int _i=_arrLen-1;_i>=0;--_i)
			{
				int _v;
				_v=stream.readInt();
				_objs.add(_v);
			}
		}
		
		// On the wire, loopNum sits between the two lists. It must be read after stageList and
		// before itemList, even though it is declared after itemList.
		this.loopNum=stream.readInt();
		
		{
			int _arrLen=stream.readLen();
			if(this.itemList!=null)
			{
				this.itemList.clear();
				this.itemList.ensureCapacity(_arrLen);
			}
			else
			{
				this.itemList=new SList<ItemData>();
			}
			SList<ItemData> _objs=this.itemList;
			for(int _i=_arrLen-1;_i>=0;--_i)
			{
				ItemData _v;
				// Each item follows the same rule as single data fields. ItemData instances are
				// kept, other accepted types are shadow-copied into a fresh ItemData, and a null
				// read adds a null element, so the list length matches the sent count.
				BaseData _vT=stream.readDataFullNotNull();
				if(_vT!=null)
				{
					if(_vT is ItemData)
					{
						_v=(ItemData)_vT;
					}
					else
					{
						_v=new ItemData();
						if(!(_vT.GetType().IsAssignableFrom(typeof(ItemData))))
						{
							stream.throwTypeReadError(typeof(ItemData),_vT.GetType());
						}
						_v.shadowCopy(_vT);
					}
				}
				else
				{
					_v=null;
				}
				_objs.add(_v);
			}
		}
		
		stream.endReadObj(_objLen);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(this.funcId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("stageList");
		writer.sb.Append(':');
		writer.sb.Append("List<int>");
		if(this.stageList!=null)
		{
			IntList _values=this.stageList;
			int _len=_values.size();
			writer.sb.Append('(');
			writer.sb.Append(_len);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			// List entries are labelled with their index, counting up from 0, whereas map entries
			// are labelled with their key.
			for(int _i=0;_i<_len;++_i)
			{
				int _v=_values.get(_i);
				writer.writeTabs();
				
				writer.sb.Append(_i);
				writer.sb.Append(':');
				writer.sb.Append(_v);
				writer.writeEnter();
			}
			writer.writeRightBrace();
		}
		else
		{
			writer.sb.Append("=null");
		}
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("loopNum");
		writer.sb.Append(':');
		writer.sb.Append(this.loopNum);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("itemList");
		writer.sb.Append(':');
		writer.sb.Append("List<ItemData>");
		if(this.itemList!=null)
		{
			SList<ItemData> _value=this.itemList;
			int _len=_value.size();
			writer.sb.Append('(');
			writer.sb.Append(_len);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			for(int _i=0;_i<_len;++_i)
			{
				ItemData _v=_value.get(_i);
				writer.writeTabs();
				
				writer.sb.Append(_i);
				writer.sb.Append(':');
				if(_v!=null)
				{
					_v.writeDataString(writer);
				}
				else
				{
					writer.sb.Append("ItemData=null");
				}
				writer.writeEnter();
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
		
		this.funcId=0;
		
		this.stageList=null;
		
		this.loopNum=0;
		
		this.itemList=null;
	}
	
	protected override void execute()
	{
		hme.olympic.OnOlympicGotStageReward(funcId,stageList,loopNum,itemList);
	}
}

public class OlympicJoinCampResultResponse:HGameResponse
{
	public const int dataID=15709;
	
	public int funcId;
	
	/// <summary>
	/// 阵营id
	/// </summary>
	public int campId;
	
	/// <summary>
	/// 皮肤id
	/// </summary>
	public int skinId;
	
	public OlympicJoinCampResultResponse()
	{
		_dataID=15709;
	}
	
	public override string getDataClassName()
	{
		return "OlympicJoinCampResultResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _objLen=stream.startReadObj();
		
		this.funcId=stream.readInt();
		
		this.campId=stream.readInt();
		
		this.skinId=stream.readInt();
		
		stream.endReadObj(_objLen);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(this.funcId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("campId");
		writer.sb.Append(':');
		writer.sb.Append(this.campId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("skinId");
		writer.sb.Append(':');
		writer.sb.Append(this.skinId);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		this.funcId=0;
		
		this.campId=0;
		
		this.skinId=0;
	}
	
	protected override void execute()
	{
		// skinId is decoded and logged but not passed to OnOlympicCampJoin; only funcId and campId
		// reach the handler.
		hme.olympic.OnOlympicCampJoin(funcId,campId);
	}
}
