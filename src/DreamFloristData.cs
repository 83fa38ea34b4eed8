/*
 * Holds one player's dream-florist state: a recovery timestamp, a completed-order counter, a list
 * of int reward entries, an int-keyed map of pot records and a list of order records. It converts
 * that state to and from binary streams, copies it between instances, compares it and prints it as
 * text. Binary I/O has a framed full form and an unframed simple form, and each reader must
 * consume fields in the same order its writer emits them: time, count, reward list, pot map, order
 * list. Nested pot and order records are read and written through the stream's data calls. The
 * writers expect initDefault or an earlier read to have created the three containers, and
 * toRelease empties them again.
 */
using ShineEngine;

/// <summary>
/// 梦之花(data)
/// </summary>
public class DreamFloristData : BaseData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=6393;
	/// <summary>
	/// 上次回复水滴时间
	/// </summary>
	public long lastRecoverWaterDropTime;
	/// <summary>
	/// 已完成订单数
	/// </summary>
	public int completeOrderNum;
	/// <summary>
	/// 已领奖订单列表
	/// </summary>
	public IntList orderRewardList;
	/// <summary>
	/// 土坑数据
	/// </summary>
	public IntObjectMap<DreamFloristPotData> potMap;
	/// <summary>
	/// 订单数据
	/// </summary>
	public SList<DreamFloristOrderData> orderList;
	
	public DreamFloristData()
	{
		// Every instance carries its class's dataID constant in the inherited _dataID field.
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "DreamFloristData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The offset from startReadObj is handed back to endReadObj at the end, so both calls
		// bracket the whole record and any new field must be read between them.
		int _off1=stream.startReadObj();
		
		lastRecoverWaterDropTime=stream.readLong();
		
		completeOrderNum=stream.readInt();
		
		{
			// An existing list is reused: it is cleared and given enough capacity for the count
			// rather than replaced, so other holders of the same IntList see the new contents. A
			// count of zero leaves it empty.
			int _len=stream.readLen();
			if(orderRewardList!=null)
			{
				orderRewardList.clear();
				orderRewardList.ensureCapacity(_len);
			}
			else
			{
				orderRewardList=new IntList();
			}
			
			IntList v=orderRewardList;
			
			// Counting down only makes the loop run _len times; values are appended in stream
			// order, so the list keeps the order the writer used.
			for(int _i=_len-1;_i >= 0;--_i)
			{
				int _v;
				_v=stream.readInt();
				
				v.add(_v);
			}
		}
		
		{
			int _len=stream.readLen();
			if(potMap!=null)
			{
				potMap.clear();
				potMap.ensureCapacity(_len);
			}
			else
			{
				potMap=new IntObjectMap<DreamFloristPotData>(_len);
			}
			
			IntObjectMap<DreamFloristPotData> v=potMap;
			
			for(int _i=_len-1;_i >= 0;--_i)
			{
				int _k;
				// Each entry is an int key followed by one nested record, the same order
				// toWriteBytesFull writes them.
				_k=stream.readInt();
				
				DreamFloristPotData _v;
				BaseData _tData1=stream.readDataFullNotNull();
				
				if(_tData1!=null)
				{
					// An object of exactly the expected type is used as is; otherwise a fresh
					// DreamFloristPotData is made.
					if(_tData1 is DreamFloristPotData)
					{
						_v=(DreamFloristPotData)_tData1;
					}
					else
					{
						_v=new DreamFloristPotData();
						// IsAssignableFrom is true when the read object's type is a base type of
						// DreamFloristPotData; such an object has its fields copied into the fresh
						// instance through shadowCopy, and any other type is passed to
						// throwTypeReadError.
						if(!_tData1.GetType().IsAssignableFrom(typeof(DreamFloristPotData)))
						{
							stream.throwTypeReadError(typeof(DreamFloristPotData),_tData1.GetType());
						}
						_v.shadowCopy(_tData1);
					}
				}
				else
				{
					_v=null;
				}
				
				v.put(_k,_v);
			}
		}
		
		{
			int _len=stream.readLen();
			if(orderList!=null)
			{
				orderList.clear();
				orderList.ensureCapacity(_len);
			}
			else
			{
				orderList=new SList<DreamFloristOrderData>();
			}
			
			SList<DreamFloristOrderData> v=orderList;
			
			for(int _i=_len-1;_i >= 0;--_i)
			{
				DreamFloristOrderData _v;
				// Order records go through the same exact-type, base-type or error check as pot
				// records.
				BaseData _tData1=stream.readDataFullNotNull();
				
				if(_tData1!=null)
				{
					if(_tData1 is DreamFloristOrderData)
					{
						_v=(DreamFloristOrderData)_tData1;
					}
					else
					{
						_v=new DreamFloristOrderData();
						if(!_tData1.GetType().IsAssignableFrom(typeof(DreamFloristOrderData)))
						{
							stream.throwTypeReadError(typeof(DreamFloristOrderData),_tData1.GetType());
						}
						_v.shadowCopy(_tData1);
					}
				}
				else
				{
					_v=null;
				}
				
				v.add(_v);
			}
		}
		
		stream.endReadObj(_off1);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off1=stream.startWriteObj();
		
		stream.writeLong(lastRecoverWaterDropTime);
		
		stream.writeInt(completeOrderNum);
		
		// A null container is passed to nullObjError, and no length is written for it.
		if(orderRewardList!=null)
		{
			stream.writeLen(orderRewardList.size());
			if(!orderRewardList.isEmpty())
			{
				int[] v=orderRewardList.getValues();
				for(int _i=0,_len=orderRewardList.length();_i<_len;++_i)
				{
					int v1=v[_i];
					stream.writeInt(v1);
				}
			}
		}
		else
		{
			nullObjError("orderRewardList");
		}
		
		if(potMap!=null)
		{
			stream.writeLen(potMap.size());
			if(!potMap.isEmpty())
			{
				// Slots whose key equals the free value are empty and are skipped, so only size()
				// entries are written. For example, a keys array of [free, 4, free, 9] with size 2
				// writes key 9 and then key 4.
				int _freeVal=potMap.getFreeValue();
				int[] k=potMap.getKeys();
				DreamFloristPotData[] vs=potMap.getValues();
				
				int k1;
				DreamFloristPotData v;
				
				// The walk runs from the last slot, so pots are written in reverse slot order; the
				// reader puts them back by key, so slot order does not matter.
				for(int _fi=k.Length - 1;_fi >= 0;--_fi)
				{
					if((k1=k[_fi])!=_freeVal)
					{
						v=vs[_fi];
						stream.writeInt(k1);
						// For a null pot the key has already been written before nullObjError is
						// called.
						if(v!=null)
						{
							stream.writeDataFullNotNull(v);
						}
						else
						{
							nullObjError("potMapV");
						}
						
					}
				}
				
			}
		}
		else
		{
			nullObjError("potMap");
		}
		
		if(orderList!=null)
		{
			stream.writeLen(orderList.size());
			if(!orderList.isEmpty())
			{
				DreamFloristOrderData[] v=orderList.getValues();
				// The loop is bounded by the list's length(), not by the Length of the array
				// getValues returns.
				for(int _i=0,_len=orderList.length();_i<_len;++_i)
				{
					DreamFloristOrderData v1=v[_i];
					if(v1!=null)
					{
						stream.writeDataFullNotNull(v1);
					}
					else
					{
						nullObjError("orderListV");
					}
				}
			}
		}
		else
		{
			nullObjError("orderList");
		}
		
		stream.endWriteObj(_off1);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// The simple form has no start/end framing but keeps the field order of
		// toWriteBytesSimple.
		lastRecoverWaterDropTime=stream.readLong();
		
		completeOrderNum=stream.readInt();
		
		{
			int _len=stream.readLen();
			if(orderRewardList!=null)
			{
				orderRewardList.clear();
				orderRewardList.ensureCapacity(_len);
			}
			else
			{
				orderRewardList=new IntList();
			}
			
			IntList v=orderRewardList;
			
			for(int _i=_len-1;_i >= 0;--_i)
			{
				int _v;
				_v=stream.readInt();
				
				v.add(_v);
			}
		}
		
		{
			int _len=stream.readLen();
			if(potMap!=null)
			{
				potMap.clear();
				potMap.ensureCapacity(_len);
			}
			else
			{
				potMap=new IntObjectMap<DreamFloristPotData>(_len);
			}
			
			IntObjectMap<DreamFloristPotData> v=potMap;
			
			for(int _i=_len-1;_i >= 0;--_i)
			{
				int _k;
				_k=stream.readInt();
				
				DreamFloristPotData _v;
				// Unlike the full read there is no type check: the object is cast directly, and an
				// object of another type makes the cast throw InvalidCastException.
				_v=(DreamFloristPotData)stream.readDataSimpleNotNull();
				v.put(_k,_v);
			}
		}
		
		{
			int _len=stream.readLen();
			if(orderList!=null)
			{
				orderList.clear();
				orderList.ensureCapacity(_len);
			}
			else
			{
				orderList=new SList<DreamFloristOrderData>();
			}
			
			SList<DreamFloristOrderData> v=orderList;
			
			for(int _i=_len-1;_i >= 0;--_i)
			{
				DreamFloristOrderData _v;
				_v=(DreamFloristOrderData)stream.readDataSimpleNotNull();
				v.add(_v);
			}
		}
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// The field order here must match toReadBytesSimple exactly.
		stream.writeLong(lastRecoverWaterDropTime);
		
		stream.writeInt(completeOrderNum);
		
		if(orderRewardList!=null)
		{
			stream.writeLen(orderRewardList.size());
			if(!orderRewardList.isEmpty())
			{
				int[] v=orderRewardList.getValues();
				for(int _i=0,_len=orderRewardList.length();_i<_len;++_i)
				{
					int v1=v[_i];
					stream.writeInt(v1);
				}
			}
		}
		else
		{
			nullObjError("orderRewardList");
		}
		
		if(potMap!=null)
		{
			stream.writeLen(potMap.size());
			if(!potMap.isEmpty())
			{
				int _freeVal=potMap.getFreeValue();
				int[] k=potMap.getKeys();
				DreamFloristPotData[] vs=potMap.getValues();
				
				int k1;
				DreamFloristPotData v;
				
				for(int _fi=k.Length - 1;_fi >= 0;--_fi)
				{
					if((k1=k[_fi])!=_freeVal)
					{
						v=vs[_fi];
						stream.writeInt(k1);
						if(v!=null)
						{
							stream.writeDataSimpleNotNull(v);
						}
						else
						{
							nullObjError("potMapV");
						}
						
					}
				}
				
			}
		}
		else
		{
			nullObjError("potMap");
		}
		
		if(orderList!=null)
		{
			stream.writeLen(orderList.size());
			if(!orderList.isEmpty())
			{
				DreamFloristOrderData[] v=orderList.getValues();
				for(int _i=0,_len=orderList.length();_i<_len;++_i)
				{
					DreamFloristOrderData v1=v[_i];
					if(v1!=null)
					{
						stream.writeDataSimpleNotNull(v1);
					}
					else
					{
						nullObjError("orderListV");
					}
				}
			}
		}
		else
		{
			nullObjError("orderList");
		}
	}
	
	/// <summary>
	/// Plain fields are copied, but the three containers are shared by reference, so later changes
	/// to the list or map through either object are seen by both. A source of another type is
	/// ignored.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is DreamFloristData))
			return;
		
		DreamFloristData mData=(DreamFloristData)data;
		
		lastRecoverWaterDropTime=mData.lastRecoverWaterDropTime;
		
		completeOrderNum=mData.completeOrderNum;
		
		orderRewardList=mData.orderRewardList;
		
		potMap=mData.potMap;
		
		orderList=mData.orderList;
		
	}
	
	/// <summary>
	/// Unlike toShadowCopy, this fills containers owned by this object and clones each nested
	/// record, so the two objects do not share containers or records. A null source container sets
	/// this one to null and reports it through nullObjError.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is DreamFloristData))
			return;
		
		DreamFloristData mData=(DreamFloristData)data;
		
		lastRecoverWaterDropTime=mData.lastRecoverWaterDropTime;
		
		completeOrderNum=mData.completeOrderNum;
		
		if(mData.orderRewardList!=null)
		{
			if(orderRewardList!=null)
			{
				orderRewardList.clear();
				orderRewardList.ensureCapacity(mData.orderRewardList.size());
			}
			else
			{
				orderRewardList=new IntList();
			}
			
			IntList t=orderRewardList;
			if(!mData.orderRewardList.isEmpty())
			{
				int[] values=mData.orderRewardList.getValues();
				for(int _i=0,_len=mData.orderRewardList.length();_i<_len;++_i)
				{
					int v=values[_i];
					t.add(v);
				}
			}
		}
		else
		{
			orderRewardList=null;
			nullObjError("orderRewardList");
		}
		
		if(mData.potMap!=null)
		{
			if(potMap!=null)
			{
				potMap.clear();
				potMap.ensureCapacity(mData.potMap.size());
			}
			else
			{
				potMap=new IntObjectMap<DreamFloristPotData>(mData.potMap.size());
			}
			
			IntObjectMap<DreamFloristPotData> t=potMap;
			if(!mData.potMap.isEmpty())
			{
				int _freeVal=mData.potMap.getFreeValue();
				int[] ks=mData.potMap.getKeys();
				int k;
				for(int _i=ks.Length - 1;_i >= 0;--_i)
				{
					if((k=ks[_i])!=_freeVal)
					{
						DreamFloristPotData v=mData.potMap.getValue(k);
						int k1=k;
						DreamFloristPotData v1;
						if(v!=null)
						{
							// The clone is stored rather than v itself, so edits to the source pot
							// do not reach this map.
							v1=(DreamFloristPotData)v.clone();
						}
						else
						{
							v1=null;
							nullObjError("potMapU");
						}
						
						t.put(k1,v1);
					}
				}
			}
		}
		else
		{
			potMap=null;
			nullObjError("potMap");
		}
		
		if(mData.orderList!=null)
		{
			if(orderList!=null)
			{
				orderList.clear();
				orderList.ensureCapacity(mData.orderList.size());
			}
			else
			{
				orderList=new SList<DreamFloristOrderData>();
			}
			
			SList<DreamFloristOrderData> t=orderList;
			if(!mData.orderList.isEmpty())
			{
				DreamFloristOrderData[] values=mData.orderList.getValues();
				for(int _i=0,_len=mData.orderList.length();_i<_len;++_i)
				{
					DreamFloristOrderData v=values[_i];
					DreamFloristOrderData v1;
					if(v!=null)
					{
						v1=(DreamFloristOrderData)v.clone();
					}
					else
					{
						v1=null;
						nullObjError("orderListU");
					}
					
					t.add(v1);
				}
			}
		}
		else
		{
			orderList=null;
			nullObjError("orderList");
		}
		
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		// There is no type check: the caller must pass a DreamFloristData, or the cast throws.
		DreamFloristData mData=(DreamFloristData)data;
		
		if(this.lastRecoverWaterDropTime!=mData.lastRecoverWaterDropTime)
		{
			return false;
		}
		
		if(this.completeOrderNum!=mData.completeOrderNum)
		{
			return false;
		}
		
		// Both lists must be null, or both non-null with equal size and equal values.
		if(mData.orderRewardList!=null)
		{
			if(orderRewardList==null)
				return false;
			
			if(orderRewardList.size() != mData.orderRewardList.size())
				return false;
			
			IntList a=orderRewardList;
			IntList b=mData.orderRewardList;
			
			// Values are compared index by index, so order matters: [1,2] and [2,1] are not equal.
			for(int i=0,len=a.size();i<len;++i)
			{
				int av=a.get(i);
				int bv=b.get(i);
				if(av!=bv)
				{
					return false;
				}
			}
		}
		else
		{
			if(orderRewardList!=null)
				return false;
		}
		
		if(mData.potMap!=null)
		{
			if(potMap==null)
				return false;
			
			if(potMap.size() != mData.potMap.size())
				return false;
			
			// With sizes already equal, each occupied key of this map is looked up in the other
			// map. Values must both be null or be equal by dataEquals, and a null lookup in the
			// other map only matches a null value here.
			IntObjectMap<DreamFloristPotData> bMap=mData.potMap;
			if(!potMap.isEmpty())
			{
				int _freeVal=this.potMap.getFreeValue();
				int[] ks=this.potMap.getKeys();
				DreamFloristPotData[] vs=this.potMap.getValues();
				
				int k;
				DreamFloristPotData v;
				DreamFloristPotData v2;
				for(int _i=ks.Length - 1;_i >= 0;--_i)
				{
					if((k=ks[_i])!=_freeVal)
					{
						v=vs[_i];
						if((v2=bMap.getValue(k))!=null)
						{
							if(v==null)
								return false;
							
							if(!v.dataEquals(v2))
								return false;
						}
						else
						{
							if(v!=null)
							return false;
						}
					}
				}
				
			}
		}
		else
		{
			if(potMap!=null)
				return false;
		}
		
		if(mData.orderList!=null)
		{
			if(orderList==null)
				return false;
			
			if(orderList.size() != mData.orderList.size())
				return false;
			
			SList<DreamFloristOrderData> aList=this.orderList;
			SList<DreamFloristOrderData> bList=mData.orderList;
			// Orders are compared position by position with dataEquals, and a null must face a
			// null.
			for(int i=0,len=aList.size();i<len;++i)
			{
				DreamFloristOrderData av=aList.get(i);
				DreamFloristOrderData bv=bList.get(i);
				if(bv!=null)
				{
					if(av==null)
					return false;
					
					if(!av.dataEquals(bv))
					return false;
				}
				else
				{
					if(av!=null)
					return false;
				}
			}
		}
		else
		{
			if(orderList!=null)
				return false;
		}
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("lastRecoverWaterDropTime");
		writer.sb.Append(':');
		writer.sb.Append(lastRecoverWaterDropTime);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("completeOrderNum");
		writer.sb.Append(':');
		writer.sb.Append(completeOrderNum);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("orderRewardList");
		writer.sb.Append(':');
		writer.sb.Append("List<int>");
		if(orderRewardList!=null)
		{
			IntList list=orderRewardList;
			int len=list.size();
			writer.sb.Append('(');
			writer.sb.Append(len);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			for(int i=0;i<len;i++)
			{
				int v=list.get(i);
				writer.writeTabs();
				writer.sb.Append(i);
				writer.sb.Append(':');
				writer.sb.Append(v);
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
		writer.sb.Append("potMap");
		writer.sb.Append(':');
		// Map entries are printed as key:record, in reverse slot order and skipping free slots,
		// like the binary writer.
		writer.sb.Append("Map<int,DreamFloristPotData>");
		if(potMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(potMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!potMap.isEmpty())
			{
				int _freeVal=potMap.getFreeValue();
				int[] ks=potMap.getKeys();
				int k;
				for(int _i=ks.Length-1;_i>=0;--_i)
				{
					if((k=ks[_i])!=_freeVal)
					{
						DreamFloristPotData v=potMap.getValue(k);
						writer.writeTabs();
						writer.sb.Append(k);
						writer.sb.Append(':');
						if(v!=null)
						{
							((BaseData)v).writeDataString(writer);
						}
						else
						{
							writer.sb.Append("DreamFloristPotData=null");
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
		writer.sb.Append("orderList");
		writer.sb.Append(':');
		writer.sb.Append("List<DreamFloristOrderData>");
		if(orderList!=null)
		{
			SList<DreamFloristOrderData> list=orderList;
			int len=list.size();
			writer.sb.Append('(');
			writer.sb.Append(len);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			for(int i=0;i<len;i++)
			{
				DreamFloristOrderData v=list.get(i);
				writer.writeTabs();
				writer.sb.Append(i);
				writer.sb.Append(':');
				if(v!=null)
				{
					((BaseData)v).writeDataString(writer);
				}
				else
				{
					writer.sb.Append("DreamFloristOrderData=null");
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
	
	public override void initDefault()
	{
		// Creates the empty containers that the writers and toCopy otherwise report as null.
		orderRewardList=new IntList();
		potMap=new IntObjectMap<DreamFloristPotData>();
		orderList=new SList<DreamFloristOrderData>();
	}
	
	protected override void toRelease(DataPool pool)
	{
		// Resets the numbers to zero and drops the containers, so initDefault or a read must run
		// before this object is written again.
		lastRecoverWaterDropTime=0L;
		completeOrderNum=0;
		orderRewardList=null;
		potMap=null;
		orderList=null;
	}
	
	
}
