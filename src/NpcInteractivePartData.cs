/*
 * Holds one part of character interaction: a map of NpcInteractiveData keyed by int, a set of int
 * photos, and an unlockTaskId. The class can read and write itself in a full and a simple binary
 * form, and both forms keep the same order: npcs count with key/value pairs, then photos count
 * with ints, then unlockTaskId. It can also share or deep-copy these fields into another instance,
 * compare two instances by value, and print them as indented text. Reading clears and reuses
 * existing collections rather than replacing them.
 */
using ShineEngine;

/// <summary>
/// 角色互动-部件数据
/// </summary>
public class NpcInteractivePartData:BaseData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=13153;
	
	/// <summary>
	/// Set of int ids; serialized as a length followed by each member.
	/// </summary>
	public IntSet photos;
	
	/// <summary>
	/// Plain int, written after both collections in every form; reset to 0 on release but left
	/// untouched by initDefault.
	/// </summary>
	public int unlockTaskId;
	
	/// <summary>
	/// Keyed by int; a null value is reported through nullObjError when written or copied.
	/// </summary>
	public IntObjectMap<NpcInteractiveData> npcs;
	
	public NpcInteractivePartData()
	{
		// Matches the dataID constant, so a new instance carries type id 13153.
		_dataID=13153;
	}
	
	public override string getDataClassName()
	{
		return "NpcInteractivePartData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// The version returned here must be handed back to endReadObj at the end of the method, so
		// the object wrapper is closed.
		int _version=stream.startReadObj();
		int len=0;
		NpcInteractiveData v0;
		int k0;
		{
			// Count written by the matching write method; the loop below runs exactly this many
			// times, reading a key then a value each time.
			len=stream.readLen();
			if(npcs!=null)
			{
				npcs.clear();
				npcs.ensureCapacity(len);
			}
			else
			{
				npcs=new IntObjectMap<NpcInteractiveData>(len);
			}
			IntObjectMap<NpcInteractiveData> v1=npcs;
			for(int i0=len-1;i0>=0;--i0)
			{
				int v3=stream.readInt();
				// The stream may hand back a different BaseData type. An exact NpcInteractiveData
				// is used as is; otherwise a fresh NpcInteractiveData is filled by shadowCopy.
				BaseData v2=stream.readDataFullNotNull();
				if(v2!=null)
				{
					if(v2 is NpcInteractiveData)
					{
						v0=(NpcInteractiveData)v2;
					}
					else
					{
						v0=new NpcInteractiveData();
						// A type error is raised only when the read object's type is not a base of
						// NpcInteractiveData, so a base-class instance is still accepted and
						// copied field by field.
						if(!(v2.GetType().IsAssignableFrom(typeof(NpcInteractiveData))))
						{
							stream.throwTypeReadError(typeof(NpcInteractiveData),v2.GetType());
						}
						v0.shadowCopy(v2);
					}
				}
				else
				{
					v0=null;
				}
				v1.put(v3,v0);
			}
			// The photos count follows directly after the last npcs pair, so the npcs loop must
			// consume exactly len pairs.
			k0=stream.readLen();
			if(photos!=null)
			{
				photos.clear();
				photos.ensureCapacity(k0);
			}
			else
			{
				photos=new IntSet();
			}
			IntSet v4=photos;
			for(int i1=k0-1;i1>=0;--i1)
			{
				v4.add(stream.readInt());
			}
		}
		// Read last because it was written last.
		unlockTaskId=stream.readInt();
		stream.endReadObj(_version);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off=stream.startWriteObj();
		if(npcs!=null)
		{
			int v7=npcs.size();
			stream.writeLen(v7);
			if(!npcs.isEmpty())
			{
				// Keys live in an open-addressed slot array where the free value marks an empty
				// slot, so such slots are skipped. The written count comes from size(), not from
				// the array length.
				int v6=npcs.getFreeValue();
				int[] v9=npcs.getKeys();
				NpcInteractiveData[] v10=npcs.getValues();
				// Walks slots from the end. With keys 5 and 9 in slots 1 and 3, it writes 9 then
				// 5; the reader puts both into the map, so order does not matter.
				for(int i0=v9.Length-1;i0>=0;--i0)
				{
					int v5=v9[i0];
					if(v5!=v6)
					{
						NpcInteractiveData v2=v10[i0];
						stream.writeInt(v5);
						if(v2!=null)
						{
							stream.writeDataFullNotNull(v2);
						}
						else
						{
							// A null map value is reported instead of being written.
							nullObjError("npcsV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("npcs");
		}
		if(photos!=null)
		{
			int v7=photos.size();
			stream.writeLen(v7);
			if(!photos.isEmpty())
			{
				int v6=photos.getFreeValue();
				int[] v8=photos.getKeys();
				for(int i0=v8.Length-1;i0>=0;--i0)
				{
					int v5=v8[i0];
					if(v5!=v6)
					{
						stream.writeInt(v5);
					}
				}
			}
		}
		else
		{
			nullObjError("photos");
		}
		stream.writeInt(unlockTaskId);
		stream.endWriteObj(_off);
	}
	
	/// <summary>
	/// Same field order as the full form, but with no object wrapper. Each value is read through
	/// the simple path and cast straight to NpcInteractiveData.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		int len=0;
		NpcInteractiveData v0;
		int k0;
		{
			len=stream.readLen();
			if(npcs!=null)
			{
				npcs.clear();
				npcs.ensureCapacity(len);
			}
			else
			{
				npcs=new IntObjectMap<NpcInteractiveData>(len);
			}
			IntObjectMap<NpcInteractiveData> v1=npcs;
			for(int i0=len-1;i0>=0;--i0)
			{
				int v3=stream.readInt();
				v0=(NpcInteractiveData)stream.readDataSimpleNotNull();
				v1.put(v3,v0);
			}
			k0=stream.readLen();
			if(photos!=null)
			{
				photos.clear();
				photos.ensureCapacity(k0);
			}
			else
			{
				photos=new IntSet();
			}
			IntSet v4=photos;
			for(int i1=k0-1;i1>=0;--i1)
			{
				v4.add(stream.readInt());
			}
		}
		unlockTaskId=stream.readInt();
	}
	
	/// <summary>
	/// Mirrors toWriteBytesSimple's read order exactly; any change here must be matched in
	/// toReadBytesSimple.
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		if(npcs!=null)
		{
			int v4=npcs.size();
			stream.writeLen(v4);
			if(!npcs.isEmpty())
			{
				int v3=npcs.getFreeValue();
				int[] v6=npcs.getKeys();
				NpcInteractiveData[] v7=npcs.getValues();
				for(int i0=v6.Length-1;i0>=0;--i0)
				{
					int v5=v6[i0];
					if(v5!=v3)
					{
						NpcInteractiveData v2=v7[i0];
						stream.writeInt(v5);
						if(v2!=null)
						{
							stream.writeDataSimpleNotNull(v2);
						}
						else
						{
							nullObjError("npcsV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("npcs");
		}
		if(photos!=null)
		{
			int v4=photos.size();
			stream.writeLen(v4);
			if(!photos.isEmpty())
			{
				int v3=photos.getFreeValue();
				int[] v5=photos.getKeys();
				for(int i0=v5.Length-1;i0>=0;--i0)
				{
					int v2=v5[i0];
					if(v2!=v3)
					{
						stream.writeInt(v2);
					}
				}
			}
		}
		else
		{
			nullObjError("photos");
		}
		stream.writeInt(unlockTaskId);
	}
	
	/// <summary>
	/// Only references are taken, so both instances then share the same npcs map and photos set,
	/// and a change through one is seen by the other. A source of another type leaves this instance
	/// unchanged.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is NpcInteractivePartData))
		{
			return;
		}
		NpcInteractivePartData dataT=(NpcInteractivePartData)data;
		npcs=dataT.npcs;
		photos=dataT.photos;
		unlockTaskId=dataT.unlockTaskId;
	}
	
	/// <summary>
	/// Deep copy: each npcs value is cloned and photos are copied member by member into this
	/// instance's own collections, which are cleared and reused when present.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is NpcInteractivePartData))
		{
			return;
		}
		NpcInteractivePartData dataT=(NpcInteractivePartData)data;
		if(dataT.npcs!=null)
		{
			int v2=dataT.npcs.size();
			if(npcs!=null)
			{
				npcs.clear();
				npcs.ensureCapacity(v2);
			}
			else
			{
				npcs=new IntObjectMap<NpcInteractiveData>(v2);
			}
			IntObjectMap<NpcInteractiveData> v0=npcs;
			if(!dataT.npcs.isEmpty())
			{
				int v3=dataT.npcs.getFreeValue();
				int[] v6=dataT.npcs.getKeys();
				NpcInteractiveData[] v7=dataT.npcs.getValues();
				for(int i0=v6.Length-1;i0>=0;--i0)
				{
					int v1=v6[i0];
					if(v1==v3)
					{
						continue;
					}
					NpcInteractiveData v4=v7[i0];
					int v5=v1;
					NpcInteractiveData v8;
					if(v4!=null)
					{
						v8=(NpcInteractiveData)v4.clone();
					}
					else
					{
						v8=null;
						nullObjError("npcsU");
					}
					v0.put(v5,v8);
				}
			}
		}
		else
		{
			// A null source collection leaves this one null too, and the null is reported.
			npcs=null;
			nullObjError("npcs");
		}
		if(dataT.photos!=null)
		{
			int v9=dataT.photos.size();
			if(photos!=null)
			{
				photos.clear();
				photos.ensureCapacity(v9);
			}
			else
			{
				photos=new IntSet();
			}
			IntSet v10=photos;
			if(!dataT.photos.isEmpty())
			{
				int v11=dataT.photos.getFreeValue();
				int[] v12=dataT.photos.getKeys();
				for(int i1=v12.Length-1;i1>=0;--i1)
				{
					int v13=v12[i1];
					if(v13==v11)
					{
						continue;
					}
						int v14=v13;
					v10.add(v14);
				}
			}
		}
		else
		{
			photos=null;
			nullObjError("photos");
		}
		unlockTaskId=dataT.unlockTaskId;
	}
	
	/// <summary>
	/// The argument is cast without a type check, so callers must pass an NpcInteractivePartData.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		NpcInteractivePartData dataT=(NpcInteractivePartData)data;
		if(dataT.npcs!=null)
		{
			if(npcs==null)
			{
				return false;
			}
			// Equal sizes plus every key of this map matching in the other means both hold the
			// same key set. Values are compared with dataEquals, and two nulls count as equal.
			if(npcs.size()!=dataT.npcs.size())
			{
				return false;
			}
			IntObjectMap<NpcInteractiveData> v0=dataT.npcs;
			if(!npcs.isEmpty())
			{
				int v1=npcs.getFreeValue();
				int[] v5=npcs.getKeys();
				NpcInteractiveData[] v6=npcs.getValues();
				for(int i0=v5.Length-1;i0>=0;--i0)
				{
					int v2=v5[i0];
					if(v2==v1)
					{
						continue;
					}
					NpcInteractiveData v3=v6[i0];
					NpcInteractiveData v4=v0.get(v2);
					if(v4!=null)
					{
						if(v3==null)
						{
							return false;
						}
						if(!v3.dataEquals(v4))
						{
							return false;
						}
					}
					else if(v3!=null)
					{
						return false;
					}
				}
			}
		}
		else if(npcs!=null)
		{
			return false;
		}
		if(dataT.photos!=null)
		{
			if(photos==null)
			{
				return false;
			}
			if(photos.size()!=dataT.photos.size())
			{
				return false;
			}
			IntSet v7=dataT.photos;
			if(!photos.isEmpty())
			{
				int v8=photos.getFreeValue();
				int[] v9=photos.getKeys();
				for(int i1=v9.Length-1;i1>=0;--i1)
				{
					int v10=v9[i1];
					// With sizes already equal, checking that each member is contained in the
					// other set is enough to prove the sets are the same.
					if(v10!=v8&&!v7.contains(v10))
					{
						return false;
					}
				}
			}
		}
		else if(photos!=null)
		{
			return false;
		}
		if(unlockTaskId!=dataT.unlockTaskId)
		{
			return false;
		}
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("npcs");
		writer.sb.Append(':');
		// Produces lines such as "npcs:Map<int,NpcInteractiveData>(2)", followed by a braced block
		// with one "key:value" line per entry. A null field prints "=null" instead of the block.
		writer.sb.Append("Map<int,NpcInteractiveData>");
		if(npcs!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(npcs.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!npcs.isEmpty())
			{
				int v2=npcs.getFreeValue();
				int[] v5=npcs.getKeys();
				NpcInteractiveData[] v6=npcs.getValues();
				for(int i0=v5.Length-1;i0>=0;--i0)
				{
					int v3=v5[i0];
					if(v3!=v2)
					{
						NpcInteractiveData v1=v6[i0];
						writer.writeTabs();
						writer.sb.Append(v3);
						writer.sb.Append(':');
						if(v1!=null)
						{
							v1.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("NpcInteractiveData=null");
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
		writer.sb.Append("photos");
		writer.sb.Append(':');
		writer.sb.Append("Set<int>");
		if(photos!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(photos.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			if(!photos.isEmpty())
			{
				int v7=photos.getFreeValue();
				int[] v8=photos.getKeys();
				for(int i1=v8.Length-1;i1>=0;--i1)
				{
					int v9=v8[i1];
					if(v9!=v7)
					{
						writer.writeTabs();
						writer.sb.Append(v9);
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
		writer.sb.Append("unlockTaskId");
		writer.sb.Append(':');
		writer.sb.Append(unlockTaskId);
		writer.writeEnter();
	}
	
	/// <summary>
	/// Gives empty collections so the write methods do not hit their null checks; unlockTaskId
	/// keeps its current value.
	/// </summary>
	public override void initDefault()
	{
		npcs=new IntObjectMap<NpcInteractiveData>();
		photos=new IntSet();
	}
	
	/// <summary>
	/// Drops the references instead of clearing them, since the collections may be shared after a
	/// shadow copy.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		npcs=null;
		photos=null;
		unlockTaskId=0;
	}
}
