/*
 * Holds the outcome of a level as a client offline work record: funcId and level, pass and
 * forceExit flags, a long extraCoin and an optional list of ItemData rewards. Each serialization,
 * copy, equality and print method runs the base version first, then handles the scalars in the
 * order funcId, level, pass, forceExit, extraCoin, followed by rewardList. The list is encoded as
 * a presence flag, a length, and for each element a flag then the item, so a null list and null
 * entries both survive a round trip. Shadow copy shares the list, while toCopy clones each item.
 */
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using ShineEngine;
/// <summary>
/// 关卡结果
/// </summary>
public class MultiCoreLevelResultCWData:ClientOfflineWorkData
{
	public const int dataID=6441;
	
	///<summary>
	///方案id
	///</summary>
	public int funcId;
	
	///<summary>
	///关卡ID
	///</summary>
	public int level;
	
	///<summary>
	///是否通过
	///</summary>
	public bool pass;
	
	///<summary>
	///强制退出
	///</summary>
	public bool forceExit;
	
	///<summary>
	///额外金币
	///</summary>
	public long extraCoin;
	
	///<summary>
	///奖励列表
	///</summary>
	public SList<ItemData> rewardList;
	
	public MultiCoreLevelResultCWData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "MultiCoreLevelResultCWData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _numField=stream.startReadObj();
		
		funcId=stream.readInt();
		
		level=stream.readInt();
		
		pass=stream.readBoolean();
		
		forceExit=stream.readBoolean();
		
		extraCoin=stream.readLong();
		
		// rewardList
		if(stream.readBoolean())
		{
			// A true flag means the list was present; the length that follows counts every entry
			// including null ones, so a list of [item, null] has length 2.
			int _len2=stream.readLen();
			
			// An existing list is cleared and reused rather than replaced, so any other holder of
			// the same list reference sees the new contents.
			if(rewardList!=null)
			{
				rewardList.clear();
				rewardList.ensureCapacity(_len2);
			}
			else
			{
				rewardList=new SList<ItemData>();
			}
			
			SList<ItemData> v2=rewardList;
			// The loop only counts _len2 passes downward; each pass appends with add, so items
			// keep the order in which they were written.
			for(int i2=_len2 - 1;i2 >= 0;--i2)
			{
				ItemData v3;
				// has value
				if(stream.readBoolean())
				{
					// A full read may yield a BaseData of another type; it is used directly when
					// it is an ItemData.
					BaseData _serv = stream.readDataFullNotNull();
					if(_serv!=null)
					{
						
						if(_serv is ItemData)
						{
							v3=(ItemData)_serv;
						}
						else
						{
							// Otherwise the object must be of a base type of ItemData, checked
							// with IsAssignableFrom; its fields are shadow-copied into a fresh
							// ItemData, and other types are reported through throwTypeReadError.
							v3=new ItemData();
							if(!(_serv.GetType().IsAssignableFrom(typeof(ItemData))))
							stream.throwTypeReadError(typeof(ItemData),_serv.GetType());
							v3.shadowCopy(_serv);
						}
					}
					else
					{
						v3=null;
					}
				}
				else
				{
					v3=null;
				}
				// Null entries are appended too, keeping positions aligned with the written list.
				v2.add(v3);
			}
		}
		else
		{
			// A false presence flag sets the field to null instead of leaving an old list in
			// place.
			rewardList=null;
		}
		
		
		stream.endReadObj(_numField);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _numField=stream.startWriteObj();
		
		stream.writeInt(funcId);
		
		stream.writeInt(level);
		
		stream.writeBoolean(pass);
		
		stream.writeBoolean(forceExit);
		
		stream.writeLong(extraCoin);
		
		if(rewardList!=null)
		{
			stream.writeBoolean(true);
			
			SList<ItemData> v2=rewardList;
			// The length is written even for an empty list and the loop is then skipped, so an
			// empty list encodes as true followed by a zero length.
			stream.writeLen(v2.size());
			if(!v2.isEmpty())
			{
				ItemData[] values2=v2.getValues();
				// Entries come from the array returned by getValues, but the loop stops at
				// length(), so only the list's own count of entries is written.
				int len2=v2.length();
				for(int i2=0;i2<len2;++i2)
				{
					ItemData v3=values2[i2];
					if(v3!=null)
					{
						// has value
						stream.writeBoolean(true);
						stream.writeDataFullNotNull(v3);
					}
					else
					{
						// no value
						stream.writeBoolean(false);
					}
				}
			}
		}
		else
		{
			stream.writeBoolean(false);
		}
		
		
		stream.endWriteObj(_numField);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		funcId=stream.readInt();
		
		level=stream.readInt();
		
		pass=stream.readBoolean();
		
		forceExit=stream.readBoolean();
		
		extraCoin=stream.readLong();
		
		// rewardList
		if(stream.readBoolean())
		{
			int _len2=stream.readLen();
			
			if(rewardList!=null)
			{
				rewardList.clear();
				rewardList.ensureCapacity(_len2);
			}
			else
			{
				rewardList=new SList<ItemData>();
			}
			
			SList<ItemData> v2=rewardList;
			for(int i2=_len2 - 1;i2 >= 0;--i2)
			{
				ItemData v3;
				// has value
				if(stream.readBoolean())
				{
					// Unlike the full read, the simple read does no type check or conversion; the
					// object returned is cast straight to ItemData.
					v3=(ItemData)stream.readDataSimpleNotNull();
				}
				else
				{
					v3=null;
				}
				v2.add(v3);
			}
		}
		else
		{
			rewardList=null;
		}
		
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		stream.writeInt(funcId);
		
		stream.writeInt(level);
		
		stream.writeBoolean(pass);
		
		stream.writeBoolean(forceExit);
		
		stream.writeLong(extraCoin);
		
		if(rewardList!=null)
		{
			stream.writeBoolean(true);
			
			SList<ItemData> v2=rewardList;
			stream.writeLen(v2.size());
			if(!v2.isEmpty())
			{
				ItemData[] values2=v2.getValues();
				int len2=v2.length();
				for(int i2=0;i2<len2;++i2)
				{
					ItemData v3=values2[i2];
					if(v3!=null)
					{
						// has value
						stream.writeBoolean(true);
						stream.writeDataSimpleNotNull(v3);
					}
					else
					{
						// no value
						stream.writeBoolean(false);
					}
				}
			}
		}
		else
		{
			stream.writeBoolean(false);
		}
		
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);
		if (!(data is MultiCoreLevelResultCWData))
			return;
		
		MultiCoreLevelResultCWData mata=(MultiCoreLevelResultCWData)data;
		
		funcId=mata.funcId;
		
		level=mata.level;
		
		pass=mata.pass;
		
		forceExit=mata.forceExit;
		
		extraCoin=mata.extraCoin;
		
		// Shadow copy assigns the same list object, so later changes through either instance
		// affect both.
		rewardList=mata.rewardList;
		
	}
	
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);
		if (!(data is MultiCoreLevelResultCWData))
			return;
		
		MultiCoreLevelResultCWData mata=(MultiCoreLevelResultCWData)data;
		
		funcId=mata.funcId;
		
		level=mata.level;
		
		pass=mata.pass;
		
		forceExit=mata.forceExit;
		
		extraCoin=mata.extraCoin;
		
		// rewardList
		if(mata.rewardList!=null)
		{
			// As when reading, an existing list is cleared and reused before it is filled from the
			// source.
			if(rewardList!=null)
			{
				rewardList.clear();
				rewardList.ensureCapacity(mata.rewardList.size());
			}
			else
			{
				rewardList=new SList<ItemData>();
			}
			
			SList<ItemData> v3=rewardList;
			if(!mata.rewardList.isEmpty())
			{
				ItemData[] values3=mata.rewardList.getValues();
				int len3=mata.rewardList.length();
				for(int i3=0;i3<len3;++i3)
				{
					ItemData v4=values3[i3];
					ItemData copy4;
					if(v4!=null)
					{
						// Each item is cloned, so the copy's items are independent of the
						// source's; null entries stay null.
						copy4=(ItemData)v4.clone();
					}
					else
					{
						copy4=null;
					}
					v3.add(copy4);
				}
			}
		}
		else
		{
			rewardList=null;
		}
		
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;
		MultiCoreLevelResultCWData mata=(MultiCoreLevelResultCWData)data;
		
		if(funcId!=mata.funcId)
			return false;
		
		if(level!=mata.level)
			return false;
		
		if(pass!=mata.pass)
			return false;
		
		if(forceExit!=mata.forceExit)
			return false;
		
		if(extraCoin!=mata.extraCoin)
			return false;
		
		// rewardList
		if(mata.rewardList!=null)
		{
			// Lists are equal only when both are null, or both have the same size and each
			// position holds two nulls or two items that pass dataEquals; [a, null] matches [a,
			// null] but not [null, a].
			if(rewardList==null)
				return false;
			
			if(rewardList.size()!=mata.rewardList.size())
				return false;
			
			SList<ItemData> v2=rewardList;
			SList<ItemData> v3=mata.rewardList;
			int len2=v2.size();
			for(int i2=0;i2<len2;++i2)
			{
				ItemData v4=v2.get(i2);
				ItemData v5=v3.get(i2);
				
				if(v5!=null)
				{
					if(v4==null)
						return false;
					
					if(!v4.dataEquals(v5))
						return false;
				}
				else
				{
					if(v4!=null)
						return false;
				}
			}
		}
		else if(rewardList!=null)
			return false;
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		writer.writeEnter();
		;
		
		writer.writeTabs();
		writer.sb.Append("level");
		writer.sb.Append(':');
		writer.sb.Append(level);
		writer.writeEnter();
		;
		
		writer.writeTabs();
		writer.sb.Append("pass");
		writer.sb.Append(':');
		writer.sb.Append(pass);
		writer.writeEnter();
		;
		
		writer.writeTabs();
		writer.sb.Append("forceExit");
		writer.sb.Append(':');
		writer.sb.Append(forceExit);
		writer.writeEnter();
		;
		
		writer.writeTabs();
		writer.sb.Append("extraCoin");
		writer.sb.Append(':');
		writer.sb.Append(extraCoin);
		writer.writeEnter();
		;
		
		writer.writeTabs();
		writer.sb.Append("rewardList");
		writer.sb.Append(':');
		// The list prints as its type name and entry count in parentheses, for example
		// rewardList:List<ItemData>(2), then one indexed line per entry inside braces, or =null
		// when absent.
		writer.sb.Append("List<ItemData>");
		if (rewardList!=null)
		{
			SList<ItemData> list=rewardList;
			int len=list.size();
			writer.sb.Append('(');
			writer.sb.Append(len);
			writer.sb.Append(')');
			writer.writeEnter();
			writer.writeLeftBrace();
			for(int i=0;i<len;++i)
			{
				ItemData v=list.get(i);
				writer.writeTabs();
				writer.sb.Append(i);
				writer.sb.Append(':');
				if(v!=null)
				{
					v.writeDataString(writer);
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
		;
	}
	
	public override void initDefault()
	{
		base.initDefault();
		
	}
	
	/** 释放 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		
		level=0;
		
		pass=false;
		
		forceExit=false;
		
		extraCoin=0L;
		
		// Release drops the list reference to null instead of clearing it, so the released list
		// object itself is not modified.
		rewardList=null;
		
	}
}
