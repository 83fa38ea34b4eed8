/*
 * Bundles a ContactData, two int card values, a list of IntLongData records and an int-keyed map
 * of BuildingData, with the serialization, copy, equality, text dump and pool release hooks for
 * them. The full read path adapts a nested object that arrives as a base type by shadow-copying it
 * into a new instance of the expected type; the simple read path casts directly. Map entries are
 * walked through the map's raw key and value arrays, skipping slots whose key equals
 * getFreeValue(). toShadowCopy shares the nested objects and collections, while toCopy clones each
 * non-null nested object into a list and map owned by this instance.
 */
using ShineEngine;

public class GSystemFriendData:BaseData
{
	/** 数据ID */
	public const int dataID=6119;
	
	/** 联系人数据 */
	public ContactData contactData;
	
	/// <summary>
	/// Read and written as a plain int directly after contactData.
	/// </summary>
	public int cardFront;
	
	/// <summary>
	/// Read and written as a plain int directly after cardFront.
	/// </summary>
	public int cardBack;
	
	/** 成就记录 */
	public SList<IntLongData> achievementList;
	
	/** 装饰 */
	public IntObjectMap<BuildingData> buildingMap;
	
	public GSystemFriendData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "GSystemFriendData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off1=stream.startReadObj();
		
		{
			// The nested object comes back as BaseData and is checked against the expected type
			// before it is stored.
			BaseData _double2=stream.readDataFullNotNull();
			
			if(_double2!=null)
			{
				// A ContactData, or any subclass of it such as RecommendContactData, is stored as
				// it is.
				if(_double2 is ContactData)
				{
					this.contactData=(ContactData)_double2;
				}
				else
				{
					this.contactData=new ContactData();
					// IsAssignableFrom passes only when the read type is ContactData or one of its
					// base types. Any other type is reported through throwTypeReadError. A
					// base-type object is widened into the new ContactData by shadowCopy.
					if(!_double2.GetType().IsAssignableFrom(typeof(ContactData)))
					{
						stream.throwTypeReadError(typeof(ContactData),_double2.GetType());
					}
					this.contactData.shadowCopy(_double2);
				}
			}
			else
			{
				this.contactData=null;
			}
		}
		
		cardFront=stream.readInt();
		
		cardBack=stream.readInt();
		
		// This is the element count written by writeLen; the reused list is cleared and sized to
		// it.
		int _len2=stream.readLen();
		
		if(achievementList!=null)
		{
			achievementList.clear();
			achievementList.ensureCapacity(_len2);
		}
		else
		{
			achievementList=new SList<IntLongData>();
		}
		
		SList<IntLongData> achievementList__table=achievementList;
		
		IntLongData achievementList__objTemp;
		
		// The loop only counts down; elements are appended in stream order.
		for(int _i2=_len2-1;_i2 >= 0;--_i2)
		{
			BaseData _double3=stream.readDataFullNotNull();
			
			if(_double3!=null)
			{
				if(_double3 is IntLongData)
				{
					achievementList__objTemp=(IntLongData)_double3;
				}
				else
				{
					achievementList__objTemp=new IntLongData();
					// Same base-type check as for contactData, with IntLongData as the expected
					// type.
					if(!_double3.GetType().IsAssignableFrom(typeof(IntLongData)))
					{
						stream.throwTypeReadError(typeof(IntLongData),_double3.GetType());
					}
					achievementList__objTemp.shadowCopy(_double3);
				}
			}
			else
			{
				achievementList__objTemp=null;
			}
			
			// A null element is still added, so the list keeps the written count.
			achievementList__table.add(achievementList__objTemp);
		}
		
		int buildingMap__valueLen=stream.readLen();
		
		if(buildingMap!=null)
		{
			buildingMap.clear();
			buildingMap.ensureCapacity(buildingMap__valueLen);
		}
		else
		{
			// A new map is created with the entry count as its initial capacity.
			buildingMap=new IntObjectMap<BuildingData>(buildingMap__valueLen);
		}
		
		IntObjectMap<BuildingData> buildingMap__valueTable=buildingMap;
		
		BuildingData buildingMap__valueObjTemp;
		
		for(int i2=buildingMap__valueLen-1;i2 >= 0;--i2)
		{
			// Each entry is an int key followed by its BuildingData value, matching the write
			// order.
			int buildingMap__key=stream.readInt();
			
			BaseData _double4=stream.readDataFullNotNull();
			
			if(_double4!=null)
			{
				if(_double4 is BuildingData)
				{
					buildingMap__valueObjTemp=(BuildingData)_double4;
				}
				else
				{
					buildingMap__valueObjTemp=new BuildingData();
					// Same base-type check for map values, with BuildingData as the expected type.
					if(!_double4.GetType().IsAssignableFrom(typeof(BuildingData)))
					{
						stream.throwTypeReadError(typeof(BuildingData),_double4.GetType());
					}
					buildingMap__valueObjTemp.shadowCopy(_double4);
				}
			}
			else
			{
				buildingMap__valueObjTemp=null;
			}
			
			buildingMap__valueTable.put(buildingMap__key,buildingMap__valueObjTemp);
		}
		
		stream.endReadObj(_off1);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off1=stream.startWriteObj();
		
		// A null contactData writes nothing for the field and calls nullObjError with the field
		// name.
		if(contactData!=null)
		{
			stream.writeDataFullNotNull(contactData);
		}
		else
		{
			nullObjError("contactData");
		}
		
		stream.writeInt(cardFront);
		
		stream.writeInt(cardBack);
		
		if(achievementList!=null)
		{
			stream.writeLen(achievementList.size());
			
			if(!achievementList.isEmpty())
			{
				IntLongData[] achievementList__values=achievementList.getValues();
				IntLongData achievementList__val;
				
				// Reads the backing array only up to length(); a null element writes nothing and
				// is reported as achievementListV.
				for(int _i2=0,_len2=achievementList.length();_i2 < _len2;++_i2)
				{
					if((achievementList__val=achievementList__values[_i2])!=null)
					{
						stream.writeDataFullNotNull(achievementList__val);
					}
					else
					{
						nullObjError("achievementListV");
					}
				}
			}
		}
		else
		{
			nullObjError("achievementList");
		}
		
		if(buildingMap!=null)
		{
			// The count written is size(), which the read loop uses to know how many key/value
			// pairs follow.
			stream.writeLen(buildingMap.size());
			
			if(!buildingMap.isEmpty())
			{
				int buildingMap__freeVal=buildingMap.getFreeValue();
				int[] buildingMap__keys=buildingMap.getKeys();
				BuildingData[] buildingMap__values=buildingMap.getValues();
				int buildingMap__k;
				BuildingData buildingMap__v;
				
				// Walks every slot of the raw key array from the end. Slots holding the free value
				// are empty and skipped, so the stored entries are written in slot order.
				for(int i2=buildingMap__keys.Length-1;i2>=0;--i2)
				{
					if((buildingMap__k=buildingMap__keys[i2])!=buildingMap__freeVal)
					{
						buildingMap__v=buildingMap__values[i2];
						
						stream.writeInt(buildingMap__k);
						
						if(buildingMap__v!=null)
						{
							stream.writeDataFullNotNull(buildingMap__v);
						}
						else
						{
							nullObjError("buildingMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("buildingMap");
		}
		
		stream.endWriteObj(_off1);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// The simple format has no type adaptation: the read object is cast straight to
		// ContactData, so an object of another type makes the cast throw InvalidCastException.
		this.contactData=(ContactData)stream.readDataSimpleNotNull();
		
		cardFront=stream.readInt();
		
		cardBack=stream.readInt();
		
		int _len2=stream.readLen();
		
		if(achievementList!=null)
		{
			achievementList.clear();
			achievementList.ensureCapacity(_len2);
		}
		else
		{
			achievementList=new SList<IntLongData>();
		}
		
		SList<IntLongData> achievementList__table=achievementList;
		
		IntLongData achievementList__objTemp;
		
		// Same element order and count as the full read, but each element is cast directly.
		for(int _i2=_len2-1;_i2 >= 0;--_i2)
		{
			achievementList__objTemp=(IntLongData)stream.readDataSimpleNotNull();
			
			achievementList__table.add(achievementList__objTemp);
		}
		
		int buildingMap__valueLen=stream.readLen();
		
		if(buildingMap!=null)
		{
			buildingMap.clear();
			buildingMap.ensureCapacity(buildingMap__valueLen);
		}
		else
		{
			buildingMap=new IntObjectMap<BuildingData>(buildingMap__valueLen);
		}
		
		IntObjectMap<BuildingData> buildingMap__valueTable=buildingMap;
		
		BuildingData buildingMap__valueObjTemp;
		
		for(int i2=buildingMap__valueLen-1;i2 >= 0;--i2)
		{
			int buildingMap__key=stream.readInt();
			
			buildingMap__valueObjTemp=(BuildingData)stream.readDataSimpleNotNull();
			
			buildingMap__valueTable.put(buildingMap__key,buildingMap__valueObjTemp);
		}
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		// Nested objects are written in the simple format, which the simple read path expects; the
		// field order matches toWriteBytesFull.
		if(contactData!=null)
		{
			stream.writeDataSimpleNotNull(contactData);
		}
		else
		{
			nullObjError("contactData");
		}
		
		stream.writeInt(cardFront);
		
		stream.writeInt(cardBack);
		
		if(achievementList!=null)
		{
			stream.writeLen(achievementList.size());
			
			if(!achievementList.isEmpty())
			{
				IntLongData[] achievementList__values=achievementList.getValues();
				IntLongData achievementList__val;
				
				for(int _i2=0,_len2=achievementList.length();_i2 < _len2;++_i2)
				{
					if((achievementList__val=achievementList__values[_i2])!=null)
					{
						stream.writeDataSimpleNotNull(achievementList__val);
					}
					else
					{
						nullObjError("achievementListV");
					}
				}
			}
		}
		else
		{
			nullObjError("achievementList");
		}
		
		if(buildingMap!=null)
		{
			stream.writeLen(buildingMap.size());
			
			if(!buildingMap.isEmpty())
			{
				int buildingMap__freeVal=buildingMap.getFreeValue();
				int[] buildingMap__keys=buildingMap.getKeys();
				BuildingData[] buildingMap__values=buildingMap.getValues();
				int buildingMap__k;
				BuildingData buildingMap__v;
				
				for(int i2=buildingMap__keys.Length-1;i2>=0;--i2)
				{
					if((buildingMap__k=buildingMap__keys[i2])!=buildingMap__freeVal)
					{
						buildingMap__v=buildingMap__values[i2];
						
						stream.writeInt(buildingMap__k);
						
						if(buildingMap__v!=null)
						{
							stream.writeDataSimpleNotNull(buildingMap__v);
						}
						else
						{
							nullObjError("buildingMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("buildingMap");
		}
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is GSystemFriendData))
			return;
		
		GSystemFriendData mData=(GSystemFriendData)data;
		
		// Only references are copied: contactData, the list and the map are shared with the
		// source, so a change made through one instance shows in the other.
		contactData=mData.contactData;
		cardFront=mData.cardFront;
		cardBack=mData.cardBack;
		achievementList=mData.achievementList;
		buildingMap=mData.buildingMap;
	}
	
	protected override void toCopy(BaseData data)
	{
		if(!(data is GSystemFriendData))
			return;
		
		GSystemFriendData mData=(GSystemFriendData)data;
		
		if(mData.contactData!=null)
		{
			// clone gives this instance its own ContactData object, so later edits to the source's
			// object do not reach it.
			contactData=(ContactData)mData.contactData.clone();
		}
		else
		{
			// A null source contactData leaves this field null and is reported through
			// nullObjError.
			contactData=null;
			nullObjError("contactData");
		}
		
		cardFront=mData.cardFront;
		
		cardBack=mData.cardBack;
		
		if(mData.achievementList!=null)
		{
			if(achievementList!=null)
			{
				// An existing list is reused: it is cleared and sized to the source count before
				// being refilled.
				achievementList.clear();
				achievementList.ensureCapacity(mData.achievementList.size());
			}
			else
			{
				achievementList=new SList<IntLongData>();
			}
			
			SList<IntLongData> achievementList__table=achievementList;
			
			if(!mData.achievementList.isEmpty())
			{
				IntLongData[] achievementList__values=mData.achievementList.getValues();
				IntLongData achievementList__val;
				IntLongData achievementList__value;
				
				for(int _i2=0,_len2=mData.achievementList.length();_i2 < _len2;++_i2)
				{
					// Each non-null element is cloned; a null element stays null in the copy and
					// is reported as achievementListU.
					if((achievementList__val=achievementList__values[_i2])!=null)
					{
						achievementList__value=(IntLongData)achievementList__val.clone();
					}
					else
					{
						achievementList__value=null;
						nullObjError("achievementListU");
					}
					
					achievementList__table.add(achievementList__value);
				}
			}
		}
		else
		{
			// A null source list leaves this list null too.
			achievementList=null;
			nullObjError("achievementList");
		}
		
		if(mData.buildingMap!=null)
		{
			if(buildingMap!=null)
			{
				buildingMap.clear();
				buildingMap.ensureCapacity(mData.buildingMap.size());
			}
			else
			{
				// Sized to the source entry count so it can hold every copied entry.
				buildingMap=new IntObjectMap<BuildingData>(mData.buildingMap.size());
			}
			
			IntObjectMap<BuildingData> buildingMap__table=buildingMap;
			
			if(!mData.buildingMap.isEmpty())
			{
				int buildingMap__freeVal=mData.buildingMap.getFreeValue();
				int[] buildingMap__keys=mData.buildingMap.getKeys();
				BuildingData[] buildingMap__values=mData.buildingMap.getValues();
				int buildingMap__k;
				BuildingData buildingMap__v;
				int buildingMap__key;
				BuildingData buildingMap__value;
				
				// Uses the same free-value slot walk as the writers; keys are copied as they are
				// and values are cloned.
				for(int i2=buildingMap__keys.Length-1;i2 >= 0;--i2)
				{
					if((buildingMap__k=buildingMap__keys[i2])!=buildingMap__freeVal)
					{
						buildingMap__v=buildingMap__values[i2];
						
						buildingMap__key=buildingMap__k;
						
						if(buildingMap__v!=null)
						{
							buildingMap__value=(BuildingData)buildingMap__v.clone();
						}
						else
						{
							buildingMap__value=null;
							nullObjError("buildingMapU");
						}
						
						buildingMap__table.put(buildingMap__key,buildingMap__value);
					}
				}
			}
		}
		else
		{
			buildingMap=null;
			nullObjError("buildingMap");
		}
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		// Cast without a type check, so data must be a GSystemFriendData.
		GSystemFriendData mData=(GSystemFriendData)data;
		
		if(mData.contactData!=null)
		{
			if(contactData==null)
				return false;
			if(!contactData.dataEquals(mData.contactData))
				return false;
		}
		else if(contactData!=null)
		{
			return false;
		}
		
		if(cardFront!=mData.cardFront)
			return false;
		
		if(cardBack!=mData.cardBack)
			return false;
		
		// Lists are compared by size, then index by index with dataEquals; two nulls at the same
		// index match, while one null and one object do not.
		if(mData.achievementList!=null)
		{
			if(achievementList==null)
				return false;
			if(achievementList.size()!=mData.achievementList.size())
				return false;
			
			SList<IntLongData> achievementList__table1=achievementList;
			SList<IntLongData> achievementList__table2=mData.achievementList;
			IntLongData achievementList__val1;
			IntLongData achievementList__val2;
			
			for(int i2=0,len2=achievementList__table1.size();i2 < len2;++i2)
			{
				achievementList__val1=achievementList__table1.get(i2);
				achievementList__val2=achievementList__table2.get(i2);
				
				if(achievementList__val2!=null)
				{
					if(achievementList__val1==null)
						return false;
					if(!achievementList__val1.dataEquals(achievementList__val2))
						return false;
				}
				else if(achievementList__val1!=null)
				{
					return false;
				}
			}
		}
		else if(achievementList!=null)
		{
			return false;
		}
		
		// Sizes must match. Then each entry of this map is looked up in the other map by key and
		// compared with dataEquals, with null matching only null.
		if(mData.buildingMap!=null)
		{
			if(buildingMap==null)
				return false;
			if(buildingMap.size()!=mData.buildingMap.size())
				return false;
			
			IntObjectMap<BuildingData> buildingMap__table2=mData.buildingMap;
			
			// An empty map with an equal size means the other map is empty too, so nothing more is
			// compared.
			if(!buildingMap.isEmpty())
			{
				int buildingMap__freeVal=buildingMap.getFreeValue();
				int[] buildingMap__keys=buildingMap.getKeys();
				BuildingData[] buildingMap__values=buildingMap.getValues();
				int buildingMap__k;
				BuildingData buildingMap__v1;
				BuildingData buildingMap__v2;
				
				for(int i2=buildingMap__keys.Length-1;i2>=0;--i2)
				{
					if((buildingMap__k=buildingMap__keys[i2])!=buildingMap__freeVal)
					{
						buildingMap__v1=buildingMap__values[i2];
						
						if((buildingMap__v2=buildingMap__table2.get(buildingMap__k))!=null)
						{
							if(buildingMap__v1==null)
								return false;
							if(!buildingMap__v1.dataEquals(buildingMap__v2))
								return false;
						}
						else if(buildingMap__v1!=null)
						{
							return false;
						}
					}
				}
			}
		}
		else if(buildingMap!=null)
		{
			return false;
		}
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("contactData");
		writer.sb.Append(':');
		// Nested objects dump through their own writeDataString; null ones print as the type name
		// followed by =null.
		if(contactData!=null)
		{
			contactData.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("ContactData=null");
		}
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("cardFront");
		writer.sb.Append(':');
		writer.sb.Append(cardFront);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("cardBack");
		writer.sb.Append(':');
		writer.sb.Append(cardBack);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("achievementList");
		writer.sb.Append(':');
		writer.sb.Append("List<IntLongData>");
		if(achievementList!=null)
		{
			SList<IntLongData> achievementList__table=achievementList;
			int achievementList__len=achievementList__table.size();
			writer.sb.Append('(');
			writer.sb.Append(achievementList__len);
			writer.sb.Append(')');
			// The count in parentheses comes from size(); each entry then prints as index:value on
			// its own line inside the braces.
			writer.writeEnter();
			writer.writeLeftBrace();
			for(int achievementList__i=0;achievementList__i<achievementList__len;++achievementList__i )
			{
				IntLongData achievementList__v=achievementList__table.get(achievementList__i);
				writer.writeTabs();
				writer.sb.Append(achievementList__i);
				writer.sb.Append(':');
				if(achievementList__v!=null)
				{
					achievementList__v.writeDataString(writer);
				}
				else
				{
					writer.sb.Append("IntLongData=null");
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
		writer.writeTabs();
		writer.sb.Append("buildingMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,BuildingData>");
		// Dumps as Map<int,BuildingData>(n) plus a braced block of key:value lines, walking the
		// slots from the end like the writers.
		if(buildingMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(buildingMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!buildingMap.isEmpty())
			{
				int buildingMap__freeVal=buildingMap.getFreeValue();
				int[] buildingMap__keys=buildingMap.getKeys();
				BuildingData[] buildingMap__values=buildingMap.getValues();
				int buildingMap__k;
				BuildingData buildingMap__v;
				
				for(int i2=buildingMap__keys.Length-1;i2>=0;--i2)
				{
					if((buildingMap__k=buildingMap__keys[i2])!=buildingMap__freeVal)
					{
						buildingMap__v=buildingMap__values[i2];
						
						writer.writeTabs();
						writer.sb.Append(buildingMap__k);
						writer.sb.Append(':');
						if(buildingMap__v!=null)
						{
							buildingMap__v.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("BuildingData=null");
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
		// Only contactData gets initDefault; the list and map start empty, and both card values
		// stay 0.
		contactData=new ContactData();
		contactData.initDefault();
		achievementList=new SList<IntLongData>();
		buildingMap=new IntObjectMap<BuildingData>();
	}
	
	/** 回收 */
	protected override void toRelease(DataPool pool)
	{
		// All references are dropped rather than cleared, so a later full or simple read creates a
		// new list and map.
		contactData=null;
		cardFront=0;
		cardBack=0;
		achievementList=null;
		buildingMap=null;
	}
}
