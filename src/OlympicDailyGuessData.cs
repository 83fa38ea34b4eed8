/*
 * Wraps an int-keyed map of OlympicCompetitionData records and implements the BaseData hooks for
 * it. Each byte form writes the entry count, then for each entry an int key followed by the nested
 * record in the same full or simple form, and the matching reader consumes them in that order.
 * Deep copy clones each record, shadow copy shares the whole map, and equality compares records
 * pairwise through dataEquals.
 */
using ShineEngine;

/// <summary>
/// 奥运会每日竞猜数据(AUTO-CREATE)
/// </summary>
public class OlympicDailyGuessData:BaseData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=6453;

	/// <summary>
	/// 每日竞猜数据 
	/// </summary>
	public IntObjectMap<OlympicCompetitionData> competitionDic;

	public OlympicDailyGuessData()
	{
		_dataID=dataID;
	}

	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "OlympicDailyGuessData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off1=stream.startReadObj();
		
		var _len1=stream.readLen();
		
		if(competitionDic!=null)
		{
			competitionDic.clear();
			competitionDic.ensureCapacity(_len1);
		}
		else
		{
			// An existing map is cleared and reused; otherwise a new one is sized to the incoming
			// count.
			competitionDic=new IntObjectMap<OlympicCompetitionData>(_len1);
		}
		
		var _dic1=competitionDic;
		
		for(int _i1=_len1-1;_i1>=0;--_i1)
		{
			int _k1;OlympicCompetitionData _v1;
			_k1=stream.readInt();
			
			BaseData _vv1;
			// A nested record that reads as null is stored under its key as null.
			if((_vv1=stream.readDataFullNotNull())!=null)
			{
				// A record of this type or any subtype of it is stored exactly as read.
				if(_vv1 is OlympicCompetitionData)
				{
					_v1=(OlympicCompetitionData)_vv1;
				}
				else
				{
					// For any other type a fresh OlympicCompetitionData is built.
					// throwTypeReadError is called unless the read type is one that
					// OlympicCompetitionData can be assigned to, and then shadowCopy is called
					// with the read object.
					_v1=new OlympicCompetitionData();
		
					if(!_vv1.GetType().IsAssignableFrom(typeof(OlympicCompetitionData)))
					{
						stream.throwTypeReadError(typeof(OlympicCompetitionData),_vv1.GetType());
					}
		
					_v1.shadowCopy(_vv1);
				}
			}
			else
			{
				_v1=null;
			}
			_dic1.put(_k1,_v1);
		}
		// Closes the bracket opened by startReadObj, using the saved offset.
		stream.endReadObj(_off1);
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off1=stream.startWriteObj();
		
		if(competitionDic!=null)
		{
			stream.writeLen(competitionDic.size());
			
			if(!competitionDic.isEmpty())
			{
				// Slots whose key equals the free value are skipped, and the parallel values array
				// supplies the record for each live key.
				int _freeVal1=competitionDic.getFreeValue();
				int[] _keys1=competitionDic.getKeys();
				OlympicCompetitionData[] _values1=competitionDic.getValues();
				for(int _i1=_keys1.Length-1;_i1 >= 0;--_i1)
				{
					int _k1=_keys1[_i1];
					
					if(_k1!=_freeVal1)
					{
						var _v1=_values1[_i1];
						
						stream.writeInt(_k1);
						if(_v1!=null)
						{
							stream.writeDataFullNotNull(_v1);
						}
						else
						{
							// A null record is reported through nullObjError after its key has
							// already been written.
							this.nullObjError("competitionDicV");
						}
					}
				}
			}
		}
		else
		{
			this.nullObjError("competitionDic");
		}
		stream.endWriteObj(_off1);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		
		var _len1=stream.readLen();
		
		if(competitionDic!=null)
		{
			competitionDic.clear();
			competitionDic.ensureCapacity(_len1);
		}
		else
		{
			competitionDic=new IntObjectMap<OlympicCompetitionData>(_len1);
		}
		
		var _dic1=competitionDic;
		
		for(int _i1=_len1-1;_i1>=0;--_i1)
		{
			int _k1;OlympicCompetitionData _v1;
			_k1=stream.readInt();
			
			// The simple form casts the nested result directly, so a record of an unrelated type
			// throws InvalidCastException here rather than going through the conversion the full
			// reader uses.
			_v1=(OlympicCompetitionData)stream.readDataSimpleNotNull();
			
			_dic1.put(_k1,_v1);
		}
	}

	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		
		if(competitionDic!=null)
		{
			stream.writeLen(competitionDic.size());
			
			if(!competitionDic.isEmpty())
			{
				int _freeVal1=competitionDic.getFreeValue();
				int[] _keys1=competitionDic.getKeys();
				OlympicCompetitionData[] _values1=competitionDic.getValues();
				for(int _i1=_keys1.Length-1;_i1 >= 0;--_i1)
				{
					int _k1=_keys1[_i1];
					
					if(_k1!=_freeVal1)
					{
						var _v1=_values1[_i1];
						
						stream.writeInt(_k1);
						if(_v1!=null)
						{
							stream.writeDataSimpleNotNull(_v1);
						}
						else
						{
							this.nullObjError("competitionDicV");
						}
					}
				}
			}
		}
		else
		{
			this.nullObjError("competitionDic");
		}
	}

	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is OlympicDailyGuessData))
			return;
		
		OlympicDailyGuessData mData=(OlympicDailyGuessData)data;
		
		// Only the map reference is copied, so both objects share one map and the same record
		// objects.
		competitionDic=mData.competitionDic;
	}

	protected override void toCopy(BaseData data)
	{
		if(!(data is OlympicDailyGuessData))
			return;
		
		OlympicDailyGuessData mData=(OlympicDailyGuessData)data;
		
		if(mData.competitionDic!=null)
		{
			if(competitionDic!=null)
			{
				competitionDic.clear();
				competitionDic.ensureCapacity(mData.competitionDic.size());
			}
			else
			{
				competitionDic=new IntObjectMap<OlympicCompetitionData>(mData.competitionDic.size());
			}
			
			var _dic1=competitionDic;
			
			if(!mData.competitionDic.isEmpty())
			{
				int _freeVal1=mData.competitionDic.getFreeValue();
				int[] _keys1=mData.competitionDic.getKeys();
				OlympicCompetitionData[] _values1=mData.competitionDic.getValues();
				for(int _i1=_keys1.Length-1;_i1 >= 0;--_i1)
				{
					int _k1=_keys1[_i1];
					
					if(_k1!=_freeVal1)
					{
						OlympicCompetitionData _u1=_values1[_i1];
						int _uk1=_k1;
						OlympicCompetitionData _uv1;
		 
						if(_u1!=null)
						{
							// Each record is replaced by the result of its clone() instead of the
							// source's reference. A null record is stored as null and reported.
							_uv1=(OlympicCompetitionData)_u1.clone();
						}
						else
						{
							_uv1=null;
							this.nullObjError("competitionDicU");
						}
						_dic1.put(_uk1,_uv1);
					}
				}
			}
		}
		else
		{
			// A null source map leaves this map null as well before the error report.
			competitionDic=null;
			this.nullObjError("competitionDic");
		}
	}

	protected override bool toDataEquals(BaseData data)
	{
		// The cast is unchecked. The maps are equal when both are null, or when their sizes match
		// and each key's record equals the other map's record for that key through dataEquals,
		// with two nulls counting as equal.
		OlympicDailyGuessData mData=(OlympicDailyGuessData)data;
		
		if(mData.competitionDic!=null)
		{
			if(competitionDic==null)
				return false;
			
			if(competitionDic.size()!=mData.competitionDic.size())
			{
				return false;
			}
			
			var _dic1=mData.competitionDic;
			if(!competitionDic.isEmpty())
			{
				int _freeVal1=competitionDic.getFreeValue();
				int[] _keys1=competitionDic.getKeys();
				OlympicCompetitionData[] _values1=competitionDic.getValues();
				for(int _i1=_keys1.Length-1;_i1 >= 0;--_i1)
				{
					int _k1=_keys1[_i1];
					
					if(_k1!=_freeVal1)
					{
						OlympicCompetitionData _v1=_values1[_i1];
						OlympicCompetitionData _val1=_dic1.get(_k1);
						if(_val1!=null)
						{
							if(_v1==null)
								return false;
						
							if(!_v1.dataEquals(_val1))
							{
								return false;
							}
						}
						else if(_v1!=null)
						{
							return false;
						}
					}
				}
			}
		}
		else if(competitionDic!=null)
		{
			return false;
		}
		return true;
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("competitionDic");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,OlympicCompetitionData>");
		if(competitionDic!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(competitionDic.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!competitionDic.isEmpty())
			{
				int _freeVal1=competitionDic.getFreeValue();
				int[] _keys1=competitionDic.getKeys();
				OlympicCompetitionData[] _values1=competitionDic.getValues();
				for(int _i1=_keys1.Length-1;_i1 >= 0;--_i1)
				{
					int _k1=_keys1[_i1];
					if(_k1!=_freeVal1)
					{
						var _v1=_values1[_i1];
						writer.writeTabs();
						writer.sb.Append(_k1);
						writer.sb.Append(':');
						if(_v1!=null)
						{
							// A nested record prints inline after key: through its own
							// writeDataString, and a null record prints
							// OlympicCompetitionData=null instead.
							_v1.writeDataString(writer);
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

	public override void initDefault()
	{
		
		
		// Starts with an empty map. toRelease sets the map to null, so writing a released object
		// without this call or a read first triggers nullObjError.
		competitionDic=new IntObjectMap<OlympicCompetitionData>();
	}

	protected override void toRelease(DataPool pool)
	{
		
		competitionDic=null;
	}
}
