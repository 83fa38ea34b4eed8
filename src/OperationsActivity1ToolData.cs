/*
 * Extends FuncToolData with a map from int keys to child purchase records and a list of int ids to
 * show. It serializes, copies, compares and prints these after the base class has handled its own
 * part. Every override calls the base version first, so base fields come before this class's
 * fields in both binary formats and in the text dump. The map is written as a count followed by
 * key/value pairs, and the list as a count followed by ints; the readers rebuild both in that
 * order. toShadowCopy shares both collections with the source, while toCopy rebuilds them with
 * cloned child records.
 */
using ShineEngine;

public class OperationsActivity1ToolData:FuncToolData
{
	///<summary>
	/// 活动1子数据
	///</summary>
	public IntObjectMap<OperationsActivity1ChildToolData> datDic;
	///<summary>
	/// 展示的列表id
	///</summary>
	public IntList showIDList;
	
	public const int dataID=6174;
	
	public OperationsActivity1ToolData()
	{
		_dataID=6174;
	}
	
	public override string getDataClassName()
	{
		return "OperationsActivity1ToolData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		// This object's own frame begins after the base data has been read, matching the nesting
		// in toWriteBytesFull.
		int _lastPos=stream.startReadObj();
		
		int datDicS=stream.readLen();
		
		// A map that already exists is cleared and resized rather than replaced; otherwise a new
		// map is created with capacity for the count just read.
		if(datDic!=null)
		{
			datDic.clear();
			datDic.ensureCapacity(datDicS);
		}
		else
		{
			datDic=new IntObjectMap<OperationsActivity1ChildToolData>(datDicS);
		}
		
		IntObjectMap<OperationsActivity1ChildToolData> datDicT=datDic;
		
		// The counter only bounds the loop; each pass reads a key and then its value.
		for(int datDicI=datDicS-1;datDicI>=0;--datDicI)
		{
			int datDicK=stream.readInt();
			OperationsActivity1ChildToolData datDicV;
			
			BaseData datDicV1=stream.readDataFullNotNull();
			
			if(datDicV1!=null)
			{
				// Same conversion as for other nested data: a decoded object of another type is
				// copied into a new child record with shadowCopy. A type error is raised first if
				// its type is not a base of the child type.
				if(datDicV1 is OperationsActivity1ChildToolData)
				{
					datDicV=(OperationsActivity1ChildToolData)datDicV1;
				}
				else
				{
					datDicV=new OperationsActivity1ChildToolData();
					
					if(!datDicV1.GetType().IsAssignableFrom(typeof(OperationsActivity1ChildToolData)))
					{
						stream.throwTypeReadError(typeof(OperationsActivity1ChildToolData),datDicV1.GetType());
					}
					
					datDicV.shadowCopy(datDicV1);
				}
			}
			else
			{
				datDicV=null;
			}
			
			datDicT.put(datDicK,datDicV);
		}
		
		// The list is read straight after the map, with its own length prefix.
		int showIDListS=stream.readLen();
		
		if(showIDList!=null)
		{
			showIDList.clear();
			showIDList.ensureCapacity(showIDListS);
		}
		else
		{
			showIDList=new IntList();
		}
		
		IntList showIDListT=showIDList;
		
		// Values are appended in stream order, so the list's order survives the round trip.
		for(int showIDListI=showIDListS-1;showIDListI>=0;--showIDListI)
		{
			int showIDListV=stream.readInt();
			
			showIDListT.add(showIDListV);
		}
		
		stream.endReadObj(_lastPos);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _lastPos=stream.startWriteObj();
		
		if(datDic!=null)
		{
			IntObjectMap<OperationsActivity1ChildToolData> datDicT=this.datDic;
			stream.writeLen(datDicT.size());
			
			if(!datDicT.isEmpty())
			{
				// The scan runs from the last slot of the backing arrays down and skips slots
				// whose key equals getFreeValue, so only occupied entries are written. The count
				// written above is size(), the number of entries.
				int datDicF=datDicT.getFreeValue();
				int[] datDicK=datDicT.getKeys();
				OperationsActivity1ChildToolData[] datDicV=datDicT.getValues();
				
				for(int datDicI=datDicK.Length - 1;datDicI>=0;--datDicI)
				{
					int datDicK1=datDicK[datDicI];
					
					if(datDicK1!=datDicF)
					{
						OperationsActivity1ChildToolData datDicV1=datDicV[datDicI];
						
						// The key is written before its value, matching the reader's readInt
						// followed by readDataFullNotNull.
						stream.writeInt(datDicK1);
						
						if(datDicV1!=null)
						{
							stream.writeDataFullNotNull(datDicV1);
						}
						else
						{
							nullObjError("datDicV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("datDic");
		}
		
		if(showIDList!=null)
		{
			IntList showIDListT=this.showIDList;
			stream.writeLen(showIDListT.size());
			
			if(!showIDListT.isEmpty())
			{
				int[] showIDListV=showIDListT.getValues();
				
				for(int showIDListI=0,showIDListL=showIDListT.length();showIDListI<showIDListL;++showIDListI)
				{
					int showIDListV1=showIDListV[showIDListI];
					
					stream.writeInt(showIDListV1);
				}
			}
		}
		else
		{
			nullObjError("showIDList");
		}
		
		stream.endWriteObj(_lastPos);
	}
	
	/// <summary>
	/// Simple reader: there is no object framing, and each value is cast directly to the child type
	/// instead of being converted.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		int datDicS=stream.readLen();
		
		if(datDic!=null)
		{
			datDic.clear();
			datDic.ensureCapacity(datDicS);
		}
		else
		{
			datDic=new IntObjectMap<OperationsActivity1ChildToolData>(datDicS);
		}
		
		IntObjectMap<OperationsActivity1ChildToolData> datDicT=datDic;
		
		for(int datDicI=datDicS-1;datDicI>=0;--datDicI)
		{
			int datDicK=stream.readInt();
			
			OperationsActivity1ChildToolData datDicV=(OperationsActivity1ChildToolData)stream.readDataSimpleNotNull();
			
			datDicT.put(datDicK,datDicV);
		}
		
		int showIDListS=stream.readLen();
		
		if(showIDList!=null)
		{
			showIDList.clear();
			showIDList.ensureCapacity(showIDListS);
		}
		else
		{
			showIDList=new IntList();
		}
		
		IntList showIDListT=showIDList;
		
		for(int showIDListI=showIDListS-1;showIDListI>=0;--showIDListI)
		{
			int showIDListV=stream.readInt();
			
			showIDListT.add(showIDListV);
		}
		
	}
	
	/// <summary>
	/// Uses the same layout as toWriteBytesFull without startWriteObj/endWriteObj, and child values
	/// use the simple encoding, so the output pairs only with toReadBytesSimple.
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		
		if(datDic!=null)
		{
			IntObjectMap<OperationsActivity1ChildToolData> datDicT=this.datDic;
			stream.writeLen(datDicT.size());
			
			if(!datDicT.isEmpty())
			{
				int datDicF=datDicT.getFreeValue();
				int[] datDicK=datDicT.getKeys();
				OperationsActivity1ChildToolData[] datDicV=datDicT.getValues();
				
				for(int datDicI=datDicK.Length - 1;datDicI>=0;--datDicI)
				{
					int datDicK1=datDicK[datDicI];
					
					if(datDicK1!=datDicF)
					{
						OperationsActivity1ChildToolData datDicV1=datDicV[datDicI];
						
						stream.writeInt(datDicK1);
						
						if(datDicV1!=null)
						{
							stream.writeDataSimpleNotNull(datDicV1);
						}
						else
						{
							nullObjError("datDicV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("datDic");
		}
		
		if(showIDList!=null)
		{
			IntList showIDListT=this.showIDList;
			stream.writeLen(showIDListT.size());
			
			if(!showIDListT.isEmpty())
			{
				int[] showIDListV=showIDListT.getValues();
				
				for(int showIDListI=0,showIDListL=showIDListT.length();showIDListI<showIDListL;++showIDListI)
				{
					int showIDListV1=showIDListV[showIDListI];
					
					stream.writeInt(showIDListV1);
				}
			}
		}
		else
		{
			nullObjError("showIDList");
		}
	}
	
	/// <summary>
	/// After the base shadow copy, takes the source's map and list instances themselves, so both
	/// objects then see any change made through either one.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);
		if(!(data is OperationsActivity1ToolData))
			return;
		
		OperationsActivity1ToolData mData=(OperationsActivity1ToolData)data;
		
		this.datDic=mData.datDic;
		
		this.showIDList=mData.showIDList;
	}
	
	/// <summary>
	/// Rebuilds both collections in place: each child record is cloned and each int id is copied. A
	/// null source collection leaves the matching field null.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);
		if(!(data is OperationsActivity1ToolData))
			return;
		
		OperationsActivity1ToolData mData=(OperationsActivity1ToolData)data;
		
		if(mData.datDic!=null)
		{
			if(datDic!=null)
			{
				datDic.clear();
				datDic.ensureCapacity(mData.datDic.size());
			}
			else
			{
				datDic=new IntObjectMap<OperationsActivity1ChildToolData>(mData.datDic.size());
			}
			
			IntObjectMap<OperationsActivity1ChildToolData> datDicT=this.datDic;
			
			if(!mData.datDic.isEmpty())
			{
				// Walks the source's backing arrays, skipping free-key slots, and puts each key
				// with a clone, so no child record is shared with the source.
				int datDicF=mData.datDic.getFreeValue();
				int[] datDicKS=mData.datDic.getKeys();
				OperationsActivity1ChildToolData[] datDicVS=mData.datDic.getValues();
				
				for(int datDicSI=datDicKS.Length - 1;datDicSI>=0;--datDicSI)
				{
					int datDicKS1=datDicKS[datDicSI];
					
					if(datDicKS1!=datDicF)
					{
						OperationsActivity1ChildToolData datDicVS1=datDicVS[datDicSI];
						
						int datDicK;
						OperationsActivity1ChildToolData datDicV;
						
						datDicK=datDicKS1;
						
						if(datDicVS1!=null)
						{
							datDicV=(OperationsActivity1ChildToolData)datDicVS1.clone();
						}
						else
						{
							datDicV=null;
							nullObjError("datDicU");
						}
						
						datDicT.put(datDicK,datDicV);
					}
				}
			}
		}
		else
		{
			this.datDic=null;
			nullObjError("datDic");
		}
		if(mData.showIDList!=null)
		{
			if(showIDList!=null)
			{
				showIDList.clear();
				showIDList.ensureCapacity(mData.showIDList.size());
			}
			else
			{
				showIDList=new IntList();
			}
			
			IntList showIDListT=this.showIDList;
			
			if(!mData.showIDList.isEmpty())
			{
				int[] showIDListS=mData.showIDList.getValues();
				
				for(int showIDListI=0,showIDListL=mData.showIDList.length();showIDListI<showIDListL;++showIDListI)
				{
					int showIDListS1=showIDListS[showIDListI];
					
					showIDListT.add(showIDListS1);
				}
			}
		}
		else
		{
			this.showIDList=null;
			nullObjError("showIDList");
		}
	}
	
	/// <summary>
	/// Fails early if the base fields differ. The maps match when both are null, or when they have
	/// equal size and each key of this map has an equal value in the other; the lists match by size
	/// and by value at each index.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;
		
		OperationsActivity1ToolData mData=(OperationsActivity1ToolData)data;
		
		if(mData.datDic!=null)
		{
			if(datDic==null)
				return false;
			
			if(datDic.size()!=mData.datDic.size())
				return false;
			
			IntObjectMap<OperationsActivity1ChildToolData> datDicO=mData.datDic;
			
			if(!datDic.isEmpty())
			{
				int datDicF=datDic.getFreeValue();
				
				int[] datDicKS=datDic.getKeys();
				
				OperationsActivity1ChildToolData[] datDicVS=datDic.getValues();
				
				for(int datDicI=datDicKS.Length - 1;datDicI>=0;--datDicI)
				{
					int datDicK=datDicKS[datDicI];
					
					if(datDicK!=datDicF)
					{
						OperationsActivity1ChildToolData datDicV=datDicVS[datDicI];
						// Looks up by key rather than by slot position, so entries are compared
						// regardless of where each map stores them.
						OperationsActivity1ChildToolData datDicO1=datDicO.get(datDicK);
						
						if(datDicO1!=null)
						{
							if(datDicV==null)
								return false;
							
							if(!datDicV.dataEquals(datDicO1))
								return false;
						}
						else
						{
							if(datDicV!=null)
								return false;
						}
					}
				}
			}
		}
		else
		{
			if(datDic!=null)
				return false;
		}
		
		if(mData.showIDList!=null)
		{
			if(showIDList==null)
				return false;
			
			if(showIDList.size()!=mData.showIDList.size())
				return false;
			
			IntList showIDListT=this.showIDList;
			IntList showIDListO=mData.showIDList;
			
			for(int i=showIDListT.size() - 1;i>=0;--i)
			{
				int showIDListV=showIDListT.get(i);
				int showIDListO1=showIDListO.get(i);
				
				if(showIDListV!=showIDListO1)
					return false;
			}
		}
		else
		{
			if(showIDList!=null)
				return false;
		}
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		// Prints the map as its type and size, then "key:value" lines in braces, taken from
		// occupied slots from the last slot down, or "=null" when it is absent. The list follows
		// as "index:value" lines.
		writer.writeTabs();writer.sb.Append("datDic");writer.sb.Append(':');writer.sb.Append("Map<int,OperationsActivity1ChildToolData>");
		
		if(this.datDic!=null)
		{
			writer.sb.Append('(');writer.sb.Append(datDic.size());writer.sb.Append(')');writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!datDic.isEmpty())
			{
				int datDicF=datDic.getFreeValue();
				
				int[] datDicK=datDic.getKeys();
				OperationsActivity1ChildToolData[] datDicV=datDic.getValues();
				
				for(int datDicI=datDicK.Length-1;datDicI>=0;--datDicI)
				{
					int datDicK1=datDicK[datDicI];
					
					if(datDicK1!=datDicF)
					{
						OperationsActivity1ChildToolData datDicV1=datDicV[datDicI];
						
						writer.writeTabs();writer.sb.Append(datDicK1);writer.sb.Append(':');
						
						if(datDicV1!=null)
						{
							datDicV1.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("OperationsActivity1ChildToolData=null");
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
		
		writer.writeTabs();writer.sb.Append("showIDList");writer.sb.Append(':');writer.sb.Append("List<int>");
		
		if(this.showIDList!=null)
		{
			IntList showIDListT=this.showIDList;
			int showIDListL=showIDListT.size();
			
			writer.sb.Append('(');writer.sb.Append(showIDListL);writer.sb.Append(')');writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int i=0;i<showIDListL;++i)
			{
				int showIDListV=showIDListT.get(i);
				
				writer.writeTabs();writer.sb.Append(i);writer.sb.Append(':');writer.sb.Append(showIDListV);writer.writeEnter();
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
	/// Both collections start empty, so the writers find non-null values.
	/// </summary>
	public override void initDefault()
	{
		base.initDefault();
		datDic=new IntObjectMap<OperationsActivity1ChildToolData>();
		showIDList=new IntList();
	}
	
	/// <summary>
	/// Drops both collection references after the base release; the child records inside are not
	/// released here.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		this.datDic=null;
		this.showIDList=null;
	}
}
