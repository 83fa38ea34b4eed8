/*
 * Wraps an int-keyed map of ActivityBoxData so it can be serialized, copied, compared, printed and
 * pooled through the BaseData overrides. Reading and writing pair up by form: the full writer and
 * reader bracket the map between object markers and the full reader converts a value of a base
 * type into ActivityBoxData, while the simple pair exchanges the same length-then-pairs layout
 * without markers. Copy comes in a shallow variant that shares the map and a deep variant that
 * clones each entry.
 */
using ShineEngine;

public class ActivityBoxPartData:BaseData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=13219;
	/// <summary>
	/// 当前功能数据map
	/// </summary>
	public IntObjectMap<ActivityBoxData> funcMap;
	
	public ActivityBoxPartData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "ActivityBoxPartData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _startPos=stream.startReadObj();
		
		// The count comes first and sizes either the reused map or a new one; clearing before the
		// loop means no entry from an earlier use survives the read.
		int funcMap_len=stream.readLen();
		if(funcMap!=null)
		{
			funcMap.clear();
			funcMap.ensureCapacity(funcMap_len);
		}
		else
		{
			funcMap=new IntObjectMap<ActivityBoxData>(funcMap_len);
		}
		
		IntObjectMap<ActivityBoxData> funcMap_inv=funcMap;
		
		for(int funcMap_i=funcMap_len-1;funcMap_i>=0;--funcMap_i)
		{
			int funcMap_k=stream.readInt();
			ActivityBoxData funcMap_v;
			// The value read may have another runtime type; a base type of ActivityBoxData is
			// copied field by field into a new ActivityBoxData through shadowCopy, and any other
			// type goes to throwTypeReadError.
			BaseData funcMap_vv=stream.readDataFullNotNull();
			if(funcMap_vv!=null)
			{
				if(funcMap_vv is ActivityBoxData)
				{
					funcMap_v=(ActivityBoxData)funcMap_vv;
				}
				else
				{
					funcMap_v=new ActivityBoxData();
					
					if(!funcMap_vv.GetType().IsAssignableFrom(typeof(ActivityBoxData)))
					{
						stream.throwTypeReadError(typeof(ActivityBoxData),funcMap_vv.GetType());
					}
					
					funcMap_v.shadowCopy(funcMap_vv);
				}
			}
			else
			{
				funcMap_v=null;
			}
			
			funcMap_inv.put(funcMap_k,funcMap_v);
		}
		
		stream.endReadObj(_startPos);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _startPos=stream.startWriteObj();
		
		if(funcMap!=null)
		{
			stream.writeLen(funcMap.size());
			
			if(!funcMap.isEmpty())
			{
				// Slots whose key equals getFreeValue are empty and are skipped; the scan runs
				// from the last slot down, so the written pair order follows slot positions, not
				// key order.
				int funcMap_eV=funcMap.getFreeValue();
				int[] funcMap_ks=funcMap.getKeys();
				ActivityBoxData[] funcMap_vs=funcMap.getValues();
				for(int funcMap_i=funcMap_ks.Length-1;funcMap_i>=0;--funcMap_i)
				{
					if(funcMap_ks[funcMap_i]!=funcMap_eV)
					{
						int funcMap_k=funcMap_ks[funcMap_i];
						ActivityBoxData funcMap_v=funcMap_vs[funcMap_i];
						stream.writeInt(funcMap_k);
						// For a null value the key has already been written but no value follows
						// it, and nullObjError receives the field name.
						if(funcMap_v!=null)
						{
							stream.writeDataFullNotNull(funcMap_v);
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
		
		stream.endWriteObj(_startPos);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		int funcMap_len=stream.readLen();
		if(funcMap!=null)
		{
			funcMap.clear();
			funcMap.ensureCapacity(funcMap_len);
		}
		else
		{
			funcMap=new IntObjectMap<ActivityBoxData>(funcMap_len);
		}
		
		IntObjectMap<ActivityBoxData> funcMap_inv=funcMap;
		
		for(int funcMap_i=funcMap_len-1;funcMap_i>=0;--funcMap_i)
		{
			int funcMap_k=stream.readInt();
			// The cast expects the simple stream to hold ActivityBoxData at this point, since no
			// type conversion happens on this path.
			ActivityBoxData funcMap_v=(ActivityBoxData)stream.readDataSimpleNotNull();
			
			funcMap_inv.put(funcMap_k,funcMap_v);
		}
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		if(funcMap!=null)
		{
			stream.writeLen(funcMap.size());
			
			if(!funcMap.isEmpty())
			{
				int funcMap_eV=funcMap.getFreeValue();
				int[] funcMap_ks=funcMap.getKeys();
				ActivityBoxData[] funcMap_vs=funcMap.getValues();
				for(int funcMap_i=funcMap_ks.Length-1;funcMap_i>=0;--funcMap_i)
				{
					if(funcMap_ks[funcMap_i]!=funcMap_eV)
					{
						int funcMap_k=funcMap_ks[funcMap_i];
						ActivityBoxData funcMap_v=funcMap_vs[funcMap_i];
						stream.writeInt(funcMap_k);
						if(funcMap_v!=null)
						{
							stream.writeDataSimpleNotNull(funcMap_v);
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
		if(!(data is ActivityBoxPartData))
			return;
		
		ActivityBoxPartData mData=(ActivityBoxPartData)data;
		
		// Shallow copy: after this call both instances reference the same IntObjectMap.
		this.funcMap=mData.funcMap;
	}
	
	protected override void toCopy(BaseData data)
	{
		if(!(data is ActivityBoxPartData))
			return;
		
		ActivityBoxPartData mData=(ActivityBoxPartData)data;
		
		// Deep copy: each non-null source value is cloned and cast back to ActivityBoxData before
		// being put under the same key in this instance's own map.
		if(mData.funcMap!=null)
		{
			if(this.funcMap!=null)
			{
				this.funcMap.clear();
				this.funcMap.ensureCapacity(mData.funcMap.size());
			}
			else
			{
				this.funcMap=new IntObjectMap<ActivityBoxData>(mData.funcMap.size());
			}
			
			IntObjectMap<ActivityBoxData> funcMapT=this.funcMap;
			
			if(!mData.funcMap.isEmpty())
			{
				int funcMap_eV=mData.funcMap.getFreeValue();
				int[] funcMap_ks=mData.funcMap.getKeys();
				ActivityBoxData[] funcMap_vs=mData.funcMap.getValues();
				for(int funcMap_i=funcMap_ks.Length-1;funcMap_i>=0;--funcMap_i)
				{
					if(funcMap_ks[funcMap_i]!=funcMap_eV)
					{
						ActivityBoxData funcMap_v=funcMap_vs[funcMap_i];
						int funcMap_k;
						ActivityBoxData funcMap_v2;
						funcMap_k=funcMap_ks[funcMap_i];
						if(funcMap_v!=null)
						{
							funcMap_v2=(ActivityBoxData)funcMap_v.clone();
						}
						else
						{
							funcMap_v2=null;
							nullObjError("funcMapU");
						}
						funcMapT.put(funcMap_k,funcMap_v2);
					}
				}
			}
		}
		else
		{
			this.funcMap=null;
			nullObjError("funcMap");
		}
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		// mData must be an ActivityBoxPartData or the cast fails. Two null maps compare equal, and
		// a null map against a non-null one does not; otherwise sizes must match and every key
		// here must map in mData to a value that dataEquals its own, with null only matching null.
		ActivityBoxPartData mData=(ActivityBoxPartData)data;
		
		if(mData.funcMap!=null)
		{
			if(this.funcMap==null)
				return false;
			
			if(this.funcMap.size()!=mData.funcMap.size())
			{
				return false;
			}
			
			IntObjectMap<ActivityBoxData> funcMapT=mData.funcMap;
			
			if(!this.funcMap.isEmpty())
			{
				int funcMap_eV=this.funcMap.getFreeValue();
				int[] funcMap_ks=this.funcMap.getKeys();
				ActivityBoxData[] funcMap_vs=this.funcMap.getValues();
				for(int funcMap_i=funcMap_ks.Length-1;funcMap_i>=0;--funcMap_i)
				{
					if(funcMap_ks[funcMap_i]!=funcMap_eV)
					{
						ActivityBoxData funcMap_v=funcMap_vs[funcMap_i];
						int funcMap_k=funcMap_ks[funcMap_i];
						ActivityBoxData funcMap_v3=funcMapT.get(funcMap_k);
						if(funcMap_v3!=null)
						{
							if(funcMap_v==null)
							{
								return false;
							}
							
							if(!funcMap_v.dataEquals(funcMap_v3))
							{
								return false;
							}
						}
						else if(funcMap_v!=null)
						{
							return false;
						}
					}
				}
			}
		}
		else if(this.funcMap!=null)
		{
			return false;
		}
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("funcMap");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,ActivityBoxData>");
		// When set, the size goes in parentheses after the type text and each entry prints on its
		// own tabbed line as key: followed by the value's own data string, or
		// ActivityBoxData=null.
		if(funcMap!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(funcMap.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!funcMap.isEmpty())
			{
				int funcMap_eV=funcMap.getFreeValue();
				int[] funcMap_ks=funcMap.getKeys();
				ActivityBoxData[] funcMap_vs=funcMap.getValues();
				for(int funcMap_i=funcMap_ks.Length-1;funcMap_i>=0;--funcMap_i)
				{
					if(funcMap_ks[funcMap_i]!=funcMap_eV)
					{
						int funcMap_k=funcMap_ks[funcMap_i];
						ActivityBoxData funcMap_v=funcMap_vs[funcMap_i];
						writer.writeTabs();
						writer.sb.Append(funcMap_k);
						writer.sb.Append(':');
						if(funcMap_v!=null)
						{
							funcMap_v.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("ActivityBoxData=null");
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
		// A fresh empty map, so a new instance can be written or copied without reaching the
		// null-map branches.
		this.funcMap=new IntObjectMap<ActivityBoxData>();
	}
	
	protected override void toRelease(DataPool pool)
	{
		// Only the map reference is dropped; its entries are left as they are.
		this.funcMap=null;
	}
}
