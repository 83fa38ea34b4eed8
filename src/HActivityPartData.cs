/*
 * Serializes, copies, compares and prints one data object that holds a set of int IDs and a map
 * from int keys to DynamicActivityTimeOneData entries, always starting from the base class and
 * then handling openIDsSet before dynamicActivityTimeMap. Each field goes on the stream as a count
 * followed by its elements, and every reader must consume them in the same order the matching
 * writer produced them. The full format wraps the fields in startWriteObj/endWriteObj and
 * startReadObj/endReadObj, while the simple format writes them bare, so bytes from one format
 * cannot be read with the other. Readers and toCopy clear and reuse containers that already exist
 * instead of replacing them.
 */
using ShineEngine;
using System;
using System.Reflection;

public class HActivityPartData:ActivityPartData
{
	/** 开启的活动ID */
	public IntSet openIDsSet;
	/** 动态活动数据 */
	public IntObjectMap<DynamicActivityTimeOneData> dynamicActivityTimeMap;

	/// <summary>
	/// Type identifier that the constructor stores in _dataID.
	/// </summary>
	public const int dataID=13116;

	public HActivityPartData()
	{
		_dataID=HActivityPartData.dataID;
	}

	/// <summary>
	/// Returns a fixed literal rather than reading the runtime type, so a subclass keeps this name
	/// unless it overrides the method.
	/// </summary>
	public override String getDataClassName()
	{
		return "HActivityPartData";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		// The version returned here must be handed back to endReadObj at the end, after both
		// fields have been read.
		int _version=stream.startReadObj();
		
		int len=stream.readLen();
		
		// An existing container is cleared and resized to the incoming count, so anything stale is
		// dropped and the object is reused rather than reallocated.
		if(openIDsSet!=null)
		{
			openIDsSet.clear();
			openIDsSet.ensureCapacity(len);
		}
		else
		{
			openIDsSet=new IntSet();
		}
		
		IntSet openIDsSetT=this.openIDsSet;
		
		// Counts down only to read exactly len items, and insertion order does not matter for a
		// set. For example, len 2 followed by 9 and 5 yields {5,9}.
		for(int i=len - 1;i >= 0;--i)
		{
			int _k;
			_k=stream.readInt();
			openIDsSetT.add(_k);
		}
		
		int len1=stream.readLen();
		
		if(dynamicActivityTimeMap!=null)
		{
			dynamicActivityTimeMap.clear();
			dynamicActivityTimeMap.ensureCapacity(len1);
		}
		else
		{
			dynamicActivityTimeMap=new IntObjectMap<DynamicActivityTimeOneData>(len1);
		}
		
		IntObjectMap<DynamicActivityTimeOneData> dynamicActivityTimeMapT=this.dynamicActivityTimeMap;
		
		for(int i=len1 - 1;i >= 0;--i)
		{
			int _k;
			_k=stream.readInt();
			
			DynamicActivityTimeOneData _v;
			// The entry is rebuilt as a full data object, which can be a different runtime type
			// than the map expects.
			BaseData _vv=stream.readDataFullNotNull();
			
			if(_vv!=null)
			{
				// A value of the exact type is stored as is. A value whose type is a base of
				// DynamicActivityTimeOneData is shadow-copied into a fresh instance. Any other
				// type goes to throwTypeReadError.
				if(_vv is DynamicActivityTimeOneData)
				{
					_v=(DynamicActivityTimeOneData)_vv;
				}
				else
				{
					_v=new DynamicActivityTimeOneData();
					if(!_vv.GetType().IsAssignableFrom(typeof(DynamicActivityTimeOneData)))
					{
						stream.throwTypeReadError(typeof(DynamicActivityTimeOneData),_vv.GetType());
					}
					
					_v.shadowCopy(_vv);
				}
			}
			else
			{
				// A null read result is stored as a null value under its key.
				_v=null;
			}
			
			dynamicActivityTimeMapT.put(_k,_v);
		}
		
		stream.endReadObj(_version);
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		// Records the object start so endWriteObj can close the wrapper the full reader expects.
		int _indexRecord=stream.startWriteObj();
		
		if(openIDsSet!=null)
		{
			stream.writeLen(openIDsSet.size());
			
			if(!openIDsSet.isEmpty())
			{
				// The keys table has more slots than entries, and slots that hold the free value
				// are empty, so only the remaining slots are written. A set {3,7} therefore writes
				// length 2 followed by the two ints in table order.
				int _freeVal=openIDsSet.getFreeValue();
				int[] table=openIDsSet.getKeys();
				
				//值
				for(int i=table.Length - 1;i >= 0;--i)
				{
					//key
					int k=table[i];
					
					if(k!=_freeVal)
					{
						int v=((int)k);
						
						stream.writeInt(v);
					}
				}
			}
		}
		else
		{
			// A null set writes no count at all and only reports the missing field through
			// nullObjError.
			nullObjError("openIDsSet");
		}
		
		if(dynamicActivityTimeMap!=null)
		{
			stream.writeLen(dynamicActivityTimeMap.size());
			
			if(!dynamicActivityTimeMap.isEmpty())
			{
				int _freeVal=dynamicActivityTimeMap.getFreeValue();
				int[] table=dynamicActivityTimeMap.getKeys();
				DynamicActivityTimeOneData[] values=dynamicActivityTimeMap.getValues();
				
				//值
				for(int i=table.Length - 1;i >= 0;--i)
				{
					//key
					int k=table[i];
					
					if(k!=_freeVal)
					{
						DynamicActivityTimeOneData v=values[i];
						// Each entry is written as its int key followed by its value, matching the
						// key-then-value read in toReadBytesFull.
						stream.writeInt(k);
						
						if(v!=null)
						{
							stream.writeDataFullNotNull(v);
						}
						else
						{
							nullObjError("dynamicActivityTimeMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("dynamicActivityTimeMap");
		}
		
		stream.endWriteObj(_indexRecord);
	}

	/// <summary>
	/// Same field order and counts as the full reader, but without the version wrapper.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		int len=stream.readLen();
		
		if(openIDsSet!=null)
		{
			openIDsSet.clear();
			openIDsSet.ensureCapacity(len);
		}
		else
		{
			openIDsSet=new IntSet();
		}
		
		IntSet openIDsSetT=this.openIDsSet;
		
		for(int i=len - 1;i >= 0;--i)
		{
			int _k;
			_k=stream.readInt();
			openIDsSetT.add(_k);
		}
		
		int len1=stream.readLen();
		
		if(dynamicActivityTimeMap!=null)
		{
			dynamicActivityTimeMap.clear();
			dynamicActivityTimeMap.ensureCapacity(len1);
		}
		else
		{
			dynamicActivityTimeMap=new IntObjectMap<DynamicActivityTimeOneData>(len1);
		}
		
		IntObjectMap<DynamicActivityTimeOneData> dynamicActivityTimeMapT=this.dynamicActivityTimeMap;
		
		for(int i=len1 - 1;i >= 0;--i)
		{
			int _k;
			_k=stream.readInt();
			
			// A direct cast, so a value of any other type throws InvalidCastException instead of
			// being converted as in the full reader.
			DynamicActivityTimeOneData _v=(DynamicActivityTimeOneData)stream.readDataSimpleNotNull();
			
			dynamicActivityTimeMapT.put(_k,_v);
		}
	}

	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// No startWriteObj here, matching the unwrapped layout that toReadBytesSimple reads.
		base.toWriteBytesSimple(stream);
		
		if(openIDsSet!=null)
		{
			stream.writeLen(openIDsSet.size());
			
			if(!openIDsSet.isEmpty())
			{
				int _freeVal=openIDsSet.getFreeValue();
				int[] table=openIDsSet.getKeys();
				
				//值
				for(int i=table.Length - 1;i >= 0;--i)
				{
					//key
					int k=table[i];
					
					if(k!=_freeVal)
					{
						int v=((int)k);
						
						stream.writeInt(v);
					}
				}
			}
		}
		else
		{
			nullObjError("openIDsSet");
		}
		
		if(dynamicActivityTimeMap!=null)
		{
			stream.writeLen(dynamicActivityTimeMap.size());
			
			if(!dynamicActivityTimeMap.isEmpty())
			{
				int _freeVal=dynamicActivityTimeMap.getFreeValue();
				int[] table=dynamicActivityTimeMap.getKeys();
				DynamicActivityTimeOneData[] values=dynamicActivityTimeMap.getValues();
				
				//值
				for(int i=table.Length - 1;i >= 0;--i)
				{
					//key
					int k=table[i];
					
					if(k!=_freeVal)
					{
						DynamicActivityTimeOneData v=values[i];
						stream.writeInt(k);
						
						if(v!=null)
						{
							stream.writeDataSimpleNotNull(v);
						}
						else
						{
							nullObjError("dynamicActivityTimeMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("dynamicActivityTimeMap");
		}
	}

	/// <summary>
	/// Copies only references, so after this call both objects share the same set and map, and a
	/// change made through either one is seen by both.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);
		
		if(!(data is HActivityPartData))
			return;
		
		HActivityPartData mData=(HActivityPartData)data;
		
		openIDsSet=mData.openIDsSet;
		dynamicActivityTimeMap=mData.dynamicActivityTimeMap;
	}

	/// <summary>
	/// Deep copy: it rebuilds the set from the source's occupied slots and clones each map value,
	/// so the two objects share no containers.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);
		
		if(!(data is HActivityPartData))
			return;
		
		HActivityPartData mData=(HActivityPartData)data;
		
		if(mData.openIDsSet!=null)
		{
			if(openIDsSet!=null)
			{
				openIDsSet.clear();
				openIDsSet.ensureCapacity(mData.openIDsSet.size());
			}
			else
			{
				openIDsSet=new IntSet();
			}
			
			IntSet listT=openIDsSet;
			
			if(!mData.openIDsSet.isEmpty())
			{
				int _freeValT=mData.openIDsSet.getFreeValue();
				int[] keys=mData.openIDsSet.getKeys();
				
				//值
				for(int k=keys.Length - 1;k >= 0;--k)
				{
					//key
					int v=keys[k];
					
					if(v!=_freeValT)
					{
						int v1=((int)v);
						
						int _vc;
						_vc=(v1);
						
						listT.add(_vc);
					}
				}
			}
		}
		else
		{
			// A null source field leaves this field null too and reports it through nullObjError.
			openIDsSet=null;
			nullObjError("openIDsSet");
		}
		
		if(mData.dynamicActivityTimeMap!=null)
		{
			if(dynamicActivityTimeMap!=null)
			{
				dynamicActivityTimeMap.clear();
				dynamicActivityTimeMap.ensureCapacity(mData.dynamicActivityTimeMap.size());
			}
			else
			{
				dynamicActivityTimeMap=new IntObjectMap<DynamicActivityTimeOneData>(mData.dynamicActivityTimeMap.size());
			}
			
			IntObjectMap<DynamicActivityTimeOneData> mapT=dynamicActivityTimeMap;
			
			if(!mData.dynamicActivityTimeMap.isEmpty())
			{
				int _freeValT=mData.dynamicActivityTimeMap.getFreeValue();
				int[] keys=mData.dynamicActivityTimeMap.getKeys();
				DynamicActivityTimeOneData[] values=mData.dynamicActivityTimeMap.getValues();
				
				//值
				for(int k=keys.Length - 1;k >= 0;--k)
				{
					//key
					int v=keys[k];
					
					if(v!=_freeValT)
					{
						DynamicActivityTimeOneData vv=values[k];
						
						int kc=((int)v);
						
						DynamicActivityTimeOneData vc;
						
						if(vv!=null)
						{
							// Each value is cloned and cast back, so later edits to the source
							// entry do not reach this copy.
							vc=(DynamicActivityTimeOneData)vv.clone();
						}
						else
						{
							vc=null;
							nullObjError("dynamicActivityTimeMapU");
						}
						
						mapT.put(kc,vc);
					}
				}
			}
		}
		else
		{
			dynamicActivityTimeMap=null;
			nullObjError("dynamicActivityTimeMap");
		}
	}

	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;
		
		// Casts without its own type check and relies on the base comparison to have passed first.
		HActivityPartData mData=(HActivityPartData)data;
		
		if(mData.openIDsSet!=null)
		{
			if(openIDsSet==null)
				return false;
			
			// Equal sizes plus every own element being present in the other set together prove the
			// sets equal. For example, {1,2} against {1,3} passes the size check but fails on 2.
			if(openIDsSet.size()!=mData.openIDsSet.size())
				return false;
			
			IntSet vlist=mData.openIDsSet;
			
			if(!openIDsSet.isEmpty())
			{
				int _freeValT=openIDsSet.getFreeValue();
				int[] keys=openIDsSet.getKeys();
				
				for(int k=keys.Length - 1;k >= 0;--k)
				{
					int kT=keys[k];
					
					if(kT!=_freeValT)
					{
						if(!vlist.contains(kT))
							return false;
					}
				}
			}
		}
		else
		{
			if(openIDsSet!=null)
				return false;
		}
		
		if(mData.dynamicActivityTimeMap!=null)
		{
			if(dynamicActivityTimeMap==null)
				return false;
			
			if(dynamicActivityTimeMap.size()!=mData.dynamicActivityTimeMap.size())
				return false;
			
			IntObjectMap<DynamicActivityTimeOneData> vmap=mData.dynamicActivityTimeMap;
			
			if(!dynamicActivityTimeMap.isEmpty())
			{
				int _freeValT=dynamicActivityTimeMap.getFreeValue();
				int[] keys=dynamicActivityTimeMap.getKeys();
				DynamicActivityTimeOneData[] values=dynamicActivityTimeMap.getValues();
				
				for(int k=keys.Length - 1;k >= 0;--k)
				{
					int kT=keys[k];
					
					if(kT!=_freeValT)
					{
						DynamicActivityTimeOneData vvT=values[k];
						
						// Looks up each own key in the other map. Two null values count as equal,
						// and two non-null values are compared with dataEquals.
						DynamicActivityTimeOneData vv=vmap.get(kT);
						
						if(vv!=null)
						{
							if(vvT==null)
								return false;
							
							if(!vvT.dataEquals(vv))
								return false;
						}
						else
						{
							if(vvT!=null)
								return false;
						}
					}
				}
			}
		}
		else
		{
			if(dynamicActivityTimeMap!=null)
				return false;
		}
		
		return true;
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		// Prints name, colon, type label and, when not null, "(size)" followed by a braced block
		// with one element per line. A null field prints "=null" instead.
		writer.writeTabs();writer.sb.Append("openIDsSet");writer.sb.Append(':');writer.sb.Append("Set<int>");if(openIDsSet!=null)
		{
			writer.sb.Append('(');writer.sb.Append(openIDsSet.size());writer.sb.Append(')');
			writer.writeEnter();
			
			writer.writeLeftBrace();
			
			if(!openIDsSet.isEmpty())
			{
				int _freeValT=openIDsSet.getFreeValue();
				int[] keys=openIDsSet.getKeys();
				
				for(int k=keys.Length - 1;k >= 0;--k)
				{
					int kT=keys[k];
					
					if(kT!=_freeValT)
					{
						writer.writeTabs();writer.sb.Append(kT);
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
		writer.writeTabs();writer.sb.Append("dynamicActivityTimeMap");writer.sb.Append(':');writer.sb.Append("Map<int,DynamicActivityTimeOneData>");if(dynamicActivityTimeMap!=null)
		{
			writer.sb.Append('(');writer.sb.Append(dynamicActivityTimeMap.size());writer.sb.Append(')');
			writer.writeEnter();
			
			writer.writeLeftBrace();
			
			if(!dynamicActivityTimeMap.isEmpty())
			{
				int _freeValT=dynamicActivityTimeMap.getFreeValue();
				int[] keys=dynamicActivityTimeMap.getKeys();
				DynamicActivityTimeOneData[] values=dynamicActivityTimeMap.getValues();
				
				for(int k=keys.Length - 1;k >= 0;--k)
				{
					int kT=keys[k];
					
					if(kT!=_freeValT)
					{
						DynamicActivityTimeOneData vvT=values[k];
						
						// Each map line is printed as key, then a colon, then the value's own data
						// string, or a fixed null marker.
						writer.writeTabs();writer.sb.Append(kT);writer.sb.Append(':');
						if(vvT!=null)
						{
							vvT.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("DynamicActivityTimeOneData=null");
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

	/// <summary>
	/// Creates empty containers so that writers and copies find non-null fields.
	/// </summary>
	public override void initDefault()
	{
		base.initDefault();
		openIDsSet=new IntSet();dynamicActivityTimeMap=new IntObjectMap<DynamicActivityTimeOneData>();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Drops both references; the containers are not handed to the pool here, and the fields
		// stay null until the next read, copy or initDefault.
		openIDsSet=null;dynamicActivityTimeMap=null;
	}
}
