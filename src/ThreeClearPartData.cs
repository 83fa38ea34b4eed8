/*
 * Holds the three-in-a-row game state per function as an int-keyed map of ThreeClearData, and
 * converts it to and from two byte formats and a debug text form. The full and simple write
 * methods emit a length followed by key and record pairs, and each matching read must consume them
 * in the same order. shadowCopy makes both objects share one map, copy fills this object's map
 * with clones, and dataEquals checks sizes before comparing the record under each key.
 */
using ShineEngine;

/// <summary>
/// 连三消玩法数据
 ///<br> </br> 
 ///生成工具:ShineTool
/// </summary>
public class ThreeClearPartData:BaseData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=13211;
	
	/// <summary>
	/// 连三消数据(key为funcID)
	/// </summary>
	public IntObjectMap<ThreeClearData> funcMap;
	
	public ThreeClearPartData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "ThreeClearPartData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off_09_;
		
		// Only the full format wraps its body in startReadObj and endReadObj; the offset taken
		// here is passed back after the last entry.
		_off_09_=stream.startReadObj();
		
		int funcMapSize=stream.readLen();
		// Reuses an existing map after clearing it, so its capacity is kept and only the contents
		// change.
		if(funcMap!=null)
		{
			funcMap.clear();
			funcMap.ensureCapacity(funcMapSize);
		}
		else
		{
			funcMap=new IntObjectMap<ThreeClearData>(funcMapSize);
		}
		
		IntObjectMap<ThreeClearData> funcMapT=this.funcMap;
		
		// Runs exactly funcMapSize times, one key then one nested record each pass; a length of 0
		// leaves the map empty.
		for(int funcMapI=funcMapSize-1;funcMapI >= 0;--funcMapI)
		{
			int k;
			ThreeClearData v;
			
			k=stream.readInt();
			BaseData vT=stream.readDataFullNotNull();
			if(vT!=null)
			{
				// A nested record of another type is accepted only when it is ThreeClearData or a
				// base of it; its fields are shadow-copied into a new ThreeClearData, and
				// otherwise throwTypeReadError is called.
				if(vT is ThreeClearData)
				{
					v=(ThreeClearData)vT;
				}
				else
				{
					v=new ThreeClearData();
					if(!(vT.GetType().IsAssignableFrom(typeof(ThreeClearData))))
					{
						stream.throwTypeReadError(typeof(ThreeClearData),vT.GetType());
					}
					v.shadowCopy(vT);
				}
			}
			else
			{
				v=null;
			}
			
			funcMapT.put(k,v);
		}
		
		stream.endReadObj(_off_09_);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off_10_=stream.startWriteObj();
		
		if(funcMap!=null)
		{
			stream.writeLen(funcMap.size());
			
			if(!funcMap.isEmpty())
			{
				// The map's free value fills unused key slots; skipping it keeps the number of
				// written pairs equal to funcMap.size().
				int funcMapF=funcMap.getFreeValue();
				int[] funcMapK=funcMap.getKeys();
				ThreeClearData[] funcMapV=funcMap.getValues();
				for(int funcMapI=funcMapK.Length - 1;funcMapI >= 0;--funcMapI)
				{
					int k=funcMapK[funcMapI];
					if(k!=funcMapF)
					{
						ThreeClearData v=funcMapV[funcMapI];
						
						stream.writeInt(k);
						
						if(v!=null)
						{
							stream.writeDataFullNotNull(v);
						}
						else
						{
							// The key has already been written when a null value is found, and no
							// record follows it.
							nullObjError("funcMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("funcMap");
		}
		
		stream.endWriteObj(_off_10_);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		int funcMapSize=stream.readLen();
		if(funcMap!=null)
		{
			funcMap.clear();
			funcMap.ensureCapacity(funcMapSize);
		}
		else
		{
			funcMap=new IntObjectMap<ThreeClearData>(funcMapSize);
		}
		
		IntObjectMap<ThreeClearData> funcMapT=this.funcMap;
		
		for(int funcMapI=funcMapSize-1;funcMapI >= 0;--funcMapI)
		{
			int k;
			ThreeClearData v;
			
			k=stream.readInt();
			// Direct cast with no type check; a record of another type raises InvalidCastException
			// here.
			v=(ThreeClearData)stream.readDataSimpleNotNull();
			
			funcMapT.put(k,v);
		}
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		if(funcMap!=null)
		{
			stream.writeLen(funcMap.size());
			
			if(!funcMap.isEmpty())
			{
				int funcMapF=funcMap.getFreeValue();
				int[] funcMapK=funcMap.getKeys();
				ThreeClearData[] funcMapV=funcMap.getValues();
				for(int funcMapI=funcMapK.Length - 1;funcMapI >= 0;--funcMapI)
				{
					int k=funcMapK[funcMapI];
					if(k!=funcMapF)
					{
						ThreeClearData v=funcMapV[funcMapI];
						
						stream.writeInt(k);
						
						if(v!=null)
						{
							stream.writeDataSimpleNotNull(v);
						}
						else
						{
							nullObjError("funcMapV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("funcMap");
		}
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is ThreeClearPartData))
			return;
		
		ThreeClearPartData mergeData=(ThreeClearPartData)data;
		
		// Both objects now refer to the same map; edits through one are seen by the other.
		funcMap=mergeData.funcMap;
	}
	
	protected override void toCopy(BaseData data)
	{
		if(!(data is ThreeClearPartData))
			return;
		
		ThreeClearPartData mergeData=(ThreeClearPartData)data;
		
		if(mergeData.funcMap!=null)
		{
			if(funcMap!=null)
			{
				funcMap.clear();
				funcMap.ensureCapacity(mergeData.funcMap.size());
			}
			else
			{
				funcMap=new IntObjectMap<ThreeClearData>(mergeData.funcMap.size());
			}
			
			IntObjectMap<ThreeClearData> funcMapT=this.funcMap;
			
			if(!mergeData.funcMap.isEmpty())
			{
				int funcMapF=mergeData.funcMap.getFreeValue();
				int[] funcMapK=mergeData.funcMap.getKeys();
				ThreeClearData[] funcMapV=mergeData.funcMap.getValues();
				for(int funcMapI=funcMapK.Length - 1;funcMapI >= 0;--funcMapI)
				{
					int k=funcMapK[funcMapI];
					if(k!=funcMapF)
					{
						ThreeClearData v=funcMapV[funcMapI];
						
						int funcMapK2=k;
						ThreeClearData funcMapV2;
						if(v!=null)
						{
							// Values are cloned so the two objects never share a ThreeClearData; a
							// null source value stays null and is reported.
							funcMapV2=(ThreeClearData)v.clone();
						}
						else
						{
							funcMapV2=null;
							nullObjError("funcMapU");
						}
						
						funcMapT.put(funcMapK2,funcMapV2);
					}
				}
			}
		}
		else
		{
			// Mirrors a null source map, then reports it.
			funcMap=null;
			nullObjError("funcMap");
		}
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		// Unchecked cast: the argument must be a ThreeClearPartData.
		ThreeClearPartData mData=(ThreeClearPartData)data;
		
		if(mData.funcMap!=null)
		{
			if(funcMap==null)
				return false;
			
			// After the size check, looking up each of this map's keys in the other map is enough;
			// two maps of size 2 holding keys 5,7 and 5,8 fail at key 7, whose lookup gives null
			// against a non-null record.
			if(funcMap.size()!=mData.funcMap.size())
				return false;
			
			var funcMapR=mData.funcMap;
			
			if(!this.funcMap.isEmpty())
			{
				int funcMapF=this.funcMap.getFreeValue();
				int[] funcMapK=this.funcMap.getKeys();
				ThreeClearData[] funcMapV=this.funcMap.getValues();
				for(int funcMapI=funcMapK.Length - 1;funcMapI >= 0;--funcMapI)
				{
					int k=funcMapK[funcMapI];
					if(k!=funcMapF)
					{
						ThreeClearData v=funcMapV[funcMapI];
						ThreeClearData v2=funcMapR.get(k);
						if(v2!=null)
						{
							if(v==null)
								return false;
							
							if(!v.dataEquals(v2))
								return false;
						}
						else if(v!=null)
						{
							return false;
						}
					}
				}
			}
		}
		else
		{
			if(funcMap!=null)
				return false;
		}
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("funcMap");
		writer.sb.Append(':');
		// Writes the label and type, then either the entry count and a braced block of key:record
		// lines, or =null.
		writer.sb.Append("Map<int,ThreeClearData>");
		
		if(funcMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(funcMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			
			writer.writeLeftBrace();
			if(!funcMap.isEmpty())
			{
				int funcMapF=funcMap.getFreeValue();
				int[] funcMapK=funcMap.getKeys();
				ThreeClearData[] funcMapV=funcMap.getValues();
				for(int funcMapI=funcMapK.Length - 1;funcMapI >= 0;--funcMapI)
				{
					int k=funcMapK[funcMapI];
					if(k!=funcMapF)
					{
						ThreeClearData v=funcMapV[funcMapI];
						
						writer.writeTabs();
						writer.sb.Append(k);
						writer.sb.Append(':');
						if(v!=null)
						{
							v.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("ThreeClearData=null");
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
		// An empty map by default keeps the writers off their null branch.
		funcMap=new IntObjectMap<ThreeClearData>();
	}
	
	protected override void toRelease(DataPool pool)
	{
		funcMap=null;
	}
}
