/*
 * Holds a player's decoration state: unlocked area ids, bought skin ids, and placed items keyed by
 * int, each item a DecorateItemPosData. Both byte forms use the fixed order unlockedArea,
 * itemInfos, buySkins, which is not the field declaration order, and every reader must mirror its
 * writer exactly. Readers reuse existing collections when present, shadow copy shares them, and
 * copy rebuilds them with cloned items. initDefault creates the three collections and toRelease
 * drops them, so a released instance gets fresh collections on its next read.
 */
using System.Collections.Generic;
using ShineEngine;

/// <summary>
/// 装修数据(sendToSelf)(createByBytes)
/// </summary>
public class DecorateData:BaseData
{
	/// <summary>
	/// 解锁的区域
	/// </summary>
	public IntList unlockedArea;

	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=6321;

	/// <summary>
	/// 已购买的皮肤
	/// </summary>
	public IntList buySkins;

	/// <summary>
	/// 放置物信息
	/// </summary>
	public IntObjectMap<DecorateItemPosData> itemInfos;

	public DecorateData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "DecorateData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off1=stream.startReadObj();
		
		// Each collection is length-prefixed. An existing list is cleared and pre-sized instead of
		// replaced, so other holders of a reference to it see the new contents.
		int len=stream.readLen();
		if(unlockedArea!=null)
		{
			unlockedArea.clear();
			unlockedArea.ensureCapacity(len);
		}
		else
		{
			unlockedArea=new IntList();
		}
		
		IntList unlockedAreaT=unlockedArea;
		
		// The count runs down only as a loop counter. Values are read and appended in stream
		// order, so len 3 with 7, 8, 9 on the wire yields [7, 8, 9].
		for(int i=len-1;i >= 0;--i)
		{
			int unlockedAreaV;
			
			unlockedAreaV=stream.readInt();
			
			unlockedAreaT.add(unlockedAreaV);
		}
		
		len=stream.readLen();
		if(itemInfos!=null)
		{
			itemInfos.clear();
			itemInfos.ensureCapacity(len);
		}
		else
		{
			itemInfos=new IntObjectMap<DecorateItemPosData>(len);
		}
		
		IntObjectMap<DecorateItemPosData> itemInfosT=itemInfos;
		
		for(int i=len-1;i >= 0;--i)
		{
			int itemInfosK;
			DecorateItemPosData itemInfosV;
			
			itemInfosK=stream.readInt();
			
			// The stored object comes back as a BaseData, so its runtime type is checked before it
			// goes into the map.
			BaseData ob=stream.readDataFullNotNull();
			
			if(ob!=null)
			{
				// A DecorateItemPosData or subclass is used as is. When the read type is
				// DecorateItemPosData or one of its base types, a new DecorateItemPosData is
				// filled by shadowCopy instead. Any unrelated type goes to throwTypeReadError.
				if(ob is DecorateItemPosData)
				{
					itemInfosV=(DecorateItemPosData)ob;
				}
				else
				{
					itemInfosV=new DecorateItemPosData();
					
					if(!ob.GetType().IsAssignableFrom(typeof(DecorateItemPosData)))
					{
						stream.throwTypeReadError(typeof(DecorateItemPosData),ob.GetType());
					}
					
					itemInfosV.shadowCopy(ob);
				}
			}
			else
			{
				// A null result is stored as a null value under the key just read.
				itemInfosV=null;
			}
			
			itemInfosT.put(itemInfosK,itemInfosV);
		}
		
		len=stream.readLen();
		if(buySkins!=null)
		{
			buySkins.clear();
			buySkins.ensureCapacity(len);
		}
		else
		{
			buySkins=new IntList();
		}
		
		IntList buySkinsT=buySkins;
		
		for(int i=len-1;i >= 0;--i)
		{
			int buySkinsV;
			
			buySkinsV=stream.readInt();
			
			buySkinsT.add(buySkinsV);
		}
		
		stream.endReadObj(_off1);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off1=stream.startWriteObj();
		
		if(unlockedArea!=null)
		{
			stream.writeLen(unlockedArea.size());
			
			if(!unlockedArea.isEmpty())
			{
				int[] values=unlockedArea.getValues();
				int v;
				
				// The loop bound comes from length() rather than the backing array's size, so
				// spare capacity beyond it is not written.
				for(int i1=0,len1=unlockedArea.length();i1 < len1;++i1)
				{
					v=values[i1];
					stream.writeInt(v);
				}
			}
		}
		else
		{
			// This branch writes no length of its own; it only reports the null field through
			// nullObjError.
			nullObjError("unlockedArea");
		}
		
		if(itemInfos!=null)
		{
			stream.writeLen(itemInfos.size());
			
			if(!itemInfos.isEmpty())
			{
				// The key array is walked from the last slot down, skipping slots holding the
				// free-value key. Entries therefore go out in reverse slot order, not sorted by
				// key, and readers must not depend on their order.
				int freeValue=itemInfos.getFreeValue();
				int[] keys=itemInfos.getKeys();
				DecorateItemPosData[] values=itemInfos.getValues();
				int k;
				DecorateItemPosData v;
				
				for(int i1=keys.Length-1;i1 >= 0;--i1)
				{
					if((k=keys[i1])!=freeValue)
					{
						v=values[i1];
						stream.writeInt(k);
						
						if(v!=null)
						{
							// The item goes through writeDataFullNotNull, the counterpart of
							// readDataFullNotNull in toReadBytesFull.
							stream.writeDataFullNotNull(v);
						}
						else
						{
							nullObjError("itemInfosV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("itemInfos");
		}
		
		if(buySkins!=null)
		{
			stream.writeLen(buySkins.size());
			
			if(!buySkins.isEmpty())
			{
				int[] values=buySkins.getValues();
				int v;
				
				for(int i1=0,len1=buySkins.length();i1 < len1;++i1)
				{
					v=values[i1];
					stream.writeInt(v);
				}
			}
		}
		else
		{
			nullObjError("buySkins");
		}
		
		stream.endWriteObj(_off1);
	}
	
	/// <summary>
	/// Same field order and counts as the full form, but without the startReadObj bracket, and
	/// items use the simple data calls.
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		int len=stream.readLen();
		if(unlockedArea!=null)
		{
			unlockedArea.clear();
			unlockedArea.ensureCapacity(len);
		}
		else
		{
			unlockedArea=new IntList();
		}
		
		IntList unlockedAreaT=unlockedArea;
		
		for(int i=len-1;i >= 0;--i)
		{
			int unlockedAreaV;
			
			unlockedAreaV=stream.readInt();
			
			unlockedAreaT.add(unlockedAreaV);
		}
		
		len=stream.readLen();
		if(itemInfos!=null)
		{
			itemInfos.clear();
			itemInfos.ensureCapacity(len);
		}
		else
		{
			itemInfos=new IntObjectMap<DecorateItemPosData>(len);
		}
		
		IntObjectMap<DecorateItemPosData> itemInfosT=itemInfos;
		
		for(int i=len-1;i >= 0;--i)
		{
			int itemInfosK;
			DecorateItemPosData itemInfosV;
			
			itemInfosK=stream.readInt();
			// Here the item is cast straight to DecorateItemPosData, with no type check or
			// shadowCopy fallback as in the full read.
			itemInfosV=(DecorateItemPosData)stream.readDataSimpleNotNull();
			
			itemInfosT.put(itemInfosK,itemInfosV);
		}
		
		len=stream.readLen();
		if(buySkins!=null)
		{
			buySkins.clear();
			buySkins.ensureCapacity(len);
		}
		else
		{
			buySkins=new IntList();
		}
		
		IntList buySkinsT=buySkins;
		
		for(int i=len-1;i >= 0;--i)
		{
			int buySkinsV;
			
			buySkinsV=stream.readInt();
			
			buySkinsT.add(buySkinsV);
		}
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		if(unlockedArea!=null)
		{
			stream.writeLen(unlockedArea.size());
			
			if(!unlockedArea.isEmpty())
			{
				int[] values=unlockedArea.getValues();
				int v;
				
				for(int i1=0,len1=unlockedArea.length();i1 < len1;++i1)
				{
					v=values[i1];
					stream.writeInt(v);
				}
			}
		}
		else
		{
			nullObjError("unlockedArea");
		}
		
		if(itemInfos!=null)
		{
			stream.writeLen(itemInfos.size());
			
			if(!itemInfos.isEmpty())
			{
				int freeValue=itemInfos.getFreeValue();
				int[] keys=itemInfos.getKeys();
				DecorateItemPosData[] values=itemInfos.getValues();
				int k;
				DecorateItemPosData v;
				
				for(int i1=keys.Length-1;i1 >= 0;--i1)
				{
					if((k=keys[i1])!=freeValue)
					{
						v=values[i1];
						stream.writeInt(k);
						
						if(v!=null)
						{
							stream.writeDataSimpleNotNull(v);
						}
						else
						{
							nullObjError("itemInfosV");
						}
					}
				}
			}
		}
		else
		{
			nullObjError("itemInfos");
		}
		
		if(buySkins!=null)
		{
			stream.writeLen(buySkins.size());
			
			if(!buySkins.isEmpty())
			{
				int[] values=buySkins.getValues();
				int v;
				
				for(int i1=0,len1=buySkins.length();i1 < len1;++i1)
				{
					v=values[i1];
					stream.writeInt(v);
				}
			}
		}
		else
		{
			nullObjError("buySkins");
		}
	}
	
	/// <summary>
	/// Shares the source's collection references rather than copying them, so a later change to a
	/// list or map through either instance shows in both.
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is DecorateData))
			return;
		
		DecorateData mData=(DecorateData)data;
		unlockedArea=mData.unlockedArea;
		itemInfos=mData.itemInfos;
		buySkins=mData.buySkins;
	}
	
	/// <summary>
	/// Builds independent collections. Int lists are copied element by element and each map item is
	/// cloned, with this instance's existing collections cleared and reused.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is DecorateData))
			return;
		
		DecorateData mData=(DecorateData)data;
		
		if(mData.unlockedArea!=null)
		{
			if(unlockedArea!=null)
			{
				unlockedArea.clear();
				unlockedArea.ensureCapacity(mData.unlockedArea.size());
			}
			else
			{
				unlockedArea=new IntList();
			}
			
			IntList unlockedAreaT=unlockedArea;
			
			if(!mData.unlockedArea.isEmpty())
			{
				int[] values=mData.unlockedArea.getValues();
				int v;
				
				for(int i=0,len=mData.unlockedArea.length();i < len;++i)
				{
					v=values[i];
					unlockedAreaT.add(v);
				}
			}
		}
		else
		{
			// A null source collection leaves this field null as well, and nullObjError reports
			// it.
			unlockedArea=null;
			nullObjError("unlockedArea");
		}
		
		if(mData.itemInfos!=null)
		{
			if(itemInfos!=null)
			{
				itemInfos.clear();
				itemInfos.ensureCapacity(mData.itemInfos.size());
			}
			else
			{
				itemInfos=new IntObjectMap<DecorateItemPosData>(mData.itemInfos.size());
			}
			
			IntObjectMap<DecorateItemPosData> itemInfosT=itemInfos;
			
			if(!mData.itemInfos.isEmpty())
			{
				int freeValue=mData.itemInfos.getFreeValue();
				int[] keys=mData.itemInfos.getKeys();
				DecorateItemPosData[] values=mData.itemInfos.getValues();
				int k;
				DecorateItemPosData v;
				
				// Uses the same reverse slot walk as the writers, skipping free-value slots. A
				// null item is kept as a null entry and reported.
				for(int i=keys.Length-1;i >= 0;--i)
				{
					if((k=keys[i])!=freeValue)
					{
						v=values[i];
						DecorateItemPosData itemInfosU;
						
						if(v!=null)
						{
							itemInfosU=(DecorateItemPosData)v.clone();
						}
						else
						{
							itemInfosU=null;
							nullObjError("itemInfosU");
						}
						
						itemInfosT.put(k,itemInfosU);
					}
				}
			}
		}
		else
		{
			itemInfos=null;
			nullObjError("itemInfos");
		}
		
		if(mData.buySkins!=null)
		{
			if(buySkins!=null)
			{
				buySkins.clear();
				buySkins.ensureCapacity(mData.buySkins.size());
			}
			else
			{
				buySkins=new IntList();
			}
			
			IntList buySkinsT=buySkins;
			
			if(!mData.buySkins.isEmpty())
			{
				int[] values=mData.buySkins.getValues();
				int v;
				
				for(int i=0,len=mData.buySkins.length();i < len;++i)
				{
					v=values[i];
					buySkinsT.add(v);
				}
			}
		}
		else
		{
			buySkins=null;
			nullObjError("buySkins");
		}
	}
	
	/// <summary>
	/// The cast has no type test, so the argument must be a DecorateData.
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		DecorateData mData=(DecorateData)data;
		
		// For each field, both null counts as equal and exactly one null as unequal. Otherwise the
		// sizes must match before the contents are compared.
		if(mData.unlockedArea!=null)
		{
			if(unlockedArea==null)
				return false;
			if(unlockedArea.size()!=mData.unlockedArea.size())
				return false;
			
			IntList v1=unlockedArea;
			IntList v2=mData.unlockedArea;
			int len1=v1.size();
			// Lists are compared index by index, so order matters: [1, 2] and [2, 1] are unequal.
			for(int i1=0;i1 < len1;++i1)
			{
				int a1=v1.get(i1);
				int a2=v2.get(i1);
				if(a1!=a2)
				return false;
			}
		}
		else if(unlockedArea!=null)
		{
			return false;
		}
		
		if(mData.itemInfos!=null)
		{
			if(itemInfos==null)
				return false;
			if(itemInfos.size()!=mData.itemInfos.size())
				return false;
			
			IntObjectMap<DecorateItemPosData> itemInfosR=mData.itemInfos;
			
			if(!itemInfos.isEmpty())
			{
				int freeValue=itemInfos.getFreeValue();
				int[] keys=itemInfos.getKeys();
				DecorateItemPosData[] values=itemInfos.getValues();
				int k;
				DecorateItemPosData v;
				
				for(int i1=keys.Length-1;i1 >= 0;--i1)
				{
					if((k=keys[i1])!=freeValue)
					{
						v=values[i1];
						// The map is compared by looking up each of this map's keys in the other,
						// so slot order does not matter. A missing key yields null, which matches
						// only a null item here; a non-null pair must pass dataEquals.
						DecorateItemPosData u=itemInfosR.get(k);
						
						if(u!=null)
						{
							if(v==null)
								return false;
							if(!v.dataEquals(u))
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
		else if(itemInfos!=null)
		{
			return false;
		}
		
		if(mData.buySkins!=null)
		{
			if(buySkins==null)
				return false;
			if(buySkins.size()!=mData.buySkins.size())
				return false;
			
			IntList v1=buySkins;
			IntList v2=mData.buySkins;
			int len1=v1.size();
			for(int i1=0;i1 < len1;++i1)
			{
				int a1=v1.get(i1);
				int a2=v2.get(i1);
				if(a1!=a2)
				return false;
			}
		}
		else if(buySkins!=null)
		{
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// Writes a readable dump. For example, "unlockedArea:List&lt;int&gt;(2)" is followed by a
	/// braced block with lines "0:5" and "1:9". A null collection prints "=null" after its type
	/// name.
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("unlockedArea");
		writer.sb.Append(':');
		writer.sb.Append("List<int>");
		
		if(unlockedArea!=null)
		{
			int v;
			
			IntList useUnlockedArea=unlockedArea;
			int len3=useUnlockedArea.size();
			writer.sb.Append('(');
			writer.sb.Append(len3);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int i3=0;i3 < len3;++i3)
			{
				v=useUnlockedArea.get(i3);
				writer.writeTabs();
				writer.sb.Append(i3);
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
		writer.sb.Append("itemInfos");
		writer.sb.Append(':');
		writer.sb.Append("Map<int,DecorateItemPosData>");
		
		if(itemInfos!=null)
		{
			writer.sb.Append('(');
			writer.sb.Append(itemInfos.size());
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			if(!itemInfos.isEmpty())
			{
				int freeValue=itemInfos.getFreeValue();
				int[] keys=itemInfos.getKeys();
				DecorateItemPosData[] values=itemInfos.getValues();
				int k;
				DecorateItemPosData v;
				
				// Map entries print as key:item in reverse slot order, with null items shown as
				// DecorateItemPosData=null.
				for(int i3=keys.Length-1;i3 >= 0;--i3)
				{
					if((k=keys[i3])!=freeValue)
					{
						v=values[i3];
						writer.writeTabs();
						writer.sb.Append(k);
						writer.sb.Append(':');
						
						if(v!=null)
						{
							v.writeDataString(writer);
						}
						else
						{
							writer.sb.Append("DecorateItemPosData=null");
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
		writer.sb.Append("buySkins");
		writer.sb.Append(':');
		writer.sb.Append("List<int>");
		
		if(buySkins!=null)
		{
			int v;
			
			IntList useBuySkins=buySkins;
			int len3=useBuySkins.size();
			writer.sb.Append('(');
			writer.sb.Append(len3);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			
			for(int i3=0;i3 < len3;++i3)
			{
				v=useBuySkins.get(i3);
				writer.writeTabs();
				writer.sb.Append(i3);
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
	}
	
	/// <summary>
	/// Starts with three empty collections so the writers meet no null field.
	/// </summary>
	public override void initDefault()
	{
		unlockedArea=new IntList();
		itemInfos=new IntObjectMap<DecorateItemPosData>();
		buySkins=new IntList();
	}

	/// <summary>
	/// Drops the collections instead of clearing them, so this instance no longer references them
	/// and the next read allocates new ones.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		unlockedArea=null;
		itemInfos=null;
		buySkins=null;
	}

}
